#!/usr/bin/env bash
# Builds the site if needed and serves it on http://127.0.0.1:$PORT (default 8080): Debian's fastcgi-mono-server4
# behind Debian's nginx, their pid, temp files and logs in $RUN_DIR (default .run/). Stops both on exit.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
web="$root/src/Landevo.Platform.Web"
port="${PORT:-8080}"
fastcgi_port="${FASTCGI_PORT:-$((port + 1))}"
run="${RUN_DIR:-$root/.run}"
[ -f "$web/bin/Landevo.Platform.Web.dll" ] && [ -d "$web/vendor_js" ] || bash "$root/build.sh"
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
	access_log $run/nginx-access.log;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	include /etc/nginx/mime.types;
	client_max_body_size 100m;
	server {
		listen 127.0.0.1:$port;
		root $web;
		location ~ ^/(vendor_js|vendor_css|application_js|application_css|application_img|images)/ {
		}
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$fastcgi_port;
		}
	}
}
CONF
cd "$web"
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:"$fastcgi_port" > "$run/fastcgi.log" 2>&1 &
fastcgi=$!
nginx -c "$run/nginx.conf" &
server=$!
# Both stop with this script; it waits in the background so that a TERM reaches the trap at once.
trap 'kill $fastcgi $server 2>/dev/null' EXIT INT TERM
wait $server
