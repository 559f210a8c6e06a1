#!/bin/sh
# Builds and runs the short example of the 3D math library (001).
set -e
cd "$(dirname "$0")"
dotnet build 001_melveLiaMath3D/example -nologo -v q
exec mono 001_melveLiaMath3D/example/bin/Debug/net48/example.exe
