# Stand-in for SAP: takes the calculations (KL) sent through kl_do_sap (classes/sap.cs SendToSAP),
# gives each new KL one order number and leaves the result files in the FTP folder the program
# reads (sap.ReadZleceniaFromSap): <kl>.dat "kl id<TAB>order number" (-> kl.nr_zlec_sap, CreateInPR)
# and <kl>.zam "pr id<TAB>order number" (-> pr.nr_sap, CreateInKL). What it has done is kept in the
# schema sap_standin of each database, so it goes away when the database is recreated.
# Usage: [SAP_STANDIN_PGHOST=host] sap_standin.py DATABASE:FOLDER...   (e.g. serwis_nowy:/var/tmp/serwis-ftp/kalkulacje)
import os, subprocess, sys, time

SQL = """SET client_min_messages = warning;
CREATE SCHEMA IF NOT EXISTS sap_standin;
CREATE SEQUENCE IF NOT EXISTS sap_standin.nr START 4500000001;
CREATE TABLE IF NOT EXISTS sap_standin.zlecenia (kl_id int PRIMARY KEY, pr_id int, nr bigint NOT NULL,
    stempel timestamp DEFAULT now());
INSERT INTO sap_standin.zlecenia (kl_id, pr_id, nr)
    SELECT kl_id, max(pr_id), nextval('sap_standin.nr') FROM kl_do_sap
    WHERE kl_id > 0 AND kl_id NOT IN (SELECT kl_id FROM sap_standin.zlecenia) GROUP BY kl_id ORDER BY kl_id
    RETURNING kl_id, pr_id, nr;"""


def write(folder, name, line):
    # Written under a temporary name first, so an FTP listing never sees half a file.
    tmp = os.path.join(folder, '.' + name + '.tmp')
    with open(tmp, 'w') as f:
        f.write(line + '\r\n')
    os.rename(tmp, os.path.join(folder, name))


def poll(db, folder):
    env = dict(os.environ, PGPASSWORD=os.environ.get('PGPASSWORD', 'serwis'))
    out = subprocess.run(['psql', '-h', os.environ.get('SAP_STANDIN_PGHOST', '127.0.0.1'), '-U', 'serwis', '-d', db, '-X', '-q', '-A', '-t',
                          '-F', '\t', '-v', 'ON_ERROR_STOP=1', '-c', SQL],
                         env=env, capture_output=True, text=True)
    if out.returncode != 0:
        return out.stderr.strip()
    os.makedirs(folder, exist_ok=True)
    for row in out.stdout.split('\n'):
        if row.count('\t') != 2:
            continue
        kl_id, pr_id, nr = row.split('\t')
        write(folder, 'kl%s.dat' % kl_id, '%s\t%s' % (kl_id, nr))
        if pr_id and int(pr_id) > 0:
            write(folder, 'kl%s.zam' % kl_id, '%s\t%s' % (pr_id, nr))
        print('%s: KL %s (PR %s) -> zlecenie %s' % (db, kl_id, pr_id or '-', nr), flush=True)


targets = [a.split(':', 1) for a in sys.argv[1:]]
last = {}
while True:
    for db, folder in targets:
        err = poll(db, folder)
        if err and err != last.get(db):
            print('%s: %s' % (db, err), flush=True)
        last[db] = err
    time.sleep(1)
