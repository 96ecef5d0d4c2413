#!/bin/bash
# Starts the stand-ins for the maker's three hosts on this machine (run as root, from anywhere):
# stats.example (MySQL: Debian's MariaDB with statsdb/stats.sql), updates.example (HTTP on port 80
# serving /tmp/melsalio-updates, which holds updates/Melsalio2.upd) and mail.example (SMTP on
# port 25: Debian's aiosmtpd, each mail received kept as a file in the maildir /tmp/melsalio-mail/new).
# Services already answering are left running.
set -eu
cd "$(dirname "$0")/.."
up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
wait_up() { for i in $(seq 60); do up "$1" && return; sleep 0.5; done; echo "port $1 did not answer" >&2; exit 1; }

grep -q "stats.example updates.example mail.example" /etc/hosts || echo "127.0.0.1 stats.example updates.example mail.example" >> /etc/hosts

if ! up 3306; then
    mkdir -p /run/mysqld && chown mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
    setsid mysqld_safe >/dev/null 2>&1 < /dev/null &
    wait_up 3306
fi
mariadb < stubs/statsdb/stats.sql

mkdir -p /tmp/melsalio-updates/updates
[ -f /tmp/melsalio-updates/updates/Melsalio2.upd ] || [ ! -f bin/Melsalio.exe ] || cp bin/Melsalio.exe /tmp/melsalio-updates/updates/Melsalio2.upd
if ! up 80; then
    setsid /usr/bin/python3 -m http.server 80 --bind 127.0.0.1 --directory /tmp/melsalio-updates >/dev/null 2>&1 < /dev/null &
    wait_up 80
fi
if ! up 25; then
    setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox /tmp/melsalio-mail >/dev/null 2>&1 < /dev/null &
    wait_up 25
fi
