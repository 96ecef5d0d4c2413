using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melsalio.Tests
{
    // The secondary windows, opened as frmMain opens them and driven through their controls.
    public class FormTests
    {
        /// <summary>
        /// GUIDs for the players Alpha and Bravo; the player manager's GUID search with "0123456"
        /// matches only the first.
        /// </summary>
        const string Alpha = "0123456789abcdef", Bravo = "fedcba9876543210";

        // Answers the modal windows a click opens (message boxes with Yes or OK, the ban reason
        // prompt, file dialogs) from a WinForms timer, which their modal loop keeps ticking; keeps
        // each message box's text.
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Internal WinForms types looked up by name, so Answer can tell a message box and a
            /// file dialog's host form apart from any other modal window.
            /// </summary>
            static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
            static readonly Type DialogForm = typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
            /// <summary>
            /// Texts of every answered message box, in order; tests compare the whole list or read
            /// its last entry.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Set by a test before the click: FileName is typed into a file dialog, Input into
            /// every text box of any other modal window.
            /// </summary>
            public string FileName, Input;
            /// <summary>
            /// Windows the test drives itself, skipped even when modal; the about test passes none,
            /// so its own ShowDialog window is answered through its OK button.
            /// </summary>
            readonly HashSet<Form> windows;
            /// <summary>
            /// A WinForms timer ticks on the UI thread, so it still runs while a modal dialog's
            /// loop blocks the click that opened it; checks come every 100 ms.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

            public Dialogs(params Form[] windows)
            {
                this.windows = new HashSet<Form>(windows);
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since answering a window can close it
                    // and change Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Visible && f.Modal && !this.windows.Contains(f)) Answer(f);
                };
                timer.Start();
            }

            /// <summary>
            /// Reads a private instance field by name from the object's runtime type, the only way
            /// to reach the internal forms' buttons, text and owning dialog.
            /// </summary>
            static object Field(object o, string name)
            {
                return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
            }

            void Answer(Form f)
            {
                // Records the box's text, then presses Yes if the box has one, otherwise the first
                // non-null button, so confirmations are accepted and notices dismissed.
                if (MessageBoxForm.IsInstanceOfType(f))
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    // The buttons array can hold null slots, dropped here; the mnemonic "&" is
                    // stripped before comparing with "Yes".
                    var buttons = ((Button[])Field(f, "buttons")).Where(b => b != null).ToList();
                    (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? buttons[0]).PerformClick();
                }
                else if (DialogForm.IsInstanceOfType(f))
                {
                    // The host form's owner field holds the FileDialog; its file name box gets
                    // FileName and its Open/Save button is pressed, as typing a path and
                    // confirming would.
                    object dialog = Field(f, "owner");
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = FileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
                else
                {
                    // Any other modal window is taken as a prompt such as the ban reason: each
                    // text box directly on the form receives Input, then the button captioned OK
                    // is pressed; First throws if there is none.
                    foreach (TextBox box in f.Controls.OfType<TextBox>()) box.Text = Input;
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            }

            /// <summary>
            /// Stops the timer so windows opened after the using block are no longer answered.
            /// </summary>
            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Searches the whole control tree by name and casts the first match; indexing throws if no
        /// control has that name.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        // As a user does: the button's tab page first, then the button.
        static void Click(Form form, string name)
        {
            // Walks up from the button and selects every tab page it sits on within its
            // TabControl, so nested tabs are all brought forward and the button is visible when
            // clicked.
            Button button = Find<Button>(form, name);
            for (Control c = button; c.Parent != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            button.PerformClick();
        }

        /// <summary>
        /// Set and Text work on any control's Text, which covers text boxes, labels, button
        /// captions and rich text boxes alike.
        /// </summary>
        static void Set(Form form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        static string Text(Form form, string name)
        {
            return Find<Control>(form, name).Text;
        }

        // A user's double-click on a row's first cell. The grid sees the double-click only if the
        // first press did not start editing the cell (under Mono it does in a grid not read-only).
        static void DoubleClick(DataGridView grid, int row)
        {
            // Presses 5 pixels inside the cell's top-left corner; the rectangle is that of the
            // displayed cell, so the row must be on screen.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            var press = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            // Two press-and-release pairs through the grid's protected mouse handlers select the
            // row and current cell as real clicks do.
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { press });
            // Raising the protected OnDoubleClick fires the grid's DoubleClick handlers, which the
            // forms use to take the chosen row.
            if (!grid.IsCurrentCellInEditMode)
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// First column of the first row of a query run through the program's own getResults, or
        /// null when there are no rows; SQLite count(*) comes back as a long, hence the 0L and 1L
        /// in the assertions.
        /// </summary>
        static object Scalar(DatabaseAccess db, SQLiteConnection con, string sql)
        {
            DataTable table = db.getResults(con, sql);
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        /// <summary>
        /// Whether a server's own database file exists in the data folder, checked by server id
        /// after adds and removals.
        /// </summary>
        static bool ServerFile(int id)
        {
            return File.Exists(Path.Combine(TestData.Folder, "data", "server" + id + ".pnc"));
        }

        // The FTP and HTTP stand-ins of GUIDE.md, serving the game server's log folder; stopped on Dispose.
        sealed class Served : IDisposable
        {
            readonly Process process;

            public Served(string args, int port)
            {
                // Starts python3 with the given module arguments and reads its output and error
                // streams so a full pipe cannot stall it.
                process = Process.Start(new ProcessStartInfo("/usr/bin/python3", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // Empty handlers: the lines are only read to keep the pipes emptying.
                process.OutputDataReceived += (s, e) => { };
                process.ErrorDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // Polls the port with a TCP connect every 100 ms, up to 100 tries, and returns at
                // the first connection that succeeds.
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", port)) return; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
            }

            public void Dispose()
            {
                // Kills the server if it is still running, then frees the process handle.
                if (!process.HasExited) process.Kill();
                process.Dispose();
            }
        }

        /// <summary>
        /// SelectedItem is set on the concrete list type, so its selection-changed handlers run as
        /// they do for a user's choice.
        /// </summary>
        static void Select(ListControl list, object item)
        {
            if (list is ListBox) ((ListBox)list).SelectedItem = item; else ((ComboBox)list).SelectedItem = item;
        }

        [Fact]
        public void ServerManagementAddsViewsEditsAndRemovesAServerOfEachLogMethod()
        {
            var db = TestData.NewGlobal();
            string logs = Path.Combine(TestData.Folder, "gamelogs");
            Directory.CreateDirectory(logs);
            string log1 = Path.Combine(logs, "games_mp.log"), log2 = Path.Combine(logs, "games_mp2.log");
            // The log served by URL and FTP holds one InitGame line; the second file stays empty
            // and is only switched to by the edits.
            File.WriteAllText(log1, "  0:00 InitGame: \\g_gametype\\tdm\\mapname\\mp_array\\sv_hostname\\Test Server\n");
            File.WriteAllText(log2, "");
            // Game server on port 29020, engine 2, RCON password "secret"; the HTTP server on
            // 29040 and the FTP server on 29041 with user u and password p both serve the logs
            // folder.
            using (var game = new GameServerProcess(29020, 2))
            using (new Served("-m http.server 29040 --bind 127.0.0.1 --directory \"" + logs + "\"", 29040))
            using (new Served("-m pyftpdlib -i 127.0.0.1 -p 29041 -u u -P p -d \"" + logs + "\"", 29041))
            using (var form = new frmServer { Database = db })
            using (var dialogs = new Dialogs(form))
            {
                form.Show();
                Select(Find<ComboBox>(form, "cboServerTypes"), "CoD 4");
                // Picks the log method, fills name, local address, port and RCON password, runs
                // fill for the method's own fields, then clicks Add.
                Action<string, string, string, Action> add = (name, method, rcon, fill) =>
                {
                    Select(Find<ComboBox>(form, "cboLogMethod"), method);
                    Set(form, "txtAddName", name);
                    Set(form, "txtAddIP", "127.0.0.1");
                    Set(form, "txtAddPort", "29020");
                    Set(form, "txtAddRCON", rcon);
                    fill();
                    Click(form, "cmdAdd");
                };

                // A wrong RCON password makes the server probe fail: one error box and nothing
                // stored.
                add("URL Server", "LogURL", "wrong", () => Set(form, "txtAddLogURL", "http://127.0.0.1:29040/games_mp.log"));
                Assert.Equal(new[] { "There was an error communicating with the server. Please verify the RCON password is correct." }, dialogs.Messages);
                Assert.Equal(0, db.getServers(0).Rows.Count);

                // The log URL field keeps its text from the refused attempt, so this add has
                // nothing to fill.
                add("URL Server", "LogURL", "secret", () => { });
                add("FTP Server", "FTP", "secret", () =>
                {
                    Set(form, "txtFTPHost", "127.0.0.1:29041");
                    Set(form, "txtFTPLogPath", "/games_mp.log");
                    Set(form, "txtFTPUsername", "u");
                    Set(form, "txtFTPPassword", "p");
                });
                // The file dialog opened by Browse is answered with log1.
                dialogs.FileName = log1;
                add("Disc Server", "Disc", "secret", () => Click(form, "cmdBrowse"));
                // Still only the first error: all three later adds succeeded.
                Assert.Single(dialogs.Messages);
                Assert.Equal(new[] { "URL Server", "FTP Server", "Disc Server" }, Find<ListBox>(form, "lstServers").Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(new[] { "LogURL", "FTP", "Disc" }, db.getServers(0).Rows.Cast<DataRow>().Select(r => r["log_method"].ToString()));
                // Servers get ids 1, 2 and 3 in add order, each with its own data file.
                Assert.Equal(new[] { true, true, true }, new[] { ServerFile(1), ServerFile(2), ServerFile(3) });
                // Four adds, but the one with the wrong password left no serverinfo line.
                Assert.Equal(3, game.Lines("RCON: serverinfo").Count);

                var list = Find<ListBox>(form, "lstServers");
                Select(list, "FTP Server");
                // Selecting a server fills the edit fields; the FTP log path entered as
                // "/games_mp.log" comes back without its slash.
                Assert.Equal(new[] { "2", "CoD 4", "FTP", "127.0.0.1:29041", "games_mp.log", "u", "p" },
                    new[] { Text(form, "txtEditID"), Text(form, "txtTypeEdit"), Find<ComboBox>(form, "cboEditLogMethod").SelectedItem.ToString(),
                        Text(form, "txtFTPHostEdit"), Text(form, "txtFTPLogPathEdit"), Text(form, "txtFTPUsernameEdit"), Text(form, "txtFTPPasswordEdit") });
                Select(list, "URL Server");
                Assert.Equal("http://127.0.0.1:29040/games_mp.log", Text(form, "txtEditLogURL"));
                Select(list, "Disc Server");
                Assert.Equal(new[] { "Disc", log1 }, new[] { Find<ComboBox>(form, "cboEditLogMethod").SelectedItem.ToString(), Text(form, "txtDiscPathEdit") });

                // Edit each: the local file's path (through Browse) and the name, which probes RCON
                // again; the FTP log path; the log URL.
                Click(form, "cmdUpdate");
                // Each server gets an Update click before its fields change and another after.
                dialogs.FileName = log2;
                Click(form, "cmdBrowseEdit");
                Set(form, "txtEditName", "Disc Two");
                Click(form, "cmdUpdate");
                Select(list, "FTP Server");
                Click(form, "cmdUpdate");
                Set(form, "txtFTPLogPathEdit", "/games_mp2.log");
                Click(form, "cmdUpdate");
                Select(list, "URL Server");
                Click(form, "cmdUpdate");
                Set(form, "txtEditLogURL", "http://127.0.0.1:29040/games_mp2.log");
                Click(form, "cmdUpdate");
                Assert.Single(dialogs.Messages);
                // Only the name change probed RCON again, taking the count from 3 to 4.
                Assert.Equal(4, game.Lines("RCON: serverinfo").Count);
                Assert.Equal(new[] { "URL Server", "FTP Server", "Disc Two" }, list.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(log2, db.getDiscPath("3"));
                // Changing the disc path keeps a single disc_information row rather than adding
                // one.
                Assert.Equal(1L, Scalar(db, db.globalCon, "select count(*) from disc_information;"));
                // Stored again without the leading slash.
                Assert.Equal("games_mp2.log", db.getFTPInfo("2")[2].ToString());
                Assert.Equal("http://127.0.0.1:29040/games_mp2.log", db.getServer(1).Rows[0]["log_url"].ToString());
                Select(list, "Disc Two");
                Assert.Equal(log2, Text(form, "txtDiscPathEdit"));
                // After an edit the type is back at "Select Server", which Add refuses, as it does a
                // port with a letter.
                add("Other Server", "LogURL", "secret", () => { });
                Assert.Equal("Please select a server type.", dialogs.Messages.Last());
                Select(Find<ComboBox>(form, "cboServerTypes"), "CoD 4");
                // "290o2" carries a letter o in place of a digit.
                add("Other Server", "LogURL", "secret", () => Set(form, "txtAddPort", "290o2"));
                Assert.Equal("Port is incorrect. Should be 4 or 5 digits", dialogs.Messages.Last());
                // Neither refused add stored a server.
                Assert.Equal(3, db.getServers(0).Rows.Count);

                Select(list, "URL Server");
                Click(form, "cmdRemove");
                // The confirmation names the server, and Dialogs accepts it with Yes.
                Assert.Equal("Are you sure you want to remove the server 'URL Server' from the server list?", dialogs.Messages.Last());
                Assert.Equal(new[] { "FTP Server", "Disc Two" }, list.Items.Cast<object>().Select(o => o.ToString()));
                // Removing server 1 leaves files for ids 1 and 2 only: the remaining servers are
                // renumbered, as the disc path now under id 2 and the FTP host under id 1 show.
                Assert.Equal(new[] { true, true, false }, new[] { ServerFile(1), ServerFile(2), ServerFile(3) });
                Assert.Equal(log2, db.getDiscPath("2"));
                Assert.Equal("127.0.0.1:29041", db.getFTPInfo("1")[1].ToString());
                Select(list, "FTP Server");
                Click(form, "cmdRemove");
                Select(list, "Disc Two");
                Click(form, "cmdRemove");
                Assert.Equal(0, db.getServers(0).Rows.Count);
                Assert.Equal(new[] { false, false }, new[] { ServerFile(1), ServerFile(2) });
                // Removing every server also empties the FTP and disc tables.
                Assert.Equal(0L, Scalar(db, db.globalCon, "select (select count(*) from ftp_information) + (select count(*) from disc_information);"));
            }
            db.closeConnection(true);
            // The log folder is deleted only after the HTTP and FTP servers serving it have
            // stopped.
            Directory.Delete(logs, true);
        }

        // Player Alpha on server One, seen, warned, kicked and chatting, as the log parser leaves them.
        static SQLiteConnection[] PlayerOnServer(out DatabaseAccess db)
        {
            // AddServer leaves db.serverCon open on server One; both players go into the global
            // database and that server's players table.
            db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            db.addUserToGlobalDB("Alpha", Alpha);
            db.addUserToGlobalDB("Bravo", Bravo);
            db.addUserToServer(Alpha);
            db.addUserToServer(Bravo);
            // Alpha gets 12 kills, 4 deaths and kdr 3, Bravo 20, 2 and 10, so Alpha ranks second
            // on both kills and kdr.
            db.executeUpdateInsert(db.serverCon, "update players set kills = 12, deaths = 4, kdr = '3' where guid = '" + Alpha + "';");
            db.executeUpdateInsert(db.serverCon, "update players set kills = 20, deaths = 2, kdr = '10' where guid = '" + Bravo + "';");
            // One warn and one auto kick with reason 99, which the player manager shows as
            // "Language".
            db.addWarnToDB(Alpha, "99");
            db.addKickToLog(Alpha, 99, DatabaseAccess.unixTimestamp());
            db.addChatLogEntry("hello there", Alpha, "Alpha", false);
            db.insertPlayerLogRecord(Alpha);
            // Slot 0 stays null so a server's id indexes its connection: One, with id 1, sits at
            // slot 1.
            return new[] { null, db.serverCon };
        }

        [Fact]
        public void PlayerManagerFindsAPlayerShowsHisStatsAndChangesThem()
        {
            DatabaseAccess db;
            var serverCon = PlayerOnServer(out db);
            using (var form = new frmPlayerManager { DataAccess = db, serverCon = serverCon })
            using (var dialogs = new Dialogs(form))
            {
                form.Show();
                var results = Find<DataGridView>(form, "dgvPlayerResults");
                Find<RadioButton>(form, "rdoName").Checked = true;
                // Name search matches part of a name: "bra" finds only Bravo.
                Set(form, "txtSearchTerm", "bra");
                Click(form, "cmdPlayerSearch");
                // Column 0 holds the GUID and column 1 the name.
                Assert.Equal(new[] { Bravo, "Bravo" }, results.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value).Single().Split('|'));
                Find<RadioButton>(form, "rdoGUID").Checked = true;
                Set(form, "txtSearchTerm", "0123456");
                Click(form, "cmdPlayerSearch");
                Assert.Equal(1, results.Rows.Count);
                Assert.Equal(Alpha, results.Rows[0].Cells[0].Value);
                // Double-clicking the row loads the player into the selected fields and fills his
                // aliases.
                DoubleClick(results, 0);
                Assert.Equal(new[] { "Alpha", Alpha }, new[] { Text(form, "txtSelectedUser"), Text(form, "txtSelectedGUID") });
                Assert.Equal(new[] { "Alpha" }, Find<ListBox>(form, "lstAliasList").Items.Cast<string>());

                Select(Find<ComboBox>(form, "cboServers"), "One");
                Click(form, "cmdRefreshStats");
                // Ranks 2 and 2 follow from Bravo's higher 20 kills and kdr 10; the button
                // captions show Alpha is neither banned nor a CSA.
                Assert.Equal(new[] { "12", "4", "3", "2", "2", "User", "Server Ban", "Make CSA" },
                    new[] { "txtKills", "txtDeaths", "txtKDR", "txtKillRank", "txtKDRRank", "txtRole", "cmdBan", "cmdMakeCSA" }.Select(n => Text(form, n)));
                Assert.Contains("hello there", Text(form, "rtbChatHistory"));
                Assert.Equal("Language", Find<DataGridView>(form, "dgvActiveWarns").Rows[0].Cells[0].Value);
                Assert.Equal("Language", Find<DataGridView>(form, "dgvAutoKickLog").Rows[0].Cells[0].Value);
                Assert.Equal(1, Find<DataGridView>(form, "dgvPlayerHistory").Rows.Count);

                Select(Find<ComboBox>(form, "cboRoles"), "Admin");
                Click(form, "cmdUpdateRole");
                Assert.Equal("Admin", Text(form, "txtRole"));
                Click(form, "cmdClearWarns");
                Click(form, "cmdClearKicks");
                Assert.Equal(0L, Scalar(db, db.serverCon, "select (select count(*) from active_warns) + (select count(*) from auto_kick_log);"));
                // Ban asks for a reason in a prompt window, which Dialogs fills with Input.
                dialogs.Input = "Wallhack";
                Click(form, "cmdBan");
                Assert.Equal("Wallhack", Scalar(db, db.serverCon, "select reason from banned_users where guid = '" + Alpha + "';"));
                // The Ban button switches to Unban and back with each ban state.
                Assert.Equal("Server Unban", Text(form, "cmdBan"));
                Click(form, "cmdBan");
                Assert.Equal(0L, Scalar(db, db.serverCon, "select count(*) from banned_users;"));
                Assert.Equal("Server Ban", Text(form, "cmdBan"));
                // Reset zeroes kills, deaths and kdr, which the fields show only after a refresh.
                Click(form, "cmdReset");
                Click(form, "cmdRefreshStats");
                Assert.Equal(new[] { "0", "0", "0" }, new[] { "txtKills", "txtDeaths", "txtKDR" }.Select(n => Text(form, n)));
                Click(form, "cmdMakeCSA");
                // Making Alpha a CSA stores the selected server's id 1 as his server list.
                Assert.Equal("1", Scalar(db, db.globalCon, "select server_ids from cross_server_admins where guid = '" + Alpha + "';"));
                Assert.True(Find<CheckBox>(form, "chkCSA").Checked);
                Assert.Equal("Remove CSA", Text(form, "cmdMakeCSA"));
                // Ban and Make CSA raise no message box; the other five actions each ask once, in
                // click order.
                Assert.Equal(new[] { "Update users role?", "Remove all warns for this user?", "Remove all kicks for this user?", "UnBan this user?", "Reset this players stats?" }, dialogs.Messages);
            }
            // The server connection is closed separately before the global one.
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void CrossServerAdminsAreListedChosenSavedAndRemoved()
        {
            var db = TestData.NewGlobal();
            // Each AddServer opens that server's connection, closed again before the next; One and
            // Two get ids 1 and 2.
            TestData.AddServer(db, "One");
            db.serverCon.Close();
            TestData.AddServer(db, "Two");
            db.serverCon.Close();
            db.addUserToGlobalDB("Alpha", Alpha);
            // Alpha starts as admin of server 1 with no commands.
            db.addCrossServerAdmin(Alpha, "1");
            using (var form = new frmCrossServerAdmins { Access = db })
            using (var dialogs = new Dialogs(form))
            {
                form.Show();
                var admins = Find<ListBox>(form, "lstCSAs");
                Assert.Equal(new[] { Alpha + " - Alpha" }, admins.Items.Cast<string>());
                admins.SelectedIndex = 0;
                var commands = Find<CheckedListBox>(form, "chklstCommands");
                var servers = Find<CheckedListBox>(form, "chklstServers");
                Assert.Equal(new[] { "1 - One", "2 - Two" }, servers.Items.Cast<string>());
                Assert.Equal(new[] { "1 - One" }, servers.CheckedItems.Cast<string>());
                Assert.Empty(commands.CheckedItems);
                // Command items read "id - name"; warn and kick are found by name and their ids
                // taken from the text before the dash.
                int warn = commands.Items.IndexOf(commands.Items.Cast<string>().Single(c => c.EndsWith(" - warn")));
                int kick = commands.Items.IndexOf(commands.Items.Cast<string>().Single(c => c.EndsWith(" - kick")));
                commands.SetItemChecked(warn, true);
                commands.SetItemChecked(kick, true);
                servers.SetItemChecked(1, true);
                Set(form, "txtEmail", "alpha@example.org");
                Find<CheckBox>(form, "chkNotify").Checked = true;
                Click(form, "cmdSaveCSA");
                string ids = commands.Items[warn].ToString().Split('-')[0].Trim() + "," + commands.Items[kick].ToString().Split('-')[0].Trim();
                // From the third column on: command ids joined by a comma in item order, e-mail,
                // notify flag "1", servers "1,2".
                Assert.Equal(new object[] { ids, "alpha@example.org", "1", "1,2" }, db.getCSAInfo(Alpha).Rows[0].ItemArray.Skip(2).ToArray());

                // An invalid address is refused and the stored one kept; the rest is saved.
                Set(form, "txtEmail", "not an address");
                // Unchecking One leaves only "2" as the server list.
                servers.SetItemChecked(0, false);
                Click(form, "cmdSaveCSA");
                Assert.Equal("Invalid E-Mail address. Please check it and try again. All other options saved.", dialogs.Messages.Single());
                Assert.Equal(new object[] { ids, "alpha@example.org", "1", "2" }, db.getCSAInfo(Alpha).Rows[0].ItemArray.Skip(2).ToArray());
                // Deselecting and reselecting the admin reloads checks and e-mail from the
                // database.
                admins.SelectedIndex = -1;
                admins.SelectedIndex = 0;
                Assert.Equal(new[] { commands.Items[warn], commands.Items[kick] }, commands.CheckedItems.Cast<object>());
                Assert.Equal("alpha@example.org", Text(form, "txtEmail"));

                Click(form, "cmdRemove");
                Assert.Equal("Are you sure you want to remove Alpha from being a cross-server admin?", dialogs.Messages.Last());
                Assert.Empty(admins.Items);
                Assert.Equal(0, db.getCrossServerAdmins().Rows.Count);
            }
            // Close, with the window modal over the main window as frmMain opens it, gives the main window back.
            using (var main = new Form())
            using (var form = new frmCrossServerAdmins { Access = db })
            {
                main.Show();
                // The timer clicks Exit from inside the dialog's modal loop; ShowDialog with main
                // as owner disables main until it returns, so Enabled shows control came back.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => { timer.Stop(); Click(form, "cmdExit"); };
                timer.Start();
                form.ShowDialog(main);
                Assert.True(main.Enabled);
            }
            db.closeConnection(true);
        }

        [Fact]
        public void ChatReportWritesOneDaysChatToATextFile()
        {
            DatabaseAccess db;
            PlayerOnServer(out db);
            // Today's local midnight as seconds since 1970; 36005 s later is 10:00:05 and 36065 s
            // is 10:01:05, while midnight minus 60 falls on yesterday.
            double midnight = (DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalSeconds;
            db.executeUpdateInsert(db.serverCon, "delete from chat_log;");
            foreach (var line in new[] { Tuple.Create(midnight + 36005, "Alpha", "first"), Tuple.Create(midnight + 36065, "Bravo", "second"), Tuple.Create(midnight - 60, "Alpha", "yesterday") })
                db.executeUpdateInsert(db.serverCon, "INSERT INTO chat_log (chat_text, guid, timestamp, username) VALUES ('" + line.Item3 + "','x','" + line.Item1 + "','" + line.Item2 + "');");
            string report = Path.Combine(TestData.Folder, "chat report.txt");
            File.Delete(report);
            using (var form = new frmChatReport { Access = db })
            using (var dialogs = new Dialogs(form) { FileName = report })
            {
                form.Show();
                // Noon today picks the day; the message counts its two lines, and Dialogs answers
                // the save dialog with report.
                Find<DateTimePicker>(form, "dtpSelectedDate").Value = DateTime.Now.Date.AddHours(12);
                Click(form, "cmdFetch");
                Assert.Equal("This report generated 2 lines of chat. Please select where to save the file.", dialogs.Messages.Single());
            }
            // The file is read after the form is disposed; yesterday's line is left out.
            Assert.Equal("10:00:05 || Alpha: first" + Environment.NewLine + "10:01:05 || Bravo: second" + Environment.NewLine, File.ReadAllText(report));
            File.Delete(report);
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void ApiUsersAreAddedGrantedRevokedAndDeleted()
        {
            var db = TestData.NewGlobal();
            // The API connection is opened before the form is built; the test queries db.apiCon
            // later.
            db.getAPIDBConnection(false);
            using (var form = new frmAPIManagement())
            using (var dialogs = new Dialogs(form))
            {
                form.Show();
                Set(form, "txtAPIName", "webpage");
                Set(form, "txtAPIPassword", "secret");
                Click(form, "cmdAddAPIUser");
                var users = Find<DataGridView>(form, "dgvAPIUsers");
                Assert.Equal("webpage", users.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
                // The stored password is the form's MD5 of the plain text.
                Assert.Equal(frmAPIManagement.MD5("secret"), Scalar(db, db.apiCon, "select password from users where username = 'webpage';"));
                DoubleClick(users, 0);
                var calls = Find<CheckedListBox>(form, "clbCommands");
                // A new user starts with four calls; CheckedItems lists them in list order, unlike
                // the stored string.
                Assert.Equal(new[] { "authUser", "getServers", "isTokenActive", "unAuthUser" }, calls.CheckedItems.Cast<string>());

                // Selects the call's item and then sets its check, as clicking it does.
                Action<string, bool> tick = (call, on) => { calls.SelectedIndex = calls.Items.IndexOf(call); calls.SetItemChecked(calls.SelectedIndex, on); };
                tick("getPlayerStats", true);
                // A tick appends the call to the stored list; an untick removes only that call.
                Assert.Equal("authUser,unAuthUser,getServers,isTokenActive,getPlayerStats", db.getAPICommandsForUser("webpage"));
                tick("getServers", false);
                Assert.Equal("authUser,unAuthUser,isTokenActive,getPlayerStats", db.getAPICommandsForUser("webpage"));

                Click(form, "cmdDeleteUser");
                Assert.Equal("Are you sure you want to remove webpage from the API users? Their settings WILL be erased.", dialogs.Messages.Single());
                Assert.Equal(0, users.Rows.Count);
                Assert.Equal(0L, Scalar(db, db.apiCon, "select count(*) from users;"));

                // A tick changes the user whose permissions are shown, and none before a double-click.
                foreach (string name in new[] { "webpage", "mobile" }) { Set(form, "txtAPIName", name); Set(form, "txtAPIPassword", "secret"); Click(form, "cmdAddAPIUser"); }
                // Ticked before any double-click, getAllBans is stored for neither user.
                tick("getAllBans", true);
                DoubleClick(users, 0);
                // Moving the current cell to mobile's row without a double-click keeps webpage as
                // the edited user, so getTopKills goes to webpage.
                users.CurrentCell = users.Rows[1].Cells[0];
                tick("getTopKills", true);
                Assert.Equal("authUser,unAuthUser,getServers,isTokenActive,getTopKills", db.getAPICommandsForUser("webpage"));
                Assert.Equal("authUser,unAuthUser,getServers,isTokenActive", db.getAPICommandsForUser("mobile"));
            }
            db.closeConnection(true);
        }

        [Fact]
        public void GlobalOptionsAreStoredAndShownAgain()
        {
            var db = TestData.NewGlobal();
            using (var form = new frmGlobals { db = db })
            {
                form.Show();
                // A fresh database starts at update frequency 5 with the API off.
                Assert.Equal("5", Text(form, "txtUpdateFreq"));
                Assert.False(Find<CheckBox>(form, "chkAPIEnabled").Checked);
                Set(form, "txtUpdateFreq", "15");
                Find<CheckBox>(form, "chkAPIEnabled").Checked = true;
                Click(form, "cmdSave");
                // Save hides the window.
                Assert.False(form.Visible);
            }
            // Options left alone keep their defaults, "Startup" and 4502; the API flag is stored
            // as "1".
            Assert.Equal(new[] { "15", "1", "Startup", "4502" }, new[] { "update_freq", "api_enabled", "backup_interval", "api_port" }.Select(db.getGlobalOption));
            using (var form = new frmGlobals { db = db })
            {
                form.Show();
                Assert.Equal("15", Text(form, "txtUpdateFreq"));
                Assert.True(Find<CheckBox>(form, "chkAPIEnabled").Checked);
            }
            db.closeConnection(true);
        }

        [Fact]
        public void TheImporterAboutSplashAndHostModeWindowsOpen()
        {
            using (var p1 = new frmP1Import())
            {
                p1.Show();
                Assert.True(p1.Visible && Find<Button>(p1, "cmdBrowse").Visible);
            }
            using (var about = new frmAbout())
            using (new Dialogs())
            {
                // The label shows the assembly's version.
                Assert.Equal("Version " + typeof(frmAbout).Assembly.GetName().Version, Text(about, "lblVersion"));
                // With no windows given, Dialogs answers the about box itself by pressing its OK
                // button.
                Assert.Equal(DialogResult.OK, about.ShowDialog());
            }
            using (var host = new frmRegister())
            {
                host.Show();
                Assert.True(host.Visible);
                Assert.Equal("Activate Host Mode", host.Text);
            }
            // frmMain shows the splash on a pool thread while it loads.
            bool done = false, shown = false;
            // The splash gets its own message loop on a pool thread, pumped by DoEvents until done
            // is set; closed then signals the test thread.
            var closed = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(x =>
            {
                using (var f = new frmSplash()) { f.Show(); shown = f.Visible && f.FormBorderStyle == FormBorderStyle.None; while (!done) Application.DoEvents(); f.Close(); }
                closed.Set();
            });
            // About a second of splash, then the flag ends the loop, with up to five seconds for
            // it to close.
            Thread.Sleep(1000);
            done = true;
            Assert.True(closed.WaitOne(5000));
            Assert.True(shown);
        }
    }
}
