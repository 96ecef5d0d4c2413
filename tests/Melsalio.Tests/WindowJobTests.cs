/*
 * Drives the program's main window to check the jobs that run from it: the API listener toggle,
 * the player list and older-install importers, the update check and update link, check-ins to the
 * stats database, database backups and vacuum, and the kill file. Tests read and act on the window
 * through MainWindow's Get and Do. They write global options through TestData.NewGlobal before the
 * window starts, so each test begins from a freshly cleaned folder. A dialog opened by a click is
 * handled in an OnDialog callback, which fills fields, presses buttons, then polls every 100 ms
 * until a status text reports success or about 30 s pass. The shared stats database, PATH and the
 * current directory are put back in finally blocks.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Melsalio.Tests
{
    // Issues 10, 11 and 12: the jobs that go through the main window (API port 29100, UDP 29110).
    // Needs the stand-ins of stubs/start-services.sh (stats.example, updates.example).
    public class WindowJobTests
    {
        /// <summary>
        /// This is the status text both import dialogs show on success. The polling callbacks close
        /// their dialog once this text appears.
        /// </summary>
        const string Done = "Import Completed Successfully!";

        /// <summary>
        /// Searches the dialog's whole control tree and takes the first match. A name that is not
        /// found throws, because index 0 of an empty array is read.
        /// </summary>
        static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        // Raises a protected event method (OnDoubleClick, OnLinkClicked) as the mouse does.
        static void Raise(MainWindow w, string control, string method, EventArgs e)
        {
            Control c = w.Find<Control>(control);
            // The method is looked up by name among the non-public instance methods of the
            // control's runtime type and invoked with the given event args, so the control's own
            // handlers run as they would for the user.
            w.Do(() => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e }));
        }

        // Lets the timer fire once now; its next tick is an hour away.
        static void TickOnce(MainWindow w, string timer)
        {
            var t = w.Find<Timer>(timer);
            w.Do(() =>
            {
                EventHandler once = null;
                // On its first run the handler removes itself and resets the interval to an hour.
                // It is attached before the interval drops to 100 ms, so the next tick is certain
                // to reach it.
                once = (s, e) => { t.Interval = 3600000; t.Tick -= once; };
                t.Tick += once;
                t.Interval = 100;
            });
        }

        // Runs the action on the window's thread every 100 ms until it returns true.
        static void Every100ms(Func<bool> action)
        {
            // A WinForms timer ticks through a message loop, so this helper is called only from
            // OnDialog callbacks. The timer stops itself as soon as the action returns true.
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) => { if (action()) t.Stop(); };
            t.Start();
        }

        static bool InFront(MainWindow w, string a, string b)
        {
            // A lower child index is nearer the front of the z-order, so this returns true when a
            // is drawn above b. The update tests use it to see which of two overlapping controls
            // is showing.
            return w.Get(() => w.Form.Controls.GetChildIndex(w.Find<Control>(a)) < w.Form.Controls.GetChildIndex(w.Find<Control>(b)));
        }

        static object Stats(string sql, params object[] values)
        {
            // Each call opens and disposes its own connection. Values are bound as @p0, @p1 and so
            // on, in order, and the first column of the first row is returned.
            using (var con = new MySqlConnection("SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD"))
            {
                con.Open();
                var cmd = new MySqlCommand(sql, con);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        // The program's version, as its title shows it.
        static string Version(MainWindow w)
        {
            string title = w.Get(() => w.Form.Text);
            return title.Substring(title.IndexOf('(') + 1).TrimEnd(')');
        }

        static void Publish(string version)
        {
            // This row holds the version the window's update check compares against. The test that
            // changes it reads the old value first and restores it in finally.
            Stats("update melsalio_options set option_value = @p0 where option_name = 'latest_version_2';", version);
        }

        static void SetOptions(params string[] nameValues)
        {
            var db = TestData.NewGlobal();
            // Arguments come as name, value pairs. An odd count throws at nameValues[i + 1] after
            // the earlier pairs have been written.
            for (int i = 0; i < nameValues.Length; i += 2) db.updateGlobalOption(nameValues[i], nameValues[i + 1]);
            db.closeConnection(true);
        }

        static bool ApiAnswers(int port)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/?method=getServers");
            // Without a proxy or keep-alive, each check opens a new connection, so a stopped
            // listener cannot be hidden behind a reused one.
            request.Proxy = null;
            request.KeepAlive = false;
            request.Timeout = 5000;
            try { request.GetResponse().Close(); return true; }
            catch (WebException ex) { return ex.Response != null; }
        }

        static string Folder(string name)
        {
            // Returns an empty folder of that name under the test folder, deleting whatever an
            // earlier run left there.
            string dir = Path.Combine(TestData.Folder, name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        static void Executable(string path, string script)
        {
            File.WriteAllText(path, script);
            // The test waits for chmod to finish, so the script can be started as soon as this
            // returns.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        [Fact]
        public void TheApiStatusShowsThePortAndDoubleClickStopsAndStartsTheListener()
        {
            SetOptions("api_enabled", "1", "api_port", "29100");
            using (var w = MainWindow.Start())
            {
                Assert.Equal("API Thread is Running on Port 29100 - Double Click to stop.", w.Get(() => w.Find<Label>("lblAPIStatus").Text));
                Assert.True(ApiAnswers(29100));
                // The answer is registered before the double click that raises the confirmation
                // box.
                w.Answer("Are you sure?", null, "Yes");
                Raise(w, "lblAPIStatus", "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("API Thread is not running! - Double Click to start.", w.Get(() => w.Find<Label>("lblAPIStatus").Text));
                Assert.False(ApiAnswers(29100));
                Raise(w, "lblAPIStatus", "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("API Thread is Running on Port 29100 - Double Click to stop.", w.Get(() => w.Find<Label>("lblAPIStatus").Text));
                Assert.True(ApiAnswers(29100));
            }
        }

        [Fact]
        public void ImportPlayerListFromTheMenuPutsThePlayersIntoTheChosenServer()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            db.serverCon.Close();
            // On a fresh database the two servers get ids 1 and 2. The import targets Two, which
            // is read back below as server database 2.
            TestData.AddServer(db, "Two");
            db.serverCon.Close();
            db.closeConnection(true);
            // No Access file can be made here: a fake mdb-export, first on PATH, prints table playerdb.
            string fake = Folder("fake-mdbtools-w");
            // A header and three player rows in the quoted CSV form that mdb-export prints, with
            // empty fields for the columns left unused.
            File.WriteAllText(Path.Combine(fake, "playerdb.csv"), "\"ID\",\"Name\",\"Rank\",\"GUID\",\"Clan\",\"Email\",\"Joined\",\"Notes\",\"Kills\",\"Deaths\"\n" +
                "1,\"Alpha\",\"Member\",\"1111aaaa\",,,,,12,4\n2,\"Bravo\",\"Admin\",\"2222bbbb\",,,,,0,5\n3,\"Charlie\",\"member\",\"3333cccc\",,,,,7,\n");
            Executable(Path.Combine(fake, "mdb-export"), "#!/bin/sh\ncat \"" + Path.Combine(fake, "playerdb.csv") + "\"\n");
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the fake folder first on PATH makes it win over any real mdb-export. PATH is
            // restored in finally even if the window fails.
            Environment.SetEnvironmentVariable("PATH", fake + ":" + path);
            try
            {
                using (var w = MainWindow.Start())
                {
                    w.OnDialog("Import Player List", d =>
                    {
                        // The fake mdb-export ignores its arguments and prints the CSV whatever
                        // file name is given here.
                        Find(d, "txtFile").Text = Path.Combine(TestData.Folder, "players.mdb");
                        ((ComboBox)Find(d, "cboServers")).SelectedItem = "Two";
                        Find(d, "txtRanks").Text = "Member=User,Admin=Admin";
                        ((Button)Find(d, "cmdImport")).PerformClick();
                        int ticks = 0;
                        // The dialog closes when the status reads Done or after 300 ticks, about
                        // 30 s. A stuck import then ends with failed asserts instead of hanging.
                        Every100ms(() => { bool end = Find(d, "lblStatus").Text == Done || ++ticks > 300; if (end) d.Close(); return end; });
                    });
                    w.Click("importPlayerListToolStripMenuItem");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(fake, true);
            }
            db = new DatabaseAccess();
            db.getDBConnection();
            // The global player list must hold the three imported names, in this order.
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, db.getAllPlayers(0).Rows.Cast<DataRow>().Select(r => r["username"].ToString()));
            db.serverCon = db.getServerDBConnection(2, true);
            DataTable server = db.getResults(db.serverCon, "select p.guid, r.role_name, p.kills, p.deaths from players p join roles r on r.role_id = p.role_id order by p.guid;");
            // Ranks are mapped through txtRanks, Member to User and Admin to Admin. Charlie's
            // lower-case "member" must therefore also end as User, and his empty deaths field as
            // 0.
            Assert.Equal(new[] { "1111aaaa User 12 4", "2222bbbb Admin 0 5", "3333cccc User 7 0" }, server.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            db.serverCon.Close();
            db.closeConnection(true);
            // No temporary importDB*.sql or guids.guid file may be left behind.
            Assert.Empty(Directory.GetFiles(TestData.Folder, "importDB*.sql").Concat(Directory.GetFiles(TestData.Folder, "guids.guid")));
        }

        [Fact]
        public void TheP1ImportLinkBringsTheOlderInstallsServersIntoTheList()
        {
            string old = Folder("p1-w");
            // The older install is built by hand: a globals.pnc with two servers and one player.
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(old, "globals.pnc")))
            {
                con.Open();
                new SQLiteCommand("CREATE TABLE players (player_id INTEGER PRIMARY KEY, guid char(45), username char(25), global_ban_flag char(1), csa_flag char(1));" +
                    "CREATE TABLE cross_server_admins (csa_id INTEGER PRIMARY KEY, guid char(45), command_ids char(45), email char(45), notify char(1), server_ids char(25));" +
                    "CREATE TABLE options (option_name char(25), option_description char(255), option_value char(25));" +
                    "CREATE TABLE servers (server_id INTEGER PRIMARY KEY, server_name char(45), server_ip char(15), server_port char(5), log_url char(255), server_desc char(255), rcon_pass char(12), ranked char(1));" +
                    "INSERT INTO players VALUES (1, '1111aaaa', 'Alpha', '0', '0');" +
                    "INSERT INTO servers VALUES (1, 'Old One', '127.0.0.1', '29110', 'http://127.0.0.1/one.log', '', 'secret', '1'), (2, 'Old Two', '127.0.0.1', '29111', 'http://127.0.0.1/two.log', '', 'secret', '0');", con).ExecuteNonQuery();
            }
            // Clean touches only this program's own data, so the older install in its own folder
            // survives, while the window starts with no servers.
            TestData.Clean();
            using (var w = MainWindow.Start())
            {
                w.OnDialog("P1 Importer", d =>
                {
                    // The folder dialog is given the old install and closed as soon as it shows.
                    var browser = (FolderBrowserDialog)typeof(frmP1Import).GetField("fbdP1Location", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
                    browser.SelectedPath = old;
                    // Closes the first visible modal form that is neither the importer nor the
                    // main window, which is the folder browser, as soon as it appears.
                    Every100ms(() => { Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != d && o != w.Form && o.Visible && o.Modal); if (f != null) f.Close(); return f != null; });
                    ((Button)Find(d, "cmdBrowse")).PerformClick();
                    ((Button)Find(d, "cmdImportSelectedServers")).PerformClick();
                    int ticks = 0;
                    Every100ms(() => { bool end = Find(d, "lblThreadStatus").Text == Done || ++ticks > 300; if (end) d.Close(); return end; });
                });
                w.Click("lnkP1Importer");
                // The server list must show its placeholder first, then both imported servers by
                // name.
                Assert.Equal(new object[] { "Select a server...", "Old One", "Old Two" }, w.Get(() => w.Find<ComboBox>("cboServers").Items.Cast<object>().ToArray()));
            }
            Directory.Delete(old, true);
        }

        [Fact]
        public void TheUpdateLinkAndBannerShowWhileThePublishedVersionDiffers()
        {
            // The stats database is shared, so its published version is read here and written back
            // in finally.
            string published = (string)Stats("select option_value from melsalio_options where option_name = 'latest_version_2';");
            TestData.Clean();
            try
            {
                // Publishing a version that differs from the window's own puts the update link and
                // banner in front of the website link and back panel from the start.
                Publish("0.0.0.1");
                using (var w = MainWindow.Start())
                {
                    Assert.True(InFront(w, "lnkUpdate", "lnkWebsite") && InFront(w, "pboBanner", "pnlBackFlow"));
                    Assert.NotNull(w.Get(() => w.Find<PictureBox>("pboBanner").Image));
                    // Publishing the window's own version, then forcing one update check, must
                    // bring the website link and panel back to the front. The next two steps
                    // switch them back again.
                    Publish(Version(w));
                    TickOnce(w, "tmrUpdateCheck");
                    Assert.True(w.WaitFor(() => InFront(w, "lnkWebsite", "lnkUpdate") && InFront(w, "pnlBackFlow", "pboBanner")));
                    Publish("0.0.0.1");
                    TickOnce(w, "tmrUpdateCheck");
                    Assert.True(w.WaitFor(() => InFront(w, "lnkUpdate", "lnkWebsite") && InFront(w, "pboBanner", "pnlBackFlow")));
                }
            }
            finally
            {
                Publish(published);
            }
        }

        [Fact]
        public void CheckInsKeepOneRowForThisMachineWithTheServerCountAndVersion()
        {
            // The install key joins frmMain's CPU id and disk serial. Deleting this install's row
            // first makes the counts below start from zero.
            string hid = frmMain.GetCPUId() + frmMain.GetHDSN();
            // The column name is joined into the SQL, while the install key is bound as @p0.
            Func<string, object> row = column => Stats("select " + column + " from melsalio_users_2 where install_guid = @p0;", hid);
            Stats("delete from melsalio_users_2 where install_guid = @p0;", hid);
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", 29111);
            db.serverCon.Close();
            db.closeConnection(true);
            // This empty log file is used twice: by the game server on 29110, and below as the new
            // server's disc log path.
            string log = Path.Combine(TestData.Folder, "29110_games_mp.log");
            File.WriteAllText(log, "");
            using (var game = new GameServerProcess(29110, 2, log))
            using (var w = MainWindow.Start())
            {
                // One forced tick of the home timer must create exactly one row, with one server
                // and the version shown in the title.
                TickOnce(w, "tmrHome");
                Assert.True(w.WaitFor(() => Convert.ToInt32(row("count(*)")) == 1 && Convert.ToInt32(row("server_count")) == 1 && (string)row("running_version") == Version(w)));
                // last_checkin is backdated, so the final assert can see that adding a server
                // checks in again straight away.
                Stats("update melsalio_users_2 set last_checkin = '2000-01-01' where install_guid = @p0;", hid);
                w.OnDialog("Server Manager", d =>
                {
                    ((ComboBox)Find(d, "cboServerTypes")).SelectedItem = "CoD 4";
                    ((ComboBox)Find(d, "cboLogMethod")).SelectedItem = "Disc";
                    Find(d, "txtAddName").Text = "Two";
                    Find(d, "txtAddIP").Text = "127.0.0.1";
                    Find(d, "txtAddPort").Text = "29110";
                    Find(d, "txtAddRCON").Text = "secret";
                    Find(d, "txtDiscPath").Text = log;
                    ((Button)Find(d, "cmdAdd")).PerformClick();
                    d.Close();
                });
                w.Click("serverManagementToolStripMenuItem");
                // The second check-in must still leave one row, now counting two servers.
                Assert.Equal(1, Convert.ToInt32(row("count(*)")));
                Assert.Equal(2, Convert.ToInt32(row("server_count")));
                Assert.True(Convert.ToDateTime(row("last_checkin")).Year > 2000);
            }
        }

        [Fact]
        public void TheUpdateLinkStartsTheUpdaterWithTheProgramsFolder()
        {
            // A stand-in updater in the working folder records its arguments, so the test folder's
            // own exe is never replaced.
            string work = Folder("updater-w");
            Executable(Path.Combine(work, "Melsalio Updater.exe"), "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(work, "args") + "\"\n");
            string cwd = Environment.CurrentDirectory;
            // The current directory is moved to work, so the link starts the script there. It is
            // restored in finally.
            Environment.CurrentDirectory = work;
            try
            {
                TestData.Clean();
                var w = MainWindow.Start();
                // The link's first Link is passed in the event args, as a real click would pass
                // it.
                Raise(w, "lnkUpdate", "OnLinkClicked", new LinkLabelLinkClickedEventArgs(w.Get(() => w.Find<LinkLabel>("lnkUpdate").Links[0])));
                w.Close();
                // The window is closed first. The script may still be running, so args is polled
                // for up to 10 s.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(work, "args")); i++) System.Threading.Thread.Sleep(100);
                // The updater must get the program's folder as its only argument. Trim drops the
                // newline that echo adds.
                Assert.Equal(TestData.Folder, File.ReadAllText(Path.Combine(work, "args")).Trim());
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void StartupBackupsCopyTheDatabasesAndWriteTimeTxt()
        {
            SetOptions("backups_enabled", "1", "backup_interval", "Startup");
            // The empty using block only starts and closes the window. The backup must already be
            // there afterwards.
            using (var w = MainWindow.Start()) { }
            string backups = Path.Combine(TestData.Folder, "backups");
            // Every .pnc in data must also be in backups, compared as sorted file names.
            Assert.Equal(Directory.GetFiles(Path.Combine(TestData.Folder, "data"), "*.pnc").Select(Path.GetFileName).OrderBy(f => f),
                Directory.GetFiles(backups, "*.pnc").Select(Path.GetFileName).OrderBy(f => f));
            Assert.True(File.Exists(Path.Combine(backups, "time.txt")));
        }

        [Fact]
        public void DailyBackupsRunOnTheTimerOnceADayHasPassed()
        {
            SetOptions("backups_enabled", "1", "backup_interval", "Daily");
            // A time.txt dated 25 h back in a fresh backups folder makes the last backup more than
            // a day old.
            string time = Path.Combine(Folder("backups"), "time.txt");
            File.WriteAllText(time, "");
            File.SetLastWriteTimeUtc(time, DateTime.UtcNow.AddHours(-25));
            using (var w = MainWindow.Start())
            {
                // No backup exists at start with the Daily interval. Only the timer tick makes
                // one, and that tick also rewrites time.txt.
                Assert.False(File.Exists(Path.Combine(TestData.Folder, "backups", "globals.pnc")));
                TickOnce(w, "tmrDBBackup");
                Assert.True(w.WaitFor(() => File.Exists(Path.Combine(TestData.Folder, "backups", "globals.pnc"))));
                Assert.True(File.GetLastWriteTimeUtc(time) > DateTime.UtcNow.AddMinutes(-1));

                // Monthly: due once a month (31 days) has passed.
                w.Do(() => w.Find<DatabaseAccess>("db").updateGlobalOption("backup_interval", "Monthly"));
                // The copy is deleted so that its return proves a new backup. Dating time.txt 31
                // days back makes the Monthly interval due.
                File.Delete(Path.Combine(TestData.Folder, "backups", "globals.pnc"));
                File.SetLastWriteTimeUtc(time, DateTime.UtcNow.AddDays(-31));
                TickOnce(w, "tmrDBBackup");
                Assert.True(w.WaitFor(() => File.Exists(Path.Combine(TestData.Folder, "backups", "globals.pnc"))));
            }
        }

        [Fact]
        public void VacuumAtStartShrinksTheDatabase()
        {
            SetOptions("vacuum_enabled", "1");
            string file = Path.Combine(TestData.Folder, "data", "globals.pnc");
            using (var con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                // Writes 5000 rows of 200 random bytes, about 1 MB, then drops the table. The file
                // keeps that size as free pages until a vacuum gives them back.
                new SQLiteCommand("create table junk (x); with recursive c(i) as (select 1 union all select i + 1 from c where i < 5000) insert into junk select randomblob(200) from c; drop table junk;", con).ExecuteNonQuery();
            }
            long before = new FileInfo(file).Length;
            using (var w = MainWindow.Start()) { }
            // Starting and closing the window must leave the file under half its earlier size.
            Assert.True(new FileInfo(file).Length < before / 2);
        }

        [Fact]
        public void TheKillFileClosesTheWindowAndIsDeleted()
        {
            TestData.Clean();
            string kill = Path.Combine(TestData.Folder, "killnow.kill");
            var w = MainWindow.Start();
            File.WriteAllText(kill, "");
            // The window has up to 15 s to notice the kill file and close. The file must be gone
            // afterwards.
            for (int i = 0; i < 150 && !w.Form.IsDisposed; i++) System.Threading.Thread.Sleep(100);
            Assert.True(w.Form.IsDisposed);
            w.Close();
            Assert.False(File.Exists(kill));
        }
    }
}
