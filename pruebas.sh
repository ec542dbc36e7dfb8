#!/usr/bin/env bash
# Compila la solución completa y corre todas las pruebas con el xunit.console de net48 bajo mono.
# Sin pantalla (DISPLAY vacío) levanta su propio Xvfb: los formularios necesitan una.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Biometria.slnx -c Release -nologo -v q -clp:ErrorsOnly
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :97 -screen 0 1600x1200x24 -nolisten tcp >/dev/null 2>&1 &
  trap 'kill $! 2>/dev/null' EXIT
  export DISPLAY=:97
  for _ in $(seq 50); do [ -e /tmp/.X11-unix/X97 ] && break; sleep 0.2; done
fi
paquetes="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
mono "$paquetes/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Release/Pruebas.dll "$@"
