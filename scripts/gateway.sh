#!/usr/bin/env bash
# Builds and starts, or stops, the payment services stand-in (stubs/PaymentGateway) on 127.0.0.1.
# Usage: scripts/gateway.sh start PORT | scripts/gateway.sh stop PORT
set -euo pipefail
cd "$(dirname "$0")/.."
pid=/tmp/valvilio-gateway-$2.pid
if [ "$1" = stop ]; then
    [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
    rm -f "$pid"
    exit 0
fi
"$0" stop "$2"
dotnet build stubs/PaymentGateway/PaymentGateway.csproj -nologo -v q >/dev/null
nohup mono stubs/PaymentGateway/bin/Debug/net48/PaymentGateway.exe "$2" > "/tmp/valvilio-gateway-$2.log" 2>&1 &
echo $! > "$pid"
for i in $(seq 50); do
    curl -s -o /dev/null "http://127.0.0.1:$2/" && exit 0
    sleep 0.2
done
echo "The payment gateway stand-in did not start; see /tmp/valvilio-gateway-$2.log" >&2
exit 1
