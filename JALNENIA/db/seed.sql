-- JALNENIA 初始数据（PostgreSQL 15）：系统管理员、其角色与全部模块的权限、各界面加载的字典。
-- 在 schema.sql、routines.sql 之后加载。
-- 管理员：登录名 admin，密码 admin（按 SRVUsers.EncryptPwd 存为 MD5(UTF-8) 的 Base64 前 14 位）。

set search_path = dbo, public;

-- =====================================================================================
-- 一、资源（模块）：命令以 BaseRightInfo 检查的全部模块编码，按“系统_模块”挂在系统节点下。
-- 操作位 127 = 查看 1 + 添加 2 + 删除 4 + 编辑 8 + 审定 16 + 管理 32 + 打印 64。
-- =====================================================================================
insert into lz_resources (id, code, name, comment, operate, url, parent_id, parent_name, state,
                          create_id, create_date, edit_id, edit_date)
select r.id, r.code, r.name, '', r.operate, '', r.parent_id, r.parent_name, '1',
       'admin', localtimestamp, 'admin', localtimestamp
  from (values
    ('RES_10',   '我的文件夹',               '我的文件夹',     1, '',       ''),
    ('RES_1001', '我的文件夹_收件(待处理)',  '收件(待处理)', 127, 'RES_10', '我的文件夹'),
    ('RES_1002', '我的文件夹_收件(短消息)',  '收件(短消息)', 127, 'RES_10', '我的文件夹'),
    ('RES_1003', '我的文件夹_文件查询',      '文件查询',     127, 'RES_10', '我的文件夹'),
    ('RES_1004', '我的文件夹_草稿',          '草稿',         127, 'RES_10', '我的文件夹'),
    ('RES_20',   '权限管理',                 '权限管理',       1, '',       ''),
    ('RES_2001', '权限管理_用户管理',        '用户管理',     127, 'RES_20', '权限管理'),
    ('RES_2002', '权限管理_角色管理',        '角色管理',     127, 'RES_20', '权限管理'),
    ('RES_2003', '权限管理_分组管理',        '分组管理',     127, 'RES_20', '权限管理'),
    ('RES_2004', '权限管理_权限管理',        '权限管理',     127, 'RES_20', '权限管理'),
    ('RES_30',   '用户模块',                 '用户模块',       1, '',       ''),
    ('RES_3001', '用户模块_用户管理',        '用户管理',     127, 'RES_30', '用户模块'),
    ('RES_3002', '用户模块_角色管理',        '角色管理',     127, 'RES_30', '用户模块'),
    ('RES_3003', '用户模块_分组管理',        '分组管理',     127, 'RES_30', '用户模块'),
    ('RES_3004', '用户模块_权限管理',        '权限管理',     127, 'RES_30', '用户模块'),
    ('RES_3005', '用户模块_列表权限',        '列表权限',     127, 'RES_30', '用户模块'),
    ('RES_3006', '用户模块_模块操作',        '模块操作',     127, 'RES_30', '用户模块'),
    ('RES_40',   '系统管理',                 '系统管理',       1, '',       ''),
    ('RES_4001', '系统管理_用户管理',        '用户管理',     127, 'RES_40', '系统管理'),
    ('RES_4002', '系统管理_角色管理',        '角色管理',     127, 'RES_40', '系统管理'),
    ('RES_4003', '系统管理_模块管理',        '模块管理',     127, 'RES_40', '系统管理'),
    ('RES_4004', '系统管理_权限操作管理',    '权限操作管理', 127, 'RES_40', '系统管理'),
    ('RES_4005', '系统管理_节假日管理',      '节假日管理',   127, 'RES_40', '系统管理'),
    ('RES_4006', '系统管理_公章备案管理',    '公章备案管理', 127, 'RES_40', '系统管理'),
    ('RES_4007', '系统管理_公章备案审核',    '公章备案审核', 127, 'RES_40', '系统管理'),
    ('RES_50',   '项目管理',                 '项目管理',       1, '',       ''),
    ('RES_5001', '项目管理_安监备案',        '安监备案',     127, 'RES_50', '项目管理')
  ) as r (id, code, name, operate, parent_id, parent_name);

-- 字段注释与导出Excel：列表的“导出Excel”以窗口标题为资源检查操作 32（dt_IsRight 按编码或名称匹配），
-- 标题不与上面资源名称相同的列表窗口各有一个以标题为编码的资源。
insert into lz_resources (id, code, name, comment, operate, url, parent_id, parent_name, state,
                          create_id, create_date, edit_id, edit_date)
