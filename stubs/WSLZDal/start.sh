#!/usr/bin/env bash
# 启动 Web 服务 WSLZDal 的替身（stand-in for the WSLZDal web service）：
# 编译代码后置到 bin/，由 Debian 的 mono-fastcgi-server4 承载本目录（端口 14381），
# nginx 在 127.0.0.1:14380 把 HTTP 转给它，地址 http://127.0.0.1:14380/WSLZDalzip.asmx；等到服务能应答。
# （mono-xsp4 4.2 在 Mono 6.8 上起不来：xsp4.exe 引用了 Mono.Security 已删除的旧 TLS 类型。）
# 可重复执行；替身已在运行时会重启。查询经 SQL Server 替身（127.0.0.1:14330）执行。
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port=14380
fcgi_port=14381
run="$here/obj/run"            # 进程号、日志与 nginx 配置；不放 bin/：bin/ 有改动时 ASP.NET 会重启应用

stop() {
  if [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; then
    kill "$(cat "$1")"
    while kill -0 "$(cat "$1")" 2>/dev/null; do sleep 0.2; done
  fi
  rm -f "$1"
}
stop "$run/nginx.pid"
stop "$run/fastcgi.pid"

build_log="$(dotnet build "$here/WSLZDal.csproj" --nologo -v q 2>&1)" || { echo "$build_log" >&2; exit 1; }
mkdir -p "$run"

nohup mono /usr/lib/mono/4.5/fastcgi-mono-server4.exe --applications="/:$here" \
  --socket="tcp:127.0.0.1:$fcgi_port" --printlog --loglevels=Standard >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"

cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.master.pid;
error_log $run/nginx.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/nginx-body;
  fastcgi_temp_path $run/nginx-fastcgi;
  server {
    listen 127.0.0.1:$port;
    root $here;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi_port;
    }
  }
}
CONF
nohup nginx -c "$run/nginx.conf" -p "$run" -e "$run/nginx.log" >>"$run/nginx.log" 2>&1 &
echo $! >"$run/nginx.pid"

# 第一次请求时 ASP.NET 才加载应用，等到 .asmx 页面返回 200
for _ in $(seq 1 300); do
  if curl -fsS -o /dev/null "http://127.0.0.1:$port/WSLZDalzip.asmx" 2>/dev/null; then
    echo "WSLZDal 替身已在 http://127.0.0.1:$port/WSLZDalzip.asmx 运行（日志在 $run）"
    exit 0
  fi
  kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null || break
  sleep 0.2
done
echo "WSLZDal 替身没有启动，见 $run" >&2
cat "$run/fastcgi.log" "$run/nginx.log" >&2
exit 1
