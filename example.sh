#!/bin/sh
# Builds and runs the short example of the 3D math library (melveLia.Math3D).
set -e
cd "$(dirname "$0")"
dotnet build melveLia.Math3D/example -nologo -v q
exec mono melveLia.Math3D/example/bin/Debug/net48/example.exe
