#!/usr/bin/env bash
# 启动 PostgreSQL 和 SQL Server 替身（stand-in for Microsoft SQL Server）：
# 建角色 jalnenia，重建数据库 jalnenia 并依次载入 JALNENIA/db 的 schema.sql、routines.sql、seed.sql，
# 编译并在后台启动替身，等到它的端口可以连接。可重复执行；替身已在运行时会重启。
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
db="$here/../../JALNENIA/db"
port="$(grep -o '"Port": *[0-9]*' "$here/appsettings.json" | grep -o '[0-9]*$')"
pidfile="$here/bin/sqlserver.pid"
logfile="$here/bin/sqlserver.log"

# 先停掉旧的替身，它的连接会妨碍删除数据库
if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; then
  kill "$(cat "$pidfile")"
  while kill -0 "$(cat "$pidfile")" 2>/dev/null; do sleep 0.2; done
fi
rm -f "$pidfile"

pg_lsclusters -h | awk '$1 == 15 && $2 == "main" { print $4 }' | grep -q online || pg_ctlcluster 15 main start

su_psql() { runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@"; }
su_psql -d postgres <<'SQL'
do $$ begin
  if not exists (select 1 from pg_roles where rolname = 'jalnenia') then
    create role jalnenia login superuser password 'jalnenia';
  end if;
end $$;
alter role jalnenia set search_path = dbo, public;
alter role jalnenia set datestyle = 'ISO, MDY';
drop database if exists jalnenia with (force);
create database jalnenia owner jalnenia;
SQL

for f in schema.sql routines.sql seed.sql; do
  if [ -f "$db/$f" ]; then
    PGPASSWORD=jalnenia psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p 5432 -U jalnenia -d jalnenia -f "$db/$f" >/dev/null
  fi
done

build_log="$(dotnet build "$here/SqlServer.csproj" -c Release --nologo -v q 2>&1)" || { echo "$build_log" >&2; exit 1; }
mkdir -p "$here/bin"
nohup dotnet "$here/bin/Release/net10.0/SqlServer.dll" >"$logfile" 2>&1 &
echo $! >"$pidfile"

for _ in $(seq 1 150); do
  if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    echo "SQL Server 替身已在 127.0.0.1:$port 运行（日志 $logfile）"
    exit 0
  fi
  kill -0 "$(cat "$pidfile")" 2>/dev/null || break
  sleep 0.2
done
echo "SQL Server 替身没有启动，见 $logfile" >&2
cat "$logfile" >&2
exit 1
