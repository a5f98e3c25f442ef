-- JALNENIA 数据库例程（PostgreSQL 15）：T-SQL 兼容运算符与函数、dt_* 存储过程、fun_* 函数。
-- 代码以 exec dbo.dt_x 参数 调用的过程，由 SQL Server 替身改写为 select * from dbo.dt_x(参数)：
-- 不返回数据集的过程写成返回 integer（受影响行数，ExecuteNonQuery 的调用方以它为结果），
-- 返回数据集的写成返回表。fun_* 以 select dbo.fun_x('…') 调用，返回标量。
-- 参数以无类型的文字或参数传来：调用方给带引号值的地方用 text，给裸整数的地方用 integer。
-- 在 schema.sql 之后加载。

set search_path = dbo, public;

-- =====================================================================================
-- 一、T-SQL 兼容
-- =====================================================================================

-- T-SQL 以 + 连接字符串：ORM 的组合主键 Role_Id+Res_Id = @pk_where、like '%' + @code + '%'
create function tsql_concat(a text, b text) returns text
    language sql immutable as $$ select a || b $$;       -- 与 T-SQL 相同：null + x = null
create operator + (leftarg = text, rightarg = text, function = tsql_concat);

-- T-SQL 把与整数比较的字符串转成整数（Status = @Status_0 给 "0"，HolidayID = @HolidayID 给字符串），
-- 与浮点数比较时转成浮点数；LIKE 把数字转成字符串。
create function tsql_int_eq_text(a integer, b text) returns boolean
    language sql immutable as $$ select a = b::integer $$;
create function tsql_text_eq_int(a text, b integer) returns boolean
    language sql immutable as $$ select a::integer = b $$;
create function tsql_int_ne_text(a integer, b text) returns boolean
    language sql immutable as $$ select a <> b::integer $$;
create function tsql_text_ne_int(a text, b integer) returns boolean
    language sql immutable as $$ select a::integer <> b $$;
create function tsql_float_eq_text(a double precision, b text) returns boolean
    language sql immutable as $$ select a = b::double precision $$;
create function tsql_float_ne_text(a double precision, b text) returns boolean
    language sql immutable as $$ select a <> b::double precision $$;
create function tsql_int_like_text(a integer, b text) returns boolean
    language sql immutable as $$ select a::text like b $$;
create function tsql_float_like_text(a double precision, b text) returns boolean
    language sql immutable as $$ select a::text like b $$;
create operator =  (leftarg = integer, rightarg = text, function = tsql_int_eq_text, negator = <>);
create operator =  (leftarg = text, rightarg = integer, function = tsql_text_eq_int, negator = <>);
create operator <> (leftarg = integer, rightarg = text, function = tsql_int_ne_text, negator = =);
create operator <> (leftarg = text, rightarg = integer, function = tsql_text_ne_int, negator = =);
create operator =  (leftarg = double precision, rightarg = text, function = tsql_float_eq_text, negator = <>);
create operator <> (leftarg = double precision, rightarg = text, function = tsql_float_ne_text, negator = =);
create operator ~~ (leftarg = integer, rightarg = text, function = tsql_int_like_text);
create operator ~~ (leftarg = double precision, rightarg = text, function = tsql_float_like_text);

-- T-SQL STR(数, 长度 = 10, 小数位 = 0)：右对齐到指定长度，放不下时全为 *
-- （UCEditRole 的键表达式 Role_Id + '_' + Str(Right_id)）。
create function str(n double precision, p_length integer default 10, p_decimal integer default 0) returns text
    language sql immutable as $$
    select case when n is null then null
                when length(round(n::numeric, p_decimal)::text) > p_length then repeat('*', p_length)
                else lpad(round(n::numeric, p_decimal)::text, p_length) end $$;

-- 代码传来的日期是按当前区域格式化的文本（如 '1900/1/1 0:00:00'、'1/1/1900 12:00:00 AM'），
-- 不能解析时为 null。
create function tsql_to_timestamp(s text) returns timestamp
    language plpgsql stable as $$
begin
    if s is null or btrim(s) = '' then
        return null;
    end if;
    return s::timestamp;
exception when others then
    return null;
end $$;

