#!/usr/bin/env bash
# Starts the web site (068_MinoLix/src) on 127.0.0.1: fastcgi-mono-server4 behind nginx.
# SITE_PORT (default 8080) and FCGI_PORT (default 9000) choose the ports. Ctrl+C stops both.
set -euo pipefail
HOST_DIR="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HOST_DIR/../src" && pwd)"
SITE_PORT="${SITE_PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9000}"
mkdir -p "$HOST_DIR/run"
sed -e "s#SITE_PORT#$SITE_PORT#; s#SITE_ROOT#$ROOT#; s#FCGI_PORT#$FCGI_PORT#" "$HOST_DIR/nginx.conf" > "$HOST_DIR/run/nginx.conf"
# the site's data access reads DBConfig.xml from the working folder: the one beside this script
cd "$HOST_DIR"
fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" /logfile="$HOST_DIR/run/fastcgi.log" &
FCGI_PID=$!
trap 'kill "$FCGI_PID" 2>/dev/null || true' EXIT INT TERM
echo "web site: http://127.0.0.1:$SITE_PORT/Default.aspx"
nginx -p "$HOST_DIR/" -c "$HOST_DIR/run/nginx.conf"
