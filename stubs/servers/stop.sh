#!/bin/bash
# Stops what start.sh started (CUPS stays): the stand-ins and Xvfb by their pid files, then PostgreSQL.
RUN=/var/tmp/serwis-run
for n in ftp_standin sap_standin smtp_standin xvfb; do
    pid=$(cat "$RUN/$n.pid" 2>/dev/null) && kill "$pid" 2>/dev/null
    rm -f "$RUN/$n.pid"
done
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n1)
runuser -u postgres -- "$PGBIN/pg_ctl" -D /var/tmp/serwis-pg -m fast stop >/dev/null 2>&1
exit 0
