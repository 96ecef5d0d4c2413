/*
 * Copies data from an older set of .pnc SQLite files in importPath into the program's data folder,
 * converting tables to a new schema on the way. runImporter drives it: getGlobalCons opens the old
 * and new global files, importGlobal appends the old global rows into the new file's existing
 * tables, then each numbered server file is copied into the data folder and rewritten in place
 * through the shared serverCon. Each server table step either reads all rows, drops and recreates
 * the table, and reinserts the rows in committed batches, or just recreates the table empty. SQL
 * and file failures are queued in errors instead of stopping the sequence, while threadStatus
 * holds the latest progress text.
 */
namespace Melsalio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Windows.Forms;

    internal class P1DBImporter
    {
        /// <summary>
        /// Connection to the program's own data\globals.pnc; rows are appended to its existing
        /// tables, which are never dropped or recreated here.
        /// </summary>
        private SQLiteConnection globalConNew;
        /// <summary>
        /// Connection to globals.pnc in importPath, only ever read from; runImporter uses its open
        /// state to decide whether the global import runs.
        /// </summary>
        private SQLiteConnection globalConOld;
        /// <summary>
        /// One connection reused for every server: getServerCon closes the previous one and points
        /// this field at the copy in the data folder, so every server step works on that copy,
        /// never on the file in importPath.
        /// </summary>
        private SQLiteConnection serverCon;

        /// <summary>
        /// File names are appended to this directly, so it must end with a path separator for
        /// server1.pnc or globals.pnc to land inside the folder.
        /// </summary>
        public string importPath;
        /// <summary>
        /// Servers are numbered 1 through serverCount; zero or a negative value imports no server
        /// files.
        /// </summary>
        public int serverCount;
        /// <summary>
        /// Failures are queued here in the order they happen rather than thrown; this class never
        /// clears the queue.
        /// </summary>
        public Queue<string> errors = new Queue<string>();
        /// <summary>
        /// Progress text, overwritten at each step and again at each committed batch of rows.
        /// </summary>
        public string threadStatus;

        /// <summary>
        /// Runs the import in one pass: global data first, and only when the old global file
        /// opened, then servers 1 to serverCount in order. The final status is set after the loop
        /// whether or not anything was queued, so errors must be checked to tell whether the run
        /// was clean.
        /// </summary>
        public void runImporter()
        {
            this.threadStatus = "Starting the importing process.";
            this.getGlobalCons();
            if (this.globalConOld != null && this.globalConOld.State == ConnectionState.Open)
            {
                this.importGlobal();
            }
            for (int i = 1; i <= serverCount; ++i)
            {
                this.importServer (i.ToString());
            }
            this.threadStatus = "Import Completed Successfully!";
        }

        /// <summary>
        /// A missing server file is skipped without an entry in errors. A server whose file already
        /// exists in the data folder, or whose copy cannot be opened, is skipped with an entry.
        /// </summary>
        private void importServer(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID;

            if (File.Exists(this.importPath + "server" + serverID + ".pnc"))
            {
                this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Copying File";
                try
                {
                    File.Copy(this.importPath + "server" + serverID + ".pnc", this.dataPath + "server" + serverID + ".pnc");
                }
                catch (Exception ex)
                {
                    this.errors.Enqueue("File: Copying Server File :-: Error: " + ex.Message);
                    return;
                }

                // getServerCon opens the copy just made in dataPath, so the conversion below never
                // touches the file in importPath.
                this.getServerCon(serverID);
                // A failed open leaves the copied file in the data folder unconverted;
                // getServerCon has already queued the error.
                if (this.serverCon.State != ConnectionState.Open)
                {
                    return;
                }

                // Each step commits its own work, and a failing step only queues errors, so the
                // next one still runs. The log and player tables are carried into new schemas,
                // while warns, custom commands, ping warns and questions come back empty and their
                // old rows are gone.
                this.importActionLog(serverID);
                this.clearWarns(serverID);
                this.importKickLog(serverID);
                this.importChatLog(serverID);
                this.updateCustomCommandsTable(serverID);
                this.clearPingWarns(serverID);
                this.importPlayerActions(serverID);
                this.importPlayerLog(serverID);
                this.importPlayers(serverID);
                this.fixQuestionsAsked(serverID);
                this.updateRestrictedItemsTable(serverID);

                // VACUUM runs last, after every step has issued its COMMIT, because SQLite refuses
                // VACUUM inside an open transaction; it rebuilds the file and reclaims the space
                // left by the dropped tables.
                this.vacuumDatabase(this.serverCon, "Importing server database :: Server: " + serverID + " :: Vacuuming Database");
            }
        }

        private void importGlobal()
        {
            this.threadStatus = "Importing global database";

            // Unlike the server steps, these insert into tables that already exist in the new
            // file, so rows already there stay and the old rows are added alongside them.
            this.importGlobalPlayers();
            this.importGlobalCSAs();
            this.importGlobalOptions();
            this.importGlobalServers();

            // Only the new file is vacuumed; the old one is only read.
            this.vacuumDatabase(this.globalConNew, "Importing global database :: Vacuuming Database");
        }

        private void vacuumDatabase(SQLiteConnection conToUse, string threadStatusString)
        {
            this.threadStatus = threadStatusString;
            this.executeUpdateInsert(conToUse, "VACUUM;");
        }

        private void updateRestrictedItemsTable(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Fixing Restricted Items Table";

            // The rows are read before the DROP because the table is gone afterwards. If the read
            // fails, getResults returns an empty table and the rebuilt table stays empty.
            DataTable results = getResults(this.serverCon, "select * FROM restricted_items;");

            executeUpdateInsert(this.serverCon, "DROP TABLE restricted_items;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE restricted_items (item_ids char(500));");

            // Only a single-row table is carried over, and only its first column: with 0 rows, or
            // with 2 rows, the rebuilt table stays empty.
            if (results.Rows.Count == 1)
            {
                executeParameterizedInsert(this.serverCon, "INSERT INTO restricted_items VALUES (@p0);", new string[] { results.Rows[0].ItemArray[0].ToString() });
            }
        }

        private void updateServersTables(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Fixing Servers Table";

            executeUpdateInsert(this.serverCon, "ALTER TABLE servers ADD COLUMN custom_commands_allowed char(150);");

            executeUpdateInsert(this.serverCon, "DROP TABLE second_chance_stats;");
            executeUpdateInsert(this.serverCon, "DROP TABLE banned_users;");

            executeUpdateInsert(this.serverCon, "CREATE TABLE second_chance_stats (guid char(45), damage int, timestamp char (15));");
            executeUpdateInsert(this.serverCon, "CREATE TABLE banned_users (guid char(45), banned_by_guid char(45), reason char(35));");
        }

        private void fixQuestionsAsked(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Fixing Questions Asked Table";

            // No rows are read first, so every existing question is discarded with the table.
            executeUpdateInsert(this.serverCon, "DROP TABLE questions_asked;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE questions_asked (question_id INTEGER PRIMARY KEY AUTOINCREMENT, guid_asked_to char(45), question_type char(15), question_options char(200), question_reason char(50) , question_answer char(50));");
        }

        private void clearWarns(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Clearing Warns";

            // Existing warns are dropped, not copied.
            executeUpdateInsert(this.serverCon, "drop table active_warns;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE active_warns (guid char(45), item_name char(35));");
        }

        private void updateCustomCommandsTable(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Fixing Custom Commands Table";

            // Existing custom commands are discarded along with the table.
            executeUpdateInsert(this.serverCon, "DROP TABLE custom_commands;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE custom_commands (custom_command_id INTEGER PRIMARY KEY AUTOINCREMENT, command_name char(15), custom_type int, fetch_url char(1024), output_string char(40));");
        }

        private void clearPingWarns(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Clearing Ping Warns";

            executeUpdateInsert(this.serverCon, "DROP TABLE ping_warn_log;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE ping_warn_log (guid char(45));");
        }

        private void importPlayerLog(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Player Log :: 0 of 0";

            // The whole table is loaded into memory here because nothing is left to read once the
            // DROP below runs. A failed read returns an empty table, so the table is still
            // recreated, just with no rows.
            DataTable results = getResults(this.serverCon, "select * FROM player_log;");

            // Used only in the progress text.
            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE player_log;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE player_log (guid char(45), join_time char(45), leave_time char(45));");

            // rowNumber is the 1-based index of the row about to be inserted; loopCount is the
            // number of rows in the open transaction plus one.
            int rowNumber = 1;
            int loopCount = 1;

            // Rows go in inside explicit transactions so that SQLite does not commit each insert
            // separately.
            executeUpdateInsert(this.serverCon, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                // loopCount reaches 250 after 249 inserts, so each batch holds 249 rows. With 1000
                // rows, the commits come before rows 250, 499 and 748, and the status then reads
                // 250/1000, and so on.
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Player Log :: " + rowNumber + "/" + resultCount;
                }
                // Columns are taken by position, so the old table needs at least these three, in
                // this order. DBNull.ToString gives an empty string, so NULLs arrive as empty
                // text.
                executeParameterizedInsert(this.serverCon, "INSERT INTO player_log(guid, join_time, leave_time) VALUES (@p0, @p1, @p2)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString() });
                loopCount++;
                rowNumber++;
            }
            // Closes the last partial batch; with no rows it just ends the empty BEGIN.
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importPlayers(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Players :: 0 of 0";

            DataTable results = getResults(this.serverCon, "select * FROM players;");

            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE players;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE players (guid char(45), role_id int, kills int, deaths int, kdr char(10));");

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.serverCon, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Players :: " + rowNumber + "/" + resultCount;
                }
                // Every value is bound as text; the int columns have integer affinity, so numeric
                // text such as "12" is stored as an integer.
                executeParameterizedInsert(this.serverCon, "INSERT INTO players(guid, role_id, kills, deaths, kdr) VALUES (@p0, @p1, @p2, @p3, @p4)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importActionLog(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Action Log :: 0 of 0";

            DataTable results = getResults(this.serverCon, "select * FROM action_log;");

            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE action_log;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE action_log (action_id INTEGER PRIMARY KEY AUTOINCREMENT, command_values char(255), guid char(45), timestamp char(50));");

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.serverCon, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Action Log :: " + rowNumber + "/" + resultCount;
                }
                // action_id is written explicitly, so the old ids are kept instead of being
                // renumbered by AUTOINCREMENT.
                executeParameterizedInsert(this.serverCon, "INSERT INTO action_log(action_id, command_values, guid, timestamp) VALUES (@p0, @p1, @p2, @p3)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importPlayerActions(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Player Action Log :: 0 of 0";

            DataTable results = getResults(this.serverCon, "select * FROM player_action_history;");

            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE player_action_history;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE player_action_history (guid_to char(45), action char(10), reason char(50), timestamp int, guid_by char(45));");

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.serverCon, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Player Action Log :: " + rowNumber + "/" + resultCount;
                }
                // Five columns are taken by position; timestamp is an int column, so numeric text
                // is stored as an integer.
                executeParameterizedInsert(this.serverCon, "INSERT INTO player_action_history(guid_to, action, reason, timestamp, guid_by) VALUES (@p0, @p1, @p2, @p3, @p4)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importKickLog(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Kick Log :: 0 of 0";

            DataTable results = getResults(this.serverCon, "select * FROM auto_kick_log;");

            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE auto_kick_log;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE auto_kick_log (guid char(45), item_id int, kick_time int);");

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.serverCon, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Kick Log :: " + rowNumber + "/" + resultCount;
                }
                // Three columns are taken by position, in the old table's order.
                executeParameterizedInsert(this.serverCon, "INSERT INTO auto_kick_log(guid, item_id, kick_time) VALUES (@p0, @p1, @p2)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importChatLog(string serverID)
        {
            this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Chat Log :: 0 of 0";

            DataTable results = getResults(this.serverCon, "select * FROM chat_log;");

            int resultCount = results.Rows.Count;

            executeUpdateInsert(this.serverCon, "DROP TABLE chat_log;");
            executeUpdateInsert(this.serverCon, "CREATE TABLE chat_log (chat_text char(255), guid char(45), timestamp char(25), username char(35));");

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.serverCon, "BEGIN;");

            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.serverCon, "COMMIT;");
                    executeUpdateInsert(this.serverCon, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing server databases :: Server: " + serverID + " :: Chat Log :: " + rowNumber + "/" + resultCount;
                }
                // Four columns are taken by position; chat text is bound as a parameter, so quotes
                // in messages need no escaping.
                executeParameterizedInsert(this.serverCon, "INSERT INTO chat_log(chat_text, guid, timestamp, username) VALUES (@p0, @p1, @p2, @p3)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.serverCon, "COMMIT;");
        }

        private void importGlobalPlayers()
        {
            this.threadStatus = "Importing global database :: Players :: 0 of 0";

            // Reads from the old global file and writes to the new one; neither side is dropped or
            // recreated.
            DataTable results = getResults(this.globalConOld, "select * from players;");

            int resultCount = results.Rows.Count;

            int rowNumber = 1;
            int loopCount = 1;

            // Uses the same 249-row batching as the server steps, but on globalConNew.
            executeUpdateInsert(this.globalConNew, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.globalConNew, "COMMIT;");
                    executeUpdateInsert(this.globalConNew, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing global database :: Players :: " + rowNumber + "/" + resultCount;
                }
                // player_id is copied as it is, so the old ids are kept in the new file.
                executeParameterizedInsert(this.globalConNew, "INSERT INTO players(player_id, guid, username, global_ban_flag, csa_flag) VALUES (@p0, @p1, @p2, @p3, @p4)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.globalConNew, "COMMIT;");
        }

        private void importGlobalCSAs()
        {
            this.threadStatus = "Importing global database :: Cross Server Admins :: 0 of 0";

            DataTable results = getResults(this.globalConOld, "select * from cross_server_admins;");

            int resultCount = results.Rows.Count;

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.globalConNew, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.globalConNew, "COMMIT;");
                    executeUpdateInsert(this.globalConNew, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing global database :: Cross Server Admins :: " + rowNumber + "/" + resultCount;
                }
                // Six columns are taken by position, and csa_id is kept as in the old file.
                executeParameterizedInsert(this.globalConNew, "INSERT INTO cross_server_admins(csa_id, guid, command_ids, email, notify, server_ids) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString(), row[5].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.globalConNew, "COMMIT;");
        }

        private void importGlobalOptions()
        {
            this.threadStatus = "Importing global database :: Options :: 0 of 0";

            DataTable results = getResults(this.globalConOld, "select * from options;");

            int resultCount = results.Rows.Count;

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.globalConNew, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.globalConNew, "COMMIT;");
                    executeUpdateInsert(this.globalConNew, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing global database :: Options :: " + rowNumber + "/" + resultCount;
                }
                // The options table has no unique key, so the new file's row of the same name is
                // deleted first and the old value takes its place.
                executeParameterizedInsert(this.globalConNew, "DELETE FROM options WHERE option_name = @p0", new string[] { row[0].ToString() });
                executeParameterizedInsert(this.globalConNew, "INSERT INTO options(option_name, option_description, option_value) VALUES (@p0, @p1, @p2)", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.globalConNew, "COMMIT;");
        }

        private void importGlobalServers()
        {
            this.threadStatus = "Importing global database :: Servers :: 0 of 0";

            DataTable results = getResults(this.globalConOld, "select * from servers;");

            int resultCount = results.Rows.Count;

            int rowNumber = 1;
            int loopCount = 1;

            executeUpdateInsert(this.globalConNew, "BEGIN;");
            foreach (DataRow row in results.Rows)
            {
                if (loopCount >= 250)
                {
                    executeUpdateInsert(this.globalConNew, "COMMIT;");
                    executeUpdateInsert(this.globalConNew, "BEGIN;");
                    loopCount = 1;
                    this.threadStatus = "Importing global database :: Servers :: " + rowNumber + "/" + resultCount;
                }
                // Eight old columns are copied by position; server_type_id and log_method are not
                // read from the old row, so every imported server gets the literals '1' and
                // 'LogURL'.
                executeParameterizedInsert(this.globalConNew, "INSERT INTO servers(server_id, server_name, server_ip, server_port, log_url, server_desc, rcon_pass, ranked, server_type_id, log_method) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, '1', 'LogURL')", new string[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString(), row[5].ToString(), row[6].ToString(), row[7].ToString() });
                loopCount++;
                rowNumber++;
            }
            executeUpdateInsert(this.globalConNew, "COMMIT;");
        }

        /// <summary>
        /// If the old globals.pnc is missing, neither connection is created. The Open calls below
        /// then throw, that error is queued, and runImporter skips the global import.
        /// </summary>
        private void getGlobalCons()
        {
            if (File.Exists(this.importPath + "globals.pnc"))
            {
                this.globalConOld = new SQLiteConnection("Data Source=" + this.importPath + "globals.pnc;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                this.globalConOld.SetExtendedResultCodes(true);
                // Points at dbGlobal, the program's own global file, not at anything in
                // importPath.
                this.globalConNew = new SQLiteConnection("Data Source=" + this.dbGlobal + ";Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                this.globalConNew.SetExtendedResultCodes(true);
            }
            try
            {
                // The new file is opened first. If it fails, the old connection is never opened,
                // and runImporter skips the global import.
                this.globalConNew.Open();
                this.globalConOld.Open();
            }
            catch (Exception ex)
            {
                this.errors.Enqueue("SQL: Opening Global Connection :-: Error: " + ex.Message);
            }
        }

        private void getServerCon(string serverID)
        {
            // Closing the previous server's connection before the field is replaced keeps only one
            // server file open at a time.
            if (this.serverCon != null && this.serverCon.State == ConnectionState.Open)
            {
                this.serverCon.Close();
            }

            // The check is made on importPath, while the connection opens the copy in dataPath;
            // importServer calls this only after the copy succeeded.
            if (File.Exists(this.importPath + "server" + serverID + ".pnc"))
            {
                this.serverCon = new SQLiteConnection("Data Source=" + this.dataPath + "server" + serverID + ".pnc;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                this.serverCon.SetExtendedResultCodes(true);
            }
            try
            {
                this.serverCon.Open();
            }
            catch (Exception ex)
            {
                this.errors.Enqueue("SQL: Opening Server Connection :-: Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty table on any error, after queuing it. The first table of the result
        /// set is returned.
        /// </summary>
        private DataTable getResults(SQLiteConnection conToUse, string query)
        {
            try
            {
                SQLiteCommand mCommand = conToUse.CreateCommand();
                SQLiteDataAdapter mAdapter = new SQLiteDataAdapter();
                DataTable mResults = new DataTable();
                DataSet mDs = new DataSet();
                mAdapter = new SQLiteDataAdapter(query, conToUse);
                mDs.Reset();
                // Fill reads the entire result into memory; the table steps rely on this to keep
                // the rows after they drop the source table.
                mAdapter.Fill(mDs);
                mResults = mDs.Tables[0];
                mDs.Dispose();
                mAdapter.Dispose();
                return mResults;
            }
            catch (Exception ex)
            {
                this.errors.Enqueue("SQL: " + query + " :-: Error: " + ex.Message);
                return new DataTable();
            }
        }

        /// <summary>
        /// Runs one statement that returns no rows. A failure is queued with the full statement
        /// text and swallowed, so a failed BEGIN, DROP or CREATE does not stop the caller's next
        /// statement.
        /// </summary>
        private void executeUpdateInsert(SQLiteConnection conToUse, string statement, bool throwError= true)
        {
            try
            {
                DateTime before = DateTime.Now;

                TimeSpan timespan =  default(TimeSpan);

                SQLiteCommand myCommand = conToUse.CreateCommand();
                myCommand.CommandText = statement;
                myCommand.ExecuteNonQuery();
                timespan = DateTime.Now.Subtract(before);
            }
            catch (Exception ex)
            {
                this.errors.Enqueue("SQL: " + statement + " :-: Error: " + ex.Message);
            }
        }

        private void executeParameterizedInsert(SQLiteConnection conToUse, string statement, string[] values)
        {
            try
            {
                SQLiteCommand myCommand = conToUse.CreateCommand();
                myCommand.CommandText = statement;
                for (int i = 0; i < values.Length; i++)
                {
                    myCommand.Parameters.AddWithValue("@p" + i, values[i]);
                }
                myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failing row is queued and skipped; inside a batch, the other rows still commit
                // with the next COMMIT.
                this.errors.Enqueue("SQL: " + statement + " :-: Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Both paths are fixed at construction from the executable's folder; dataPath ends in a
        /// backslash, so file names are appended directly.
        /// </summary>
        private string dbGlobal = Application.StartupPath + "\\data\\globals.pnc";
        private string dataPath = Application.StartupPath + "\\data\\";
    }
}
