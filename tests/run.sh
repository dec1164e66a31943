#!/bin/bash
# Builds the solution and runs its tests against the local test directory: bash tests/run.sh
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

# The local test directory, stopped again however the tests end.
port="${LDAP_TEST_PORT:-38389}"
dir="$(mktemp -d)"
trap 'bash tests/slapd.sh stop "$dir"; rm -rf "$dir"' EXIT
bash tests/slapd.sh start "$port" "$dir"

dotnet build VDirAdapterLDAPEngineCommon.slnx
LDAP_TEST_ADDRESS="127.0.0.1:$port" dotnet test --no-build VDirAdapterLDAPEngineCommon.slnx
