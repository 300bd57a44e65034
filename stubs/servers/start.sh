#!/bin/bash
# Starts the servers the program talks to, on this machine (Debian 12, run as root; safe to run again):
# PostgreSQL 127.0.0.1:5432 (role serwis/serwis; every database dropped and loaded anew), CUPS with the
# cups-pdf queue "PDF" (PDFs in /var/tmp/serwis-pdf), FTP 127.0.0.1:2121 (sap/sap, /var/tmp/serwis-ftp),
# the SAP stand-in, SMTP with STARTTLS 127.0.0.1:2525 (mail in /var/tmp/serwis-mail), the winspool
# stand-in (raw prints in /var/tmp/serwis-raw) and Xvfb :99.
set -euo pipefail
REPO=$(cd "$(dirname "$0")/../.." && pwd)
S=$REPO/stubs/servers
RUN=/var/tmp/serwis-run            # pid files and logs
FTP=/var/tmp/serwis-ftp
PGDATA=/var/tmp/serwis-pg
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n1)
PY=/usr/bin/python3
FTP_PORT=2121 SMTP_PORT=2525
export PGPASSWORD=serwis PGOPTIONS='-c client_min_messages=warning'

die() { echo "start.sh: $*" >&2; exit 1; }
wait_port() {  # port pid name
    for _ in $(seq 100); do
        kill -0 "$2" 2>/dev/null || die "$3 stopped, see $RUN/$3.log"
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.1
    done
    die "$3 does not listen on $1"
}
daemon() {  # name port|- command...: (re)starts one of our stand-ins, known by its pid file
    local name=$1 port=$2 pid; shift 2
    if pid=$(cat "$RUN/$name.pid" 2>/dev/null) && tr '\0' ' ' <"/proc/$pid/cmdline" 2>/dev/null | grep -q "$name"; then
        kill "$pid"; while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
    fi
    setsid "$@" >>"$RUN/$name.log" 2>&1 </dev/null &
    pid=$!; echo "$pid" >"$RUN/$name.pid"
    if [ "$port" != - ]; then wait_port "$port" "$pid" "$name"; else sleep 1; kill -0 "$pid" 2>/dev/null || die "$name stopped, see $RUN/$name.log"; fi
}

