#!/usr/bin/env bash
# Starts the program with its flags (/configurar, /actualizar, /eliminar, /alumno:CLAVE) on the
# database it finds (the sample data afresh when missing or NUEVA_BASE=1), with the stand-ins running.
source "$(dirname "$0")/servicios.sh"
dotnet build -v q -nologo "$RAIZ/src" >/dev/null
carpeta=$(mktemp -d)
cp -r "$RAIZ/src/bin/Debug/net48/." "$carpeta"
como_usuario "$carpeta" ActualizaGruposDeIngles.exe "$@"
