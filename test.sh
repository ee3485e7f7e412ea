#!/usr/bin/env bash
# Builds and starts the site (run.sh), runs the tests against it, then stops what run.sh started.
cd "$(dirname "$0")"
./run.sh || exit 1
dotnet test tests/Reports.Tests -nologo
status=$?
pkill -f fastcgi-mono-server4
nginx -c /tmp/reports-nginx.conf -s stop
pg_lsclusters -h | while read -r version cluster rest; do pg_ctlcluster "$version" "$cluster" stop; done
exit $status
