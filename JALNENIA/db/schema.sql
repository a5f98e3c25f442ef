-- JALNENIA 数据库结构（PostgreSQL 15）
-- 原系统在 Microsoft SQL Server 上运行；这里按代码的用法（DMN 类的 [Class]/[Property] 属性、
-- 代码中的 SQL 语句、列表窗口的 FindName）写成 PostgreSQL。
-- 约定：所有对象在 dbo 模式下，名称小写不加引号；只有表名 "user" 与 "group" 是保留字，加引号。
-- 列类型与代码赋值、读取的类型一致：int -> integer，double -> double precision，
-- DateTime -> timestamp，string -> varchar/text，图片 -> bytea。
-- 加载顺序：schema.sql、routines.sql、seed.sql。

create schema if not exists dbo;
set search_path = dbo, public;

-- =====================================================================================
-- 一、实体表（JALNENIA.DMN 中带 [Class]/[Property] 属性的类）
-- 公共列：DMNNamedBase -> code, name, comment；DMNUserBase -> create_id, create_date, edit_id, edit_date；
-- state 为审核标志 '0' 未审核 / '1' 已审核（dt_auditsel_* 与各 Wsh/Ysh 列表使用）。
-- =====================================================================================

-- 用户 DMNUsers [Class("LZ_Users","Id")]；新增用户时 Id = Code（登录名）
create table lz_users (
    id            varchar(50)  primary key,
    code          varchar(50)  not null,          -- 登录名：SRVUsers.CheckUser / ChangePassword 按 Code 查
    name          varchar(100),
    comment       varchar(500),
    password      varchar(50),                    -- SRVUsers.EncryptPwd：MD5(UTF-8) 的 Base64 前 14 位
    cname         varchar(100),                   -- 姓名
    usercardid    varchar(50),                    -- [Property("userCardId")] 身份证号
    type          varchar(50),                    -- 用户类型；'' 表示招标办负责人（UCEditUsers）
    mphone        varchar(50),
    companycode   varchar(50),                    -- 所在单位编号，对应 qy_list.qybh（FormGzbaSC）
    company       varchar(200),
    disabled      varchar(10)  default '否',            -- '是' 为禁用（SRVUsers.Login）
    disabled_date timestamp,
    needcalres    varchar(1)   not null default '1',    -- '1' 需重算 lz_user_vres（fun_GetNeedCalVRes）
    state         varchar(1)   not null default '0',    -- 审核状态（JZSFBBLL.UpdateLz_UserState、dt_auditsel_Users）
    create_id     varchar(50),
    create_date   timestamp,
    edit_id       varchar(50),
    edit_date     timestamp
);
create unique index lz_users_code on lz_users (code);

-- 角色 DMNRoles [Class("LZ_Roles","Id")]
create table lz_roles (
    id          varchar(50) primary key,
    code        varchar(50),
    name        varchar(100),
    comment     varchar(500),
    parent_id   varchar(50),
    parent_name varchar(100),
    state       varchar(1) not null default '0',
    create_id   varchar(50),
    create_date timestamp,
    edit_id     varchar(50),
    edit_date   timestamp
);

-- 用户组 DMNGroups [Class("LZ_Groups","Id")]；编码以 d 开头的为部门（SRVBLLMessages.GetGroupsName）
create table lz_groups (
    id          varchar(50) primary key,
    code        varchar(50),
    name        varchar(100),
    comment     varchar(500),
    parent_id   varchar(50),
    parent_name varchar(100),
    state       varchar(1) not null default '0',
    create_id   varchar(50),
    create_date timestamp,
    edit_id     varchar(50),
    edit_date   timestamp
);

-- 资源（模块） DMNResources [Class("LZ_Resources","Id")]
-- code 为模块编码（BaseRightInfo 的 ModuleCode，如 系统管理_角色管理），operate 为可用操作位
-- （LZ权限操作：1 查看 2 添加 4 删除 8 编辑 16 审定 32 管理 64 打印）；根节点 parent_id 为 null 或 ''。
create table lz_resources (
    id          varchar(50) primary key,
    code        varchar(100),
    name        varchar(100),
    comment     varchar(500),
    operate     integer not null default 0,       -- GrantUIHelper: (int)dr["Operate"]
    url         varchar(200),
    parent_id   varchar(50),
    parent_name varchar(100),
    state       varchar(1) not null default '0',
    create_id   varchar(50),
    create_date timestamp,
    edit_id     varchar(50),
    edit_date   timestamp
);