-- Id 列表：调用方以逗号分隔（SRVUsers.DeleteList 等的注释），或是 CommonSrv.ToIdList 的 'a','b' 与 |a|b| 形式；
-- 去掉引号与空格。
create function split_idlist(idlist text) returns setof text
    language sql immutable as $$
    select btrim(x, ' ''')
      from regexp_split_to_table(coalesce(idlist, ''), '[,|]') as x
     where btrim(x, ' ''') <> '' $$;

-- =====================================================================================
-- 二、实际权限
-- =====================================================================================

-- 用户实际权限，与 SRVUsers.RefreshVResources 同一算法：
-- ((各角色授权按位或) 去掉 各角色禁止) 或 用户授权，再去掉 用户禁止；只留操作位不为 0 的资源。
create function user_vres(p_user_id text)
returns table (res_id varchar, res_operate integer)
    language sql stable as $$
    with ro as (select v.res_id, bit_or(v.res_operate) as op from lz_v_user_role_res v
                 where v.user_id = p_user_id group by v.res_id),
         rd as (select v.res_id, bit_or(v.res_operate) as op from lz_v_user_role_res_dis v
                 where v.user_id = p_user_id group by v.res_id),
         re as (select ro.res_id, ro.op & ~coalesce(rd.op, 0) as op
                  from ro left join rd on rd.res_id = ro.res_id),
         uo as (select u.res_id, u.res_operate as op from lz_user_res u where u.user_id = p_user_id),
         ud as (select u.res_id, u.res_operate as op from lz_user_res_dis u where u.user_id = p_user_id),
         al as (select coalesce(re.res_id, uo.res_id) as res_id, coalesce(re.op, 0) | coalesce(uo.op, 0) as op
                  from re full join uo on uo.res_id = re.res_id)
    select al.res_id, al.op & ~coalesce(ud.op, 0)
      from al left join ud on ud.res_id = al.res_id
     where (al.op & ~coalesce(ud.op, 0)) <> 0 $$;

