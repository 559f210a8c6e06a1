#!/bin/sh
# Builds the application and starts it under Mono; the arguments (media files to open) are passed on.
set -e
DIR="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$DIR/MercalliProfApplication/MercalliProfApplication.csproj" -c Debug -nologo -v q
export MONO_IOMAP=all
exec mono "$DIR/MercalliProfApplication/bin/Debug/net48/MercalliProfApplication.exe" "$@"