-- 数据字典 DMNDictionary [Class("LZ_Dictionary","Code")]
-- 主键是 Code；Id 列由 DMNDictionary.Id 写入（常为空串），不唯一，SRVDictionary.Exists/Delete 按它查。
create table lz_dictionary (
    code        varchar(100) primary key,
    id          varchar(100),
    name        varchar(200),
    comment     varchar(500),
    value       varchar(500),                     -- V_Dictionary 中同时以 val 给出
    sort        double precision not null default 0,   -- double Sort
    parent_code varchar(100),
    parent_name varchar(200),                     -- 字典类别名，ConfigHelper.LoadDictionary 按它取
    state       varchar(1) not null default '0',
    create_id   varchar(50),
    create_date timestamp,
    edit_id     varchar(50),
    edit_date   timestamp
);

-- 字段注释 DMNFieldNote [Class("LZ_Field_Note","Id")]
create table lz_field_note (
    id          varchar(50) primary key,
    code        varchar(100),
    name        varchar(200),
    comment     varchar(500),
    groupname   varchar(100),
    state       varchar(1) not null default '0',
    create_id   varchar(50),
    create_date timestamp,
    edit_id     varchar(50),
    edit_date   timestamp
);

-- 查询字段设置 DMNFindFields [Class("Find_Fields","Id")]、DMNCommandNode [Class("Find_Fields")]
-- SRVFindFields 令 Id = CommandId；缓存以 CommandId 为字典键，故 commandid 唯一。
create table find_fields (
    id          varchar(100) primary key,
    commandid   varchar(100) unique,
    nodecode    varchar(50),
    tablename   varchar(100),
    fields      text,                             -- 'A|B|C' 或 '*'
    name        varchar(100),
    comment     varchar(500),
    state       varchar(1) not null default '0'
);

-- 短消息 DMNBLLMessages [Class("BLLMessages","Id")]
-- SRVBLLMessages.SendMsg 只写 id, sender, receiver, content, status, delbysender, delbyreceiver,
-- createtime, readtime，其余列可空。sender / receiver 为 lz_users.id。
create table bllmessages (
    id            varchar(50) primary key,
    code          varchar(50),
    name          varchar(100),
    comment       varchar(500),
    sender        varchar(50),
    receiver      varchar(50),
    content       text,
    type          varchar(50),
    data          text,
    status        integer not null default 0,     -- 0 未阅读 / 1 已阅读
    delbysender   integer not null default 0,
    delbyreceiver integer not null default 0,
    createtime    timestamp,
    readtime      timestamp,
    state         varchar(1) not null default '0',
    create_id     varchar(50),
    create_date   timestamp,
    edit_id       varchar(50),
    edit_date     timestamp
);

-- 关联表：ORM 以 "<列1>+<列2>" = '<值1><值2>' 定位记录（见 routines.sql 的 + 运算符），
-- 所以键列用 varchar（char(n) 的补空格会使拼接不相等）。
-- 用户角色 DMNUserRole [Class("LZ_User_Role","Role_Id+User_Id")]
create table lz_user_role (
    role_id varchar(50) not null,
    user_id varchar(50) not null,
    primary key (role_id, user_id)
);

-- 用户组成员 DMNUserGroup [Class("LZ_User_Group","User_Id+Group_Id")]
create table lz_user_group (
    user_id  varchar(50) not null,
    group_id varchar(50) not null,
    primary key (user_id, group_id)
);

-- 角色授权 DMNRoleRes [Class("LZ_Role_Res","Role_Id+Res_Id")]，res_operate 为操作位
create table lz_role_res (
    role_id     varchar(50) not null,
    res_id      varchar(50) not null,
    res_operate integer not null default 0,
    primary key (role_id, res_id)
);

-- 角色禁止 DMNRoleResDis [Class("LZ_Role_Res_Dis","Role_Id+Res_Id")]，res_operate 为禁止的操作位
create table lz_role_res_dis (
    role_id     varchar(50) not null,
    res_id      varchar(50) not null,
    res_operate integer not null default 0,
    primary key (role_id, res_id)
);

-- 用户授权 DMNUserRes [Class("LZ_User_Res","User_Id+Res_Id")]
create table lz_user_res (
    user_id     varchar(50) not null,
    res_id      varchar(50) not null,
    res_operate integer not null default 0,
    primary key (user_id, res_id)
);

-- 用户禁止 DMNUserResDis [Class("LZ_User_Res_Dis","User_Id+Res_Id")]
create table lz_user_res_dis (
    user_id     varchar(50) not null,
    res_id      varchar(50) not null,
    res_operate integer not null default 0,
    primary key (user_id, res_id)
);