mkdir -p "$RUN" "$FTP/kalkulacje" "$FTP/test" /var/tmp/serwis-mail /var/tmp/serwis-raw /var/tmp/serwis-share
install -d -m 1777 /var/tmp/serwis-pdf
# Outputs of earlier runs go: the result files would name rows of the databases dropped below.
rm -f "$FTP"/kalkulacje/* "$FTP"/test/* /var/tmp/serwis-mail/* /var/tmp/serwis-raw/* /var/tmp/serwis-pdf/*

# a. Polish locale
if ! locale -a | grep -ix 'pl_PL.utf8' >/dev/null; then
    grep -q '^pl_PL.UTF-8 UTF-8' /etc/locale.gen 2>/dev/null || echo 'pl_PL.UTF-8 UTF-8' >>/etc/locale.gen
    locale-gen >/dev/null
fi

# g. winspool stand-in
W=$REPO/stubs/winspool
[ -f "$W/libwinspool.so" ] && [ ! "$W/winspool.c" -nt "$W/libwinspool.so" ] || gcc -shared -fPIC -O2 -o "$W/libwinspool.so" "$W/winspool.c"
install -m 644 "$W/libwinspool.so" /usr/local/lib/libwinspool.so

# b. PostgreSQL: our own cluster on 127.0.0.1:5432; a Debian cluster holding that port is stopped for good.
pg_lsclusters -h 2>/dev/null | while read -r ver name port status _; do
    if [ "$port" = 5432 ]; then
        case $status in online*) pg_ctlcluster "$ver" "$name" stop ;; esac
        echo manual >"/etc/postgresql/$ver/$name/start.conf"
    fi
done
install -d -o postgres -g postgres -m 2775 /var/run/postgresql
if [ ! -f "$PGDATA/PG_VERSION" ]; then
    install -d -o postgres -g postgres -m 700 "$PGDATA"
    runuser -u postgres -- "$PGBIN/initdb" -D "$PGDATA" -U postgres -E UTF8 --locale=pl_PL.UTF-8 --lc-messages=C \
        --auth-local=peer --auth-host=md5 >"$RUN/initdb.log" 2>&1 || die "initdb failed, see $RUN/initdb.log"
    cat >>"$PGDATA/postgresql.conf" <<EOF
listen_addresses = '127.0.0.1'
port = 5432
unix_socket_directories = '/var/run/postgresql'
password_encryption = md5
EOF
fi
runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null ||
    runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/postgresql.log" -w start >/dev/null
pg_su() { runuser -u postgres -- "$PGBIN/psql" -X -q -h /var/run/postgresql -p 5432 -v ON_ERROR_STOP=1 "$@"; }
pg() { "$PGBIN/psql" -X -q -h 127.0.0.1 -p 5432 -U serwis -v ON_ERROR_STOP=1 "$@"; }
pg_su -d postgres -c "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'serwis') THEN CREATE ROLE serwis; END IF; END\$\$" \
    -c "ALTER ROLE serwis WITH LOGIN SUPERUSER PASSWORD 'serwis'"
load_db() {  # database file
    [ -f "$2" ] || die "missing $2"
    pg_su -d postgres -c "DROP DATABASE IF EXISTS \"$1\" WITH (FORCE)" -c "CREATE DATABASE \"$1\" OWNER serwis" \
        -c "ALTER DATABASE \"$1\" SET datestyle = 'ISO, DMY'"
    pg -d "$1" -f "$2" >/dev/null || die "loading $2 into $1 failed"
}
for db in serwis_nowy serwis_test; do load_db "$db" "$REPO/db/serwis_nowy.sql"; done
for db in isz nj_pg produkcja portal_dealera RabSerw serw_pg ekkr; do load_db "$db" "$REPO/stubs/db/$db.sql"; done

# h. shared settings (konfig idu 0): FTP of SAP, mail, share folder
for db in serwis_nowy serwis_test; do
    SET="ftp_kl_host = '127.0.0.1:$FTP_PORT', ftp_kl_user = 'sap', ftp_kl_passw = 'sap', email_server = '127.0.0.1',
         email_user = 'serwis', email_passw = 'serwis', port = $SMTP_PORT, ssl = 1, email_do_sap_klient = 'sap@localhost',
         smb_path = '/var/tmp/serwis-share', smb_user = '', smb_passw = ''"
    pg -d "$db" -c "INSERT INTO konfig (idu, ost_data_imp_klient) SELECT 0, '$(date +%d.%m.%Y)' WHERE NOT EXISTS (SELECT 1 FROM konfig WHERE idu = 0)" \
        -c "UPDATE konfig SET $SET WHERE idu = 0"
done

# c. CUPS with the cups-pdf queue PDF as the default printer
sed -i -e 's|^#\?Out .*|Out /var/tmp/serwis-pdf|' -e 's|^#\?AnonDirName .*|AnonDirName /var/tmp/serwis-pdf|' /etc/cups/cups-pdf.conf
cups_up() { LC_ALL=C lpstat -r 2>/dev/null | grep -q 'scheduler is running'; }
if ! cups_up; then
    cupsd
    for _ in $(seq 100); do cups_up && break; sleep 0.1; done
fi
out=$(lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E 2>&1 && lpadmin -d PDF 2>&1) || die "lpadmin: $out"

# f. certificate for the SMTP stand-in, from our own CA that the machine and Mono trust
C=/etc/serwis-standin
# Mono matches the host against DNS names and the CN only, so 127.0.0.1 is a DNS name too.
EXT='subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1
basicConstraints=CA:FALSE
extendedKeyUsage=serverAuth'
mkdir -p $C
if [ ! -f $C/ca.key ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Serwis stand-in CA" -keyout $C/ca.key -out $C/ca.crt \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
fi
if [ ! -f $C/smtp.crt ] || [ "$(cat $C/smtp.ext 2>/dev/null)" != "$EXT" ]; then
    echo "$EXT" >$C/smtp.ext
    openssl req -newkey rsa:2048 -nodes -subj "/CN=127.0.0.1" -keyout $C/smtp.key -out $C/smtp.csr 2>/dev/null
    openssl x509 -req -in $C/smtp.csr -CA $C/ca.crt -CAkey $C/ca.key -CAcreateserial -days 3650 -extfile $C/smtp.ext -out $C/smtp.crt 2>/dev/null
fi
if ! cmp -s $C/ca.crt /usr/local/share/ca-certificates/serwis-standin-ca.crt; then
    cp $C/ca.crt /usr/local/share/ca-certificates/serwis-standin-ca.crt
    update-ca-certificates >/dev/null 2>&1
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

# d, e, f. FTP, SAP and SMTP stand-ins
daemon ftp_standin $FTP_PORT $PY "$S/ftp_standin.py" 127.0.0.1 $FTP_PORT sap sap $FTP
daemon sap_standin - $PY "$S/sap_standin.py" serwis_nowy:$FTP/kalkulacje serwis_test:$FTP/test
daemon smtp_standin $SMTP_PORT $PY "$S/smtp_standin.py" 127.0.0.1 $SMTP_PORT $C/smtp.crt $C/smtp.key /var/tmp/serwis-mail

# i. Xvfb on :99 (the program runs with DISPLAY=:99)
if [ -z "${DISPLAY:-}" ] || [ "$DISPLAY" = :99 ]; then
    if ! { [ -f /tmp/.X99-lock ] && kill -0 "$(tr -d ' ' </tmp/.X99-lock)" 2>/dev/null; }; then
        rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
        setsid Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp >"$RUN/xvfb.log" 2>&1 </dev/null &
        echo $! >"$RUN/xvfb.pid"
        for _ in $(seq 100); do [ -S /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
        [ -S /tmp/.X11-unix/X99 ] || die "Xvfb :99 did not start, see $RUN/xvfb.log"
    fi
fi
echo "start.sh: servers up"
