#!/usr/bin/env bash
# Stops what scripts/start.sh started (PostgreSQL keeps running).
cd "$(dirname "$0")/.."
scripts/site.sh stop 8080
scripts/gateway.sh stop 8090
