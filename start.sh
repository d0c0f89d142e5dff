#!/bin/sh
# Starts the program as an installer would leave it: the plug folder <install>\program\plug\ under
# run/Adam.NET Utility/, and the registry value Path (Mono keeps the registry in files, here under
# run/registry). With the argument Lib5240 the motion plug-in starts on its own.
set -e
cd "$(dirname "$0")"
out=003_Lib5240/bin/Debug/net48
root="$PWD/run"
plug="$root/Adam.NET Utility/program/plug"
mkdir -p "$plug"
cp "$out/Lib5240.exe" "$plug/Lib5240.DLL"
cp "$out/AdvantechMotion.dll" "$out/AdvMotApi_Map.DLL" "$plug/"
export MONO_REGISTRY_PATH="$root/registry" MONO_IOMAP=all
key="$MONO_REGISTRY_PATH/LocalMachine/software/advantech/advantech adam.net utility"
mkdir -p "$key"
printf '<values>\n<value name="Path"\ntype="string">%s/</value>\n</values>\n' "$root" > "$key/values.xml"
case "$1" in
	Lib5240) exec mono "$out/Lib5240.exe" ;;
	*) echo "usage: $0 Lib5240" >&2; exit 2 ;;
esac
