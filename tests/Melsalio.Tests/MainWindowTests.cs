/*
 * Drives the main window end to end through its controls. Each test talks to a game server process
 * on its own UDP port and log file. Helpers store servers in the database before the window
 * starts, then start and stop monitoring as a user would. They wait on the window's private state
 * (worker threads, log parsers, grids) until it matches. Controls are read and used through the
 * harness's Get, Do and Click. What reached each game is checked from the RCON lines it recorded,
 * and dialogs are answered by handlers set up before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melsalio.Tests
{
    // Issue 8: the main window's jobs, driven through its controls (UDP ports 29000-29019).
    public class MainWindowTests
    {
        /// <summary>
        /// One log file per port in the test data folder, so tests on different ports never read
        /// each other's game events; the server row and the game process are given the same path.
        /// </summary>
        static string GameLog(int port) { return Path.Combine(TestData.Folder, port + "_games_mp.log"); }

        // Servers "Server 1", "Server 2", ... added through the database as frmServer does, each
        // reading its stand-in's log from disc.
        static void AddServers(params int[] ports)
        {
            var db = TestData.NewGlobal();
            for (int i = 0; i < ports.Length; i++)
            {
                // The log is created empty before the server row points at it, so the parser
                // starts on a file that exists and holds no earlier lines.
                File.WriteAllText(GameLog(ports[i]), "");
                // Names are numbered from 1 in the order of the ports, so (29003, 29004) gives
                // "Server 1" and "Server 2"; the returned id keys the disc-path row.
                int id = TestData.AddServer(db, "Server " + (i + 1), ports[i], "2");
                db.insertServerDiscInfo(id.ToString(), GameLog(ports[i]));
                // The server connection is closed on each pass, before the next server is added;
                // the global connection is closed once, after all are added and before any window
                // opens the data.
                db.serverCon.Close();
            }
            db.closeConnection(true);
        }

        /// <summary>
        /// Players joined here enter before any monitoring starts, so the game itself knows them
        /// (an RCON status lists them) while a parser started later never reads these joins. GUIDs
        /// are the 1-based index as 16 hex digits: the second name gets "0000000000000002".
        /// </summary>
        static GameServerProcess GameWithPlayers(int port, params string[] names)
        {
            var game = new GameServerProcess(port, 2, GameLog(port));
            for (int i = 0; i < names.Length; i++) game.Send("join " + (i + 1).ToString("x16") + " " + names[i]);
            return game;
        }

        /// <summary>
        /// Reads a control's Text on the window's thread through Get.
        /// </summary>
        static string Text(MainWindow w, string name) { return w.Get(() => w.Find<Control>(name).Text); }

        static string[] Pages(MainWindow w)
        {
            // Names of the tab pages tcMain shows now, in display order, so a test can compare the
            // exact set the window has added.
            return w.Get(() => w.Find<TabControl>("tcMain").TabPages.Cast<TabPage>().Select(t => t.Name).ToArray());
        }

        static bool WorkersAlive(MainWindow w, int server, bool alive)
        {
            // serverThreads is indexed [server, worker]; the array is fetched once and its slots
            // are read again on each poll.
            var threads = w.Find<Thread[,]>("serverThreads");
            // True once workers 0-4 of the server all exist and are all alive, or all stopped, as
            // asked. A null slot never matches, so a server whose threads were never made keeps
            // this false until the wait of 20 runs out.
            return w.WaitFor(() => Enumerable.Range(0, 5).All(i => threads[server, i] != null && threads[server, i].IsAlive == alive), 20);
        }

        // Picks the server and starts monitoring it, as a user does; the players then join the game
        // (the log parser reads only what the log gets after the start) and Overview lists them.
        static void StartMonitoring(MainWindow w, GameServerProcess game, params string[] names)
        {
            // "Server 1" is the first server AddServers stores.
            w.Select("cboServers", "Server 1");
            w.Click("cmdServices");
            // cmdServices toggles monitoring; the label turning to "Monitoring" shows the start
            // took effect.
            Assert.True(w.WaitFor(() => w.Find<Label>("lblServices").Text == "Monitoring"));
            DateTime started = DateTime.Now;
            // Waiting for the parser at index 1 (Server 1, the same index serverThreads uses) to
            // run once after this moment ensures the joins below are written after it began
            // reading.
            Assert.True(w.WaitFor(() => w.Find<logParser[]>("logMonitors")[1].lastRunTime > started));
            // Same GUID scheme as GameWithPlayers: index 0 gives "0000000000000001".
            for (int i = 0; i < names.Length; i++) game.Send("join " + (i + 1).ToString("x16") + " " + names[i]);
            // Overview's grid must then hold exactly one row per joined player.
            Assert.True(w.WaitFor(() => w.Find<DataGridView>("dgvActivePlayers1").Rows.Count == names.Length, 20));
        }

        static void StopMonitoring(MainWindow w)
        {
            // The same button stops monitoring while it is running.
            w.Click("cmdServices");
            // Stopping is judged by Server 1's five worker threads all ending, not by the label.
            Assert.True(WorkersAlive(w, 1, false));
        }

        [Fact]
        public void StartShowsGettingStartedAndWritesTheLogAndData()
        {
            // Clean gives a first-run state with no log and no data files.
            TestData.Clean();
            using (var w = MainWindow.Start())
            {
                Assert.StartsWith("Melsalio 2 Beta (", w.Get(() => w.Form.Text));
                // With no server stored, only the getting-started page shows, the picker holds
                // just its placeholder, and the services button stays disabled.
                Assert.Equal(new[] { "tabStarted" }, Pages(w));
                Assert.True(w.Get(() => w.Find<Control>("lnkServers").Visible));
                Assert.Equal(new object[] { "Select a server..." }, w.Get(() => w.Find<ComboBox>("cboServers").Items.Cast<object>().ToArray()));
                Assert.False(w.Get(() => w.Find<Button>("cmdServices").Enabled));
            }
            // Read after the window is disposed, once the log has been written out.
            Assert.Contains("Starting Form Initilization", File.ReadAllText(Path.Combine(TestData.Folder, "logs", "Main.log")));
            Assert.True(File.Exists(Path.Combine(TestData.Folder, "data", "globals.pnc")));

            // With the log held open by another program, start says so and Melsalio ends.
            using (new FileStream(Path.Combine(TestData.Folder, "logs", "Main.log"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Receives the message box text from the background thread that answers it.
                string shown = null;
                // The error box is modal and holds Start on the window's thread, so a separate
                // background thread must find and dismiss it.
                new Thread(() =>
                {
                    Form box = null;
                    // OpenForms changes while the window thread opens and closes forms: a look that meets a change is tried again.
                    for (int i = 0; i < 300 && box == null; i++) { Thread.Sleep(100); try { box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible); } catch (InvalidOperationException) { } }
                    // Reading the text and clicking run through Invoke on the box's own thread.
                    box.Invoke((Action)(() =>
                    {
                        // msgbox_text is a private field of the message box form, read by
                        // reflection.
                        shown = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                        // Clicking the first button closes the box and lets Start go on.
                        box.Controls.OfType<Button>().First().PerformClick();
                    }));
                }) { IsBackground = true }.Start();
                var ended = MainWindow.Start();
                // Application.Exit ends the program's loop, and the window's thread then disposes it.
                for (int i = 0; i < 300 && !ended.Form.IsDisposed; i++) Thread.Sleep(100);
                ended.Close();
                // With Main.log locked against all sharing for the whole start, the box must give
                // the already-running hint.
                Assert.Contains("Ensure that Melsalio is not already running", shown);
            }
        }

        [Fact]
        public void AServerAddedInServerManagementShowsItsTabsWhenPicked()
        {
            TestData.Clean();
            // The log is created before the dialog names it as the disc path.
            File.WriteAllText(GameLog(29001), "");
            using (var game = new GameServerProcess(29001, 2, GameLog(29001)))
            using (var w = MainWindow.Start())
            {
                // Set up before the menu click that opens the modal Server Manager; the handler
                // fills the add form, presses Add and closes the dialog.
                w.OnDialog("Server Manager", d =>
                {
                    // Find searches nested child controls, and the first match is taken.
                    Func<string, Control> f = n => d.Controls.Find(n, true)[0];
                    ((ComboBox)f("cboServerTypes")).SelectedItem = "CoD 4";
                    ((ComboBox)f("cboLogMethod")).SelectedItem = "Disc";
                    f("txtAddName").Text = "One";
                    f("txtAddIP").Text = "127.0.0.1";
                    f("txtAddPort").Text = "29001";
                    f("txtAddRCON").Text = "secret";
                    f("txtDiscPath").Text = GameLog(29001);
                    ((Button)f("cmdAdd")).PerformClick();
                    d.Close();
                });
                w.Click("serverManagementToolStripMenuItem");
                // Once the dialog closes, the new server appears in the picker after the
                // placeholder, but no server pages show until it is picked.
                Assert.Equal(new object[] { "Select a server...", "One" }, w.Get(() => w.Find<ComboBox>("cboServers").Items.Cast<object>().ToArray()));
                Assert.Equal(new[] { "tabOverview" }, Pages(w));
                w.Select("cboServers", "One");
                // Picking the server adds its ten pages after Overview, in this order.
                Assert.Equal(new[] { "tabOverview", "tabServer", "tabLogs", "tabRestrictions", "tabMap", "tabMsgRotation", "tabRules", "tabGroups", "tabCommands", "tabBanList", "tabConsole" }, Pages(w));
                // Picking also shows Overview's player grid and enables the services button, with
                // monitoring still off.
                Assert.True(w.Get(() => w.Find<Control>("dgvActivePlayers1").Visible && w.Find<Button>("cmdServices").Enabled));
                Assert.Equal("Not Monitoring", Text(w, "lblServices"));
            }
        }

        [Fact]
        public void MonitoringListsThePlayersAndServerInfoAndStopEndsTheWorkers()
        {
            AddServers(29002);
            using (var game = GameWithPlayers(29002))
            using (var w = MainWindow.Start())
            {
                // The game starts with no players, so the joins come from StartMonitoring, where
                // the parser reads them.
                StartMonitoring(w, game, "Alpha", "Bravo");
                Assert.True(WorkersAlive(w, 1, true));
                // Cell 1 of each row is the player name, listed in join order.
                Assert.Equal(new[] { "Alpha", "Bravo" }, w.Get(() => w.Find<DataGridView>("dgvActivePlayers1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray()));
                // Map and player count come from what the game process reports; "2/18" is the two
                // players against the slot count it gives.
                Assert.True(w.WaitFor(() => w.Find<Label>("lblMap").Text == "Array" && w.Find<Label>("lblPlayers").Text == "2/18", 20));
                StopMonitoring(w);
                Assert.Equal("Not Monitoring", Text(w, "lblServices"));
            }
        }

        [Fact]
        public void StartAndStopAllServers()
        {
            AddServers(29003, 29004);
            using (var one = GameWithPlayers(29003))
            using (var two = GameWithPlayers(29004))
            using (var w = MainWindow.Start())
            {
                // One click starts monitoring on every stored server; the same item later stops
                // them.
                w.Click("tsmiAllServers");
                Assert.True(WorkersAlive(w, 1, true) && WorkersAlive(w, 2, true));
                // Each game receiving an RCON line shows its workers are talking to it.
                Assert.True(one.WaitFor("RCON: ") && two.WaitFor("RCON: "));
                // A server added while they run has no workers yet when all are stopped.
                w.Do(() => w.Find<DatabaseAccess>("db").addServer("Server 3", "127.0.0.1", "29009", "", "secret", "", "1", "2", "Disc"));
                w.Click("tsmiAllServers");
                Assert.True(WorkersAlive(w, 1, false) && WorkersAlive(w, 2, false));
                // After stopping, the item's text returns to its start label.
                Assert.Equal("Start All Servers", w.Get(() => w.Find<ToolStripItem>("tsmiAllServers").Text));
            }
        }

        [Fact]
        public void StartedWithStartMonitorsEveryServerWithoutAutoStart()
        {
            AddServers(29008);
            // The -start argument makes the window begin monitoring at startup, with no click and
            // no auto-start option set.
            using (var game = GameWithPlayers(29008))
            using (var w = MainWindow.Start("-start"))
            {
                Assert.True(WorkersAlive(w, 1, true));
                Assert.True(game.WaitFor("RCON: "));
                // -start left the servers running, so this click is the stop.
                w.Click("tsmiAllServers");
                Assert.True(WorkersAlive(w, 1, false));
            }
        }

        [Fact]
        public void OverviewPlayerActionsReachTheServer()
        {
            AddServers(29005);
            using (var game = GameWithPlayers(29005))
            using (var w = MainWindow.Start())
            {
                StartMonitoring(w, game, "Alpha", "Bravo", "Charlie", "Delta");
                // act right-clicks a row's name cell to open Overview's player menu, sets the
                // answer for the action's input prompt when there is one, then clicks the menu
                // item. The answer must come first because the prompt opens during the click.
                Action<int, string, string, string> act = (row, item, title, text) =>
                {
                    w.RightClick("dgvActivePlayers1", row, 1);
                    if (title != null) w.Answer(title, text);
                    w.Click(item);
                };
                // Rows follow join order, and the client number in each command matches the row:
                // row 0 (Alpha) gets "tell 0", row 1 "clientkick 1", row 2 "tempbanclient 2".
                act(0, "tsmiWarn", "Warn User", "Camping");
                act(0, "tsmiPM", "PM User", "Hello Alpha");
                act(1, "tsmiKick", "Kick User", "Spawn killing");
                act(2, "tsmiTempBan", "TempBan User", "Cheating");
                act(3, "tsmiBan", "Ban User", "Aimbot");
                // The ban on row 3 goes out as a kick of client 3; it is waited on first, then
                // every RCON line so far is collected.
                Assert.True(game.WaitFor("RCON: clientkick 3"));
                string[] sent = game.Lines("RCON: ").ToArray();
                Assert.Contains(sent, l => l.StartsWith("RCON: tell 0") && l.Contains("Camping"));
                // A PM is sent as a tell with a coloured "PM:" prefix before the text.
                Assert.Contains("RCON: tell 0 ^1PM: ^7Hello Alpha", sent);
                Assert.Contains(sent, l => l.StartsWith("RCON: clientkick 1"));
                Assert.Contains(sent, l => l.StartsWith("RCON: tempbanclient 2") && l.Contains("Cheating"));

                act(0, "tsmiCopyContents", null, null);
                // Alpha's GUID, 1 as 16 hex digits, is in the copied details; the clipboard is
                // read on the window's thread.
                Assert.Contains("GUID: " + 1.ToString("x16"), w.Get(() => Clipboard.GetText()));
                act(0, "addAsCrossServerAdminToolStripMenuItem", null, null);
                // The cross-server admin is stored by GUID.
                Assert.True(w.Get(() => w.Find<DatabaseAccess>("db").isCrossServerAdmin(1.ToString("x16"))));
                act(0, "tsmiStats", null, null);
                Assert.True(w.WaitFor(() => Application.OpenForms.OfType<frmPlayerManager>().Any(f => f.Visible)));
                // The player manager is closed before monitoring stops.
                w.Do(() => Application.OpenForms.OfType<frmPlayerManager>().First().Close());
                StopMonitoring(w);
            }
        }

        [Fact]
        public void ConsoleShowsTheReplyToARawCommand()
        {
            AddServers(29006);
            // Alpha joins when the game starts, before anything monitors it, yet the status reply
            // still lists him because the game answers from its own state.
            using (var game = GameWithPlayers(29006, "Alpha"))
            using (var w = MainWindow.Start())
            {
                // No monitoring is started: the console sends the command over RCON and shows the
                // reply directly.
                w.Select("cboServers", "Server 1");
                w.Select("tcMain", "tabConsole");
                w.SetText("txtConsoleCommand", "status");
                w.Click("cmdSendCommand");
                Assert.Contains("Alpha", Text(w, "rtbConsoleResult"));
                Assert.Contains("RCON: status", game.Lines("RCON: "));
            }
        }

        [Fact]
        public void ChatSayReachesTheServerAndGameChatShowsAfterRefresh()
        {
            AddServers(29007);
            using (var game = GameWithPlayers(29007))
            using (var w = MainWindow.Start())
            {
                StartMonitoring(w, game, "Alpha");
                w.Select("tcMain", "tabLogs");
                w.Select("tcLogs", "tabChat");
                w.SetText("txtSay", "Welcome all");
                w.Click("cmdSay");
                // Say quotes the text in the RCON command and writes it to the chat log at once.
                Assert.Contains("RCON: say \"Welcome all\"", game.Lines("RCON: "));
                Assert.Contains("Welcome all", Text(w, "rtbChatLog"));
                // A player's chat arrives only through the log, and the box shows it after a
                // refresh, so each poll clicks refresh before looking.
                game.Send("say 0 good game");
                Assert.True(w.WaitFor(() =>
                {
                    w.Find<Button>("cmdRefreshChatLog").PerformClick();
                    return w.Find<Control>("rtbChatLog").Text.Contains("good game");
                }, 20));
                StopMonitoring(w);
            }
        }

        /// <summary>
        /// libX11 entry points used to set a property on an X window directly.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        // Xvfb has no window manager: this does its part of a minimise, marking the window hidden
        // (_NET_WM_STATE_HIDDEN on Mono's top-level X window), after the form has asked for it.
        static void WindowManagerMinimises(MainWindow w)
        {
            // The form must request the minimise first; marking its window hidden afterwards
            // completes it.
            w.Do(() => w.Form.WindowState = FormWindowState.Minimized);
            IntPtr window = w.Get(() =>
            {
                // Mono's internal Hwnd class maps the form's handle to its X window record;
                // WholeWindow is the top-level X window that carries the state property.
                object hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetMethod("ObjectFromHandle").Invoke(null, new object[] { w.Form.Handle });
                return (IntPtr)hwnd.GetType().GetProperty("WholeWindow").GetValue(hwnd);
            });
            // A null name opens the display named by the DISPLAY environment variable, as Xlib
            // does.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            // Replaces _NET_WM_STATE with a one-item list holding the hidden atom.
            XChangeProperty(display, window, XInternAtom(display, "_NET_WM_STATE", false), (IntPtr)4, 32, 0, new[] { XInternAtom(display, "_NET_WM_STATE_HIDDEN", false) }, 1);
            XCloseDisplay(display);
        }

        [Fact]
        public void MinimiseGoesToTheTrayAndShowRestores()
        {
            var db = TestData.NewGlobal();
            // Stored before the window starts, so it is in effect from load.
            db.updateGlobalOption("minimize_to_tray", "1");
            db.closeConnection(true);
            using (var w = MainWindow.Start())
            {
                var icon = w.Find<NotifyIcon>("melsalioIcon");
                WindowManagerMinimises(w);
                // Going to the tray shows the notify icon and drops the taskbar entry.
                Assert.True(w.WaitFor(() => icon.Visible && !w.Form.ShowInTaskbar));
                // The tray menu's Show undoes both and returns the window to its normal state.
                w.Click("showToolStripMenuItem");
                Assert.True(w.WaitFor(() => !icon.Visible && w.Form.ShowInTaskbar && w.Form.WindowState == FormWindowState.Normal));
            }
        }

        [Fact]
        public void ExitClosesTheWindowAndTheLog()
        {
            TestData.Clean();
            var w = MainWindow.Start();
            w.Click("exitToolStripMenuItem");
            w.Close();
            // Opening the log with no sharing throws while the window still holds it, so getting
            // past this line is the check.
            using (new FileStream(Path.Combine(TestData.Folder, "logs", "Main.log"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }
    }
}
