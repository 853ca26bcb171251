#!/usr/bin/env bash
# Starts or stops the web site: fastcgi-mono-server4 behind nginx on 127.0.0.1.
# Usage: scripts/site.sh start SITE_DIR PORT | scripts/site.sh stop PORT
set -euo pipefail
action=$1
if [ "$action" = stop ]; then
    run=/tmp/valvilio-site-$2
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
    exit 0
fi
site=$(readlink -f "$2"); port=$3; fcgi=$((port + 1000)); run=/tmp/valvilio-site-$port
"$0" stop "$port"
mkdir -p "$run/tmp"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $run/tmp/body;
    fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy;
    uwsgi_temp_path $run/tmp/uwsgi;
    scgi_temp_path $run/tmp/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            index Default.aspx;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi \
    /logfile="$run/fastcgi.log" > "$run/fastcgi.out" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
# The first request compiles the pages; wait until the site answers.
for i in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" && break
    sleep 1
done
