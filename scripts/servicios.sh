#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, PostgreSQL), loads the sample database (afresh when it is
# missing or NUEVA_BASE=1), starts the SQL Server and ZALTANO stand-ins and Xvfb, and makes the
# Windows-account stand-in FACULTAD\usuario. Sourced by start.sh and test.sh; leaves RAIZ and DISPLAY set.
set -euo pipefail
RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

faltan=""
command -v mono >/dev/null || faltan+=" mono-complete"
command -v Xvfb >/dev/null || faltan+=" xvfb"
ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || faltan+=" postgresql"
if [ -n "$faltan" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $faltan >/dev/null
fi

# Ends the stand-ins of an earlier start by the ids they left, while each id still names that stand-in.
for stub in SqlServer Zaltano; do
  id=$(cat "$RAIZ/stubs/$stub/bin/pid" 2>/dev/null) || continue
  if tr '\0' ' ' <"/proc/$id/cmdline" 2>/dev/null | grep -qF "$RAIZ/stubs/$stub/bin/"; then
    kill "$id" 2>/dev/null || true
    for _ in $(seq 50); do [ -e "/proc/$id" ] || break; sleep 0.1; done
  fi
done

# PostgreSQL and the sample database, with the term that today falls in.
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main >/dev/null
pg_ctlcluster "$version" main start 2>/dev/null || true
existe=$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'facultad'")
if [ "${NUEVA_BASE:-0}" = 1 ] || [ -z "$existe" ]; then
  runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<'SQL'
DROP DATABASE IF EXISTS facultad WITH (FORCE);
DO $$ BEGIN CREATE ROLE facultad LOGIN PASSWORD 'facultad'; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
CREATE DATABASE facultad OWNER facultad;
SQL
  mes=$(date +%-m); anio=$(date +%Y)
  if [ "$mes" -ge 7 ]; then periodo=S1; ciclo="$anio-$((anio + 1))"; else periodo=S2; ciclo="$((anio - 1))-$anio"; fi
  psql_facultad() { PGPASSWORD=facultad PGOPTIONS='-c search_path=dbo' psql -h 127.0.0.1 -U facultad -d facultad -q -v ON_ERROR_STOP=1 "$@"; }
  psql_facultad -c 'CREATE SCHEMA dbo'
  psql_facultad -f "$RAIZ/db/schema.sql"
  psql_facultad -v ciclo="$ciclo" -v periodo="$periodo" -f "$RAIZ/stubs/datos.sql"
fi

# The stand-ins.
for stub in SqlServer Zaltano; do
  dotnet build -v q -nologo -c Release "$RAIZ/stubs/$stub" -o "$RAIZ/stubs/$stub/bin/salida" >/dev/null
done
nohup "$RAIZ/stubs/SqlServer/bin/salida/SqlServer" 14330 >/tmp/sqlserver-stub.log 2>&1 &
echo $! >"$RAIZ/stubs/SqlServer/bin/pid"
nohup "$RAIZ/stubs/Zaltano/bin/salida/Zaltano" "$RAIZ/stubs/Zaltano/datos.json" 18080 >/tmp/zaltano-stub.log 2>&1 &
echo $! >"$RAIZ/stubs/Zaltano/bin/pid"
for puerto in 14330 18080; do
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$puerto) 2>/dev/null && break; sleep 0.2; done
done

# A display for the windows.
if [ -z "${DISPLAY:-}" ]; then
  pgrep -f 'Xvfb :97' >/dev/null || { nohup Xvfb :97 -ac -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
  export DISPLAY=:97
fi

# The Windows account: mono runs as FACULTAD\usuario in a working folder that holds the folder
# named C:\Users\usuario\Documents.
id 'FACULTAD\usuario' >/dev/null 2>&1 || useradd --badname -M 'FACULTAD\usuario'
# Runs mono as FACULTAD\usuario in folder $1 (a copy of the build output); the rest are its arguments.
como_usuario() {
  local carpeta=$1; shift
  mkdir -p "$carpeta/C:\\Users\\usuario\\Documents"
  chmod -R a+rX "$carpeta"
  chown -R 'FACULTAD\usuario' "$carpeta/C:\\Users\\usuario\\Documents"
  (cd "$carpeta" && runuser -u 'FACULTAD\usuario' -- env HOME="$carpeta" DISPLAY="$DISPLAY" mono "$@")
}
