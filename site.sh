#!/usr/bin/env bash
# bash site.sh start: installs the stack where missing, builds, starts PostgreSQL (making the database from db/
#   where it is missing), RabbitMQ, fastcgi-mono-server4 and nginx on 127.0.0.1:$PORT, and prints the page's address.
# bash site.sh test: the same on a fresh database, then the tests, then stops what it started.
# bash site.sh stop: stops the site (and PostgreSQL and RabbitMQ where this script started them).
set -eu
cd "$(dirname "$0")"
ROOT=$PWD RUN=$PWD/.run PORT=${PORT:-8086} FCGI_PORT=${FCGI_PORT:-9086}
export SITE_URL=http://127.0.0.1:$PORT
PACKAGES="mono-devel mono-fastcgi-server4 nginx-light libmono-system-messaging4.0-cil libmono-messaging-rabbitmq4.0-cil rabbitmq-server postgresql-15"
pgsql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }

start() {
  missing=$(for p in $PACKAGES; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
  if [ -n "$missing" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
  fi
  dotnet build src/Web/Web.csproj -nologo -v q
  mkdir -p "$RUN/tmp"
  if ! pg_ctlcluster 15 main status >/dev/null 2>&1; then
    pg_ctlcluster 15 main start && touch "$RUN/pg.started"
  fi
  [ "${FRESH:-0}" = 1 ] && pgsql -c "drop database if exists ftmf"
  if [ -z "$(pgsql -tAc "select 1 from pg_database where datname = 'ftmf'")" ]; then
    pgsql -c "do \$\$ begin if not exists (select from pg_roles where rolname = 'ftmf') then create role ftmf login password 'ftmf'; end if; end \$\$"
    pgsql -c "create database ftmf owner ftmf"
    PGPASSWORD=ftmf psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U ftmf -d ftmf -f db/schema.sql -f db/seed.sql
  fi
  if ! rabbitmqctl -q status >/dev/null 2>&1; then
    setsid rabbitmq-server >"$RUN/rabbitmq.log" 2>&1 </dev/null &
    touch "$RUN/rabbitmq.started"
    for i in $(seq 60); do rabbitmqctl -q await_startup >/dev/null 2>&1 && break; sleep 2; done
  fi
  MONO_MESSAGING_PROVIDER=Mono.Messaging.RabbitMQ.RabbitMQMessagingProvider,Mono.Messaging.RabbitMQ \
    setsid fastcgi-mono-server4 --applications=/:"$ROOT/src/Web" --socket=tcp:127.0.0.1:$FCGI_PORT \
    >"$RUN/fastcgi.log" 2>&1 </dev/null &
  echo $! >"$RUN/fastcgi.pid"
  cat >"$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp; uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/src/Web;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
  nginx -c "$RUN/nginx.conf" -p "$RUN"
  for i in $(seq 120); do
    curl -sf -o /dev/null "$SITE_URL/SignIn.axd" && break
    sleep 1
  done
  echo "The page: $SITE_URL/MF/frmTransferInOrder.aspx"
}

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -p "$RUN" -s quit 2>/dev/null || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  rm -f "$RUN/fastcgi.pid"
  if [ -f "$RUN/rabbitmq.started" ]; then rabbitmqctl -q stop >/dev/null 2>&1 || true; epmd -kill >/dev/null 2>&1 || true; rm "$RUN/rabbitmq.started"; fi
  if [ -f "$RUN/pg.started" ]; then pg_ctlcluster 15 main stop || true; rm "$RUN/pg.started"; fi
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  test)
    stop
    FRESH=1 start
    trap stop EXIT
    dotnet test tests/TransferIn.Tests -nologo
    ;;
  *) echo "usage: bash site.sh start|test|stop" >&2; exit 2 ;;
esac
