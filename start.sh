#!/bin/bash
# 启动网站：Debian 的 fastcgi-mono-server4 运行 wwwroot/，nginx 在前面，均绑定 127.0.0.1。
# 用法：./start.sh [端口]（默认 8080，也可用环境变量 PORT），Ctrl-C 停止两者。
set -e
cd "$(dirname "$0")"
PORT=${1:-${PORT:-8080}}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
ROOT="$PWD/wwwroot"
# 源文件比上次构建新时重新构建
if [ ! -f "$ROOT/bin/.built" ] || [ -n "$(find . -path ./wwwroot -prune -o \( -name '*.cs' -o -name '*.csproj' \) -newer "$ROOT/bin/.built" -print -quit)" ]; then
    dotnet build CMS.slnx -nologo -v q
    touch "$ROOT/bin/.built"
fi
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN;
    fastcgi_temp_path $RUN;
    proxy_temp_path $RUN;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT;
        location / {
            index index.html Default.aspx default.aspx;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
stop() { kill $FCGI_PID $NGINX_PID 2>/dev/null; wait 2>/dev/null; rm -rf "$RUN"; }
trap 'stop; exit 0' INT TERM
trap stop EXIT
fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false >"$RUN/fastcgi.log" 2>&1 &
FCGI_PID=$!
nginx -c "$RUN/nginx.conf" &
NGINX_PID=$!
echo "网站已启动：http://127.0.0.1:$PORT/"
wait