-- 重建用户的 lz_user_vres，并把 needcalres 置 '0'；返回写入的行数。
create function refresh_user_vres(p_user_id text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from lz_user_vres where user_id = p_user_id;
    insert into lz_user_vres (user_id, res_id, res_operate, res_code)
        select p_user_id, v.res_id, v.res_operate, r.code
          from user_vres(p_user_id) v left join lz_resources r on r.id = v.res_id;
    get diagnostics n = row_count;
    update lz_users set needcalres = '0' where id = p_user_id;
    return n;
end $$;

-- =====================================================================================
-- 三、标量函数（select dbo.fun_x('…')）
-- =====================================================================================

-- 是否需重算用户的实际权限（SRVUsers.LoadUserVRes：> 0 时调用 RefreshVResources）。
-- ExecuteScalarInt 对结果做 int.Parse，所以不返回 null。
create function fun_getneedcalvres(p_user_id text) returns integer
    language sql stable as $$
    select case
             when not exists (select 1 from lz_users u where u.id = p_user_id) then 0
             when exists (select 1 from lz_users u where u.id = p_user_id and u.needcalres <> '0') then 1
             when not exists (select 1 from lz_user_vres v where v.user_id = p_user_id) then 1
             else 0
           end $$;

-- 角色的用户姓名列表，用逗号隔开（SRVRoles.GetUserNames）
create function fun_getroleusernames(p_role_id text) returns text
    language sql stable as $$
    select string_agg(u.cname, ',' order by u.code)
      from lz_user_role ur join lz_users u on u.id = ur.user_id
     where ur.role_id = p_role_id $$;

-- 用户组的用户姓名列表（SRVGroups.GetUserNames）
create function fun_getgroupusernames(p_group_id text) returns text
    language sql stable as $$
    select string_agg(u.cname, ',' order by u.code)
      from lz_user_group ug join lz_users u on u.id = ug.user_id
     where ug.group_id = p_group_id $$;

-- 用户的角色名列表（SRVUsers.GetRoleNames，UCEditUsers 显示）
create function fun_getuserrolenames(p_user_id text) returns text
    language sql stable as $$
    select string_agg(r.name, ',' order by r.code)
      from lz_user_role ur join lz_roles r on r.id = ur.role_id
     where ur.user_id = p_user_id $$;

-- 用户的用户组名列表（SRVUsers.GetGroupNames）
create function fun_getusergroupnames(p_user_id text) returns text
    language sql stable as $$
    select string_agg(g.name, ',' order by g.code)
      from lz_user_group ug join lz_groups g on g.id = ug.group_id
     where ug.user_id = p_user_id $$;

-- 旧版：用户的角色名列表（UCEditUser 显示在 ucUserRole.Text）
create function fun_getuserroles(p_user_id text) returns text
    language sql stable as $$
    select string_agg(r.role_name, ',' order by r.sort, r.role_id)
      from user_role ur join role r on r.role_id = ur.role_id
     where ur.user_id = p_user_id $$;

-- 旧版：用户的角色编号，每个后跟 '|'（UCEditUser.GetList 去掉最后一个字符后按 '|' 拆分）
create function fun_getuserroleids(p_user_id text) returns text
    language sql stable as $$
    select coalesce(string_agg(ur.role_id || '|', '' order by ur.role_id), '')
      from user_role ur
     where ur.user_id = p_user_id $$;

-- =====================================================================================
-- 四、存储过程
-- =====================================================================================

-- dt_IsRight '用户', '资源编码或名称', 操作位：是否有该操作权限（CommonSrv.isRight，UCFindBase 导出 Excel 时以
-- 窗口标题为资源、32 为操作）。总是返回一行：'' 为有权限，否则为提示文字。
create function dt_isright(p_user_id text, p_res_code text, p_operate integer) returns text
    language sql stable as $$
    select case
             when exists (select 1
                            from user_vres(p_user_id) v join lz_resources r on r.id = v.res_id
                           where (r.code = p_res_code or r.name = p_res_code)
                             and (v.res_operate & p_operate) <> 0)
             then ''
             else '您没有[' || coalesce(p_res_code, '') || ']的['
                  || coalesce((select d.name from v_dictionary d
                                where d.parent_name = 'LZ权限操作' and d.val = p_operate::text limit 1),
                              p_operate::text)
                  || ']权限！'
           end $$;

-- dt_delsel_<表> @idlist：删除所选记录及其关联记录
create function dt_delsel_users(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from lz_user_role    where user_id in (select split_idlist(idlist));
    delete from lz_user_group   where user_id in (select split_idlist(idlist));
    delete from lz_user_res     where user_id in (select split_idlist(idlist));
    delete from lz_user_res_dis where user_id in (select split_idlist(idlist));
    delete from lz_user_vres    where user_id in (select split_idlist(idlist));
    delete from jzxfbmmgl
     where yhbh in (select code from lz_users where id in (select split_idlist(idlist)));
    delete from lz_users where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_delsel_roles(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from lz_user_role    where role_id in (select split_idlist(idlist));
    delete from lz_role_res     where role_id in (select split_idlist(idlist));
    delete from lz_role_res_dis where role_id in (select split_idlist(idlist));
    delete from lz_roles where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_delsel_groups(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from lz_user_group where group_id in (select split_idlist(idlist));
    delete from lz_groups where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

-- 资源按 parent_id 成树，连同下级资源及其授权、禁止一起删除
create function dt_delsel_resources(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
    ids varchar[];
begin
    with recursive t as (
        select r.id from lz_resources r where r.id in (select split_idlist(idlist))
        union
        select c.id from lz_resources c join t on c.parent_id = t.id)
    select array_agg(t.id) into ids from t;
    delete from lz_role_res     where res_id = any (ids);
    delete from lz_role_res_dis where res_id = any (ids);
    delete from lz_user_res     where res_id = any (ids);
    delete from lz_user_res_dis where res_id = any (ids);
    delete from lz_user_vres    where res_id = any (ids);
    delete from lz_resources    where id = any (ids);
    get diagnostics n = row_count;
    return n;
end $$;

-- 字典的键是 Code（ORM 主键）；连同以其为上级编码的下级条目一起删除
create function dt_delsel_dictionary(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    with recursive t as (
        select d.code from lz_dictionary d where d.code in (select split_idlist(idlist))
        union
        select c.code from lz_dictionary c join t on c.parent_code = t.code)
    delete from lz_dictionary where code in (select code from t);
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_delsel_find_fields(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from find_fields where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_delsel_bllmessages(idlist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from bllmessages where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

-- dt_getsel_<表> @idlist：所选记录（打印用）
create function dt_getsel_users(idlist text) returns setof lz_users
    language sql stable as $$
    select * from lz_users where id in (select split_idlist(idlist)) order by code $$;

create function dt_getsel_roles(idlist text) returns setof lz_roles
    language sql stable as $$
    select * from lz_roles where id in (select split_idlist(idlist)) order by code $$;

create function dt_getsel_groups(idlist text) returns setof lz_groups
    language sql stable as $$
    select * from lz_groups where id in (select split_idlist(idlist)) order by code $$;

create function dt_getsel_resources(idlist text) returns setof lz_resources
    language sql stable as $$
    select * from lz_resources where id in (select split_idlist(idlist)) order by code $$;

create function dt_getsel_dictionary(idlist text) returns setof lz_dictionary
    language sql stable as $$
    select * from lz_dictionary where code in (select split_idlist(idlist)) order by parent_code, sort $$;

create function dt_getsel_find_fields(idlist text) returns setof find_fields
    language sql stable as $$
    select * from find_fields where id in (select split_idlist(idlist)) order by commandid $$;

-- dt_auditsel_<表> @idlist, 标志：标志 0 审核（state = '1'），标志 1 反审核（state = '0'）
create function dt_auditsel_users(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update lz_users set state = case when flag = 0 then '1' else '0' end
     where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_auditsel_roles(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update lz_roles set state = case when flag = 0 then '1' else '0' end
     where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_auditsel_groups(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update lz_groups set state = case when flag = 0 then '1' else '0' end
     where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_auditsel_resources(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update lz_resources set state = case when flag = 0 then '1' else '0' end
     where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_auditsel_dictionary(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update lz_dictionary set state = case when flag = 0 then '1' else '0' end
     where code in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_auditsel_find_fields(idlist text, flag integer) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    update find_fields set state = case when flag = 0 then '1' else '0' end
     where id in (select split_idlist(idlist));
    get diagnostics n = row_count;
    return n;
end $$;

-- dt_del_lzusers @code：删除一个用户（按登录名或 Id）及其关联记录和竞争性发包用户副本
create function dt_del_lzusers(p_code text) returns integer
    language plpgsql as $$
declare
    n integer;
    v_id varchar(50);
    v_code varchar(50);
begin
    select id, code into v_id, v_code from lz_users where code = p_code or id = p_code limit 1;
    if v_id is null then
        return 0;
    end if;
    delete from lz_user_role    where user_id = v_id;
    delete from lz_user_group   where user_id = v_id;
    delete from lz_user_res     where user_id = v_id;
    delete from lz_user_res_dis where user_id = v_id;
    delete from lz_user_vres    where user_id = v_id;
    delete from jzxfbmmgl       where yhbh = v_code;
    delete from lz_users        where id = v_id;
    get diagnostics n = row_count;
    return n;
end $$;

-- dt_UpdateJZXFBUserPassword '登录名', '加密后的密码'：改竞争性发包用户及登录用户的密码
create function dt_updatejzxfbuserpassword(p_user text, p_pwd text) returns integer
    language plpgsql as $$
declare
    n integer;
    m integer;
begin
    update jzxfbmmgl set szmm = p_pwd where yhbh = p_user;
    get diagnostics n = row_count;
    update lz_users set password = p_pwd where code = p_user;
    get diagnostics m = row_count;
    return n + m;
end $$;

-- 旧版 dt_delunsel_*：@fk 的关联记录中，不在保留列表（'|a|b|'，两端带 '|'；只有 '|' 为全不保留）里的删除
create function dt_delunsel_role_rights(fk text, undellist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from role_right
     where role_id = fk
       and position('|' || right_id::text || '|' in coalesce(undellist, '|')) = 0;
    get diagnostics n = row_count;
    return n;
end $$;

-- 保留列表放的是 user_role 的记录 Id（SRVUserRole 追加 dmn.Id），也接受角色编号
create function dt_delunsel_user_role(fk text, undellist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from user_role
     where user_id = fk
       and position('|' || id || '|' in coalesce(undellist, '|')) = 0
       and position('|' || role_id || '|' in coalesce(undellist, '|')) = 0;
    get diagnostics n = row_count;
    return n;
end $$;

create function dt_delunsel_role_user(fk text, undellist text) returns integer
    language plpgsql as $$
declare
    n integer;
begin
    delete from user_role
     where role_id = fk
       and position('|' || id || '|' in coalesce(undellist, '|')) = 0
       and position('|' || user_id || '|' in coalesce(undellist, '|')) = 0;
    get diagnostics n = row_count;
    return n;
end $$;

-- dt_checkJZXFB_zbgg_bmjsrq '公告编号'：竞争性发包公告报名未结束时返回提示，否则返回 null
-- （WorkflowListCommand：打开“发包数量维护及上市时间填写”表单前检查）
create function dt_checkjzxfb_zbgg_bmjsrq(p_ggbh text) returns text
    language sql stable as $$
    select case when z.bmjsrq is not null and localtimestamp < z.bmjsrq
                then '该公告报名尚未结束（报名结束时间 ' || to_char(z.bmjsrq, 'YYYY-MM-DD HH24:MI')
                     || '），请在报名结束后再操作。'
           end
      from zbgg z
     where z.id = p_ggbh $$;

-- 工作流综合查询（UCFindWorkflowExpert.DoSearch）。
-- 参数：查找范围（隐藏，''）、用户、关键字、工作类型（隐藏，''）、状态（4 全部 / 1 处理中 / 2 已完成 / 9 已作废）、
-- 创建时间起、止（按区域格式化的文本）、当前结点名、公告类型（全部 / 公开招标 / 竞争性发包 / 邀请招标）、
-- 审查方式（'' 全部 / '1' 资格后审 / '0' 资格预审）。
-- 结果：用户发起或处理过的流程；Status 为该用户的处理状态（1 未阅读 / 2 已阅读 / 3 已完成），
-- messagestatus 为流程状态，由调用方转成文字。
create function dt_message_search2(p_range text, p_user text, p_key text, p_wftype text, p_stats text,
                                   p_from text, p_to text, p_node text, p_gglx text, p_scfs text)
returns table (id varchar, name varchar, wftype varchar, currentnode varchar, sender varchar,
               createtime timestamp, status integer, messagestatus integer)
    language sql stable as $$
    select m.id, m.name, m.wftype, n.name, u.cname, m.createtime,
           case when m.status = 2 then 3
                when exists (select 1 from workflowhistory h
                              where h.messageid = m.id and h.handledby = p_user) then 2
                else 1 end,
           m.status
      from messages m
      left join nodes n on n.messageid = m.id and n.code = m.currentnode
      left join lz_users u on u.id = m.sender
      left join zbgg z on z.messageid = m.id
     where (coalesce(p_user, '') = ''
            or m.sender = p_user
            or exists (select 1 from workflowhistory h where h.messageid = m.id and h.handledby = p_user))
       and (coalesce(p_key, '') = '' or m.name like '%' || p_key || '%' or m.id = p_key)
       and (coalesce(p_wftype, '') = '' or m.wftype = p_wftype)
       and (coalesce(p_stats, '4') in ('', '4')
            or (p_stats = '1' and m.status in (0, 1))
            or (p_stats not in ('1', '4') and m.status::text = p_stats))
       and (tsql_to_timestamp(p_from) is null or m.createtime >= tsql_to_timestamp(p_from))
       and (tsql_to_timestamp(p_to) is null or m.createtime <= tsql_to_timestamp(p_to))
       and (coalesce(p_node, '') = '' or n.name like '%' || p_node || '%')
       and (coalesce(p_gglx, '') in ('', '全部') or z.fbfs = p_gglx)
       and (coalesce(p_scfs, '') = '' or z.scfs = p_scfs)
     order by m.createtime desc $$;

-- 公示查询：同上，第 9 个参数为公告结束时间（公告在此时间前结束），第 10 个为公告类型
create function dt_message_search_gsy(p_range text, p_user text, p_key text, p_wftype text, p_stats text,
                                      p_from text, p_to text, p_node text, p_ggjssj text, p_gglx text)
returns table (id varchar, name varchar, wftype varchar, currentnode varchar, sender varchar,
               createtime timestamp, ggjssj timestamp, status integer, messagestatus integer)
    language sql stable as $$
    select s.id, s.name, s.wftype, s.currentnode, s.sender, s.createtime, z.ggjssj, s.status, s.messagestatus
      from dt_message_search2(p_range, p_user, p_key, p_wftype, p_stats, p_from, p_to, p_node, p_gglx, '') s
      join zbgg z on z.messageid = s.id
     where z.ggjssj is not null
       and (tsql_to_timestamp(p_ggjssj) is null or z.ggjssj <= tsql_to_timestamp(p_ggjssj))
     order by z.ggjssj desc $$;
