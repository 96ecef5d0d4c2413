/*
 * Runs the main window of a game-server administration tool. On load it opens an appending log
 * writer, the main SQLite database and one SQLite connection per configured server. It then
 * applies optional vacuum and backup steps, fills the server dropdown, shows the form and may
 * start an HTTP API listener on a background thread. Per-server objects sit in parallel 26-slot
 * arrays, and serverID holds the selected server; most handlers do nothing or show an error while
 * it is 0. Context-menu handlers read the selected grid row into a string array and pass its
 * columns to commandCreator or db. Tab visibility is switched through hideAllTabsExcept, which
 * relies on the pages snapshot taken at load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Net.FtpClient;
using System.Net.Sockets;
using System.IO;
using System.IO.Compression;
using System.Text;
using Melsalio;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Management;

namespace Melsalio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The first dimension is the server slot, as in the 26-slot arrays below, and the second
        /// leaves room for five threads per server.
        /// </summary>
        Thread[,] serverThreads = new Thread[26, 5];
        msgManager[] msgManagers = new msgManager[26];
        commandManager[] commandManagers = new commandManager[26];
        status[] serverMonitors = new status[26];
        serverinfo[] serverInfoWatchers = new serverinfo[26];
        logParser[] logMonitors = new logParser[26];
        /// <summary>
        /// This one logger is handed to db and commandCreator during load, so every part writes
        /// through the same StreamWriter.
        /// </summary>
        logger log = new logger();

        /// <summary>
        /// Zero means no server is selected; the add, save and playlist handlers check it before
        /// writing server data.
        /// </summary>
        int serverID = 0;
        /// <summary>
        /// The player-action handlers compare this with 1 or 4 to choose the boolean flag passed to
        /// kickUser; addItemToBanList also receives it.
        /// </summary>
        int serverType;
        /// <summary>
        /// Index 0 is left null and slots 1 to the server count hold the connections opened by
        /// index, so serverCon[serverID] is used as the selected server's connection.
        /// </summary>
        SQLiteConnection[] serverCon;
        cmdCreator commandCreator;
        apiListener apiClass;
        Thread apiThread;
        string[] mapArray;
        /// <summary>
        /// This is the role that processCmdListBoxClick and processCustomCmdListBoxClick add
        /// commands to or remove commands from.
        /// </summary>
        string activeRole;
        string[] rowValues;
        string[] serverInfo;
        /// <summary>
        /// resizeFormControls uses it to choose whether lnkUpdate or lnkWebsite is brought to the
        /// front, since both sit at nearly the same place.
        /// </summary>
        bool updateAvailable;
        /// <summary>
        /// This holds every tab page, including ones removed from tcMain, so hidden pages can be
        /// added back; showTabs replaces it with its fixed list.
        /// </summary>
        TabPage[] pages;
        int tabCount;

        /// <summary>
        /// This is public so the form can be told to start servers before it loads; at the end of
        /// load, either this flag or the auto_start option calls startAllServers.
        /// </summary>
        public bool startServices = false;
        public bool canRun = true;

        DatabaseAccess db = new DatabaseAccess();
        private NotifyIcon melsalioIcon = new NotifyIcon();
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            InitializeComponent();
        }   

        private void frmMain_Load(object sender, EventArgs e)
        {
            #region Form Control Initilization

            // Mono raises Load again each time the handle is recreated (setting ShowInTaskbar).
            Load -= frmMain_Load;
            // The pages are copied before any is removed, because a page taken out of
            // tcMain.TabPages could no longer be found there.
            pages = new TabPage[tcMain.TabPages.Count];
            ((System.Collections.ICollection)tcMain.TabPages).CopyTo(pages, 0);
            this.Hide();
            tabCount = tcMain.TabPages.Count;
            melsalioIcon.Icon = this.Icon;
            melsalioIcon.BalloonTipText = "Melsalio has been minimized. Right-Click here to restore!";
            melsalioIcon.BalloonTipTitle = "Melsalio 2";
            melsalioIcon.ContextMenuStrip = this.mnuNotifyIcon;
            
            // This flag is shared with the splash thread below: setting it true ends that thread's
            // DoEvents loop and closes the splash form.
            bool done = false;
            // The splash runs on a thread-pool thread and pumps its own messages with
            // Application.DoEvents, so it keeps drawing while this thread does the slow
            // initialisation.
            System.Threading.ThreadPool.QueueUserWorkItem(x =>
            {
                using (var f = new frmSplash()) { f.Show(); while (!done) Application.DoEvents(); f.Close(); f.Dispose(); }
            });

            #endregion


            #region Data Initilization

            checkDLLFiles();
            
            // The thread name also names the log file, so it is set before the file name is built.
            Thread.CurrentThread.Name = "Main";
            db.db_log = log;

            String path = Application.StartupPath + @"\logs\";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Slashes are replaced so that any thread name yields a single file name; for "Main"
            // this gives logs\Main.log.
            string filename = Thread.CurrentThread.Name.Replace(@"\", @"-").Replace(@"/", @"-") + ".log";
            // The writer appends, so earlier runs stay in the file. A log file held open by a
            // second running instance or another program makes it throw, and Melsalio exits.
            StreamWriter sw;
            try
            {
                sw = new StreamWriter(path + filename, true);
            }
            catch (Exception ex)
            {
                // The splash is closed first so that the error box is not left behind it.
                done = true;
                MessageBox.Show("Error writing to log (" + path + "): " + ex.Message + ". Ensure that Melsalio is not already running, or that the file is not open in another application. Melsalio will now exit.");
                Application.Exit();
                // Application.Exit only posts the shutdown, so this return keeps the rest of the
                // load from running without a log writer.
                return;
            }
            log.sw = sw;

            // The main connection must exist and pass checkDB before any option lookup, vacuum,
            // backup or server count below.
            db.getDBConnection();
            db.checkDB();
            if (getBoolValue("vacuum_enabled"))
            {
                // Here it is called with null; the loop below calls it again with each server
                // connection.
                db.vacuumDatabase(null);

            }
            if (getBoolValue("backups_enabled"))
            {
                // Only the "Startup" interval runs a backup at load; every other value falls
                // through without action here.
                switch (db.getGlobalOption("backup_interval"))
                {
                    case "Startup":
                        runBackup();
                        break;
                    default:
                        break;
                }
            }

            int serverCount = db.getServers(0).Rows.Count;
            // The array is one longer than the server count so that slots can start at 1; for 3
            // servers the length is 4, slots 1 to 3 are filled and slot 0 stays null.
            serverCon = new SQLiteConnection[serverCount + 1];
            
            int j = 1;
            // The foreach only counts iterations: for a length of 4 it runs four times, fills
            // slots 1 to 3 and skips the last pass through the j guard.
            foreach (SQLiteConnection con in serverCon)
            {
                if (j < serverCon.Length)
                {

                    serverCon[j] = db.getServerDBConnection(j, true);
                    if (getBoolValue("vacuum_enabled"))
                    {
                        db.vacuumDatabase(serverCon[j]);
                    }
                    j++;
                }

            }

            commandCreator = new cmdCreator();
            commandCreator.cmd_log = log;
            // This is the first write through the new StreamWriter. If it fails, the message then
            // exits the application.
            try
            {
                log.writeEntry(5, "Starting Form Initilization");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing to log (" + path + "): " + ex.Message + ". Ensure that Melsalio is not already running, or that the file is not open in another application. Melsalio will now exit.");
                Application.Exit();
            }
            // From here commandCreator shares this form's db object, so command and database calls
            // use the same connection.
            commandCreator.db = db;

            // Both handlers are detached while the dropdown and tabs are built, so filling
            // cboServers or switching tabs does not run selection code early; they are attached
            // again once the tabs are set.
            cboServers.SelectedIndexChanged -= new System.EventHandler(this.cboServers_SelectedIndexChanged);
            this.tcMain.SelectedIndexChanged -= new System.EventHandler(this.getTabResults);


            buildServerDropdown();

            checkForSQLUpdates();

            // The null test skips slot 0, so checkServerDatabase runs once for each opened server
            // connection.
            foreach (SQLiteConnection con in serverCon)
            {
                if (con != null)
                {
                    checkServerDatabase(con);
                }

            }
            checkForUpdates();
            checkForSQLErrors();
            Text = "Melsalio 2 Beta (" + Application.ProductVersion + ")";

            #endregion

            // The splash closes here, before the form is shown, and the API thread starts after
            // that.
            done = true;

            // The option is in minutes: "5" gives 5 × 60000 = 300000 ms, the same interval stored
            // as the default when the option is empty.
            string refreshTime = db.getGlobalOption("update_freq");
            if (refreshTime != string.Empty)
            {
                tmrUpdateCheck.Interval = Convert.ToInt32(refreshTime) * 60000;
            }
            else
            {
                db.updateGlobalOption("update_freq", "5");
                tmrUpdateCheck.Interval = 300000;
            }

            Show();
            startAPIThread();


            // With no servers only the getting-started tab is shown and the services button is
            // disabled; otherwise the overview tab is shown and the live timer starts.
            int serverCountFinal = db.getServers(0).Rows.Count;
            if (serverCountFinal == 0)
            {
                hideAllTabsExcept(tabStarted);
                cmdServices.Enabled = false;
            }
            else
            {
                hideAllTabsExcept(tabOverview);
                tmrLive.Enabled = true;
            }
            cboServers.SelectedIndexChanged += new System.EventHandler(this.cboServers_SelectedIndexChanged);
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.getTabResults);

            // This runs after the handlers are attached again and the form is visible.
            if (getBoolValue("auto_start") || startServices)
            {
                startAllServers();
            }

        }


        private void showTabs()
        {
            // Pages missing from tcMain are appended in this list's order, so the final tab order
            // depends on which pages were already present.
            TabPage[] tabs =
            {
                tabOverview,
                tabServer,
                tabLogs,
                tabRestrictions,
                tabMap,
                tabMsgRotation,
                tabRules,
                tabGroups,
                tabCommands,
                tabBanList,
                tabConsole,
                tabStarted
            };

            foreach (TabPage t in tabs)
            {
                if (!tcMain.TabPages.Contains(t))
                {
                    tcMain.TabPages.Add(t);
                }

            }
            // pages becomes this list, so the next hideAllTabsExcept call works over all twelve
            // pages.
            pages = tabs;

            tcMain.TabPages.Remove(tabStarted);
        }

        private void hideAllTabsExcept(TabPage showTab)
        {
            // pages includes tabStarted and every other page, so after this loop tcMain holds only
            // showTab, added if it was absent; a page not in pages is left alone.
            foreach (TabPage t in pages)
            {

                if (t == showTab)
                {
                    if (!tcMain.TabPages.Contains(showTab))
                    {
                        tcMain.TabPages.Add(t);
                    }
                }
                else
                {

                    if (tcMain.TabPages.Contains(t))
                    {
                        tcMain.TabPages.Remove(t);
                    }

                }
            }
            // Mono leaves a page hidden when removing the others moves it to the selected index.
            showTab.Show();
        }

        /// <summary>
        /// Clearing running and closing the listener lets the listen loop end, so Join does not
        /// wait forever on a blocked accept.
        /// </summary>
        private void closeAPIThread()
        {
            try
            {
                apiClass.running = false;
                apiClass.listener.Close();
                apiThread.Join();

            }
            catch (Exception)
            {

            }
        }


        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tray icon is disposed so it does not stay in the notification area after exit,
            // and the log is flushed and closed before the form is disposed.
            melsalioIcon.Dispose();
            log.closeLogging();
            Dispose();
        }


        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                int toTray = 0;
                try
                {
                    // A missing or non-numeric option throws here, and the catch treats it as 0,
                    // which leaves the window in the taskbar.
                    toTray = Convert.ToInt32(db.getGlobalOption("minimize_to_tray"));
                }
                catch
                {
                    toTray = 0;
                }

                if (toTray == 1)
                {
                    melsalioIcon.Visible = true;
                    melsalioIcon.ShowBalloonTip(1000);
                    // The window leaves the taskbar and the tray icon shows;
                    // showToolStripMenuItem_Click undoes both steps.
                    this.ShowInTaskbar = false;
                }
            }
        }


        #region Resize Controls Logic

        private void resizeFormControls()
        {
            // Sizes use fixed pixel margins from the form; for a 1000 × 700 form, tcMain becomes
            // 984 × 469.
            tcMain.Height = this.Height - 231;
            tcMain.Width = this.Width - 16;

            #region Overview Controls

            groupBox1.Height = this.Height - 32;
            groupBox1.Width = this.Width - 32;

            grpConsoleOutput.Height = this.Height - 32;
            grpConsoleOutput.Width = this.Width - 32;

            dgvActivePlayers1.Width = groupBox1.Width - 12;
            dgvActivePlayers1.Height = groupBox1.Height - 25;
            #endregion

            #region Restrictions Controls
            // The inner tab controls of the restrictions, logs and commands tabs follow tcMain
            // with the same 32 and 19 pixel margins.
            tcRestrictions.Height = tcMain.Height - 32;
            tcRestrictions.Width = tcMain.Width - 19;
            #endregion

            #region Logs Controls
            tcLogs.Height = tcMain.Height - 32;
            tcLogs.Width = tcMain.Width - 19;

            #region Commands Controls
            tcCommands.Height = tcMain.Height - 32;
            tcCommands.Width = tcMain.Width - 19;

            #endregion

            dgvPlayerLog.Height = tcLogs.Height - 60;
            dgvPlayerLog.Width = tcLogs.Width;
            // The clear and reset buttons are right-aligned to their grids by subtracting the
            // button width from the grid width.
            cmdClearPlayers.Left = dgvPlayerLog.Width - cmdClearPlayers.Width;

            dgvActions.Height = tcLogs.Height - 60;
            dgvActions.Width = tcLogs.Width;
            cmdResetActions.Left = dgvActions.Width - cmdResetActions.Width;

            dgvReports.Height = tcLogs.Height - 60;
            dgvReports.Width = tcLogs.Width;
            cmdClearReports.Left = dgvPlayerLog.Width - cmdClearReports.Width;

            rtbChatLog.Width = tcLogs.Width - 113;
            // The chat log leaves 113 pixels at its right; the refresh, auto-scroll and show-full
            // controls go 4 pixels past its right edge, and the reports button sits 4 pixels left
            // of show-full.
            cmdRefreshChatLog.Left = rtbChatLog.Left + rtbChatLog.Width + 4;
            chkAutoScroll.Left = cmdRefreshChatLog.Left;
            cmdShowFull.Left = cmdRefreshChatLog.Left;
            cmdChatReports.Left = cmdShowFull.Left - 4 - cmdChatReports.Width;
            rtbChatLog.Height = tabOverview.Height - 67;

            // The say box, its buttons and its label are set 18 pixels below the bottom of the
            // chat log, so they follow its height.
            txtSay.Top = tabOverview.Top + rtbChatLog.Height + 18;
            cmdShowFull.Top = tabOverview.Top + rtbChatLog.Height + 18;
            cmdChatReports.Top = tabOverview.Top + rtbChatLog.Height + 18;
            cmdSay.Top = tabOverview.Top + rtbChatLog.Height + 18;
            label1.Top = tabOverview.Top + rtbChatLog.Height + 18;
            #endregion

            #region Main Form Controls

            pboNFOReferral.Left = mnuMain.Width - pboNFOReferral.Width;

            pnlBackFlow.Width = mnuMain.Width;
            pnlBackFlow.Left = mnuMain.Left;

            lnkUpdate.Left = pnlBackFlow.Width - 195;
            lnkWebsite.Left = pnlBackFlow.Width - 233;
            lnkUpdate.Left = pnlBackFlow.Width - 195;

            // The banner is raised first and the chosen link after it, so the link ends up drawn
            // above the banner.
            pboBanner.BringToFront();

            if (updateAvailable)
            {
                lnkUpdate.BringToFront();
            }
            else
            {
                lnkWebsite.BringToFront();
            }
            #endregion

            #region bans tab controls


            dgvBannedUsers.Height = tabOverview.Height - 37;

            #endregion
        }

        #endregion


        #region Menu Option Logic

        private void tsmiWarn_Click(object sender, EventArgs e)
        {
            // The action needs exactly one selected row; with none or several selected, nothing
            // happens.
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {
                // The first three cells are used as the slot value sent to commands, the name
                // shown in prompts and the GUID used for bans and stats.
                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                string reason = "Abusing RALTERO Member";
                // InputBox edits reason through the ref parameter, so a changed reason is what
                // gets sent, and only when the user clicks OK.
                if (InputBox("Warn User", "What would you like to warn this player for? (" + Results[1] + ")", ref reason) == DialogResult.OK)
                {
                    log.writeEntry(5, "Warn From GUI Triggered");
                    commandCreator.warnUser(Results[0], reason, serverID, "0", "");
                }
            }
        }

        private void tsmiKick_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {

                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                string reason = "Abusing RALTERO Member";
                if (InputBox("Kick User", "Why are you kicking this player? (" + Results[1] + ")", ref reason) == DialogResult.OK)
                {
                    log.writeEntry(5, "Kick From GUI Triggered");
                    // Server types 1 and 4 pass true as kickUser's flag and every other type
                    // passes false; the ban handler makes the same choice.
                    if (serverType == 1 || serverType == 4)
                    {
                        commandCreator.kickUser(Results[0], reason, Convert.ToString(serverID), true, Results[1], "0");
                    }
                    else
                    {
                        commandCreator.kickUser(Results[0], reason, Convert.ToString(serverID), false, Results[1], "0");
                    }
                }
            }

        }

        private void tsmiTempBan_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {

                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                string reason = "Hacking";
                if (InputBox("TempBan User", "Why are you Temp-Banning this player? (" + Results[1] + ")", ref reason) == DialogResult.OK)
                {
                    log.writeEntry(5, "Temp Ban From GUI Triggered");
                    // The temporary ban goes only through commandCreator; unlike the permanent ban
                    // below, nothing is written through db here.
                    commandCreator.tempbanUser(Results[0], reason, serverID, "0");
                }
            }
        }

        private void tsmiBan_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {

                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                string reason = "Hacking";
                if (InputBox("Ban User", "Why are you banning this player? (" + Results[1] + ")", ref reason) == DialogResult.OK)
                {
                    log.writeEntry(5, "Ban From GUI Triggered");
                    // The ban is stored by GUID before the kick is sent, so the player is on the
                    // ban list when removed from the server.
                    db.banUser(Results[2], reason, serverID, "0");
                    if (serverType == 1 || serverType == 4)
                    {
                        commandCreator.kickUser(Results[0], reason, Convert.ToString(serverID), true, Results[1], "0");
                    }
                    else
                    {
                        commandCreator.kickUser(Results[0], reason, Convert.ToString(serverID), false, Results[1], "0");
                    }
                }
            }
        }

        private void tsmiStats_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {
                log.writeEntry(5, "Stats From GUI Triggered");
                
                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                log.writeEntry(5, "Showing Player Screen");
                frmPlayerManager statsForm = new frmPlayerManager();
                statsForm.DataAccess = db;
                // The form gets a reference to the current connection array; if server management
                // later builds a new array, this form keeps the old one.
                statsForm.serverCon = serverCon;
                statsForm.Location = this.Location;
                statsForm.serverID = serverID;
                statsForm.guid = Results[2];

                statsForm.Show();
            }
        }

        private void startAPIThread()
        {
            if (getBoolValue("api_enabled"))
            {
                if (HttpListener.IsSupported)
                {


                    apiClass = new apiListener();
                    db.getAPIDBConnection(false);
                    apiClass.running = true;
                    // An empty api_port gives port 4502; a non-numeric value makes Convert.ToInt32
                    // throw.
                    if (db.getGlobalOption("api_port") == String.Empty)
                    {
                        apiClass.listenerPort = 4502;
                    }
                    else
                    {
                        apiClass.listenerPort = Convert.ToInt32(db.getGlobalOption("api_port"));
                    }
                    apiThread = new Thread(apiClass.listen);
                    apiThread.Name = "API Listener";
                    // As a background thread, the listener does not keep the process alive after
                    // the main window closes.
                    apiThread.IsBackground = true;
                    apiThread.Start();


                    lblAPIStatus.Text = "API Thread is Running on Port " + apiClass.listenerPort.ToString() + " - Double Click to stop.";
                }
                else
                {
                    MessageBox.Show("At least Windows XP SP2 or Server 2003 is required to use the HttpListener class. API cannot be used on this machine!");
                    lblAPIStatus.Text = "API Thread is not running! - Double Click to start.";
                }

            }
            else
            {
                lblAPIStatus.Text = "API Thread is not running! - Double Click to start.";
            }
        }

        private void lnkRestart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This restarts the live-refresh timer and blanks the link text, which hides the link
            // until something sets it again.
            tmrLive.Enabled = true;
            lnkRestart.Text = "";
        }

        private void tsmiCopyContents_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {
                try
                {
                    // Cells 1, 2 and 4 are labelled as name, GUID and IP address; a null cell
                    // value throws and is reported through the message box below.
                    Clipboard.SetText("Name: " + dgvActivePlayers1.SelectedRows[0].Cells[1].Value.ToString() + Environment.NewLine +
                                        "GUID: " + dgvActivePlayers1.SelectedRows[0].Cells[2].Value.ToString() + Environment.NewLine +
                                        "IP Address: " + dgvActivePlayers1.SelectedRows[0].Cells[4].Value.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to copy contentas to the clipboard. Are you running Melsalio as admin? Error:" + ex.Message, "Clipboard Error", MessageBoxButtons.YesNo);
                }
            }

        }

        private void serverManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection is saved by its text and restored at the end, because the dropdown is
            // rebuilt after the dialog.
            String selectedItem = cboServers.SelectedItem.ToString();
            cboServers.SelectedIndex = 0;
            log.writeEntry(5, "Showing Server Screen");
            frmServer servers = new frmServer();
            servers.Database = db;
            servers.Location = this.Location;

            int j = 1;
            // Slot 0 is null and skipped, so j closes slots 1 to the count; the dialog then runs
            // with no server connection held by this form.
            foreach (SQLiteConnection con in serverCon)
            {
                if (con != null)
                {
                    if (j < serverCon.Length)
                    {
                        serverCon[j].Close();
                        j++;
                    }
                }
            }

            try
            {
                // This throws when the API was never started and apiClass is null; the empty catch
                // lets server management go ahead anyway.
                apiClass.closeDatabases();
            }
            catch
            {
                
            }
            servers.ShowDialog();

            buildServerDropdown();
            try
            {
                apiClass.openDatabases();
            }
            catch
            {
                
            }
            int serverCount = db.getServers(0).Rows.Count;
            // The array is rebuilt at the new server count, so servers added or removed in the
            // dialog get a slot each by index, as at load; these new connections are not vacuumed.
            serverCon = new SQLiteConnection[serverCount + 1];

            j = 1;
            phoneHome();
            foreach (SQLiteConnection con in serverCon)
            {
                if (j < serverCon.Length)
                {
                    serverCon[j] = db.getServerDBConnection(j, true);
                    j++;
                }

            }
            int serverCountFinal = db.getServers(0).Rows.Count;
            if (serverCountFinal == 0)
            {
                hideAllTabsExcept(tabStarted);
            }
            else
            {
                hideAllTabsExcept(tabOverview);
                tmrLive.Enabled = true;
            }

            cboServers.SelectedItem = selectedItem;
        }

        private void commandCrossServerUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Showing Cross Server Administration Screen");
            frmCrossServerAdmins csa = new frmCrossServerAdmins();
            csa.Access = db;
            csa.Location = this.Location;

            csa.ShowDialog();
        }

        #endregion


        /// <summary>
        /// Single process for handling random events among the restriction tabs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void processListBoxClick(object sender, ItemCheckEventArgs e)
        {
            log.writeEntry(5, "Banned Item Changed");
            // Every lstItems box in grpBoxes shares this handler, so the loop looks for the one
            // with a selection, which is the box the user clicked.
            foreach (Control c in grpBoxes.Controls)
            {

                if (c.Name.Contains("lstItems"))
                {

                    CheckedListBox curr = (CheckedListBox)c;
                    // Checks set by code while no item is selected are skipped, so filling the
                    // lists does not write to the ban list; ClearSelected below restores that
                    // state after each click.
                    if (curr.SelectedIndex != -1)
                    {

                        if (e.NewValue == CheckState.Checked)
                        {
                            // ItemCheck fires before the state changes, so CheckedItems does not
                            // yet count this item; with 5 items and 4 checked, checking the fifth
                            // gives 5 == 4 + 1 and ticks the check-all box.
                            if (curr.Items.Count == curr.CheckedItems.Count + 1)
                            {
                                foreach (Control check in grpBoxes.Controls)
                                {
                                    // A list box is paired with its check-all box by the suffix
                                    // after "lstItems", for example lstItems3 with chkItems3.
                                    if (check.Name == "chkItems" + curr.Name.Substring(8))
                                    {
                                        CheckBox chk = (CheckBox)check;

                                        #region event time out

                                        // Both handlers are detached while the check-all box is
                                        // set, so processCheckAll does not run and re-check every
                                        // item in this list.
                                        curr.ItemCheck -= new ItemCheckEventHandler(processListBoxClick);
                                        chk.CheckedChanged -= new EventHandler(processCheckAll);
                                        chk.Checked = true;
                                        curr.ItemCheck += new ItemCheckEventHandler(processListBoxClick);
                                        chk.CheckedChanged += new EventHandler(processCheckAll);
                                        #endregion
                                    }

                                }

                            }

                            // Any change by hand clears the preset checks before the item is added
                            // to the ban list by its displayed text.
                            clearPresetChecks();
                            db.addItemToBanList(curr.Items[e.Index].ToString(), this.serverType, null);
                            
                        }
                        else
                        {

                            clearPresetChecks();
                            db.RemoveItemFromBanList(curr.Items[e.Index].ToString());

                            // Unchecking any single item always clears the paired check-all box,
                            // since the list is then no longer complete.
                            foreach (Control check in grpBoxes.Controls)
                            {
                                if (check.Name == "chkItems" + curr.Name.Substring(8))
                                {
                                    CheckBox chk = (CheckBox)check;

                                    #region event time out

                                    curr.ItemCheck -= new ItemCheckEventHandler(processListBoxClick);
                                    chk.CheckedChanged -= new EventHandler(processCheckAll);
                                    chk.Checked = false;
                                    curr.ItemCheck += new ItemCheckEventHandler(processListBoxClick);
                                    chk.CheckedChanged += new EventHandler(processCheckAll);



                                    #endregion
                                }
                            }
                        }
                    }
                    curr.ClearSelected();
                }
            }
        }

        private void importPlayerListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Showing Import DB Screen");
            // The GUID file is created before the import dialog opens, and the dropdown is rebuilt
            // after it closes so it shows changes made there.
            createGUIDFile();
            frmImportDB importForm = new frmImportDB();
            importForm.db = db;
            importForm.ShowDialog();
            buildServerDropdown();
        }

        private void cmdAddMessage_Click(object sender, EventArgs e)
        {
            if (txtMessageEntry.TextLength > 0)
            {
                if (serverID != 0)
                {
                    log.writeEntry(5, "Adding a Message To Server");
                    // The list is reloaded and the input cleared only after the message is stored,
                    // so the combo box shows what the database holds.
                    db.addMessage(txtMessageEntry.Text, null);
                    updateMessageRotation();
                    txtMessageEntry.Text = "";
                }
                else
                {
                    MessageBox.Show("Please Select a Server For This Message", "Error");
                }
            }
            else
            {
                MessageBox.Show("Message Cannot Be Empty", "Error");
            }
        }
        
        private void cmdRemoveMessages_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                DialogResult response = MessageBox.Show("Are you sure you want to delete all messages from this server? This cannot be undone!", "Delete All Messages", MessageBoxButtons.YesNo);
                if (response == DialogResult.Yes)
                {
                    

                    db.deleteAllMessages();


                }
                // The list is reloaded whether or not the user confirmed the deletion.
                updateMessageRotation();
            }
        }


        private void cmdAddRule_Click(object sender, EventArgs e)
        {
            if (txtRuleText.TextLength > 0)
            {
                if (serverID != 0)
                {
                    log.writeEntry(5, "Adding Rule");
                    db.addRule(txtRuleText.Text, null);
                    updateRulesTab();
                    txtRuleText.Text = "";
                }
                else
                {
                    MessageBox.Show("Please Select a Server For This Rule", "Error");
                }
            }
            else
            {
                MessageBox.Show("Rule Cannot Be Empty", "Error");
            }
        }

        private void cmdRemoveRule_Click(object sender, EventArgs e)
        {
            if (cboRules.SelectedIndex != -1)
            {
                // The rule is deleted by the selected entry's displayed text.
                db.deleteRule(cboRules.SelectedItem.ToString(), null);
                cboRules.SelectedText = "";
                updateRulesTab();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void refreshActionLog()
        {
            if (serverID != 0)
            {
                DataTable results = db.getActions();
                dgvActions.DataSource = results;
                // The fixed widths assume the action table has at least four columns.
                dgvActions.Columns[0].Width = 30;
                dgvActions.Columns[1].Width = 315;
                dgvActions.Columns[2].Width = 35;
                dgvActions.Columns[3].Width = 135;
            }
        }

        private void tsmiPM_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {

                string[] Results = getStringFromSelectedDataGridViewRow(dgvActivePlayers1.SelectedRows[0]);
                string message = "You are being watched!";

                if (InputBox("PM User", "What message would you like to send to " + Results[1], ref message) == DialogResult.OK)
                {
                    log.writeEntry(5, "PM From GUI Triggered");
                    // The message goes out only when the user clicks OK, and only for a single
                    // selected row.
                    commandCreator.pmUser(Results[0], message, Convert.ToString(serverID), "0");
                }
            }
        }


        void processCmdListBoxClick(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox curr = (CheckedListBox)sender;
            // Only a check made by a user click, which leaves an item selected, changes the role;
            // code that sets checks with nothing selected causes no database writes.
            if (curr.SelectedIndex != -1)
            {

                // NewValue is the state after the click, since ItemCheck fires before the change.
                if (e.NewValue == CheckState.Checked)
                {
                    db.addCommandToRole(curr.Items[e.Index].ToString(), activeRole, serverID.ToString());
                }
                else
                {
                    db.removeCommandFromRole(curr.Items[e.Index].ToString(), activeRole, serverID.ToString());

                }

            }

            // Clearing the selection makes the next check set by code fall outside the test above.
            curr.ClearSelected();
        }

        void processCustomCmdListBoxClick(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox curr = (CheckedListBox)sender;
            if (curr.SelectedIndex != -1)
            {

                if (e.NewValue == CheckState.Checked)
                {
                    db.addCustomCommandToRole(curr.Items[e.Index].ToString(), activeRole, serverID.ToString());
                }
                else
                {
                    db.removeCustomCommandFromRole(curr.Items[e.Index].ToString(), activeRole, serverID.ToString());

                }

            }

            curr.ClearSelected();
        }

        /// <summary>
        /// This bans from the player log, or the group users grid, by the GUID column only. It sends no kick.
        /// </summary>
        private void banUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string reason = "Hacking";
            // On the groups tab the group-users grid is used, and on every other tab the player
            // log; both need columns named username and guid.
            DataGridView grid = tcMain.SelectedTab == tabGroups ? dgvGroupUsers : dgvPlayerLog;
            if (grid.SelectedRows.Count == 1)
            {
                if (InputBox("Ban User", "Why are you banning this player? (" + grid.SelectedRows[0].Cells["username"].Value.ToString() + ")", ref reason) == DialogResult.OK)
                {
                    log.writeEntry(5, "Ban From GUI Triggered");
                    db.banUser(grid.SelectedRows[0].Cells["guid"].Value.ToString(), reason, serverID, "0");
                }
            }
        }

        private void cmdSaveWelcomeMessages_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                db.updateServerOption("welcome_message", txtWelcome.Text);
                db.updateServerOption("welcome_back_message", txtWelcomeBack.Text);

                // Each checkbox is stored as "1" when ticked and "0" otherwise.
                int checkBox = 0;
                if (chkRankMessage.Checked)
                {
                    checkBox = 1;
                }
                db.updateServerOption("show_rank_message", checkBox.ToString());

                checkBox = 0;
                if (chkPTMessage.Checked)
                {
                    checkBox = 1;
                }
                db.updateServerOption("show_playtime_message", checkBox.ToString());

                checkBox = 0;
                if (chkPCMessage.Checked)
                {
                    checkBox = 1;
                }
                db.updateServerOption("show_playcount_message", checkBox.ToString());


            }
        }

        private void cmdRefreshBan_Click(object sender, EventArgs e)
        {
            updateBanList();
        }

        private void chkEnableCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                if (chkEnableCustom.Checked)
                {
                    cmdActivateRotation.Enabled = false;
                    if (lstCustomPlaylist.Items.Count != 0)
                    {
                        int index = 1;
                        // The index is stored as 1 and read back; if the read-back value cannot be
                        // converted, the option is stored as 0 and 0 is used.
                        db.updateServerOption("auto_playlist_enabled", "1");
                        db.updateServerOption("auto_playlist_current_index", "1");
                        try
                        {
                            index = Convert.ToInt32(db.getServerOption("auto_playlist_current_index"));
                        }
                        catch (Exception)
                        {
                            db.updateServerOption("auto_playlist_current_index", "0");
                            index = 0;
                        }

                        String row = db.getCustomPlaylistEntry(index.ToString());
                        StringBuilder maps = new StringBuilder(db.getAllMapExclusionList("0,1,2,3"));
                        // Commands are sent only when both the exclusion list and the playlist
                        // entry are non-empty; otherwise the options stay saved as enabled and
                        // nothing is sent.
                        if (maps.Length > 0 && row.Length > 0)
                        {
                            // The entry is comma-separated: its first field is removed from the
                            // exclusion list and its second is sent as the playlist.
                            maps.Replace(row.Split(new char[] { ',' })[0], string.Empty);
                            // Each "mp_" gets a space in front, so run-together names split apart;
                            // for example "mp_xmp_y" becomes "mp_x mp_y" after the Trim below.
                            maps.Replace("mp_", " mp_");
                            // Map packs 2, 3 and 4 are activated before the playlist and exclusion
                            // list are set, and the playlist is enabled last.
                            commandCreator.activateMapPack(serverID.ToString(), "2");
                            commandCreator.activateMapPack(serverID.ToString(), "3");
                            commandCreator.activateMapPack(serverID.ToString(), "4");
                            commandCreator.setPlayList(serverID.ToString(), row.Split(new char[] { ',' })[1]);
                            commandCreator.setMapExclusionList(serverID.ToString(), maps.ToString().Trim());
                            commandCreator.enablePlaylist(serverID.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("No maps in rotation. Cannot be enabled!");
                        // Unchecking here runs this handler again through its else branch, which
                        // re-enables the rotation button and stores auto_playlist_enabled as 0.
                        chkEnableCustom.Checked = false;
                    }
                }
                else
                {
                    cmdActivateRotation.Enabled = true;
                    db.updateServerOption("auto_playlist_enabled", "0");
                }
            }
            else
            {
                MessageBox.Show("No server selected!", "Error");
                chkEnableCustom.Checked = false;
            }

        }

        private void addAsCrossServerAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvActivePlayers1.SelectedRows.Count == 1)
            {

                // Cell 2 is the GUID; adding the same GUID twice is refused with a message.
                if (!db.isCrossServerAdmin(dgvActivePlayers1.SelectedRows[0].Cells[2].Value.ToString()))
                {
                    db.addCrossServerAdmin(dgvActivePlayers1.SelectedRows[0].Cells[2].Value.ToString(), serverID.ToString());
                }
                else
                {
                    MessageBox.Show("User is already a CSA!");
                }
            }
        }

        private void globalOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmGlobals globals = new frmGlobals();
            globals.db = db;
            globals.Location = this.Location;
            globals.ShowDialog();
            // The API is stopped and started again after the dialog, so any change to api_enabled
            // or api_port takes effect at once.
            closeAPIThread();
            startAPIThread();
        }

        private void cmdRemoveMessage_Click(object sender, EventArgs e)
        {
            if (cboMessages.SelectedIndex != -1)
            {

                db.deleteMessage(cboMessages.SelectedItem.ToString(), null);
                cboMessages.SelectedText = "";
                updateMessageRotation();
            }
        }

        private void cmdAddMapsToRotation_Click(object sender, EventArgs e)
        {
            int[] playlists = buildPlayListIDs();
            // The add goes ahead when the label shows a single playlist or when buildPlayListIDs
            // returns any ID.
            if (lblPlaylistID.Text != "None/Many Selected!" || playlists.Length != 0)
            {
                if (serverID != 0)
                {
                    foreach (int playlist in playlists)
                    {
                        // Each playlist gets its own transaction on the selected server's
                        // connection, and each checked map name is turned into its ID before being
                        // added.
                        db.beginTran(false, serverCon[serverID]);
                        foreach (String map in clbMapRotation.CheckedItems)
                        {
                            db.addMapToCustomPlayList(playlist.ToString(), db.getMapID(map).ToString());
                        }
                        db.commitTran(false, serverCon[serverID]);
                    }
                    refreshAutoPlaylist();
                }
                else
                {
                    MessageBox.Show("You haven't selected a valid server to apply this playlist item to!", "Error");
                }
            }
        }

        private void lnkUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
           runUpdater();
        }

        private void aPIManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Showing API Screen");
            frmAPIManagement apiForm = new frmAPIManagement();
            apiForm.Location = this.Location;
            apiForm.Show();
        }

        private void cmdRandomizePlaylist_Click(object sender, EventArgs e)
        {
            
            if (serverID != 0)
            {
                if (lstCustomPlaylist.Items.Count > 0)
                {
                    System.Windows.Forms.ListBox.ObjectCollection playlistItems = lstCustomPlaylist.Items;
                    Random rng = new Random();
                    int n = playlistItems.Count;
                    mapArray = new string[playlistItems.Count];
                    int i = 0;
                    // This is a Fisher–Yates shuffle: n moves from Count − 1 down to 1, and each
                    // step swaps item n with a random item k in 0..n; for 3 items, n is 2 and then
                    // 1.
                    while (n > 1)
                    {
                        n--;
                        int k = rng.Next(n + 1);
                        var value = (string)playlistItems[k];
                        playlistItems[k] = playlistItems[n];
                        playlistItems[n] = value;
                    }
                    object[] list = new object[playlistItems.Count];
                    playlistItems.CopyTo(list, 0);
                    lstCustomPlaylist.Items.Clear();
                    db.beginTran(false, null);
                    foreach (object map in list)
                    {
                        mapArray[i] = map.ToString();
                        lstCustomPlaylist.Items.Add(map.ToString());
                        // The map ID is the text after '[' with its last character removed; an
                        // entry such as "Name [12]" gives "12". An entry without '[' throws here.
                        string mapID = map.ToString().Split(new char[] { '[' })[1].Remove(map.ToString().Split(new char[] { '[' })[1].Length - 1).Trim();
                        i++;
                        // Rotation IDs are the new 1-based positions, written inside one
                        // transaction so the stored order matches the shuffled list.
                        db.updateRotationID(i.ToString(), mapID);
                    }
                    db.commitTran(false, null);
                    refreshAutoPlaylist();
                }
            }
        }

        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start with a URL opens it in the default browser; the forum and help items
            // below do the same.
            Process.Start("http://melsalio.example/changelog");
        }

        private void forumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://community.example/forum/28-melsalio-call-of-duty-rcon-tool/");
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
                Process.Start("http://community.example/forum/34-general-discussion/");
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which disposes the tray icon and closes the log.
            Close();
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
                // This undoes the tray step in frmMain_SizeChanged: it restores the window, hides
                // the tray icon and returns the window to the taskbar.
                this.WindowState = FormWindowState.Normal;
                melsalioIcon.Visible = false;
                this.ShowInTaskbar = true;
        }

        


    }
}
