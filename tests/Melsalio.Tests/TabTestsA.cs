/*
 * Drives the Server, Logs, Restrictions and Map tabs against game processes on their own ports,
 * checking what the controls show and what the window stores or sends. Servers are stored before
 * the window opens, and Monitor starts Server 1 and joins Alpha and Bravo under fixed GUIDs. Tab
 * re-enters a page by way of Overview so that the page reloads, which lets a test tell saved
 * settings from values only typed in. Actions run on the window's thread through the harness, and
 * results are read back through the window's own data access.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melsalio.Tests
{
    // Issue 9: the Server, Logs, Restrictions and Map tabs, driven through their controls against
    // Black Ops servers (UDP ports 29050-29069).
    public class TabTestsA
    {
        /// <summary>
        /// Fixed 16-hex-digit GUIDs, so assertions can name each player's stored rows and grid
        /// cells.
        /// </summary>
        const string Alpha = "00000000000000a1", Bravo = "00000000000000b2";
        /// <summary>
        /// The restricted-items string expected after the TWL preset, compared whole with order
        /// included.
        /// </summary>
        const string TWL = "31,29,28,20,21,22,23,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,85,84,83,82,81,78,42,41,37,38,39,40,41,42";

        /// <summary>
        /// Per-port log path shared by the server row and the game process.
        /// </summary>
        static string GameLog(int port) { return Path.Combine(TestData.Folder, port + "_games_mp.log"); }

        // "Server 1", "Server 2", ...: Black Ops servers added as frmServer does, each reading its log from disc.
        static void AddServers(params int[] ports)
        {
            var db = TestData.NewGlobal();
            for (int i = 0; i < ports.Length; i++)
            {
                File.WriteAllText(GameLog(ports[i]), "");
                int id = TestData.AddServer(db, "Server " + (i + 1), ports[i], "1");
                db.insertServerDiscInfo(id.ToString(), GameLog(ports[i]));
                // The server connection is closed before the next server is added; the global one
                // is closed once all are stored.
                db.serverCon.Close();
            }
            db.closeConnection(true);
        }

        // Server 1 picked, its monitoring started and its log parser reading; then Alpha and Bravo join.
        static GameServerProcess Monitor(MainWindow w, int port)
        {
            // Created before monitoring starts, so the window has a game to talk to from its first
            // RCON command.
            var game = new GameServerProcess(port, 1, GameLog(port));
            w.Select("cboServers", "Server 1");
            w.Click("cmdServices");
            Assert.True(w.WaitFor(() => w.Find<Label>("lblServices").Text == "Monitoring"));
            // This dvar command is sent when monitoring starts; seeing it shows the workers reach
            // the game.
            Assert.True(game.WaitFor("RCON: setadmindvar g_logTimeStampInSeconds"));
            // A further second before the joins, so they are written while the parser is already
            // reading the log.
            Thread.Sleep(1000);
            game.Send("join " + Alpha + " Alpha");
            game.Send("join " + Bravo + " Bravo");
            // Bravo joins last, so his stored GUID shows the parser has handled both joins. The
            // caller's using disposes the returned game.
            Assert.True(w.WaitFor(() => Db(w).isUserInDB(Bravo)));
            return game;
        }

        static void StopMonitoring(MainWindow w)
        {
            w.Click("cmdServices");
            var threads = w.Find<Thread[,]>("serverThreads");
            // Reads the thread slots directly, so it needs Server 1's five workers to exist, as
            // after Monitor.
            Assert.True(w.WaitFor(() => Enumerable.Range(0, 5).All(i => !threads[1, i].IsAlive), 20));
        }

        // The window's own data access, on the selected server.
        static DatabaseAccess Db(MainWindow w) { return w.Find<DatabaseAccess>("db"); }

        static string Text(MainWindow w, string name) { return w.Get(() => w.Find<Control>(name).Text); }

        static string[] Column(MainWindow w, string grid, int column)
        {
            // Convert.ToString turns an empty (null) cell into "" instead of throwing.
            return w.Get(() => w.Find<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
        }

        static void Tab(MainWindow w, string page, string tabs = null, string sub = null)
        {
            // Passing through Overview first makes the later choice of page a real change, so the
            // page reloads its controls from storage; the inner tab is chosen before that, so the
            // page opens on it.
            w.Select("tcMain", "tabOverview");
            if (tabs != null) w.Select(tabs, sub);
            w.Select("tcMain", page);
        }

        // A user's tick in a list: the item is selected, then its box ticked.
        static void Tick(MainWindow w, string list, int index, bool check = true)
        {
            // The item is selected before it is ticked, as a click would do.
            w.Do(() => { var l = w.Find<CheckedListBox>(list); l.SelectedIndex = index; l.SetItemChecked(index, check); });
        }

        static void Check(MainWindow w, string box, bool check = true)
        {
            // Setting Checked raises the box's change handler, which is how these tests switch
            // options on and off.
            w.Do(() => w.Find<CheckBox>(box).Checked = check);
        }

        // Answers the next file dialog with this title with the file name.
        static void AnswerFile(MainWindow w, string title, string file)
        {
            // d is the form shown for the file dialog; its private owner field holds the
            // FileDialog, whose private file-name box is filled and whose open/save button is
            // clicked.
            w.OnDialog(title, d =>
            {
                object dialog = d.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            });
        }

        [Fact]
        public void ServerTabSavesItsOptionsAndShowsTheStoredGamesUntilReset()
        {
            AddServers(29050);
            using (var w = MainWindow.Start())
            using (var game = Monitor(w, 29050))
            {
                // Three "kill 0 1" lines and one "kill 1 0": Alpha kills Bravo three times and
                // Bravo kills Alpha once, giving the server 4 kills and 4 deaths.
                game.Send("kill 0 1 ak47_mp"); game.Send("kill 0 1 ak47_mp"); game.Send("kill 0 1 ak47_mp"); game.Send("kill 1 0 mp5k_mp");
                game.Send("say 0 gg");
                // Waiting on the stored counts first ensures the parser has read all five lines.
                Assert.True(w.WaitFor(() => Db(w).getServerKillCount("1") == 4 && Db(w).getServerChatCount() == 1));
                // The server info file must exist before the tab loads for its Hostname row to
                // show.
                Assert.True(w.WaitFor(() => File.Exists(Path.Combine(TestData.Folder, "1.server_info"))));
                // With the minimum at 0, both players qualify for the KDR ranking.
                w.Do(() => Db(w).updateServerOption("min_kills_for_kdrrank", "0"));
                Tab(w, "tabServer");
                // A KDR of 4/4 gives "1.00"; there are two players, one chat line and no bans.
                Assert.Equal(new[] { "4", "4", "1.00", "2", "1", "0" }, new[] { "txtServerKillCount", "txtServerDeathCount", "txtServerKDR", "txtPlayerCount", "txtChatCount", "txtBanCount" }.Select(n => Text(w, n)));
                Assert.Equal(new[] { "Alpha", "Bravo" }, Column(w, "dgvTopKills", 0));
                Assert.Equal(new[] { "3", "1" }, Column(w, "dgvTopKills", 1));
                Assert.Equal(new[] { Alpha, Bravo }, Column(w, "dgvTopKDR", 2));
                // Alpha's 3 kills against 1 death give "3.00", ahead of Bravo.
                Assert.Equal("3.00", Column(w, "dgvTopKDR", 1)[0]);
                Assert.Contains("Hostname=Test Server", Column(w, "dgvServerInfo", 0).Zip(Column(w, "dgvServerInfo", 1), (k, v) => k + "=" + v));

                w.SetText("txtMaxKicks", "4"); w.SetText("txtMaxPing", "250"); w.SetText("txtPingWarningMax", "3"); w.SetText("txtWarns", "5");
                w.Select("cboKickExpiration", "Week"); w.Select("cboWarningExpiration", "Match");
                w.Do(() => w.Find<RadioButton>("rdoTempBan").Checked = true);
                Check(w, "chkPingKicker"); Check(w, "chkKickUnknown"); Check(w, "chkItemSpecific");
                // Only values present at this click are saved; the changes on the next line are
                // not.
                w.Click("cmdUpdateOptions");
                w.SetText("txtMaxKicks", "9"); w.Select("cboKickExpiration", "Day"); Check(w, "chkPingKicker", false);
                Tab(w, "tabServer");
                // After re-entering, the saved values show instead of the unsaved 9 and "Day", and
                // chkPingKicker is ticked again.
                Assert.Equal(new[] { "4", "250", "3", "5", "Week", "Match" }, new[] { "txtMaxKicks", "txtMaxPing", "txtPingWarningMax", "txtWarns", "cboKickExpiration", "cboWarningExpiration" }.Select(n => Text(w, n)));
                Assert.True(w.Get(() => w.Find<RadioButton>("rdoTempBan").Checked && w.Find<CheckBox>("chkPingKicker").Checked && w.Find<CheckBox>("chkKickUnknown").Checked));

                // The answer to the confirmation is set before the click that asks for it.
                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdResetStats");
                Tab(w, "tabServer");
                Assert.Equal(new[] { "0", "0", "0.00" }, new[] { "txtServerKillCount", "txtServerDeathCount", "txtServerKDR" }.Select(n => Text(w, n)));
                // Both players stay listed, with their kills zeroed.
                Assert.Equal(new[] { "0", "0" }, Column(w, "dgvTopKills", 1));
                StopMonitoring(w);
            }
        }

        [Fact]
        public void ThePlayerLogListsJoinedPlayersAndBansViewsAndClearsThem()
        {
            AddServers(29051);
            using (var w = MainWindow.Start())
            using (var game = Monitor(w, 29051))
            {
                Tab(w, "tabLogs", "tcLogs", "tabPlayerLog");
                w.Click("cmdRefresh");
                // Column 1 holds the GUIDs, in join order.
                Assert.Equal(new[] { Alpha, Bravo }, Column(w, "dgvPlayerLog", 1));

                // The prompt names the player and the ban is stored under his GUID.
                string prompt = null;
                w.OnDialog("Ban User", d =>
                {
                    prompt = d.Controls.OfType<Label>().First().Text;
                    d.Controls.OfType<TextBox>().First().Text = "Cheating";
                    d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // Row 1 is Bravo.
                w.RightClick("dgvPlayerLog", 1, 1);
                w.Click("banUserToolStripMenuItem");
                Assert.Contains("(Bravo)", prompt);
                // The stored ban row holds his GUID, then 0, then the reason typed into the
                // prompt.
                Assert.Equal(new[] { Bravo, "0", "Cheating" }, w.Get(() => Db(w).getBannedUsers(null).Rows[0].ItemArray.Select(o => o.ToString()).ToArray()));

                w.RightClick("dgvPlayerLog", 0, 1);
                w.Click("viewStatsToolStripMenuItem");
                Assert.True(w.WaitFor(() => Application.OpenForms.OfType<frmPlayerManager>().Any(f => f.Visible)));
                // The stats window opens on the GUID of the row clicked.
                Assert.Equal(Alpha, w.Get(() => Application.OpenForms.OfType<frmPlayerManager>().First().guid));
                w.Do(() => Application.OpenForms.OfType<frmPlayerManager>().First().Close());

                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdClearPlayers");
                Assert.Empty(Column(w, "dgvPlayerLog", 1));
                StopMonitoring(w);
            }
        }

        [Fact]
        public void TheActionLogChatAndReportsRefreshAndClear()
        {
            AddServers(29052);
            string report = Path.Combine(TestData.Folder, "chat report.txt");
            File.Delete(report);
            using (var w = MainWindow.Start())
            using (var game = Monitor(w, 29052))
            {
                // As an in-game !kick and !report store them.
                w.Do(() => { Db(w).insertActionLogEntry("kick 1 spam", Alpha); Db(w).addReport(Bravo, Alpha, "aimbot"); });
                Tab(w, "tabLogs", "tcLogs", "tabActionLog");
                w.Click("cmdRefreshActions");
                // Rows are read by the command_values column name.
                Assert.Equal(new[] { "kick 1 spam" }, w.Get(() => w.Find<DataGridView>("dgvActions").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["command_values"].Value.ToString()).ToArray()));
                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdResetActions");
                // A confirmed reset empties the grid at once.
                Assert.Equal(0, w.Get(() => w.Find<DataGridView>("dgvActions").Rows.Count));

                game.Send("say 0 ^1hello ^2all");
                Assert.True(w.WaitFor(() => Db(w).getServerChatCount() == 1));
                Tab(w, "tabLogs", "tcLogs", "tabChat");
                w.Click("cmdRefreshChatLog");
                // Colour codes are stripped for display: "^1hello ^2all" shows as "hello all".
                Assert.EndsWith("|| Alpha: hello all\n", Text(w, "rtbChatLog"));
                // With auto-scroll on, the chat timer refreshes the box, so Bravo's line appears
                // without a click.
                Check(w, "chkAutoScroll");
                game.Send("say 1 second line");
                Assert.True(w.WaitFor(() => w.Find<Control>("rtbChatLog").Text.Contains("Bravo: second line")));
                w.Click("cmdShowFull");
                // Show Full turns auto-scroll and its timer off and shows every line, here both
                // chat lines.
                Assert.False(w.Get(() => w.Find<CheckBox>("chkAutoScroll").Checked || w.Find<System.Windows.Forms.Timer>("tmrChatLog").Enabled));
                Assert.Equal(2, Text(w, "rtbChatLog").Split('\n').Count(l => l.Contains(" || ")));

                // Three answers are set before the click: an untitled box is answered OK, the save
                // dialog gets the report path, and the chat report form has Fetch pressed.
                w.Answer("", null, "OK");
                AnswerFile(w, "Save chat log...", report);
                Form chatReport = null;
                w.OnDialog("frmChatReport", d => { chatReport = d; ((Button)d.Controls.Find("cmdFetch", true)[0]).PerformClick(); });
                w.Click("cmdChatReports");
                // Left for the finalizer, the closed dialog fails to dispose under Mono at exit.
                w.Do(() => chatReport.Dispose());
                // The saved report keeps the raw colour codes that the display removed.
                string[] lines = File.ReadAllLines(report);
                Assert.Equal(2, lines.Length);
                Assert.Contains(lines, l => l.EndsWith(" || Alpha: ^1hello ^2all"));
                Assert.Contains(lines, l => l.EndsWith(" || Bravo: second line"));

                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdClearChat");
                Assert.Equal("", Text(w, "rtbChatLog"));

                Tab(w, "tabLogs", "tcLogs", "tabReports");
                w.Click("cmdRefreshReports");
                // Columns 1-4 of the first report: Bravo's GUID and name, then Alpha and the
                // reason, as passed to addReport.
                Assert.Equal(new[] { Bravo, "Bravo", "Alpha", "aimbot" }, Enumerable.Range(1, 4).Select(c => Column(w, "dgvReports", c)[0]));
                w.Answer("Are you sure?", null, "Yes");
                w.Click("cmdClearReports");
                Assert.Empty(Column(w, "dgvReports", 0));
                StopMonitoring(w);
            }
        }

        [Fact]
        public void TheLanguageFilterWordsAndSwitchesAreKeptPerServer()
        {
            AddServers(29053, 29054);
            string words = Path.Combine(TestData.Folder, "words.txt");
            // The blank line at the end is not imported as a word.
            File.WriteAllText(words, "file1\r\nfile2\r\n\r\n");
            using (var w = MainWindow.Start())
            {
                // Server 2 gets its own word first, so the import from it can be checked.
                w.Select("cboServers", "Server 2");
                Tab(w, "tabRestrictions", "tcRestrictions", "tabLangFilter");
                w.SetText("txtWordToAdd", "fromtwo");
                w.Click("cmdAddWordToLanguageFilter");

                w.Select("cboServers", "Server 1");
                Tab(w, "tabRestrictions", "tcRestrictions", "tabLangFilter");
                w.SetText("txtWordToAdd", "badword");
                w.Click("cmdAddWordToLanguageFilter");
                w.SetText("txtWordToAdd", "everywhere");
                // Add All puts the word into every server's list, Server 2's included.
                w.Click("cmdAddAll");
                AnswerFile(w, "Open", words);
                w.Click("cmdImportFile");
                w.Select("cboWordsImport", "Server 2");
                // Imports Server 2's list, which by now holds "fromtwo" and "everywhere".
                w.Click("cmdImportLanguage");
                w.Select("lstLanguageWords", "badword");
                w.Click("cmdRemoveFilteredWord");
                Check(w, "chkLanguageFilter");
                Check(w, "chkNames");
                Func<string[]> shown = () => w.Get(() => w.Find<ListBox>("lstLanguageWords").Items.Cast<string>().ToArray());
                // Trace: badword and everywhere are added, then file1 and file2, then fromtwo and
                // everywhere from Server 2 (the duplicate is kept), and finally badword is
                // removed.
                Assert.Equal(new[] { "everywhere", "file1", "file2", "fromtwo", "everywhere" }, shown());

                w.Select("cboServers", "Server 2");
                Tab(w, "tabRestrictions", "tcRestrictions", "tabLangFilter");
                // Server 2's list and switches are untouched by Server 1's changes.
                Assert.Equal(new[] { "fromtwo", "everywhere" }, shown());
                Assert.False(w.Get(() => w.Find<CheckBox>("chkLanguageFilter").Checked || w.Find<CheckBox>("chkNames").Checked));
                w.Select("cboServers", "Server 1");
                Tab(w, "tabRestrictions", "tcRestrictions", "tabLangFilter");
                Assert.True(w.Get(() => w.Find<CheckBox>("chkLanguageFilter").Checked && w.Find<CheckBox>("chkNames").Checked));
                Check(w, "chkNames", false);
                // Unticking stores the option at once, with no save button.
                Assert.Equal("0", w.Get(() => Db(w).getServerOption("language_filter_names_enabled")));
                Assert.Equal("1", w.Get(() => Db(w).getServerOption("language_filter_enabled")));
            }
        }

        [Fact]
        public void WeaponTicksPresetsAndSavedPresetsSetTheRestrictedItems()
        {
            AddServers(29055);
            using (var w = MainWindow.Start())
            {
                w.Select("cboServers", "Server 1");
                Tab(w, "tabRestrictions", "tcRestrictions", "tabWeapons");
                // The stored restricted-items string for the selected server.
                Func<string> restricted = () => w.Get(() => Db(w).getBannedItems(null));
                // Ids of every item in a list, in list order, looked up by item name.
                Func<string, string> ids = list => w.Get(() => string.Join(",", w.Find<CheckedListBox>(list).Items.Cast<string>().Select(i => Db(w).getItemID(i, 1))));

                Tick(w, "lstItems1", 0);
                // Ticking one item stores only its id; commas around it are trimmed before
                // comparing.
                Assert.Equal(ids("lstItems1").Split(',')[0], restricted().Trim(','));
                Check(w, "chkItems2");
                // Ticking a group's box restricts all of its items, appended at the end.
                Assert.EndsWith(ids("lstItems2"), restricted());
                int count = w.Get(() => w.Find<CheckedListBox>("lstItems10").Items.Count);
                for (int i = 0; i < count; i++) Tick(w, "lstItems10", i);
                // Ticking every item of group 10 by hand ticks its group box, while group 1, with
                // one item ticked, stays unticked.
                Assert.True(w.Get(() => w.Find<CheckBox>("chkItems10").Checked && !w.Find<CheckBox>("chkItems1").Checked));

                Check(w, "chkCEVOESL");
                // CEVOESL gives the TWL list with 77 after 78 and with 13 and 16 appended.
                Assert.Equal(TWL.Replace("78,42", "78,77,42") + ",13,16", restricted());
                Check(w, "chkTWL");
                Assert.Equal(TWL, restricted());
                // The presets exclude each other: TWL unticks CEVOESL and ticks item 0 of list 3.
                Assert.True(w.Get(() => w.Find<CheckBox>("chkTWL").Checked && !w.Find<CheckBox>("chkCEVOESL").Checked));
                Assert.True(w.Get(() => w.Find<CheckedListBox>("lstItems3").GetItemChecked(0)));

                w.SetText("txtAddPreset", "Mine");
                w.Click("cmdSavePreset");
                Check(w, "chkTWL", false);
                // Unticking the preset clears every restriction.
                Assert.Equal("", restricted());
                w.Select("cboSelectPreset", "Mine");
                w.Answer("Load preset...", null, "Yes");
                w.Click("cmdLoadPreset");
                // Loading the saved preset brings back the TWL list.
                Assert.Equal(TWL, restricted());
                w.Select("cboRemovePreset", "Mine");
                w.Answer("Remove preset...", null, "Yes");
                w.Click("cmdRemovePreset");
                // Mine was the only entry, so removing it leaves the picker empty.
                Assert.Equal(0, w.Get(() => w.Find<ComboBox>("cboSelectPreset").Items.Count));
            }
        }

        [Fact]
        public void TheMapTabSendsThePlaylistAndRunsTheCustomRotation()
        {
            AddServers(29056);
            using (var w = MainWindow.Start())
            using (var game = Monitor(w, 29056))
            {
                Tab(w, "tabMap");
                // The empty custom rotation, focused, is drawn with index -1 (and no message box).
                var custom = w.Find<ListBox>("lstCustomPlaylist");
                // Calls ListBox's protected OnDrawItem by reflection with index -1 and focus, as
                // the empty list draws itself.
                w.Do(() => { using (var g = custom.CreateGraphics()) typeof(ListBox).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(custom, new object[] { new DrawItemEventArgs(g, custom.Font, new System.Drawing.Rectangle(0, 0, 100, 14), -1, DrawItemState.Focus) }); });
                Func<string, string[]> items = list => w.Get(() => w.Find<ListBox>(list).Items.Cast<object>().Select(o => o.ToString()).ToArray());
                Assert.DoesNotContain("Stadium", items("clbMapRotation"));
                Check(w, "chkFirstStrike");
                // First Strike adds its maps, Stadium among them, to the rotation list.
                Assert.Contains("Stadium", items("clbMapRotation"));
                int wmd = Array.IndexOf(items("clbMapRotation"), "WMD"), summit = Array.IndexOf(items("clbMapRotation"), "Summit");
                Tick(w, "clbMapRotation", wmd); Tick(w, "clbMapRotation", summit);
                Tick(w, "clbGameModes", 0); Tick(w, "clbManCounts", 0);
                Tick(w, "clbGameTypes", Array.IndexOf(items("clbGameTypes"), "Team Tactical"));
                // Calls the protected OnMouseUp by reflection, giving the game-types list the
                // mouse release that a click would.
                w.Do(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Find<Control>("clbGameTypes"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) }));
                // Unticking Domination excludes it as a game type.
                Tick(w, "clbTTGameTypes", Array.IndexOf(items("clbTTGameTypes"), "Domination"), false);
                // A click on the modes list afterwards keeps the Team Tactical types as they are.
                w.Do(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Find<Control>("clbGameModes"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) }));
                Assert.True(w.Get(() => w.Find<CheckedListBox>("clbTTGameTypes").Enabled));
                string playlist = Text(w, "lblPlaylistID");
                // The first mode and man count ticked, together with Team Tactical, pick the
                // playlist id shown.
                Assert.Equal(w.Get(() => Db(w).getPlayListID("18", "Regular", "Team Tactical")).ToString(), playlist);

                w.Click("cmdActivateRotation");
                // The game-type exclusion is waited on first, then every playlist dvar sent so far
                // is read.
                Assert.True(game.WaitFor("RCON: setadmindvar playlist_excludeGametype"));
                string[] sent = game.Lines("RCON: setadmindvar playlist").ToArray();
                Assert.Contains("RCON: setadmindvar playlist_enabled 1", sent);
                Assert.Contains("RCON: setadmindvar playlist " + playlist, sent);
                // With First Strike ticked, its pack stays in (0) and the two others are excluded
                // (1).
                Assert.Contains("RCON: setadmindvar playlist_excludeDlc2 0", sent);
                Assert.Contains("RCON: setadmindvar playlist_excludeDlc3 1", sent);
                Assert.Contains("RCON: setadmindvar playlist_excludeDlc4 1", sent);
                Assert.Contains("RCON: setadmindvar playlist_excludeGametype dom", sent);
                // The words after the command name are the excluded maps: the unticked Array and
                // Stadium are listed, and the ticked WMD (mp_russianbase) and Summit (mp_mountain)
                // are not.
                string[] excluded = sent.Single(l => l.StartsWith("RCON: setadmindvar playlist_excludeMap ")).Split(' ').Skip(3).ToArray();
                Assert.Contains("mp_array", excluded);
                Assert.Contains("mp_stadium", excluded);
                Assert.DoesNotContain("mp_russianbase", excluded);
                Assert.DoesNotContain("mp_mountain", excluded);

                // Custom rotation: WMD and Summit added, shuffled, the first removed, then enabled.
                w.Click("cmdAddMapsToRotation");
                // Each entry gives its position, mode, man count, type and map, with its add order
                // in brackets.
                Assert.Equal(new[] { "1.)Regular 18 man Team Tactical on WMD [1]", "2.)Regular 18 man Team Tactical on Summit [2]" }, items("lstCustomPlaylist"));
                w.Click("cmdRandomizePlaylist");
                string[] shuffled = items("lstCustomPlaylist");
                // Shuffling renumbers the positions from 1 but keeps each entry's bracketed tag.
                Assert.Equal(new[] { "1.)", "2.)" }, shuffled.Select(s => s.Substring(0, 3)));
                Assert.Equal(new[] { "[1]", "[2]" }, shuffled.Select(s => s.Substring(s.Length - 3)).OrderBy(s => s));
                w.Do(() => w.Find<ListBox>("lstCustomPlaylist").SetSelected(0, true));
                w.Click("cmdRemovePlaylistItem");
                // Removing the first entry renumbers the other to "1.)".
                Assert.Equal(new[] { "1.)" + shuffled[1].Substring(3) }, items("lstCustomPlaylist"));
                // The map left in the custom rotation after the removal.
                string leftMap = shuffled[1].Contains("WMD") ? "mp_russianbase" : "mp_mountain";

                Check(w, "chkMapAnnounce");
                // Lines sent before the switch are skipped, so only what enabling sends is
                // checked.
                int before = game.Lines("RCON: ").Count;
                // Enabling the custom rotation sends the playlist at once and disables manual
                // activation.
                Check(w, "chkEnableCustom");
                Assert.True(game.WaitFor("RCON: setadmindvar playlist_enabled 1", 2));
                Assert.False(w.Get(() => w.Find<Button>("cmdActivateRotation").Enabled));
                sent = game.Lines("RCON: ").Skip(before).ToArray();
                Assert.Contains("RCON: setadmindvar playlist " + playlist, sent);
                excluded = sent.Single(l => l.StartsWith("RCON: setadmindvar playlist_excludeMap ")).Split(' ').Skip(3).ToArray();
                Assert.DoesNotContain(leftMap, excluded);
                // Only the map left in the rotation is allowed; the removed one is excluded.
                Assert.Contains(leftMap == "mp_mountain" ? "mp_russianbase" : "mp_mountain", excluded);

                // A new match: the rotation moves on and the next map is announced.
                game.Send("map mp_cracked");
                // With one entry left, the next map announced is that same map.
                Assert.True(game.WaitFor("RCON: say \"^5Next Map: ^1" + (leftMap == "mp_mountain" ? "Summit" : "WMD") + "\""));
                StopMonitoring(w);
            }
        }

        [Fact]
        public void TheNextServerPickedShowsItsOwnTicksNotThoseOfTheLast()
        {
            AddServers(29058, 29059);
            using (var w = MainWindow.Start())
            {
                w.Select("cboServers", "Server 1");
                Tab(w, "tabServer");
                Check(w, "chkItemSpecific");
                w.Click("cmdUpdateOptions");
                Tab(w, "tabMap");
                Check(w, "chkMapAnnounce");
                // Set in storage directly; re-entering Map below loads it into chkEnableCustom.
                w.Do(() => Db(w).updateServerOption("auto_playlist_enabled", "1"));
                Tab(w, "tabServer");
                Tab(w, "tabMap");
                Assert.True(w.Get(() => w.Find<CheckBox>("chkMapAnnounce").Checked && w.Find<CheckBox>("chkEnableCustom").Checked));

                // Picking Server 2 reloads the Map tab's boxes at once, without re-entering the
                // tab.
                w.Select("cboServers", "Server 2");
                Assert.False(w.Get(() => w.Find<CheckBox>("chkMapAnnounce").Checked || w.Find<CheckBox>("chkEnableCustom").Checked));
                Tab(w, "tabServer");
                Assert.False(w.Get(() => w.Find<CheckBox>("chkItemSpecific").Checked));
            }
        }

        [Fact]
        public void WithNoMapTickedTheExcludedMapsAreSentSeparated()
        {
            AddServers(29057);
            using (var w = MainWindow.Start())
            {
                w.Select("cboServers", "Server 1");
                Tab(w, "tabMap");
                Tick(w, "clbGameModes", 0); Tick(w, "clbManCounts", 0); Tick(w, "clbGameTypes", 0);
                w.Do(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Find<Control>("clbGameTypes"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) }));
                // Nothing is monitoring, so the commands stay in the queue where this test reads
                // them.
                w.Click("cmdActivateRotation");
                // Column 1 of each queued row is the command text.
                string queued = w.Get(() => Db(w).getCommandQueue()).Rows.Cast<System.Data.DataRow>().Select(r => r[1].ToString()).Single(c => c.StartsWith("setadmindvar playlist_excludeMap "));
                string[] maps = queued.Substring("setadmindvar playlist_excludeMap ".Length).Split(' ');
                Assert.Contains("mp_array", maps);
                // Each name holds exactly one "mp_", at its start, so names are split by spaces
                // and none run together, as "mp_arraymp_cracked" would.
                Assert.All(maps, m => Assert.Equal(0, m.LastIndexOf("mp_")));
            }
        }
    }
}
