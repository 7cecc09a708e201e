#!/usr/bin/env bash
# Builds Cloud Pilot Station and starts it against the stand-ins in stubs/: moto's server for AWS
# (EC2 and RDS on 127.0.0.1, started here when it isn't running) and the OCI tenancy file.
set -euo pipefail
cd "$(dirname "$0")"

MOTO_PORT="${MOTO_PORT:-5000}"
export AWS_ENDPOINT_URL="${AWS_ENDPOINT_URL:-http://127.0.0.1:$MOTO_PORT}"
export OCI_TENANCY_FILE="${OCI_TENANCY_FILE:-$HOME/.oci/tenancy.json}"

if ! (exec 3<>"/dev/tcp/127.0.0.1/$MOTO_PORT") 2>/dev/null; then
  nohup moto_server -H 127.0.0.1 -p "$MOTO_PORT" >/tmp/moto_server.log 2>&1 &
  for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$MOTO_PORT") 2>/dev/null && break; sleep 0.2; done
fi

if [ ! -f "$OCI_TENANCY_FILE" ]; then
  mkdir -p "$(dirname "$OCI_TENANCY_FILE")"
  cp stubs/OciServices/tenancy.sample.json "$OCI_TENANCY_FILE"
fi

dotnet build src -c Release -v q -nologo
exe=src/bin/Release/net48/CloudPilotStation.exe
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a mono "$exe"; fi
