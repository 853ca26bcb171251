#!/usr/bin/env bash
# Installs what the shop needs (run as root): Mono, its FastCGI ASP.NET server, nginx, PostgreSQL,
# then the NuGet packages of the build and the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-devel mono-fastcgi-server4 nginx postgresql curl
dotnet restore tests/Valvilio.Tests/Valvilio.Tests.csproj
