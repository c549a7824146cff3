#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:8080/Default.aspx until stopped.
set -e
cd "$(dirname "$0")"
SITE=$PWD/src
dpkg -s mono-complete mono-fastcgi-server4 nginx-light postgresql > /dev/null 2>&1 || {
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light postgresql
}
dotnet build stubs -o src/bin
pg_ctlcluster 15 main start || true
if su postgres -c "createdb alarm" 2> /dev/null; then
    su postgres -c "psql -c \"CREATE ROLE alarm LOGIN PASSWORD 'alarm'; ALTER DATABASE alarm OWNER TO alarm\""
    PGPASSWORD=alarm psql -h 127.0.0.1 -U alarm -d alarm -v ON_ERROR_STOP=1 -f db/schema.sql
fi
cat > /tmp/alarm-nginx.conf <<CONF
pid /tmp/alarm-nginx.pid;
daemon off;
events {}
http {
    server {
        listen 127.0.0.1:8080;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 &
FASTCGI=$!
nginx -c /tmp/alarm-nginx.conf &
NGINX=$!
trap 'kill $FASTCGI $NGINX' EXIT
trap exit INT TERM
wait
