/*
 * Tests the two import paths against on-disk results. Database Importer and frmImportDB read
 * players through a fake mdb-export placed first on PATH, and the tests check the SQL scripts or
 * databases they leave behind. frmP1Import is checked against an older install built in SQLite by
 * OlderInstall. The modal folder dialog is closed by a timer while the test's own thread runs the
 * message loop. Each test removes the folders it makes, so a test that fails part-way can leave
 * them behind for the next run.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melsalio.Tests
{
    public class ImportTests
    {
        // No Access file can be made here: a fake mdb-export, first on PATH, prints this table
        // playerdb (name, rank, guid, kills and deaths in the columns Database Importer reads).
        const string PlayerDB =
            "\"ID\",\"Name\",\"Rank\",\"GUID\",\"Clan\",\"Email\",\"Joined\",\"Notes\",\"Kills\",\"Deaths\"\n" +
            "1,\"Alpha\",\"Member\",\"1111aaaa\",,,,,10,4\n" +
            "2,\"Bravo\",\"Admin\",\"2222bbbb\",,,,,0,5\n" +
            "3,\"Charlie\",\"member\",\"3333cccc\",,,,,7,\n";

        static string FakeMdbExport()
        {
            string dir = Path.Combine(TestData.Folder, "fake-mdbtools");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "playerdb.csv"), PlayerDB);
            // The script ignores its arguments and always prints the same CSV, so any table name
            // or file the importer passes gets this playerdb.
            File.WriteAllText(Path.Combine(dir, "mdb-export"), "#!/bin/sh\ncat \"" + Path.Combine(dir, "playerdb.csv") + "\"\n");
            // Without the execute bit the shell could not run the script when the importer looks
            // up mdb-export on PATH.
            Process.Start("chmod", "+x \"" + Path.Combine(dir, "mdb-export") + "\"").WaitForExit();
            return dir;
        }

        static string RunImporter(string args)
        {
            var psi = new ProcessStartInfo("mono", "\"Database Importer.exe\" " + args)
            {
                WorkingDirectory = TestData.Folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Prepending the fake folder makes mdb-export resolve to the script before any
            // installed mdbtools; only the child's environment changes, not the test process's.
            psi.EnvironmentVariables["PATH"] = FakeMdbExport() + ":" + Environment.GetEnvironmentVariable("PATH");
            using (var p = Process.Start(psi))
            {
                // Closing standard input means the importer sees end of input at once if it reads
                // from it, so it cannot sit waiting on the test.
                p.StandardInput.Close();
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe while the test waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find searches nested containers; indexing [0] throws if no control has that
            // name, which fails the test at the lookup.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void PumpUntil(Func<bool> done)
        {
            // The cap is 600 × 50 ms, about 30 s. DoEvents lets the form handle queued messages
            // such as status updates sent from its worker, and a timeout returns quietly so the
            // following Assert reports the failure.
            for (int i = 0; i < 600 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        [Fact]
        public void DatabaseImporterWritesBothScriptsWithTheMappedRanksAndDeletesTheGuidFile()
        {
            string folder = Path.Combine(TestData.Folder, "import-out");
            Directory.CreateDirectory(folder);
            // The assertion at 87 expects the importer to delete this file after writing the
            // scripts.
            File.WriteAllText(Path.Combine(folder, "guids.guid"), ",1111aaaa");
            // A comma-decimal locale leaves the kdr written with a point.
            string locale = Environment.GetEnvironmentVariable("LC_ALL");
            // The child inherits this environment, so it runs under a comma-decimal locale; the
            // variable is restored right after, and a null saved value removes it again.
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            RunImporter("players.mdb \"" + folder + "\" 1 \"Member=User,Admin=Admin\"");
            Environment.SetEnvironmentVariable("LC_ALL", locale);

            // The trailing "" in both expected arrays means one blank line after COMMIT;, since
            // ReadAllLines does not add an empty element for a single final newline.
            string[] global = File.ReadAllLines(Path.Combine(folder, "importDBglobal.sql"));
            string[] server = File.ReadAllLines(Path.Combine(folder, "importDBserver.sql"));
            Assert.Equal(new[] { "BEGIN;",
                "INSERT INTO players (guid,username,global_ban_flag,csa_flag) values ('1111aaaa','Alpha','0','0');",
                "INSERT INTO players (guid,username,global_ban_flag,csa_flag) values ('2222bbbb','Bravo','0','0');",
                "INSERT INTO players (guid,username,global_ban_flag,csa_flag) values ('3333cccc','Charlie','0','0');",
                "COMMIT;", "" }, global);
            // Worked values: Alpha 10/4 gives '2.5'. Bravo has 0 kills, so kdr is the negated
            // deaths, '-5'. Charlie's empty Deaths becomes '0' and kdr is the kills, '7'.
            // Charlie's lowercase "member" must still map to User.
            Assert.Equal(new[] { "BEGIN;",
                "INSERT INTO players (guid,role_id,kills,deaths,kdr) values ('1111aaaa',(select role_id from roles where role_name = 'User'),'10','4','2.5');",
                "INSERT INTO players (guid,role_id,kills,deaths,kdr) values ('2222bbbb',(select role_id from roles where role_name = 'Admin'),'0','5','-5');",
                "INSERT INTO players (guid,role_id,kills,deaths,kdr) values ('3333cccc',(select role_id from roles where role_name = 'User'),'7','0','7');",
                "COMMIT;", "" }, server);
            Assert.False(File.Exists(Path.Combine(folder, "guids.guid")));

            // With only the file and folder arguments, the importer is expected to print this
            // refusal.
            Assert.Contains("This is to be used internally by Melsalio and not manually. Thanks!", RunImporter("players.mdb \"" + folder + "\""));
            Directory.Delete(folder, true);
            Directory.Delete(Path.Combine(TestData.Folder, "fake-mdbtools"), true);
        }

        [Fact]
        public void ImportPlayerListPutsThePlayersIntoTheGlobalAndTheChosenServerDatabase()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            // db.serverCon is queried as server Two's database at 128, so server One's connection
            // is closed before AddServer sets up Two.
            db.serverCon.Close();
            TestData.AddServer(db, "Two");
            // frmMain's menu handler writes guids.guid (createGUIDFile) before the dialog opens.
            File.WriteAllText(Path.Combine(TestData.Folder, "guids.guid"), "");
            string path = Environment.GetEnvironmentVariable("PATH");
            // The form starts mdb-export itself, so PATH is changed in this process, where the
            // child inherits it. The finally block restores it even when an assertion fails.
            Environment.SetEnvironmentVariable("PATH", FakeMdbExport() + ":" + path);
            try
            {
                using (var form = new frmImportDB { db = db })
                {
                    form.Show();
                    Find<TextBox>(form, "txtFile").Text = Path.Combine(TestData.Folder, "players.mdb");
                    // The import target is the second server; 134 to 135 confirm server 1 received
                    // none of the players.
                    Find<ComboBox>(form, "cboServers").SelectedItem = "Two";
                    Find<TextBox>(form, "txtRanks").Text = "Member=User,Admin=Admin";
                    Find<Button>(form, "cmdImport").PerformClick();
                    Label status = Find<Label>(form, "lblStatus");
                    // The import runs off the UI thread, so the test polls the status label while
                    // pumping messages rather than checking it right after the click.
                    PumpUntil(() => status.Text == "Import Completed Successfully!");
                    Assert.Equal("Import Completed Successfully!", status.Text);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(Path.Combine(TestData.Folder, "fake-mdbtools"), true);
            }

            DataTable global = db.getResults(db.globalCon, "select guid, username from players order by player_id;");
            // SelectMany flattens rows 0 to 2 into guid, username pairs so one Equal checks both
            // order and content.
            Assert.Equal(new[] { "1111aaaa", "Alpha", "2222bbbb", "Bravo", "3333cccc", "Charlie" },
                new[] { 0, 1, 2 }.SelectMany(i => new[] { global.Rows[i][0].ToString(), global.Rows[i][1].ToString() }));
            DataTable server = db.getResults(db.serverCon, "select p.guid, r.role_name, p.kills, p.deaths from players p join roles r on r.role_id = p.role_id order by p.guid;");
            Assert.Equal(3, server.Rows.Count);
            // The expected kills and deaths are boxed int. Boxed numbers of different types are
            // not equal, so these must match the type the reader returns for the int columns.
            Assert.Equal(new object[] { "1111aaaa", "User", 10, 4 }, server.Rows[0].ItemArray);
            Assert.Equal(new object[] { "2222bbbb", "Admin", 0, 5 }, server.Rows[1].ItemArray);
            Assert.Equal(new object[] { "3333cccc", "User", 7, 0 }, server.Rows[2].ItemArray);
            db.serverCon.Close();
            db.serverCon = db.getServerDBConnection(1, true);
            // count(*) comes back as a 64-bit integer, hence 0L.
            Assert.Equal(0L, db.getResults(db.serverCon, "select count(*) from players where guid = '1111aaaa';").Rows[0][0]);
            // The temporary scripts and the GUID file must not be left in the working folder after
            // the form's import.
            Assert.False(File.Exists(Path.Combine(TestData.Folder, "importDBglobal.sql")));
            Assert.False(File.Exists(Path.Combine(TestData.Folder, "importDBserver.sql")));
            Assert.False(File.Exists(Path.Combine(TestData.Folder, "guids.guid")));
            db.serverCon.Close();
            db.closeConnection(true);
        }

        static void Run(SQLiteConnection con, params string[] statements)
        {
            // Each statement gets its own command and is run for effect only; results are
            // discarded.
            foreach (string statement in statements)
                using (var cmd = new SQLiteCommand(statement, con)) cmd.ExecuteNonQuery();
        }

        // An older install in the layout P1DBImporter reads: globals.pnc and server<N>.pnc.
        static string OlderInstall()
        {
            string folder = Path.Combine(TestData.Folder, "p1");
            // Deleting first gives each call a fresh install, since SQLite would otherwise open
            // and extend files left by an earlier run.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // Opening the connection creates globals.pnc if it does not exist.
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(folder, "globals.pnc")))
            {
                con.Open();
                Run(con,
                    "CREATE TABLE players (player_id INTEGER PRIMARY KEY, guid char(45), username char(25), global_ban_flag char(1), csa_flag char(1));",
                    "CREATE TABLE cross_server_admins (csa_id INTEGER PRIMARY KEY, guid char(45), command_ids char(45), email char(45), notify char(1), server_ids char(25));",
                    "CREATE TABLE options (option_name char(25), option_description char(255), option_value char(25));",
                    "CREATE TABLE servers (server_id INTEGER PRIMARY KEY, server_name char(45), server_ip char(15), server_port char(5), log_url char(255), server_desc char(255), rcon_pass char(12), ranked char(1));",
                    "INSERT INTO players VALUES (1, '1111aaaa', 'Alpha', '0', '0'), (2, '2222bbbb', 'Bravo', '0', '1');",
                    "INSERT INTO cross_server_admins VALUES (1, '2222bbbb', '1,2', 'b@example.org', '0', '1,2');",
                    "INSERT INTO options VALUES ('update_freq', 'Minutes between update checks', '9');",
                    "INSERT INTO servers VALUES (1, 'Old One', '127.0.0.1', '28960', 'http://127.0.0.1/one.log', 'first', 'secret', '1'), (2, 'Old Two', '127.0.0.1', '28961', 'http://127.0.0.1/two.log', 'second', 'secret', '0');");
            }
            // Values depend on i, so server1 has kills 10 and chat "hello 1" and server2 has kills
            // 20 and "hello 2". This lets the later checks tell which file each imported server
            // came from.
            for (int i = 1; i <= 2; i++)
                using (var con = new SQLiteConnection("Data Source=" + Path.Combine(folder, "server" + i + ".pnc")))
                {
                    con.Open();
                    Run(con,
                        "CREATE TABLE action_log (action_id INTEGER PRIMARY KEY, command_values char(255), guid char(45), timestamp char(50));",
                        "CREATE TABLE auto_kick_log (guid char(45), item_id int, kick_time int);",
                        "CREATE TABLE chat_log (chat_text char(255), guid char(45), timestamp char(25), username char(35));",
                        "CREATE TABLE player_action_history (guid_to char(45), action char(10), reason char(50), timestamp int, guid_by char(45));",
                        "CREATE TABLE player_log (guid char(45), join_time char(45), leave_time char(45));",
                        "CREATE TABLE players (guid char(45), role_id int, kills int, deaths int, kdr char(10));",
                        "CREATE TABLE restricted_items (item_ids char(500));",
                        "CREATE TABLE active_warns (guid char(45), item_name char(35));",
                        "CREATE TABLE custom_commands (command_name char(15), output_string char(40));",
                        "CREATE TABLE ping_warn_log (guid char(45));",
                        "CREATE TABLE questions_asked (guid_asked_to char(45), question_type char(15));",
                        "INSERT INTO action_log VALUES (1, 'kick', '2222bbbb', '1300000000');",
                        "INSERT INTO chat_log VALUES ('hello " + i + "', '1111aaaa', '1300000000', 'Alpha');",
                        "INSERT INTO player_log VALUES ('1111aaaa', '1300000000', '1300000600');",
                        "INSERT INTO players VALUES ('1111aaaa', 1, " + (10 * i) + ", 4, '" + (2.5 * i) + "'), ('2222bbbb', 3, 1, 2, '0.5');",
                        "INSERT INTO restricted_items VALUES ('3,7');");
                }
            return folder;
        }

        [Fact]
        public void P1ImportBringsTheOlderInstallsServersPlayersAndOptions()
        {
            string old = OlderInstall();
            // An older server file without auto_kick_log, and a server2.pnc left in data\ by an earlier run.
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(old, "server1.pnc"))) { con.Open(); Run(con, "DROP TABLE auto_kick_log;"); }
            var db = TestData.NewGlobal();
            // A server2.pnc already sits in data before the import; the checks at 232 to 239
            // expect server 2 to end up with the old install's data all the same.
            File.Copy(Path.Combine(old, "server2.pnc"), Path.Combine(TestData.Folder, "data", "server2.pnc"));
            string empty = Directory.CreateDirectory(Path.Combine(TestData.Folder, "p1-empty")).FullName;
            // A zero-byte globals.pnc is expected to count as a valid install with no servers
            // (213).
            File.WriteAllText(Path.Combine(empty, "globals.pnc"), "");
            using (var form = new frmP1Import())
            {
                form.Show();
                // The folder dialog is given the old install and closed as soon as it shows.
                var dialog = (FolderBrowserDialog)typeof(frmP1Import).GetField("fbdP1Location", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                dialog.SelectedPath = empty;
                // A Windows Forms timer ticks on this thread, including inside the dialog's modal
                // loop, so it can close the dialog that ShowDialog is blocking on.
                var closer = new System.Windows.Forms.Timer { Interval = 200 };
                // Only a modal form other than frmP1Import is closed, and only the first one found
                // per tick.
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f != form && f.Modal) { f.Close(); break; } };
                closer.Start();
                Find<Button>(form, "cmdBrowse").PerformClick();
                Assert.Equal("Valid Melsalio Installation Located. No Servers Located", Find<Label>(form, "lblPathStatus").Text);
                dialog.SelectedPath = old;
                Find<Button>(form, "cmdBrowse").PerformClick();
                // The timer is stopped so it cannot close a modal window raised later by the
                // import.
                closer.Stop();
                // The list shows each old server as "(id) name", in server_id order.
                Assert.Equal(new[] { "(1) Old One", "(2) Old Two" }, Find<ListBox>(form, "lstServers").Items.Cast<string>());
                Find<Button>(form, "cmdImportSelectedServers").PerformClick();
                Label status = Find<Label>(form, "lblThreadStatus");
                PumpUntil(() => status.Text == "Import Completed Successfully!");
                Assert.Equal("Import Completed Successfully!", status.Text);
                // The error label is expected to be shown after this run, whose inputs include a
                // server file without auto_kick_log and an existing data\server2.pnc.
                Assert.True(Find<Label>(form, "lblErrors").Visible);
            }

            Assert.Equal("9", db.getGlobalOption("update_freq"));
            // The count guards against the option being added as a second row beside an existing
            // one rather than set once.
            Assert.Equal(1L, db.getResults(db.globalCon, "select count(*) from options where option_name = 'update_freq';").Rows[0][0]);
            DataTable servers = db.getServers(0);
            Assert.Equal(new[] { "Old One", "Old Two" }, servers.Rows.Cast<DataRow>().Select(r => r["server_name"].ToString()));
            // The old servers carried only a log_url, expected to become the LogURL log method.
            Assert.Equal("LogURL", servers.Rows[1]["log_method"].ToString());
            Assert.Equal(new[] { "Alpha", "Bravo" }, db.getAllPlayers(0).Rows.Cast<DataRow>().Select(r => r["username"].ToString()));
            Assert.Equal("1,2", db.getResults(db.globalCon, "select server_ids from cross_server_admins;").Rows[0][0]);
            for (int i = 1; i <= 2; i++)
            {
                SQLiteConnection con = db.getServerDBConnection(i, true);
                // Kills are compared as text so the check does not depend on the numeric type
                // SQLite returns.
                Assert.Equal((10L * i).ToString(), db.getResults(con, "select kills from players where guid = '1111aaaa';").Rows[0][0].ToString());
                Assert.Equal("hello " + i, db.getResults(con, "select chat_text from chat_log;").Rows[0][0]);
                Assert.Equal("3,7", db.getResults(con, "select item_ids from restricted_items;").Rows[0][0]);
                Assert.Equal(1L, db.getResults(con, "select count(*) from action_log;").Rows[0][0]);
                // Server 1's file lacked auto_kick_log, yet both imported databases must have the
                // table, empty.
                Assert.Equal(0L, db.getResults(con, "select count(*) from auto_kick_log;").Rows[0][0]);
                con.Close();
            }
            db.closeConnection(true);
            // The folders made outside TestData's own are deleted here.
            Directory.Delete(old, true);
            Directory.Delete(empty, true);
        }
    }
}
