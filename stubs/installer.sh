#!/bin/bash
# Start script for the server's setup under stand-ins for Windows: the install folder as the
# package lays it down, a network namespace for the install (its one interface a veth to a second
# namespace, the rest of the "LAN", on a /30), the service-control stand-ins on PATH, kernel32's
# stand-in preloaded, and a display (the user's, else Xvfb). Nothing here reaches beyond the two
# namespaces it makes.
#   installer.sh install DIR     lay out DIR (my.ini and data/ the first time) and run the install
#   installer.sh uninstall DIR   run the uninstall from DIR
#   installer.sh lan-server start|stop   a server with `tam` on the second namespace, port 3306
#   installer.sh teardown        end any install still running, stop every server started here,
#                                end whatever else runs in the namespaces and remove them
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
ns=${NORDEVEX_NS:-nordevex-inst}
lan=${NORDEVEX_LAN_NS:-nordevex-lan}
subnet=${NORDEVEX_SUBNET:-10.213.7}
export NORDEVEX_SERVICES=${NORDEVEX_SERVICES:-/tmp/nordevex-services}
lib=$root/Database_Setup_Library/bin/Debug/net48
host=$root/stubs/InstallHost/bin/Debug/net48/InstallHost.exe
kernel32=$root/stubs/windows/kernel32.so
landata=${NORDEVEX_LAN_DATA:-/tmp/nordevex-lan-server}

namespaces() {
  ip netns list | grep -qw "$ns" && return
  ip netns add "$ns"; ip netns add "$lan"
  ip link add nordevex0 type veth peer name nordevex1
  ip link set nordevex0 netns "$ns"; ip link set nordevex1 netns "$lan"
  ip -n "$ns" addr add "$subnet.1/30" dev nordevex0; ip -n "$lan" addr add "$subnet.2/30" dev nordevex1
  for n in "$ns" "$lan"; do ip -n "$n" link set lo up; done
  ip -n "$ns" link set nordevex0 up; ip -n "$lan" link set nordevex1 up
}

# A data directory whose NORDEVEX_User (from any host) has the given password.
datadir() {
  mariadb-install-db --no-defaults --datadir="$1" --user=root --skip-test-db >/dev/null
  mariadbd --no-defaults --bootstrap --datadir="$1" --user=root --log-error="$1/bootstrap.log" 2>/dev/null <<SQL
FLUSH PRIVILEGES;
CREATE USER 'NORDEVEX_User'@'%' IDENTIFIED BY '$2';
CREATE USER 'NORDEVEX_User'@'localhost' IDENTIFIED BY '$2';
GRANT ALL PRIVILEGES ON *.* TO 'NORDEVEX_User'@'%', 'NORDEVEX_User'@'localhost';
$3
SQL
}

build() {
  [ -e "$lib/Database_Setup_Library.dll" ] && [ -e "$host" ] || dotnet build "$root/NORDEVEX.slnx" -v q -nologo >/dev/null
  [ -e "$kernel32" ] || gcc -shared -fPIC -o "$kernel32" "$root/stubs/windows/kernel32.c"
}

# The package's files; my.ini and data/ only where the folder has none yet.
layout() {
  build
  mkdir -p "$1/bin" "$1/bin64"
  cp -r "$lib/." "$1/"
  cp "$root/stubs/windows/mysqld.exe" "$1/bin/"; cp "$root/stubs/windows/mysqld.exe" "$1/bin64/"
  [ -e "$1/my.ini" ] && return
  printf '[client]\nport=3306\n\n[mysqld]\nbasedir=$basedir\ndatadir=$datadir\nport=3306\n' > "$1/my.ini"
  datadir "$1/data" '<database-password>'
  cp "$1/data/ib_logfile0" "$1/data/ib_logfile0.clean"
}

# Ends every process left in namespace $1 (KILL after 20 s) and waits until they have gone.
end_all() {
  local pids
  pids=$(ip netns pids "$1" 2>/dev/null) || return 0
  kill $pids 2>/dev/null || true
  for i in $(seq 150); do
    pids=$(ip netns pids "$1" 2>/dev/null) && [ -n "$pids" ] || return 0
    [ "$i" -lt 100 ] || kill -9 $pids 2>/dev/null || true
    sleep 0.2
  done
}

run_host() {
  build
  namespaces
  local display=(); [ -n "$DISPLAY" ] || display=(xvfb-run -a)
  ip netns exec "$ns" "${display[@]}" env PATH="$root/stubs/windows:$PATH" LD_PRELOAD="$kernel32" mono "$host" "$@"
}

case "$1" in
  install)
    dir=$(mkdir -p "$2" && cd "$2" && pwd)
    layout "$dir"
    run_host "$dir/Database_Setup_Library.dll" ;;
  uninstall)
    dir=$(cd "$2" && pwd)
    run_host /u "$dir/Database_Setup_Library.dll" ;;
  lan-server)
    namespaces
    if [ "$2" = start ]; then
      [ -d "$landata" ] || datadir "$landata" '<db-password>' 'CREATE DATABASE tam;'
      ip netns exec "$lan" setsid mariadbd --no-defaults --datadir="$landata" --port=3306 --user=root \
        --pid-file="$landata/mysqld.pid" --socket="$landata/mysqld.sock" --log-error="$landata/error.log" </dev/null >/dev/null 2>&1 &
      for _ in $(seq 60); do mariadb-admin --no-defaults -S "$landata/mysqld.sock" ping >/dev/null 2>&1 && exit 0; sleep 0.5; done
      exit 1
    fi
    [ ! -e "$landata/mysqld.pid" ] || { kill "$(cat "$landata/mysqld.pid")"; while [ -e "$landata/mysqld.pid" ]; do sleep 0.2; done; } ;;
  teardown)
    pkill -f InstallHost.exe || true
    for s in "$NORDEVEX_SERVICES"/*; do [ -e "$s" ] && PATH="$root/stubs/windows:$PATH" net stop "$(basename "$s")" >/dev/null || true; done
    "$0" lan-server stop || true
    end_all "$ns"; end_all "$lan"
    ip netns del "$ns" 2>/dev/null || true; ip netns del "$lan" 2>/dev/null || true
    rm -rf "$NORDEVEX_SERVICES" "$landata" ;;
  *) sed -n '2,11p' "$0"; exit 2 ;;
esac
