#!/usr/bin/env bash
# Builds and starts the Order Confirmation Slip site: PostgreSQL, Mono's ASP.NET (FastCGI) and nginx on 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
site="$PWD/src/Reports"
need=
command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
command -v nginx >/dev/null || need="$need nginx"
command -v pg_ctlcluster >/dev/null || need="$need postgresql"
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build src/Reports -nologo -v q
pkill -f fastcgi-mono-server4 || true
nginx -c /tmp/reports-nginx.conf -s stop 2>/dev/null || true

pg_lsclusters -h | while read -r version cluster rest; do pg_ctlcluster "$version" "$cluster" start || true; done
su postgres -c "psql -q -c 'drop database if exists reports' -c 'drop role if exists reports' \
    -c \"create role reports login password 'reports'\" -c 'create database reports owner reports'"
PGPASSWORD=reports psql -q -h 127.0.0.1 -U reports -d reports -v ON_ERROR_STOP=1 -f "$site/App_Data/reports.sql"

setsid fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 >/tmp/reports-mono.log 2>&1 < /dev/null &
cat >/tmp/reports-nginx.conf <<CONF
pid /tmp/reports-nginx.pid;
error_log /tmp/reports-nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -c /tmp/reports-nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null "http://127.0.0.1:8080/SignIn.axd" && break; sleep 1; done
echo "Sign in: http://127.0.0.1:8080/SignIn.axd?userid=1&userbranchHierarchy=1,2&LastCompany=COM0000001&LastFinYear=2026-2027&FinYearStart=2026-04-01&FinYearEnd=2027-03-31&ExchangeSegmentID=1&StartdateFundsPayindate=2026-12-08,2026-12-09&userlastsegment=1&UserSegId=1&ReturnUrl=/GenericRoutines/Reporting/GenericReport.aspx"
