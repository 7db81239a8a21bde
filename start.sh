#!/usr/bin/env bash
# Starts the site on 127.0.0.1: fastcgi-mono-server4 behind nginx, with MONO_IOMAP=all.
# Usage: ./start.sh [SITE_DIR] [HTTP_PORT] [FASTCGI_PORT]   (defaults: src/Web 8080 9000)
# Both run in the background; their pids and logs are in /tmp/evretra-HTTP_PORT.
set -e
site=$(cd "${1:-$(dirname "$0")/src/Web}" && pwd)
port=${2:-8080}
fcgi=${3:-9000}
run=/tmp/evretra-$port
mkdir -p "$site/App_Data" "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
master_process off;
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$port;
    root $site;
    # Default documents: the admin area's page, and a folder's generated default.html.
    location ~* ^/admin/?\$ { return 302 /admin/Default.aspx; }
    location ~ /\$ { index default.html; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nohup nginx -c "$run/nginx.conf" > /dev/null 2>&1 &
echo "evreTra: http://127.0.0.1:$port/ (first run: open Install/Install.aspx)"