-- 用户实际权限 DMNUserVRes [Class("LZ_User_VRes","User_Id+Res_Id")]（定义在 Forms/FormEditUsers.cs）
-- = (角色授权 并 - 角色禁止) 并 用户授权 - 用户禁止；由 SRVUsers.RefreshVResources 或
-- dbo.refresh_user_vres 重建。res_code 为资源编码，TelveDor.Login 以它为模块字典的键。
create table lz_user_vres (
    user_id     varchar(50) not null,
    res_id      varchar(50) not null,
    res_operate integer not null default 0,
    res_code    varchar(100),
    primary key (user_id, res_id)
);

-- RefreshVResources 用 CopyEntityValues 从 DMNUserRes 复制，ResCode 没有来源，ORM 写入 null；
-- 这里按 res_id 从资源表补上编码。
create function trg_lz_user_vres_res_code() returns trigger language plpgsql as $$
begin
    if new.res_code is null or new.res_code = '' then
        select r.code into new.res_code from lz_resources r where r.id = new.res_id;
    end if;
    return new;
end $$;
create trigger lz_user_vres_res_code before insert or update on lz_user_vres
    for each row execute function trg_lz_user_vres_res_code();

-- 授权或成员变动后，把受影响用户标为需重算（lz_users.needcalres = '1'），
-- 登录时 fun_GetNeedCalVRes 据此让 SRVUsers.LoadUserVRes 重建其实际权限。
create function trg_mark_user_needcalres() returns trigger language plpgsql as $$
begin
    if tg_op <> 'INSERT' then
        update lz_users set needcalres = '1' where id = old.user_id and needcalres <> '1';
    end if;
    if tg_op <> 'DELETE' then
        update lz_users set needcalres = '1' where id = new.user_id and needcalres <> '1';
    end if;
    return null;
end $$;
create function trg_mark_role_needcalres() returns trigger language plpgsql as $$
begin
    if tg_op <> 'INSERT' then
        update lz_users set needcalres = '1'
         where needcalres <> '1' and id in (select user_id from lz_user_role where role_id = old.role_id);
    end if;
    if tg_op <> 'DELETE' then
        update lz_users set needcalres = '1'
         where needcalres <> '1' and id in (select user_id from lz_user_role where role_id = new.role_id);
    end if;
    return null;
end $$;
create trigger lz_user_role_mark    after insert or update or delete on lz_user_role
    for each row execute function trg_mark_user_needcalres();
create trigger lz_user_res_mark     after insert or update or delete on lz_user_res
    for each row execute function trg_mark_user_needcalres();
create trigger lz_user_res_dis_mark after insert or update or delete on lz_user_res_dis
    for each row execute function trg_mark_user_needcalres();
create trigger lz_role_res_mark     after insert or update or delete on lz_role_res
    for each row execute function trg_mark_role_needcalres();
create trigger lz_role_res_dis_mark after insert or update or delete on lz_role_res_dis
    for each row execute function trg_mark_role_needcalres();

-- 用户管理：禁用日期为空时记 1900-01-01（UCEditUsers 的空日期）。NULL 载入后是 DateTime.MinValue，
-- 修改用户时原样写回，超出 SQL Server datetime 的范围。
alter table lz_users alter column disabled_date set default '1900-01-01';

-- 角色管理：删除角色（列表的 RolesListDelCommand → SRVRoles.Delete，编辑窗口的删除 → CommonSrv.DelEntity）
-- 只删 lz_roles 的一行；其授权、禁止与成员随之删除（先删授权，上面的触发器据成员把其实际权限标为需重算）。
create function trg_lz_roles_delete() returns trigger language plpgsql as $$
begin
    delete from lz_role_res     where role_id = old.id;
    delete from lz_role_res_dis where role_id = old.id;
    delete from lz_user_role    where role_id = old.id;
    return null;
end $$;
create trigger lz_roles_delete after delete on lz_roles
    for each row execute function trg_lz_roles_delete();

-- =====================================================================================
-- 二、只由代码中的 SQL 使用的表
-- =====================================================================================

-- 旧字典：ConfigHelper.LoadDictionary2 / UCGUIHelper.BindComboBoxValue（用户类型、用户职务、权限操作）
create table dictionary (
    id     varchar(50) primary key,
    oftype varchar(100) not null,
    name   varchar(200),
    val    varchar(200),
    sort   double precision not null default 0
);

