#!/bin/bash
# The local test directory: Debian's slapd as a plain process on 127.0.0.1.
#   bash tests/slapd.sh start PORT DIR   config, database and test data in DIR, then start
#   bash tests/slapd.sh stop DIR         stop the slapd started in DIR
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
SUFFIX="dc=example,dc=com"

start() {
  local port="$1" dir="$2"
  rm -rf "$dir/db" && mkdir -p "$dir/db"
  cat > "$dir/slapd.conf" <<CONF
include       /etc/ldap/schema/core.schema
include       /etc/ldap/schema/cosine.schema
include       /etc/ldap/schema/inetorgperson.schema
include       $HERE/ad.schema
modulepath    /usr/lib/ldap
moduleload    back_mdb
pidfile       $dir/slapd.pid
allow         bind_v2
# cn=Reader may not see where the schema is published.
access to dn.base="" attrs=subschemaSubentry by dn.exact="cn=Reader,$SUFFIX" none by * read
access to * by * read
database      mdb
maxsize       104857600
suffix        "$SUFFIX"
rootdn        "cn=admin,$SUFFIX"
rootpw        secret
directory     $dir/db
CONF
  {
    printf 'dn: %s\nobjectClass: domain\ndc: example\n\n' "$SUFFIX"
    for ou in People Sales Groups; do
      printf 'dn: ou=%s,%s\nobjectClass: organizationalUnit\nou: %s\n\n' "$ou" "$SUFFIX" "$ou"
    done
    printf 'dn: cn=Reader,%s\nobjectClass: person\ncn: Reader\nsn: Reader\nuserPassword: reader\n\n' "$SUFFIX"
    for i in $(seq -w 1 40); do
      printf 'dn: cn=Person %s,ou=People,%s\nobjectClass: inetOrgPerson\ncn: Person %s\nsn: Surname%s\nmail: person%s@example.com\n\n' \
        "$i" "$SUFFIX" "$i" "$i" "$i"
    done
    for i in 1 2 3; do
      printf 'dn: cn=User %s,ou=Sales,%s\nobjectClass: user\ncn: User %s\nsn: User%s\nsAMAccountType: 805306368\n\n' \
        "$i" "$SUFFIX" "$i" "$i"
    done
    printf 'dn: cn=Contact 1,ou=Sales,%s\nobjectClass: contact\ncn: Contact 1\nsn: Contact\nmail: contact1@example.com\n\n' "$SUFFIX"
  } > "$dir/data.ldif"
  slapadd -q -f "$dir/slapd.conf" -l "$dir/data.ldif"
  slapd -f "$dir/slapd.conf" -h "ldap://127.0.0.1:$port/"
  for _ in $(seq 50); do
    ldapsearch -x -H "ldap://127.0.0.1:$port" -b "$SUFFIX" -s base >/dev/null 2>&1 && return 0
    sleep 0.2
  done
  echo "slapd did not answer on 127.0.0.1:$port" >&2
  return 1
}

stop() {
  local pidfile="$1/slapd.pid"
  [ -f "$pidfile" ] || return 0
  local pid; pid="$(cat "$pidfile")"
  kill "$pid" 2>/dev/null || true
  for _ in $(seq 50); do
    kill -0 "$pid" 2>/dev/null || return 0
    sleep 0.2
  done
}

case "$1" in
  start) start "$2" "$3" ;;
  stop)  stop "$2" ;;
  *)     echo "usage: $0 start PORT DIR | stop DIR" >&2; exit 2 ;;
esac
