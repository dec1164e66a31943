#!/bin/bash
# Builds the solution and runs its tests: bash tests/run.sh
# Installs the Debian packages it needs when they are missing.
set -e
cd "$(dirname "$0")/.."

missing=""
for pkg in libmono-ldap4.0-cil slapd ldap-utils; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

dotnet test VDirAdapterLDAPEngineCommon.slnx
