#!/usr/bin/env bash
# Stops the nginx and FastCGI host that scripts/start.sh started.
run="$(cd "$(dirname "$0")/.." && pwd)/.run"
for f in nginx fastcgi; do
	[ -f "$run/$f.pid" ] && kill "$(cat "$run/$f.pid")" 2>/dev/null
	rm -f "$run/$f.pid"
done
exit 0
