#!/bin/bash
# Starts myZone on http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx), after building it,
# and PostgreSQL, where it creates the database from src/App_Data/schema.sql when it is missing.
set -e
cd "$(dirname "$0")"
src=$PWD/src
dotnet build src -nologo -v q
service postgresql start > /dev/null
db() { su postgres -c "psql -tAc \"$1\""; }
[ "$(db "SELECT 1 FROM pg_roles WHERE rolname = 'myzone'")" ] || db "CREATE ROLE myzone LOGIN PASSWORD 'myzone'"
if [ -z "$(db "SELECT 1 FROM pg_database WHERE datname = 'myzone'")" ]; then
    db "CREATE DATABASE myzone OWNER myzone"
    PGPASSWORD=myzone psql -q -h localhost -U myzone -f src/App_Data/schema.sql myzone
fi
mkdir -p /tmp/myzone
[ -f /tmp/myzone/nginx.pid ] && nginx -c /tmp/myzone/nginx.conf -s stop 2>/dev/null && sleep 1
pkill -f 'fastcgi-mono-server4.*tcp:127.0.0.1:9000' && sleep 1
cat > /tmp/myzone/nginx.conf <<END
pid /tmp/myzone/nginx.pid;
error_log /tmp/myzone/nginx.log;
events {}
http {
  server {
    listen 127.0.0.1:8080;
    root $src;
    client_max_body_size 20m;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
END
nginx -c /tmp/myzone/nginx.conf
MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:$src /socket=tcp:127.0.0.1:9000 > /tmp/myzone/fastcgi.log 2>&1 &
for i in {1..300}; do
    [ "$(curl -s -o /dev/null -w '%{http_code}' -m 300 http://127.0.0.1:8080/)" = 200 ] && echo "myZone runs on http://127.0.0.1:8080/" && exit
    sleep 1
done
echo "myZone did not start: see /tmp/myzone/fastcgi.log" >&2 && exit 1
