#!/usr/bin/env bash
# Starts what the module runs against when it is down: PostgreSQL (the Oracle server's stand-in)
# with the role emr, and CUPS with the CUPS-PDF printer PDF as the default printer.
set -e
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DO $$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'emr') THEN CREATE ROLE emr LOGIN CREATEDB PASSWORD 'emr'; END IF; END$$;
SQL
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
