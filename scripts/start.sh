#!/usr/bin/env bash
# Starts the whole shop: PostgreSQL and the database "valvilio" (made when missing, with one page per
# module), the build, the payment services stand-in at 127.0.0.1:8090, and the site
# (fastcgi-mono-server4 behind nginx) at http://127.0.0.1:8080/. Mails land in /tmp/valvilio-mail.
set -euo pipefail
cd "$(dirname "$0")/.."
scripts/db.sh valvilio
PGPASSWORD=valvilio psql -v ON_ERROR_STOP=1 -qtA -h 127.0.0.1 -U valvilio -d valvilio -f scripts/pages.sql >/dev/null
dotnet build Valvilio.csproj -nologo -v q
mkdir -p /tmp/valvilio-mail
scripts/gateway.sh start 8090
scripts/site.sh start Website 8080
echo "The shop is at http://127.0.0.1:8080/"
