#!/bin/bash
# Stand-in for a real serial cable with the panel device on its far end (neither is
# available here): a socat pseudo-terminal pair, panel.py on one end, the program's
# port on the other. Usage: start.sh [MODEL] [PORT] [FRAMES]   |   start.sh stop [PORT]
# FRAMES: the panel answers only that many frames of a load, then stalls.
here=$(cd "$(dirname "$0")" && pwd)
if [ "$1" = stop ]; then
	port=${2:-/dev/ttyUSB7}; base=/tmp/panel-$(basename "$port")
	[ -f "$base.pids" ] && kill $(cat "$base.pids") 2>/dev/null
	sleep 0.2
	for l in "$port" "$base"; do [ -L "$l" ] && rm -f "$l"; done
	rm -f "$base.pids" "$base.json" "$base.json.tmp" "$base.log"
	exit 0
fi
model=${1:-P112}; port=${2:-/dev/ttyUSB7}; base=/tmp/panel-$(basename "$port")
[ -f "$base.pids" ] && { echo "already running; first: bash $0 stop $port" >&2; exit 1; }
[ -f "$here/modemlines.so" ] || gcc -shared -fPIC -o "$here/modemlines.so" "$here/modemlines.c" -ldl || exit 1
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$base" >"$base.log" 2>&1 &
s=$!
for i in $(seq 50); do [ -e "$port" ] && [ -e "$base" ] && break; sleep 0.1; done
[ -e "$port" ] && [ -e "$base" ] || { kill $s; echo "socat did not start" >&2; exit 1; }
rm -f "$base.json"
python3 "$here/panel.py" "$base" "$model" "$base.json" $3 >>"$base.log" 2>&1 &
echo "$s $!" >"$base.pids"
# panel.py writes its record once its end is set up; what comes before that is flushed.
for i in $(seq 50); do [ -e "$base.json" ] && break; sleep 0.1; done
[ -e "$base.json" ] || { echo "panel.py did not start" >&2; exit 1; }
echo "Panel $model on $port. Start the program with LD_PRELOAD=$here/modemlines.so and choose $port."
