-- Stand-in for the maker's stats database at stats.example (MySQL), which checkForUpdates and
-- phoneHome (frmMain.UpdatesAndTimers.cs) reach: the schema they query, for Debian's MariaDB. Loading it again
-- changes nothing.
CREATE DATABASE IF NOT EXISTS stats_db;
CREATE USER IF NOT EXISTS 'stats_user'@'%' IDENTIFIED BY 'YOUR_PASSWORD';
GRANT SELECT, INSERT, UPDATE, DELETE ON stats_db.* TO 'stats_user'@'%';
USE stats_db;
CREATE TABLE IF NOT EXISTS melsalio_options (option_name VARCHAR(64) PRIMARY KEY, option_value VARCHAR(255));
-- The published version; the same as the built program's <Version>, so no update is offered.
INSERT IGNORE INTO melsalio_options VALUES ('latest_version_2', '2.0.0.0');
CREATE TABLE IF NOT EXISTS melsalio_users_2 (install_guid VARCHAR(255), server_count INT, running_version VARCHAR(32), first_checkin DATETIME, last_checkin DATETIME);