select r.id, r.code, r.code, '', r.operate, '', r.parent_id, r.parent_name, '1',
       'admin', localtimestamp, 'admin', localtimestamp
  from (values
    ('RES_60',   '列表导出',         1, '',       ''),
    ('RES_6001', '字段注释查询',   127, 'RES_60', '列表导出'),
    ('RES_6002', '数据字典管理',   127, 'RES_60', '列表导出'),
    ('RES_6003', '数据字典查询',   127, 'RES_60', '列表导出'),
    ('RES_6004', '用户查询',       127, 'RES_60', '列表导出'),
    ('RES_6005', '角色查询',       127, 'RES_60', '列表导出'),
    ('RES_6006', '分组查询',       127, 'RES_60', '列表导出'),
    ('RES_6007', '权限查询',       127, 'RES_60', '列表导出'),
    ('RES_6008', '工作历史查询',   127, 'RES_60', '列表导出'),
    ('RES_6009', '发件(由我发起)', 127, 'RES_60', '列表导出'),
    ('RES_6010', '已处理项目',     127, 'RES_60', '列表导出'),
    ('RES_6011', '综合查询',       127, 'RES_60', '列表导出')
  ) as r (id, code, operate, parent_id, parent_name);

-- 用户组、模块、权限操作、数据字典：分组管理（GroupsAllCommand、GroupsViewCommand、GroupsNewCommand）的模块编码
insert into lz_resources (id, code, name, comment, operate, url, parent_id, parent_name, state,
                          create_id, create_date, edit_id, edit_date)
values ('RES_4008', '系统管理_分组管理', '分组管理', '', 127, '', 'RES_40', '系统管理', '1',
        'admin', localtimestamp, 'admin', localtimestamp);

-- =====================================================================================
-- 二、系统管理员角色，拥有全部资源的全部操作
-- =====================================================================================
insert into lz_roles (id, code, name, comment, parent_id, parent_name, state,
                      create_id, create_date, edit_id, edit_date)
values ('ROLE_ADMIN', 'admin', '系统管理员', '拥有全部模块的全部操作', '', '', '1',
        'admin', localtimestamp, 'admin', localtimestamp);

insert into lz_role_res (role_id, res_id, res_operate)
select 'ROLE_ADMIN', r.id, r.operate from lz_resources r;

-- =====================================================================================
-- 三、管理员用户（Id = Code = admin，已审核，未禁用）及其角色
-- =====================================================================================
insert into lz_users (id, code, name, comment, password, cname, usercardid, type, mphone,
                      companycode, company, disabled, disabled_date, needcalres, state,
                      create_id, create_date, edit_id, edit_date)
values ('admin', 'admin', '系统管理员', '', 'ISMvKXpXpadDiU', '系统管理员', '', '', '',
        '', '', '否', null, '1', '1',
        'admin', localtimestamp, 'admin', localtimestamp);

insert into lz_user_role (role_id, user_id) values ('ROLE_ADMIN', 'admin');

-- 管理员的实际权限（lz_user_vres，TelveDor.Login 读取），并置 needcalres = '0'
do $$ begin perform refresh_user_vres('admin'); end $$;

-- 节假日与公章备案：管理员所在企业（公章备案上传按 lz_users.companycode 找 qy_list 的企业编号）
insert into qy_list (qybh, jgdm, qymc) values ('QY0001', '00000000-1', '示例企业');
update lz_users set companycode = 'QY0001', company = '示例企业' where code = 'admin';

-- 用户管理：管理员的禁用日期取空日期 1900-01-01（见 schema.sql 的 lz_users.disabled_date）
update lz_users set disabled_date = '1900-01-01' where code = 'admin';

-- =====================================================================================
-- 四、数据字典 lz_dictionary（V_Dictionary，ConfigHelper.LoadDictionary 按 Parent_Name 取）
-- =====================================================================================
insert into lz_dictionary (code, id, name, comment, value, sort, parent_code, parent_name, state,
                           create_id, create_date, edit_id, edit_date)