-- 列宽：ConfigHelper.LoadFieldsShowWidth / UCGUIHelper.AutoHideColumns，按表头文字匹配，0 为隐藏
create table autofieldsize (
    fieldname  varchar(100) primary key,
    fieldwidth integer not null                   -- (int)hash[...]
);

-- 节假日：AldaRia/Rights/Forms/History/HistorySetting.cs
create table holidaysetting (
    holidayid    serial primary key,              -- 自增；删除时以字符串参数比较
    holidayyear  varchar(4),                      -- 与 '2024' 这样的文本比较
    holidaymonth varchar(2),
    holidayday   varchar(2),
    holidaydate  timestamp,                       -- 收到 DateTime.ToString() 的文本
    remark       varchar(200)                     -- 收到整数 1 或备注文字
);

-- 登录日志 JALNENIA.DMN.DMNLog（TelveDor.Login -> AppConfig.SaveUserLog -> BL.SRV.CommonSrv.Save）
-- 原表名不在代码中，取 lz_log。
create table lz_log (
    id         varchar(50) primary key,
    bz         varchar(200),                      -- 登录方式：'密码登录' 或指纹号
    mkmc       varchar(200),                      -- 模块名称：'招标办登录' / '<用户类型>登录'
    opera      varchar(200),
    operater   varchar(100),
    loginid    varchar(50),
    loginname  varchar(100),
    createdate timestamp
);

-- 竞争性发包用户 BL.DMN.DMNJZXFBMMGL（FormEditUsers 保存用户时写的副本，yhbh = lz_users.code）
-- 原表名不在代码中，取 jzxfbmmgl。
create table jzxfbmmgl (
    id         varchar(50) primary key,
    yhlx       varchar(50),                       -- 用户类型
    yhxm       varchar(100),                      -- 用户姓名
    yhbh       varchar(50),                       -- 用户编号
    sfzhm      varchar(50),
    yddh       varchar(50),
    dwbh       varchar(50),
    dwdh       varchar(50),
    szdw       varchar(200),
    szmm       varchar(50),                       -- 密码（与 lz_users.password 同样加密）
    blrq       timestamp,
    operater   varchar(50),
    state      varchar(1),
    loginid    varchar(50),
    loginname  varchar(100),
    createdate timestamp
);

-- 旧版用户、角色、分组、权限（JALNENIA/Forms 与 EvnoLix 中的 DMNUser、DMNRole、DMNGroup、DMNRights、
-- DMNRole_Right、DMNUser_Role；代码以 [User]、User、Role、[group]、group、Rights、role_right、user_role 访问）。
-- 各类都有 Id 属性，故各表都留 id 列。
create table "user" (
    id          varchar(50),
    user_id     varchar(50) primary key,          -- UCEditUser: Id = User_id
    user_name   varchar(100),
    user_pwd    varchar(50),
    group_id    varchar(50),
    create_date timestamp,
    last_login  timestamp,
    cn_name     varchar(100),
    szdq        varchar(100),                     -- 所在地区
    user_level  integer not null default 0        -- 用户职务（dictionary 用户职务 的 val）
);

create table role (
    id               varchar(50),
    role_id          varchar(50) primary key,
    role_name        varchar(100),
    role_szdq        varchar(100),
    role_description varchar(500),
    sort             integer not null default 0
);

create table "group" (
    id          varchar(50) primary key,
    group_name  varchar(100),
    parentgroup varchar(50),
    bz          varchar(500),
    sort        integer not null default 0
);

create table rights (
    id                varchar(50),
    right_id          serial primary key,         -- UCEditRights 插入后按名称和操作取回
    right_name        varchar(100),
    right_operator    varchar(100),               -- 权限操作：查看 / 添加 / 删除 …
    right_description varchar(500),
    right_group       varchar(100),               -- '用户模块' 的记录按 preright_id 成树
    right_sort        integer not null default 0,
    group_sort        integer not null default 0,
    module_id         varchar(100),
    right_url         varchar(200),
    preright_id       integer,                    -- 上级权限
    state             varchar(1) not null default '0'   -- RightsWsh/YshCommand: State = '1'
);

create table role_right (
    id       varchar(50),
    role_id  varchar(50) not null,
    right_id integer not null,                    -- (int)dataRow["right_id"]
    primary key (role_id, right_id)
);

create table user_role (
    id      varchar(50) primary key,              -- UCEditUser.GetList: CommonSrv.GetID()
    user_id varchar(50) not null,
    role_id varchar(50) not null
);

