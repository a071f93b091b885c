#!/usr/bin/env bash
# Stand-in for Windows' registry defaults: Windows always has HKLM and HKCU
# SOFTWARE\Microsoft\Windows\CurrentVersion\Run, which ViewSettings opens without creating.
# Mono keeps its registry in folders (a key is a folder), so this creates those two folders.
set -e
run=software/microsoft/windows/currentversion/run
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/$run" "$HOME/.mono/registry/CurrentUser/$run"
