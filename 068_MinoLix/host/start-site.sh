#!/usr/bin/env bash
# Starts the web site (068_MinoLix/src) on 127.0.0.1: fastcgi-mono-server4 behind nginx, until Ctrl+C.
# SITE_PORT (default 8080), FCGI_PORT (default 9000) and RUN_DIR (pid, logs; default host/run) may be set.
set -euo pipefail
HOST_DIR="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HOST_DIR/../src" && pwd)"
SITE_PORT="${SITE_PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9000}"
RUN_DIR="${RUN_DIR:-$HOST_DIR/run}"
mkdir -p "$RUN_DIR"
RUN_DIR="$(cd "$RUN_DIR" && pwd)"
# ASP.NET keeps its shadow copies and compiled pages in a folder of TMPDIR named by the site's path, and empties it at
# every start: a temp folder per run, so that a second site of the same tree doesn't delete what a running one loads
mkdir -p "$RUN_DIR/tmp"
export TMPDIR="$RUN_DIR/tmp"
sed -e "s#SITE_PORT#$SITE_PORT#; s#SITE_ROOT#$ROOT#; s#FCGI_PORT#$FCGI_PORT#; s#RUN_DIR#$RUN_DIR#g" \
  "$HOST_DIR/nginx.conf" > "$RUN_DIR/nginx.conf"
# the site's data access reads DBConfig.xml from the working folder: the one beside this script
cd "$HOST_DIR"
fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" /logfile="$RUN_DIR/fastcgi.log" &
FCGI_PID=$!
echo "$FCGI_PID" > "$RUN_DIR/fastcgi.pid"
trap 'kill "$FCGI_PID" 2>/dev/null && wait "$FCGI_PID" 2>/dev/null || true' EXIT INT TERM
echo "web site: http://127.0.0.1:$SITE_PORT/Default.aspx"
nginx -p "$RUN_DIR/" -e "$RUN_DIR/error.log" -c "$RUN_DIR/nginx.conf"
