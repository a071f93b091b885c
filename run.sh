#!/usr/bin/env bash
# Builds TypeAccents and starts it under Mono (see README.md).
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
bash stubs/win32/registry-defaults.sh
exec mono src/bin/Debug/net48/TypeAccents.exe "$@"
