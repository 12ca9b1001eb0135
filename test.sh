#!/usr/bin/env bash
# Builds the site, starts it on a free 127.0.0.1 port with a fresh App_Data, and runs the browser tests against it.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
web="$root/src/Landevo.Platform.Web"
bash "$root/build.sh"
find "$web/App_Data" -mindepth 1 ! -name DynamixModel.js -exec rm -rf {} +
free_port() { python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'; }
port=$(free_port)
fastcgi_port=$(free_port)
export RUN_DIR="$root/.run/test"
PORT=$port FASTCGI_PORT=$fastcgi_port bash "$root/start.sh" &
site=$!
trap 'kill $site 2>/dev/null; wait $site 2>/dev/null || true' EXIT
for _ in $(seq 1 120); do
	curl -sf -o /dev/null "http://127.0.0.1:$port/Home" && break
	sleep 1
done
BASE_URL="http://127.0.0.1:$port" WEB_ROOT="$web" node --test --test-concurrency=1 "$root/tests/"
