#!/bin/sh
# Starts the program as an installer would leave it: the plug folder <install>\program\plug\ under
# run/Adam.NET Utility/, and the registry value Path (Mono keeps the registry in files, here under
# run/registry). Starts AdamNET.exe over the devices in stubs/devices.txt (or the file ADAM_DEVICES
# names); with the argument Lib5240 the motion plug-in starts on its own.
set -e
cd "$(dirname "$0")"
out=Lib5240/bin/Debug/net48
root="$PWD/run"
plug="$root/Adam.NET Utility/program/plug"
mkdir -p "$plug"
cp "$out/Lib5240.exe" "$plug/Lib5240.DLL"
cp "$out/AdvantechMotion.dll" "$out/AdvMotApi_Map.DLL" "$plug/"
# Mono finds the plug-in's own assemblies through MONO_PATH (it does not probe a folder given with backslashes).
export MONO_PATH="$plug" MONO_REGISTRY_PATH="$root/registry" MONO_IOMAP=all ADAM_DEVICES="${ADAM_DEVICES:-$PWD/stubs/devices.txt}"
key="$MONO_REGISTRY_PATH/LocalMachine/software/advantech/advantech adam.net utility"
mkdir -p "$key"
printf '<values>\n<value name="Path"\ntype="string">%s/</value>\n</values>\n' "$root" > "$key/values.xml"
case "${1:-AdamNET}" in
	AdamNET) exec mono AdamNET/bin/Debug/net48/AdamNET.exe ;;
	Lib5240) exec mono "$out/Lib5240.exe" ;;
	*) echo "usage: $0 [AdamNET|Lib5240]" >&2; exit 2 ;;
esac