-- 工作流（JALNENIA.SRV.SRVWorkflow、SRVWorkFlowInfo、UCFindWorkflowExpert、FormFindWorkflowHistory）
create table messages (
    id          varchar(50) primary key,
    name        varchar(200),                     -- 标题（综合查询按关键字查）
    initnode    varchar(50),                      -- 起始结点编码（SRVWorkFlowInfo.GetFirstNode）
    istemplate  integer not null default 0,       -- UCFindWorkflowExpert.InitData: istemplate <> 0 and <> 1
    wftype      varchar(100),                     -- 工作类型
    currentnode varchar(50),                      -- 当前结点编码
    status      integer not null default 0,       -- 流程状态 messagestatus：0/1 处理中，2 已完成，9 已作废
    sender      varchar(50),                      -- 发起人 lz_users.id
    createtime  timestamp
);

create table nodes (
    messageid varchar(50) not null,
    code      varchar(50) not null,
    name      varchar(200),
    primary key (messageid, code)
);

create table workflowhistory (
    id          varchar(50) primary key,
    messageid   varchar(50),
    nodename    varchar(200),
    nodecode    varchar(50),
    handledby   varchar(50),                      -- 处理人 lz_users.id
    handledtime timestamp,
    note        text
);
create index workflowhistory_messageid on workflowhistory (messageid);

-- 招投标业务表（BL.* 与 SRVWorkFlowInfo、SRVZgsc、WorkflowListCommand 所用的列）
create table zbgg (                               -- 招标公告，id 即公告编号 ggbh
    id        varchar(50) primary key,
    messageid varchar(50),
    fbfs      varchar(50),                        -- 发布方式：公开招标 / 竞争性发包 / 邀请招标
    bjbh      varchar(50),                        -- 报建编号
    scfs      varchar(1),                         -- 审查方式：'1' 资格后审 / '0' 资格预审
    bmjsrq    timestamp,                          -- 报名结束日期（v_zbgg_end、dt_checkJZXFB_zbgg_bmjsrq）
    ggjssj    timestamp                           -- 公告结束时间（dt_message_search_gsy）
);

create table zbgg_bd (                            -- 公告标段，id 为工作流 messages.id
    id   varchar(50) primary key,
    ggbh varchar(50),
    bdbh varchar(50)
);

create table bj (                                 -- 报建
    id   varchar(50) primary key,
    bjbh varchar(50)
);

create table fbfa (                               -- 发包方案
    id   varchar(50) primary key,
    bjbh varchar(50)
);

create table tbbm_list (                          -- 投标报名，state_zgsc 资格审查 / state_rwfs 入围
    id         varchar(50) primary key,
    ggbh       varchar(50),
    bdbh       varchar(50),
    state_zgsc varchar(1),
    state_rwfs varchar(1)
);

create table qy_list (                            -- 企业
    qybh varchar(50) primary key,                 -- 企业编号，lz_users.companycode
    jgdm varchar(50),                             -- 机构代码
    qymc varchar(200)                             -- 企业名称
);

-- 标段作废记录（BL.DMN.ZBGGBLL.FindBDZF 读 CREATEDATE、OPERATER、ZFYY）；原表名不在代码中。
create table bdzf (
    id         varchar(50) primary key,
    messageid  varchar(50),
    zfyy       varchar(500),                      -- 作废原因
    operater   varchar(100),
    createdate timestamp
);

-- 公章备案（BL.DMN.DLTZBLL.AddDLTZInfo(qybh, uid, gif) / CheckDLTZPic / RedDLTZPic）；原表名不在代码中。
create table dltz (
    qybh varchar(50) primary key,
    uid  varchar(50),                             -- 上传人
    gif  bytea                                    -- 公章图片
);

-- 节假日与公章备案：公章备案审核（FormGzbaSH）的审核状态，'0' 待审核、'1' 通过、'2' 不通过；上传时回到 '0'
alter table dltz add column state varchar(1) not null default '0';

-- 工作流（JALNENIA.SRV.SRVWorkflow）：结点的顺序、处理该结点的编辑窗口和处理角色
alter table nodes add column sort     integer not null default 0;  -- 结点顺序
alter table nodes add column formname varchar(200);                -- 编辑窗口类全名（SRVWorkflow.CreateForm）
alter table nodes add column roleid   varchar(50);                 -- 处理角色 lz_roles.id；空为流程发起人

-- =====================================================================================
-- 三、视图
-- =====================================================================================