select d.code, d.code, d.name, '', d.value, d.sort, d.parent_code, d.parent_name, '1',
       'admin', localtimestamp, 'admin', localtimestamp
  from (values
    -- 权限操作位（GrantUIHelper.LoadOperates、资源编辑的操作复选框；RightOperateMgrCommand 按 Parent_Code 列出）
    ('TELVEDOR_0000', 'LZ权限操作', '',   0, null,            null),
    ('TELVEDOR_0001', '查看',       '1',  1, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0002', '添加',       '2',  2, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0003', '删除',       '4',  3, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0004', '编辑',       '8',  4, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0005', '审定',       '16', 5, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0006', '管理',       '32', 6, 'TELVEDOR_0000', 'LZ权限操作'),
    ('TELVEDOR_0007', '打印',       '64', 7, 'TELVEDOR_0000', 'LZ权限操作'),
    -- 旧版权限的操作名（UCFindRights 的下拉）
    ('QXCZ_0000', '权限操作', '',     0, null,        null),
    ('QXCZ_0001', '查看',     '查看', 1, 'QXCZ_0000', '权限操作'),
    ('QXCZ_0002', '添加',     '添加', 2, 'QXCZ_0000', '权限操作'),
    ('QXCZ_0003', '编辑',     '编辑', 3, 'QXCZ_0000', '权限操作'),
    ('QXCZ_0004', '删除',     '删除', 4, 'QXCZ_0000', '权限操作'),
    ('QXCZ_0005', '管理',     '管理', 5, 'QXCZ_0000', '权限操作'),
    -- 所在地区（UCEditRole、UCFindRole 的下拉），条目由用户在数据字典中维护
    ('SZDQ_0000', '所在地区', '', 0, null, null),
    -- 字段注释（UCGUIHelper.GetFieldNote：name 为列名，value 为列表表头）
    ('ZDZS_0000', '字段',       '',           0,  null,        null),
    ('ZDZS_0001', 'id',         '编号',       1,  'ZDZS_0000', '字段'),
    ('ZDZS_0002', 'code',       '编码',       2,  'ZDZS_0000', '字段'),
    ('ZDZS_0003', 'name',       '名称',       3,  'ZDZS_0000', '字段'),
    ('ZDZS_0004', 'comment',    '备注',       4,  'ZDZS_0000', '字段'),
    ('ZDZS_0005', 'cname',      '姓名',       5,  'ZDZS_0000', '字段'),
    ('ZDZS_0006', 'type',       '类型',       6,  'ZDZS_0000', '字段'),
    ('ZDZS_0007', 'mphone',     '手机',       7,  'ZDZS_0000', '字段'),
    ('ZDZS_0008', 'company',    '所在单位',   8,  'ZDZS_0000', '字段'),
    ('ZDZS_0009', 'disabled',   '禁用',       9,  'ZDZS_0000', '字段'),
    ('ZDZS_0010', 'state',      '审核状态',   10, 'ZDZS_0000', '字段'),
    ('ZDZS_0011', 'parent_name','上级名称',   11, 'ZDZS_0000', '字段'),
    ('ZDZS_0012', 'operate',    '操作',       12, 'ZDZS_0000', '字段'),
    ('ZDZS_0013', 'url',        '地址',       13, 'ZDZS_0000', '字段'),
    ('ZDZS_0014', 'value',      '值',         14, 'ZDZS_0000', '字段'),
    ('ZDZS_0015', 'sort',       '排序',       15, 'ZDZS_0000', '字段'),
    ('ZDZS_0016', 'parent_code','上级编码',   16, 'ZDZS_0000', '字段'),
    ('ZDZS_0017', 'groupname',  '分组',       17, 'ZDZS_0000', '字段'),
    ('ZDZS_0018', 'content',    '内容',       18, 'ZDZS_0000', '字段'),
    ('ZDZS_0019', 'sendername', '发送人',     19, 'ZDZS_0000', '字段'),
    ('ZDZS_0020', 'createtime', '发送时间',   20, 'ZDZS_0000', '字段'),
    ('ZDZS_0021', 'create_date','创建日期',   21, 'ZDZS_0000', '字段'),
    ('ZDZS_0022', 'edit_date',  '修改日期',   22, 'ZDZS_0000', '字段')
  ) as d (code, name, value, sort, parent_code, parent_name);

-- 短消息：收件列表 v_zb_bll_qry 各列的表头
insert into lz_dictionary (code, id, name, comment, value, sort, parent_code, parent_name, state,
                           create_id, create_date, edit_id, edit_date)
select d.code, d.code, d.name, '', d.value, d.sort, 'ZDZS_0000', '字段', '1',
       'admin', localtimestamp, 'admin', localtimestamp
  from (values
    ('ZDZS_MSG_01', 'sender',       '发送人编码', 101),
    ('ZDZS_MSG_02', 'receivername', '接收人',     102),
    ('ZDZS_MSG_03', 'data',         '相关数据',   103),
    ('ZDZS_MSG_04', 'readtime',     '阅读时间',   104),
    ('ZDZS_MSG_05', 'status',       '阅读状态',   105)
  ) as d (code, name, value, sort);

-- =====================================================================================
-- 五、旧字典 dictionary（ConfigHelper.LoadDictionary2 按 oftype 取，下拉的值为 val）
-- =====================================================================================
insert into dictionary (id, oftype, name, val, sort) values
    -- UCEditUsers 用户类型：“招标办负责人”存为空类型，其余存类型名
    ('YHLX_01', '用户类型', '招标办负责人', '招标办负责人', 1),
    ('YHLX_02', '用户类型', '代理机构',     '代理机构',     2),
    -- 旧版 UCEditUser 用户职务，val 存入 "user".user_level（int.Parse）
    ('YHZW_01', '用户职务', '一般用户',     '1',            1),
    ('YHZW_02', '用户职务', '管理人员',     '2',            2),
    -- 旧版 UCEditRights 权限操作，存入 rights.right_operator
    ('QXCZ_01', '权限操作', '查看',         '查看',         1),
    ('QXCZ_02', '权限操作', '添加',         '添加',         2),
    ('QXCZ_03', '权限操作', '编辑',         '编辑',         3),
    ('QXCZ_04', '权限操作', '删除',         '删除',         4),
    ('QXCZ_05', '权限操作', '管理',         '管理',         5);

-- 旧版权限（UCEditRights）：选中权限操作时把下拉的值 val 填入“权限排序”（int.Parse），val 取排序号
update dictionary set val = sort::text where oftype = '权限操作';

-- =====================================================================================
-- 六、工作流（JALNENIA.SRV.SRVWorkflow）
-- =====================================================================================
-- 流程审核员角色：处理模板“角色审批”的审核结点，可查看“我的文件夹”下各列表
insert into lz_roles (id, code, name, comment, parent_id, parent_name, state,
                      create_id, create_date, edit_id, edit_date)
values ('ROLE_WF_AUDIT', 'wfaudit', '流程审核员', '处理工作流的审核结点', '', '', '1',
        'admin', localtimestamp, 'admin', localtimestamp);

insert into lz_role_res (role_id, res_id, res_operate)
select 'ROLE_WF_AUDIT', r.id, 1 from lz_resources r
 where r.code like '我的文件夹%' or r.code = '权限管理_角色管理';

-- 流程模板“角色审批”（Id 1，起始结点 CreateUser：CommitCommand / TempSaveCommand / RollbackCommand 所用）：
-- 起草（发起人）→ 审核（流程审核员）→ 审定（系统管理员），各结点在角色编辑窗口中处理；
-- 工作类型为角色管理模块，编辑窗口的按钮按该模块的权限
insert into messages (id, name, initnode, istemplate, wftype, currentnode, status, sender, createtime)
values ('1', '角色审批', 'CreateUser', 1, '权限管理_角色管理', 'CreateUser', 0, null, localtimestamp);

insert into nodes (messageid, code, name, sort, formname, roleid) values
    ('1', 'CreateUser', '起草', 1, 'JALNENIA.Forms.FormEditRoles', null),
    ('1', 'Audit',      '审核', 2, 'JALNENIA.Forms.FormEditRoles', 'ROLE_WF_AUDIT'),
    ('1', 'Approve',    '审定', 3, 'JALNENIA.Forms.FormEditRoles', 'ROLE_ADMIN');

-- 工作流列表与报建、发包方案的字段注释（UCGUIHelper.GetFieldNote）
insert into lz_dictionary (code, id, name, comment, value, sort, parent_code, parent_name, state,
                           create_id, create_date, edit_id, edit_date)
select d.code, d.code, d.name, '', d.value, d.sort, 'ZDZS_0000', '字段', '1',
       'admin', localtimestamp, 'admin', localtimestamp
  from (values
    ('ZDZS_1201', 'wftype',         '工作类型', 101),
    ('ZDZS_1202', 'nodename',       '当前结点', 102),
    ('ZDZS_1203', 'currentnode',    '当前结点', 103),
    ('ZDZS_1205', 'intime',         '到达时间', 105),
    ('ZDZS_1206', 'handledtime',    '处理时间', 106),
    ('ZDZS_1207', 'finishstatus',   '处理状态', 107),
    ('ZDZS_1208', 'messagestatus1', '流程状态', 108),
    ('ZDZS_1209', 'bjbh',           '报建编号', 109)
  ) as d (code, name, value, sort);

-- =====================================================================================
-- 七、字段注释与查询字段设置：列宽 autofieldsize（UCGUIHelper.AutoHideColumns 按表头文字匹配，0 为隐藏）
-- =====================================================================================
insert into autofieldsize (fieldname, fieldwidth) values
    ('编号', 0),          -- 各表的主键 Id（GUID），不显示
    ('名称', 160),
    ('备注', 240),
    ('分组', 100);
