#!/usr/bin/env bash
# Builds the program and its tests and runs them under Mono as FACULTAD\usuario, against a fresh
# sample database and the stand-ins.
NUEVA_BASE=1 source "$(dirname "$0")/servicios.sh"
dotnet build -v q -nologo "$RAIZ/tests/ActualizaGruposDeIngles.Tests" >/dev/null
paquetes=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
carpeta=$(mktemp -d)
cp -r "$RAIZ/tests/ActualizaGruposDeIngles.Tests/bin/Debug/net48/." "$paquetes/xunit.runner.console/2.9.3/tools/net48/." "$carpeta"
set +e
como_usuario "$carpeta" xunit.console.exe ActualizaGruposDeIngles.Tests.dll "$@" | tee "$carpeta/salida.txt"
estado=${PIPESTATUS[0]}
awk '/Total:/ { gsub(",", ""); print "tests: " $3 - $5 - $7 " passed, " $5 + $7 " failed" }' "$carpeta/salida.txt"
exit "$estado"
