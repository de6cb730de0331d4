#!/bin/bash
# Starts the site at http://localhost:49472/LSSFinal/Home.aspx and stays in the foreground: builds it, makes the
# database from schema.sql when it is missing, starts the SMTP stand-in (each mail a file in mail/new/),
# fastcgi-mono-server4 and nginx. Ctrl-C, or ending this script, stops all three.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
[ -f src/App_Data/bloodbank.db ] || sqlite3 src/App_Data/bloodbank.db < src/App_Data/schema.sql
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox mail &
fastcgi-mono-server4 /applications=/LSSFinal:"$PWD/src/" /socket=tcp:127.0.0.1:9049 &
nginx -p "$run/" -e stderr -c "$PWD/nginx.conf" -g 'daemon off;' &
echo "Site: http://localhost:49472/LSSFinal/Home.aspx (mail lands in mail/new/)"
wait -n