-- DMNUserRoleRes [Class("LZ_V_User_Role_Res","User_Id+Res_Id")]：用户经角色得到的授权
create view lz_v_user_role_res as
    select ur.user_id, rr.res_id, rr.res_operate
      from lz_user_role ur join lz_role_res rr on rr.role_id = ur.role_id;

-- DMNUserRoleResDis [Class("LZ_V_User_Role_Res_Dis","User_Id+Res_Id")]：用户经角色得到的禁止
create view lz_v_user_role_res_dis as
    select ur.user_id, rr.res_id, rr.res_operate
      from lz_user_role ur join lz_role_res_dis rr on rr.role_id = ur.role_id;

-- ConfigHelper.LoadDictionary：where Parent_Name = '<类别>' order by sort；
-- 调用方还读写 Id、oftype、name、val（UCGUIHelper.BindComboBox、GrantUIHelper.LoadOperates）。
-- 字段注释：lz_field_note 的注释以分组名称为类别并入，name 为字段编码、val 为注释，sort 为 0 排在字典条目之前；
-- 分组“字段”的注释即 UCGUIHelper.GetFieldNote 给各列表的表头。
create view v_dictionary as
    select d.id, d.code, d.name, d.value, d.value as val, d.sort,
           d.parent_code, d.parent_name, d.parent_name as oftype, d.comment, d.state
      from lz_dictionary d
    union all
    select f.id, f.code, f.code, f.name, f.name, 0,
           null, f.groupname, f.groupname, f.comment, f.state
      from lz_field_note f;

-- SRVUsers.GetUserName: select CName from [Users] where Id = …
create view users as
    select id, code, cname from lz_users;

-- 短消息列表（FormFindBLLMessages / UCFindBLLMessages；按 Sender、Receiver、Content、Type、Status、State 查）
-- sender / receiver 存用户编码（FormSendMessages 经 SRVBLLMessages.GetCode 取得）。
-- 列序固定：FormFindBLLMessages.dgvBind 隐藏第 5 列（接收人）、第 9 列表头为“发送时间”。
-- state 为阅读状态（0 未阅 / 1 已阅），供 BLLMessagesWshCommand / BLLMessagesYshCommand 按 State 过滤。
create view v_zb_bll_qry as
    select m.id, s.cname as sendername, m.content, m.type, m.sender,
           m.receiver, r.cname as receivername, m.data, m.readtime, m.createtime,
           m.status, cast(m.status as varchar(1)) as state
      from bllmessages m
      left join lz_users s on s.code = m.sender
      left join lz_users r on r.code = m.receiver;

-- 选择收件人（SRVBLLMessages.GetUser：code, cname, dept, company, stuff；dept 对应 lz_groups.name，stuff 对应 lz_roles.name）
create view v_zb_groups as
    select u.code, u.cname, g.name as dept, u.company, ro.name as stuff
      from lz_users u
      left join lz_user_group ug on ug.user_id = u.id
      left join lz_groups g on g.id = ug.group_id
      left join lz_user_role ur on ur.user_id = u.id
      left join lz_roles ro on ro.id = ur.role_id;

-- 旧版用户列表（UserAllCommand；按 User_name、Group_Name、Cn_name、Szdq、User_level 查，读 User_Id、Group_Id）
create view v_lz_user as
    select u.*, g.group_name
      from "user" u left join "group" g on g.id = u.group_id;

-- EvnoLix 的旧版用户列表（E/Forms/USerAllCommand）
create view v_aj2_user as
    select * from v_lz_user;

-- 旧版分组列表（GroupAllCommand；按 Group_name、Parentgroup、Bz、Sort 查）
create view v_aj2_group_list as
    select g.*, p.group_name as parent_name
      from "group" g left join "group" p on p.id = g.parentgroup;

-- EvnoLix 角色权限（E/Forms/Controls/UCEditRight：role_id, right_name, right_operator）
create view v_aj2_role_rights as
    select rr.role_id, r.right_id, r.right_name, r.right_operator, r.right_description,
           r.right_group, r.right_sort, r.group_sort, r.module_id, r.right_url, r.preright_id
      from role_right rr join rights r on r.right_id = rr.right_id;

-- 代理机构（UCEditUsers.InitData：所在单位下拉，qymc / qybh）
create view v_qy_dljg as
    select qybh, qymc, jgdm from qy_list;

-- 报名已结束的招标公告（WorkflowListCommand：资格审查前检查）
create view v_zbgg_end as
    select * from zbgg where bmjsrq is not null and bmjsrq < localtimestamp;
