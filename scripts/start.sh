#!/usr/bin/env bash
# Builds the panel into web/bin, creates the SQLite database web/App_Data/UID02169A.db from the schema
# when it is missing, and starts Mono's FastCGI ASP.NET host behind nginx on 127.0.0.1; prints the
# page's address. Run it again to restart; scripts/stop.sh stops both.
set -e
PORT="${PORT:-8069}"   # nginx serves the page here; the FastCGI host listens on PORT+1
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/.run"
mkdir -p "$run" "$root/web/App_Data"

dotnet build "$root/src/UID02169A.csproj" -c Release -o "$root/web/bin" -nologo -v q >&2
db="$root/web/App_Data/UID02169A.db"
[ -f "$db" ] || sqlite3 "$db" < "$root/src/Database/schema.sql"

"$root/scripts/stop.sh"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
	access_log $run/nginx-access.log;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	server {
		listen 127.0.0.1:$PORT;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME $root/web\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$((PORT + 1));
		}
	}
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$root/web" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" -e "$run/nginx-error.log"
for i in $(seq 1 50); do
	case "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/UID02169A.aspx")" in 000|502) ;; *) break ;; esac
	sleep 0.2
done
echo "http://127.0.0.1:$PORT/UID02169A.aspx?ZZLiveBlock=LOCAL"
