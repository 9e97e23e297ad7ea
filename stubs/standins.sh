#!/usr/bin/env bash
# Sourced by start.sh and test.sh: starts the two stand-ins that these machines need and stops
# them when the shell exits.
# - Windows sign-in: a local MIT Kerberos KDC (Debian's krb5-kdc) in a folder of its own, with
#   principals for this user and for MSSQLSvc/localhost:<port>, and a ticket in KRB5CCNAME, so the
#   SQL client's integrated sign-in has a ticket to send.
# - SQL Server: the TDS server in stubs/SqlServer on 127.0.0.1:$APC_SQL_PORT (default 1433), its
#   databases in $APC_SQL_DATA, its log in $APC_SQL_LOG.
stubs_dir="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
APC_SQL_PORT="${APC_SQL_PORT:-1433}"
APC_SQL_DATA="${APC_SQL_DATA:-$HOME/.local/share/APC-SqlServer}"
APC_SQL_LOG="${APC_SQL_LOG:-/tmp/apc-sqlserver.log}"
realm=APC.TEST
# A free port of its own, so that no other KDC answers for this realm.
kdc_port="${APC_KDC_PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}"
krb_dir="$(mktemp -d /tmp/apc-kerberos.XXXXXX)"
user_name="$(id -un)"
sql_pid=""
stop_standins() {
  [ -n "$sql_pid" ] && kill "$sql_pid" 2>/dev/null
  kill "$(cat "$krb_dir/kdc.pid" 2>/dev/null)" 2>/dev/null
  rm -rf "$krb_dir"
}
trap stop_standins EXIT

cat > "$krb_dir/krb5.conf" <<CONF
[libdefaults]
  default_realm = $realm
  rdns = false
  dns_canonicalize_hostname = false
  dns_lookup_kdc = false
  dns_lookup_realm = false
[realms]
  $realm = {
    kdc = 127.0.0.1:$kdc_port
  }
CONF
cat > "$krb_dir/kdc.conf" <<CONF
[kdcdefaults]
  kdc_ports = $kdc_port
  kdc_tcp_ports = $kdc_port
[realms]
  $realm = {
    database_name = $krb_dir/principal
    key_stash_file = $krb_dir/stash
    acl_file = $krb_dir/kadm5.acl
    kdc_ports = $kdc_port
    kdc_tcp_ports = $kdc_port
  }
[logging]
  kdc = FILE:$krb_dir/kdc.log
CONF
export KRB5_CONFIG="$krb_dir/krb5.conf" KRB5_KDC_PROFILE="$krb_dir/kdc.conf" KRB5CCNAME="FILE:$krb_dir/ccache"
kdb5_util create -s -r "$realm" -P "$(head -c 16 /dev/urandom | od -An -tx1 | tr -d ' \n')" >/dev/null 2>&1
kadmin.local -q "addprinc -randkey $user_name@$realm" >/dev/null 2>&1
for spn in "MSSQLSvc/localhost:$APC_SQL_PORT" MSSQLSvc/localhost; do kadmin.local -q "addprinc -randkey $spn@$realm" >/dev/null 2>&1; done
kadmin.local -q "ktadd -k $krb_dir/user.keytab $user_name@$realm" >/dev/null 2>&1
krb5kdc -P "$krb_dir/kdc.pid"
for _ in 1 2 3 4 5 6 7 8 9 10; do kinit -k -t "$krb_dir/user.keytab" "$user_name@$realm" 2>/dev/null && break; sleep 0.5; done

mkdir -p "$APC_SQL_DATA"
dotnet "$stubs_dir/SqlServer/bin/Debug/net10.0/SqlServer.dll" --port "$APC_SQL_PORT" --data "$APC_SQL_DATA" >"$APC_SQL_LOG" 2>&1 &
sql_pid=$!
disown "$sql_pid"
for _ in $(seq 1 50); do grep -q listening "$APC_SQL_LOG" 2>/dev/null && break; sleep 0.2; done
if ! kill -0 "$sql_pid" 2>/dev/null; then echo "The SQL Server stand-in did not start; see $APC_SQL_LOG" >&2; exit 1; fi

