/*
 * Exercises the message, rule, group, command and ban list tabs of the main window. Each test
 * seeds two servers' databases with AddServers and only then calls Open, so the window starts with
 * both servers in place. It then drives the controls through the MainWindow harness and checks the
 * results twice: once in the controls, and once in the selected server's tables, queried through
 * the window's own DatabaseAccess. Any dialog a click raises is answered by a handler registered
 * with Answer or OnDialog before that click. The static helpers wrap Find, Get and Do, and use
 * reflection to reach non-public members.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Melsalio.Tests
{
    // Issue 9: the Messages, Rules, Groups, Commands and Ban list tabs, driven through their
    // controls (HTTP port 29090 for the URL command).
    public class TabTestsB
    {
        /// <summary>
        /// Player GUIDs that grid cells and stored rows are compared to verbatim; Bravo is also
        /// banned with Alpha as the banner in the ban list test.
        /// </summary>
        const string Alpha = "00000000000000a1", Bravo = "00000000000000b2";
        /// <summary>
        /// The exact text cmdAddMelsalioMessage is expected to add; list items and stored message
        /// rows are compared to it character for character.
        /// </summary>
        const string Melsalio = "This server is running Melsalio 2! Visit servertool.example for more info!";

        // "Server 1" and "Server 2" as frmServer adds them, Alpha and Bravo known players; each
        // seed runs on that server's database.
        static void AddServers(Action<DatabaseAccess> first = null, Action<DatabaseAccess> second = null)
        {
            // Players are registered once in the global database so both servers can show their
            // names: a banned Alpha shows as "Alpha", while an unregistered GUID shows as "Unknown
            // Player".
            var db = TestData.NewGlobal();
            db.addUserToGlobalDB("Alpha", Alpha);
            db.addUserToGlobalDB("Bravo", Bravo);
            // Index i pairs a seed with "Server i+1", so first seeds Server 1 and second seeds
            // Server 2; a null seed leaves that server as TestData.AddServer made it.
            var seeds = new[] { first, second };
            for (int i = 0; i < seeds.Length; i++)
            {
                TestData.AddServer(db, "Server " + (i + 1));
                // Runs before the Close below, so a seed that writes through db.serverCon reaches
                // the server just added.
                if (seeds[i] != null) seeds[i](db);
                // Each server connection is closed before the next server is added, and the global
                // one is closed at the end, so no setup connection is still open when the window
                // starts.
                db.serverCon.Close();
            }
            db.closeConnection(true);
        }

        // The window on Server 1 and this page. Start returns once the window shows, which is
        // before frmMain_Load attaches the server list's handler; tmrLive is switched on just before that.
        static MainWindow Open(string page)
        {
            var w = MainWindow.Start();
            // Selecting a server before the list's handler is attached would go unnoticed;
            // Assert.True fails the test if WaitFor gives up.
            Assert.True(w.WaitFor(() => w.Find<System.Windows.Forms.Timer>("tmrLive").Enabled));
            // Server 1 is chosen before the page so the page loads for it; tests that later switch
            // to Server 2 compare what each server shows.
            w.Select("cboServers", "Server 1");
            w.Select("tcMain", page);
            return w;
        }

        /// <summary>
        /// The window's own field, fetched by name, so test queries use the same connection state
        /// as the window.
        /// </summary>
        static DatabaseAccess Db(MainWindow w) { return w.Find<DatabaseAccess>("db"); }

        // The rows of a query on the selected server's database, each as comma-joined text.
        static string[] Rows(MainWindow w, string sql)
        {
            // Each row's ItemArray is joined with commas, so a row holding 1 and "Hi ^1there"
            // becomes "1,Hi ^1there".
            return w.Get(() => Db(w).getResults(Db(w).serverCon, sql).Rows.Cast<System.Data.DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray());
        }

        static string[] Items(MainWindow w, string list)
        {
            // Both ComboBox and ListBox item collections implement IList, so one cast serves
            // either control; each item becomes text through ToString.
            return w.Get(() => ((System.Collections.IList)(w.Find<Control>(list) is ComboBox ? (object)w.Find<ComboBox>(list).Items : w.Find<ListBox>(list).Items)).Cast<object>().Select(o => o.ToString()).ToArray());
        }

        static string[] Row(MainWindow w, string grid, int row)
        {
            // Convert.ToString gives an empty string for a null cell and "True" or "False" for a
            // bool, which is the form the command outputs row is compared in.
            return w.Get(() => w.Find<DataGridView>(grid).Rows[row].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray());
        }

        static void Check(MainWindow w, string box, bool check = true)
        {
            // Setting Checked from code raises CheckedChanged, so a handler that stores the value
            // on change runs without any save click.
            w.Do(() => w.Find<CheckBox>(box).Checked = check);
        }

        // A drag of this item (selected first, as a drag starts from the selection) that ends on the
        // item at this index.
        static void Drag(MainWindow w, string list, string item, int index)
        {
            ListBox box = w.Find<ListBox>(list);
            w.Do(() =>
            {
                box.SelectedItem = item;
                // DragEventArgs carries screen coordinates, so the point inside the target item is
                // converted with PointToScreen; the 5-by-2 offset keeps it inside the item rather
                // than on its edge.
                Point at = box.PointToScreen(box.GetItemRectangle(index).Location + new Size(5, 2));
                var drop = new DragEventArgs(new DataObject(item), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                // OnDragDrop is protected, so it is invoked by reflection; this raises the
                // ListBox's DragDrop event directly, without DragEnter, DragOver or any mouse
                // movement.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { drop });
            });
        }

        // A tick in the grid's check box cell of the row whose first cell is this command.
        static void Tick(MainWindow w, string grid, string command, string column)
        {
            DataGridView view = w.Find<DataGridView>(grid);
            w.Do(() =>
            {
                // First throws when no row's first cell matches, which fails the test;
                // Cells[column] looks the cell up by column name.
                DataGridViewCell cell = view.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == command).Cells[column];
                // Making the cell current before setting its value leaves the grid's current row
                // on the ticked command, as a user's click would.
                view.CurrentCell = cell;
                cell.Value = true;
            });
        }

        // A user's tick in a checked list: the item is selected, then its box ticked.
        static void Tick(MainWindow w, string list, Func<string, bool> item, bool check = true)
        {
            w.Do(() =>
            {
                var box = w.Find<CheckedListBox>(list);
                // The predicate gets each item's text; for example, c.StartsWith("rules ") matches
                // the item that begins with that command name followed by a space. FindIndex gives
                // -1 when nothing matches, and SetItemChecked then throws.
                int i = box.Items.Cast<object>().ToList().FindIndex(o => item(o.ToString()));
                // Selection comes before the tick, as with a click; in clbCurrentGroups, selecting
                // a role is what switches the command lists to that role.
                box.SelectedIndex = i;
                box.SetItemChecked(i, check);
            });
        }

        // The colour of the last character of this text in a RichTextBox.
        static Color Colour(MainWindow w, string box, string text)
        {
            // Selects one character, the last one of the text's first occurrence, and reads its
            // colour. For "there" in "Hi there" that is index 3 + 5 - 1 = 7, the final 'e'. The
            // box's selection is left changed.
            return w.Get(() => { var r = w.Find<RichTextBox>(box); r.Select(r.Text.IndexOf(text) + text.Length - 1, 1); return r.SelectionColor; });
        }

        // The text of the next message box with this title, which is then closed with OK.
        static Func<string> MessageText(MainWindow w, string title)
        {
            // Captured by the handler and read through the returned function, so the caller
            // registers before the click and reads after it; until the dialog shows, it returns
            // null.
            string text = null;
            w.OnDialog(title, d =>
            {
                text = (string)d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            return () => text;
        }

        static bool Listening(int port)
        {
            // A refused connection raises SocketException, meaning nothing is listening on the
            // port yet; used to wait for the HTTP server.
            try { new TcpClient("127.0.0.1", port).Close(); return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void MessagesAreAddedRemovedImportedReorderedAndTheirOptionsKept()
        {
            // Server 2 gets one message of its own so the import has something to append.
            AddServers(null, db => db.addMessage("Be nice"));
            using (var w = Open("tabMsgRotation"))
            {
                // The messages carry colour codes, and one carries an apostrophe; all three are
                // later found unchanged in the stored rows.
                foreach (string message in new[] { "^3Hello ^5world", "Don't camp", "Hi ^1there" })
                {
                    w.SetText("txtMessageEntry", message);
                    w.Click("cmdAddMessage");
                }
                w.Click("cmdAddMelsalioMessage");
                w.Select("cboMessages", "Don't camp");
                w.Click("cmdRemoveMessage");
                w.Select("cboMessageImport", "Server 2");
                w.Click("cmdImport");
                // "Don't camp" is gone, and Server 2's message follows Server 1's own messages, so
                // the import appends to the list.
                Assert.Equal(new[] { "^3Hello ^5world", "Hi ^1there", Melsalio, "Be nice" }, Items(w, "lstMessages"));

                // Dragged to the top, the message is previewed without its codes, its colours shown.
                w.Click("cmdEditOrder");
                // "Hi ^1there" sits at index 1 at this point; dropping it on index 0 moves it
                // first, which is why it gets message_number 1 below.
                Drag(w, "lstMessages", "Hi ^1there", 0);
                // The preview strips the ^1 code, and the text after that code is shown red.
                Assert.Equal("Hi there", w.Get(() => w.Find<RichTextBox>("rtbPreview").Text));
                Assert.Equal(Color.Red, Colour(w, "rtbPreview", "there"));
                // An untitled message box is expected from the click that ends order editing, so
                // its answer is registered before that click.
                w.Answer("");
                w.Click("cmdEditOrder");
                // Message numbers run 1 to 4 in the list order left by the drag.
                Assert.Equal(new[] { "1,Hi ^1there", "2,^3Hello ^5world", "3," + Melsalio, "4,Be nice" }, Rows(w, "select * from server_messages order by message_number"));

                w.SetText("txtMessageTime", "30");
                w.SetText("txtWelcome", "Hi %N");
                w.SetText("txtWelcomeBack", "Back again %N");
                Check(w, "chkRankMessage"); Check(w, "chkPCMessage");
                // One save stores the rotation time, both welcome texts and the check boxes.
                w.Click("cmdSaveWelcomeMessages");
                w.Select("cboServers", "Server 2");
                // Server 2 shows only its own message, so neither the edits nor the import changed
                // its list.
                Assert.Equal(new[] { "Be nice" }, Items(w, "lstMessages"));
                w.Select("cboServers", "Server 1");
                // Switching back to Server 1 reloads the saved values from its database.
                Assert.Equal(new[] { "30", "Hi %N", "Back again %N" }, new[] { "txtMessageTime", "txtWelcome", "txtWelcomeBack" }.Select(n => w.Get(() => w.Find<Control>(n).Text)));
                // chkPTMessage was never ticked, so it must stay false while the other two come
                // back true.
                Assert.Equal(new[] { true, false, true }, new[] { "chkRankMessage", "chkPTMessage", "chkPCMessage" }.Select(n => w.Get(() => w.Find<CheckBox>(n).Checked)));

                // The delete-all confirmation is answered Yes before the click; the rules test
                // expects the same title.
                w.Answer("Delete All Messages", null, "Yes");
                w.Click("cmdRemoveMessages");
                Assert.Empty(Items(w, "lstMessages"));
                Assert.Empty(Rows(w, "select * from server_messages"));
            }
        }

        [Fact]
        public void RulesAreAddedRemovedAndShownInTheirColours()
        {
            AddServers();
            using (var w = Open("tabRules"))
            {
                // The rules have a code at the start, one in the middle, none, and two codes.
                foreach (string rule in new[] { "^1No camping", "Be ^3nice", "Don't spam", "^2Have ^5fun" })
                {
                    w.SetText("txtRuleText", rule);
                    w.Click("cmdAddRule");
                }
                // Each rule is shown without its codes, on its own line ending in "\n".
                Assert.Equal("No camping\nBe nice\nDon't spam\nHave fun\n", w.Get(() => w.Find<RichTextBox>("rtbRules").Text));
                Color plain = w.Get(() => w.Find<RichTextBox>("rtbRules").ForeColor);
                // Each colour is read from the last character of a piece: ^1 gives red, ^3 yellow,
                // ^2 green and ^5 light blue, while text before any code keeps the box's
                // ForeColor.
                Assert.Equal(new[] { Color.Red, plain, Color.Yellow, plain, Color.Green, Color.LightBlue },
                    new[] { "No camping", "Be ", "nice", "Don't spam", "Have ", "fun" }.Select(t => Colour(w, "rtbRules", t)));

                w.Select("cboRules", "Don't spam");
                w.Click("cmdRemoveRule");
                // After the third rule is removed, the numbers close up and "^2Have ^5fun" moves
                // from 4 to 3.
                Assert.Equal(new[] { "1,^1No camping", "2,Be ^3nice", "3,^2Have ^5fun" }, Rows(w, "select rule_number, rule_text from server_rules order by rule_number"));
                w.Answer("Delete All Messages", null, "Yes");
                w.Click("cmdRemoveRules");
                Assert.Equal("", w.Get(() => w.Find<RichTextBox>("rtbRules").Text));
                Assert.Empty(Rows(w, "select * from server_rules"));
            }
        }

        [Fact]
        public void GroupsAreAddedFlaggedRerankedAndDeletedAndListTheirUsers()
        {
            // Alpha is stored as a Moderator player on Server 1 so the group users grid has a row.
            AddServers(db => db.executeUpdateInsert(db.serverCon, "insert into players values ('" + Alpha + "',(select role_id from roles where role_name = 'Moderator'),0,0,'0');"));
            using (var w = Open("tabGroups"))
            {
                // The roles are listed in rank order before any group is added.
                Assert.Equal(new[] { "User", "Moderator", "Admin" }, Items(w, "lstRoleRanks"));
                w.SetText("txtAddGroupName", "VIP");
                w.Select("cboAddGroupGroups", "Moderator");
                Check(w, "chkSafeFromVIP");
                w.Click("cmdAddGroup");
                string moderator = Rows(w, "select commands_allowed from roles where role_name = 'Moderator'")[0];
                // VIP copies Moderator's commands_allowed, and chkSafeFromVIP stores vip_flag 1.
                // Its rank is 1 here, before the reorder below gives it 4.
                Assert.Equal(new[] { "1,1," + moderator }, Rows(w, "select vip_flag, rank, commands_allowed from roles where role_name = 'VIP'"));

                w.Select("cboGroupsUsersGroups", "Moderator");
                Assert.Equal(Alpha, Row(w, "dgvGroupUsers", 0)[0]);
                // The check box shows the stored flag of the role selected above.
                Assert.True(w.Get(() => w.Find<CheckBox>("chkIsVIPSafe").Checked));
                w.Select("cboGroupsUsersGroups", "User");
                Check(w, "chkIsVIPSafe");
                // Ticking the box for User writes vip_flag at once.
                Assert.Equal(new[] { "1" }, Rows(w, "select vip_flag from roles where role_name = 'User'"));

                w.Click("cmdEditRanks");
                // Index 3 is the last item, so VIP is dropped at the bottom and ends at rank 4.
                Drag(w, "lstRoleRanks", "VIP", 3);
                w.Answer("");
                w.Click("cmdEditRanks");
                Assert.Equal(new[] { "User,1", "Moderator,2", "Admin,3", "VIP,4" }, Rows(w, "select role_name, rank from roles order by rank"));

                // The list keeps the role names after a delete, so the ranks close up.
                w.Select("lstRoleRanks", "Moderator");
                // The delete confirmation is answered Yes before the click that raises it.
                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdDeleteRole");
                Assert.Equal(new[] { "User", "Admin", "VIP" }, Items(w, "lstRoleRanks"));
                Assert.Equal(new[] { "User,1", "Admin,2", "VIP,3" }, Rows(w, "select role_name, rank from roles order by rank"));
                // Alpha's player row moves to User when the Moderator role is deleted.
                Assert.Equal(new[] { "User" }, Rows(w, "select role_name from roles join players using (role_id) where guid = '" + Alpha + "'"));
            }
        }

        [Fact]
        public void TheGroupUsersMenuActsOnTheClickedUser()
        {
            // Bravo is stored as a User player on Server 1, so the first row of the User grid is
            // Bravo.
            AddServers(db => db.executeUpdateInsert(db.serverCon, "insert into players values ('" + Bravo + "',(select role_id from roles where role_name = 'User'),0,0,'0');"));
            using (var w = Open("tabGroups"))
            {
                w.Select("cboGroupsUsersGroups", "User");
                // Right-clicks row 0, column 1 of the grid; the menu items below act on that row's
                // player.
                w.RightClick("dgvGroupUsers", 0, 1);
                string prompt = null;
                // Registered before the menu click; the handler reads the first label as the
                // prompt, types the reason and confirms.
                w.OnDialog("Ban User", d =>
                {
                    prompt = d.Controls.OfType<Label>().First().Text;
                    d.Controls.OfType<TextBox>().First().Text = "Camping";
                    d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                w.Click("banUserToolStripMenuItem");
                // The prompt shows the player's name from the global database in parentheses.
                Assert.Contains("(Bravo)", prompt);
                // The ban is stored with the GUID, 0 in the banner column and the typed reason.
                Assert.Equal(new[] { Bravo + ",0,Camping" }, Rows(w, "select * from banned_users"));
                w.Click("addAsCrossServerAdminToolStripMenuItem1");
                Assert.Equal(1, w.Get(() => Db(w).getCSAInfo(Bravo).Rows.Count));
                w.Click("viewStatsToolStripMenuItem");
                // The player manager opens on the clicked GUID; it is closed next so it does not
                // outlive the test.
                Assert.Equal(Bravo, w.Get(() => Application.OpenForms.OfType<frmPlayerManager>().First().guid));
                w.Do(() => Application.OpenForms.OfType<frmPlayerManager>().First().Close());
            }
        }

        [Fact]
        public void CommandOutputsRepliesAndRolePermissionsAreStored()
        {
            AddServers();
            using (var w = Open("tabCommands"))
            {
                Tick(w, "dgvCommandOutputs", "rules", "Say");
                Tick(w, "dgvCommandOutputs", "stats", "None");
                // Ticking Say stores 2 for rules, and ticking None stores 3 for stats.
                Assert.Equal(new[] { "rules,2", "stats,3" }, Rows(w, "select * from command_outputs where command in ('rules', 'stats') order by command"));
                // The rules row is looked up by its first cell, because the test does not fix the
                // row order; only the ticked column reads True.
                Assert.Equal(new[] { "rules", "False", "True", "False" }, Row(w, "dgvCommandOutputs", w.Get(() => w.Find<DataGridView>("dgvCommandOutputs").Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "rules").Index)));
                w.Select("tcCommands", "tabCommandReplies");
                Tick(w, "dgvCommandReplyOptions", "kick", "colNotRequired");
                // Ticking colNotRequired stores reply_needed 0 for kick.
                Assert.Equal(new[] { "0" }, Rows(w, "select reply_needed from command_reply_options where command = 'kick'"));

                w.Select("tcCommands", "tabCustomCommands");
                w.SetText("txtCustomCommand", "discord");
                w.SetText("txtURLReply", "Join us|at example");
                // The custom command is added first so it is listed in clbCustomCommands on the
                // permissions tab.
                w.Click("cmdAddCustomCommand");
                w.Select("tcCommands", "tabPermissions");
                Tick(w, "clbCurrentGroups", r => r == "User");
                Tick(w, "clbCommands", c => c.StartsWith("rules "), false);
                Tick(w, "clbCommands", c => c.StartsWith("kick "));
                Tick(w, "clbCustomCommands", c => c == "discord");
                // The expected list is ids 2 through 20 followed by kick's id from getCommandID,
                // so a newly ticked command is added at the end rather than in order.
                string user = "2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20," + w.Get(() => Db(w).getCommandID("kick"));
                Assert.Equal(new[] { user + ",1" }, Rows(w, "select commands_allowed, custom_commands_allowed from roles where role_name = 'User'"));
                Tick(w, "clbCurrentGroups", r => r == "Admin");
                // Selecting Admin and then User again reloads User's lists from the stored role,
                // so the counts below show what was saved.
                Tick(w, "clbCurrentGroups", r => r == "User");
                // 20 ticked commands: the 19 ids from 2 to 20 plus kick.
                Assert.Equal(20, w.Get(() => w.Find<CheckedListBox>("clbCommands").CheckedItems.Count));
                Assert.Equal(new[] { "discord" }, w.Get(() => w.Find<CheckedListBox>("clbCustomCommands").CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray()));
            }
        }

        [Fact]
        public void CustomCommandsAliasesAndShortcodesAreAddedShownAndRemoved()
        {
            AddServers();
            // A folder under TestData.Folder holds the file the HTTP server returns for /motd.txt.
            string folder = Path.Combine(TestData.Folder, "web");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "motd.txt"), "Tonight: double XP");
            // Starts a local HTTP server on loopback port 29090, serving the folder; its standard
            // error is redirected, so its request log is not shown.
            var web = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m http.server 29090 --bind 127.0.0.1") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Polls every 100 ms for up to 10 seconds; if the port never opens, the URL test
                // below fails.
                for (int i = 0; i < 100 && !Listening(29090); i++) System.Threading.Thread.Sleep(100);
                using (var w = Open("tabCommands"))
                {
                    w.Select("tcCommands", "tabCustomCommands");
                    foreach (var code in new[] { "ab=Aimbot detected", "sp=Spawn killing" })
                    {
                        w.SetText("txtShortcode", code.Split('=')[0]);
                        w.SetText("txtShortcodeText", code.Split('=')[1]);
                        w.Click("cmdAddShortCode");
                    }
                    // Selects only the second row, "sp", so the remove acts on that shortcode
                    // alone.
                    w.Do(() => { var g = w.Find<DataGridView>("dgvShortcodes"); g.ClearSelection(); g.Rows[1].Selected = true; });
                    w.Click("cmdRemoveShortcode");
                    Assert.Equal(new[] { "ab,Aimbot detected" }, Rows(w, "select * from reason_shortcodes"));

                    foreach (var alias in new[] { "r=rules", "k=kick" })
                    {
                        // The target command is chosen in cboCommands and the alias typed in
                        // txtAliasCommand, so "r" points to rules and "k" to kick.
                        w.Select("cboCommands", alias.Split('=')[1]);
                        w.SetText("txtAliasCommand", alias.Split('=')[0]);
                        w.Click("cmdAddAlias");
                    }
                    Assert.Equal(new[] { "r", "rules" }, Row(w, "dgvCommandAliases", 0));
                    w.Do(() => { var g = w.Find<DataGridView>("dgvCommandAliases"); g.ClearSelection(); g.Rows[1].Selected = true; });
                    w.Click("cmdRemoveAlias");
                    // The remaining alias is stored with the id of the command it points to.
                    Assert.Equal(new[] { "r," + w.Get(() => Db(w).getCommandID("rules")) }, Rows(w, "select * from alias_commands"));

                    w.SetText("txtCustomCommand", "discord");
                    w.SetText("txtURLReply", "Join us|at example");
                    w.Click("cmdAddCustomCommand");
                    w.Do(() => w.Find<RadioButton>("rdoFetch").Checked = true);
                    // Choosing rdoFetch enables the URL test button.
                    Assert.True(w.Get(() => w.Find<Button>("cmdTestURL").Enabled));
                    w.SetText("txtCustomCommand", "motd");
                    w.SetText("txtURLReply", "http://127.0.0.1:29090/motd.txt");
                    // Registered before the click, so the untitled message box from the URL test
                    // is read and closed.
                    Func<string> reply = MessageText(w, "");
                    w.Click("cmdTestURL");
                    // The reply is the file's text after a fixed "Success! Returned: " prefix.
                    Assert.Equal("Success! Returned: Tonight: double XP", reply());
                    w.Click("cmdAddCustomCommand");
                    Assert.Equal(new[] { "discord", "motd" }, Items(w, "lstCustomCommands"));
                    w.Select("lstCustomCommands", "motd");
                    // Selecting a custom command fills its name, its type (shown as "URL" for the
                    // fetched one) and its reply or URL.
                    Assert.Equal(new[] { "motd", "URL", "http://127.0.0.1:29090/motd.txt" }, new[] { "txtCustomCommandName", "txtCustomCommandType", "txtReplyURL" }.Select(n => w.Get(() => w.Find<Control>(n).Text)));
                    w.Select("lstCustomCommands", "discord");
                    Assert.Equal("Join us|at example", w.Get(() => w.Find<Control>("txtReplyURL").Text));
                    w.Click("cmdDeleteCommand");
                    // Only motd remains once discord is deleted; 1 is the custom_type stored for
                    // the fetched command.
                    Assert.Equal(new[] { "motd,1" }, Rows(w, "select command_name, custom_type from custom_commands"));
                }
            }
            finally
            {
                // Runs even when an assert fails, so the server process and the served folder are
                // always removed.
                web.Kill();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CommandSettingsAreShownAgainForTheirServer()
        {
            AddServers();
            using (var w = Open("tabCommands"))
            {
                w.Select("tcCommands", "tabCustomCommands");
                Check(w, "chkCustomWithCMDLIST");
                w.SetText("txtMinKillForKDR", "25");
                // Both settings are saved together by this one button.
                w.Click("cmdCommandSettingsSave");
                Func<string> settings = () => w.Get(() => w.Find<CheckBox>("chkCustomWithCMDLIST").Checked + "," + w.Find<Control>("txtMinKillForKDR").Text);
                w.Select("cboServers", "Server 2");
                // Server 2 shows an unticked box and an empty kill count, so the saved settings
                // belong to Server 1 only.
                Assert.Equal("False,", settings());
                w.Select("cboServers", "Server 1");
                Assert.Equal("True,25", settings());
            }
        }

        [Fact]
        public void BansAreRefreshedImportedExportedAndLifted()
        {
            // Alpha is banned on Server 1; Bravo is banned on Server 2 with Alpha as the banner.
            AddServers(db => db.banUser(Alpha, "Aimbot"), db => db.banUser(Bravo, "Wallhack", 0, Alpha));
            // The export file name includes the server's name.
            string export = Path.Combine(TestData.Folder, "banList_Server 1.csv");
            using (var w = Open("tabBanList"))
            {
                // Grid columns are GUID, name, banner GUID, banner name and reason; a banner GUID
                // of 0 shows as "Done in GUI".
                Assert.Equal(new[] { Alpha, "Alpha", "0", "Done in GUI", "Aimbot" }, Row(w, "dgvBannedUsers", 0));
                // The ban is written straight to the database, so the grid shows it only after the
                // refresh.
                w.Do(() => Db(w).banUser("00000000000000c3", "Glitching"));
                w.Click("cmdRefreshBan");
                Assert.Equal(new[] { "00000000000000c3", "Unknown Player", "0", "Done in GUI", "Glitching" }, Row(w, "dgvBannedUsers", 1));
                w.Select("cboBanImport", "Server 2");
                // The same import is run twice; the count of 3 below shows the second import added
                // no duplicate.
                w.Click("cmdImportBans");
                w.Select("cboBanImport", "Server 2");
                w.Click("cmdImportBans");
                Assert.Equal(3, w.Get(() => w.Find<DataGridView>("dgvBannedUsers").Rows.Count));
                Assert.Equal(new[] { Bravo, "Bravo", Alpha, "Alpha", "Wallhack" }, Row(w, "dgvBannedUsers", 2));

                // The completion message is answered before the export click raises it.
                w.Answer("Export Complete");
                w.Click("cmdExportBans");
                // The header and each row end in ";", and the rows follow the grid's order.
                Assert.Equal(new[] { "GUID,Name,By Guid,By Name,Reason;", Alpha + ",Alpha,0,Done in GUI,Aimbot;", "00000000000000c3,Unknown Player,0,Done in GUI,Glitching;", Bravo + ",Bravo," + Alpha + ",Alpha,Wallhack;" }, File.ReadAllLines(export));
                // Deleted so the export does not remain in the test folder.
                File.Delete(export);

                // Right-clicks row 1, the ban added through the database, so lifting it leaves
                // Alpha and Bravo.
                w.RightClick("dgvBannedUsers", 1, 0);
                // The "Kick User" dialog raised by the lift is answered with this reason text.
                w.Answer("Kick User", "Appeal accepted");
                w.Click("unbToolStripMenuItem");
                Assert.Equal(new[] { Alpha, Bravo }, Rows(w, "select guid from banned_users"));
                // The grid drops the lifted ban as well as the table.
                Assert.Equal(2, w.Get(() => w.Find<DataGridView>("dgvBannedUsers").Rows.Count));
            }
        }
    }
}
