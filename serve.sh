#!/usr/bin/env bash
# Builds the web application, then serves src/ at http://127.0.0.1:${PORT:-8080}/ with
# fastcgi-mono-server4 (on port PORT+1) behind nginx, in the foreground until Ctrl-C or SIGTERM.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
PORT=${PORT:-8080}
FCGI_PORT=$((PORT + 1))
RUN=$PWD/.serve/$PORT
mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    scgi_temp_path $RUN/scgi;
    uwsgi_temp_path $RUN/uwsgi;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI_PID=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX_PID=$!
trap 'kill $FCGI_PID $NGINX_PID 2>/dev/null; wait' INT TERM EXIT
echo "Serving http://127.0.0.1:$PORT/"
wait
