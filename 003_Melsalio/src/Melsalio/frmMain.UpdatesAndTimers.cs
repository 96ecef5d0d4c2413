/*
 * Runs the form's background and bookkeeping work. It checks a remote MySQL options table for a
 * newer version and reports this install's hardware-derived id and server count to a remote users
 * table. Timers refresh live server status, the next-map text, the active player grid, backups and
 * a file-based shutdown signal. Event handlers cover drag-reordering, message previews and grid
 * options. Most handlers are gated on the shared serverID field, where 0 means no server is
 * selected. Live status comes from per-server files in the startup folder named after serverID
 * (".players", ".server_info"), and settings go through the db wrapper.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Melsalio
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Reads the 'latest_version_2' option from the remote stats database and flips the banner,
        /// update link and website link into their update or no-update order, setting
        /// updateAvailable to match. Any exception is swallowed, so a failed query leaves the UI
        /// and updateAvailable as they were. The connection is closed and disposed after the try in
        /// every case.
        /// </summary>
        private void checkForUpdates()
        {
            string connectionString = "SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD";
            MySql.Data.MySqlClient.MySqlConnection cmysql = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
            MySql.Data.MySqlClient.MySqlCommand cmd = cmysql.CreateCommand();
            try
            {
                cmd.CommandText = "SELECT option_value from melsalio_options where option_name = 'latest_version_2';";
                cmysql.Open();
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    if (Application.ProductVersion.ToString() != Reader.GetValue(0).ToString())
                    {
                        //Update is available
                        lnkWebsite.SendToBack();
                        // Brings the back panel, banner and update link above the website link so
                        // the update notice is what shows.
                        pnlBackFlow.BringToFront();
                        pboBanner.BringToFront();
                        lnkUpdate.BringToFront();
                        updateAvailable = true;
                        // Swaps in the header image without the button graphic while the update
                        // link sits on top.
                        pboBanner.Image = Melsalio.Properties.Resources.melsalio2_app_header_nobutton;
                    }
                    else
                    {
                        //No Update is available!
                        updateAvailable = false;
                        // Sends the update link and banner behind so the website link is visible
                        // again.
                        lnkUpdate.SendToBack();
                        pboBanner.SendToBack();
                        lnkWebsite.BringToFront();
                    }
                }
                
            }
            catch (Exception)
            {
            }
            // Runs whether or not the query succeeded, so the connection is never left open by
            // this method.
            if (cmysql.State == ConnectionState.Open)
            {
                cmysql.Close();
            }
            cmysql.Dispose();
        }

        /// <summary>
        /// Reports this install to the remote users table. It updates the row when the id already
        /// exists and inserts one otherwise. Each helper opens its own connection.
        /// </summary>
        private void phoneHome()
        {


            // canConnect only reflects whether building the connection object threw. Nothing is
            // opened here.
            bool canConnect;
            string failureMsg = "";
            try
            {
                string connectionString = "SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD";
                MySql.Data.MySqlClient.MySqlConnection cmysql = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
                canConnect = true;
            }
            catch (Exception ex)
            {
                canConnect = false;
                // Kept so the log entry below can say why reporting was skipped.
                failureMsg = ex.Message;
            }
            if (canConnect)
            {
                // The install id is the CPU id and disk serial joined with no separator. It is
                // used as install_guid in every query below.
                string HID = GetCPUId() + GetHDSN();
                // Because the lookup returns false on any error, a failed lookup leads to an
                // insert attempt rather than an update.
                if (isAlreadyInHomeDB(HID))
                {
                    //Record found in users database
                    updateHomeDBRecord(HID, db.getServers(0).Rows.Count);
                }
                else
                {
                    //No record found in users database
                    insertHomeDBRecord(HID, db.getServers(0).Rows.Count);
                }
            }
            else
            {
                // Logged at level 4 with the exception text from the failed constructor.
                log.writeEntry(4, "Could not rerpot stats. MySQL error: " + failureMsg);
            }
        }

        /// <summary>
        /// Looks up rows whose install_guid equals hid by filling a DataSet through a parameterised
        /// select. It closes and disposes the connection before deciding.
        /// </summary>
        private bool isAlreadyInHomeDB(string hid)
        {
            string connectionString = "SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD";
            MySql.Data.MySqlClient.MySqlConnection cmysql = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
            MySql.Data.MySqlClient.MySqlCommand cmd = cmysql.CreateCommand();
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                cmysql.Open();
                // The id is bound as the @hid parameter rather than placed in the SQL text.
                MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter("SELECT * from melsalio_users_2 where install_guid = @hid;", cmysql);
                adapter.SelectCommand.Parameters.AddWithValue("@hid", hid);
                ds.Reset();
                adapter.Fill(ds);
                // The select produces one result set, which the adapter places at Tables[0].
                dt = ds.Tables[0];
                ds.Dispose();
                adapter.Dispose();
                cmysql.Close();
                cmysql.Dispose();
                // Any match counts as registered, duplicate rows included. Zero rows or any error
                // return false, which makes phoneHome insert.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Error path: close only if Open succeeded, then dispose, so the connection is
                // released on both paths.
                if (cmysql.State == ConnectionState.Open)
                {
                    cmysql.Close();
                }
                cmysql.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Inserts a new users row for hid. The server count and product version are bound as
        /// strings, and first_checkin and last_checkin are both set from the database server's
        /// NOW(). Exceptions are swallowed, and the connection is closed and disposed after the try
        /// either way.
        /// </summary>
        private void insertHomeDBRecord(string hid, int serverCount)
        {
            string connectionString = "SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD";
            MySql.Data.MySqlClient.MySqlConnection cmysql = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
            MySql.Data.MySqlClient.MySqlCommand cmd = cmysql.CreateCommand();
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                cmysql.Open();
                // The INSERT is run through the adapter's SelectCommand, so Fill is what executes
                // it.
                MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter("INSERT INTO melsalio_users_2 (install_guid,server_count,running_version,first_checkin,last_checkin) VALUES (@hid,@serverCount,@version,NOW(),NOW());", cmysql);
                adapter.SelectCommand.Parameters.AddWithValue("@hid", hid);
                // serverCount arrives from phoneHome as the row count of db.getServers(0).
                adapter.SelectCommand.Parameters.AddWithValue("@serverCount", serverCount.ToString());
                adapter.SelectCommand.Parameters.AddWithValue("@version", Application.ProductVersion.ToString());
                ds.Reset();
                adapter.Fill(ds);
                dt = ds.Tables[0];
                ds.Dispose();
                adapter.Dispose();
                cmd = cmysql.CreateCommand();
                cmd.CommandText = "";
                cmd.ExecuteNonQuery();   
            }
            catch (Exception)
            {
                
            }
            // Reached after success or a swallowed error alike, so the connection is always
            // released here.
            if (cmysql.State == ConnectionState.Open)
            {
                cmysql.Close();
            }
            cmysql.Dispose();
        }

        /// <summary>
        /// Updates server_count, running_version and last_checkin for every row matching HID,
        /// leaving first_checkin as it was. Errors are swallowed and the connection is released
        /// after the try.
        /// </summary>
        private void updateHomeDBRecord(string HID, int serverCount)
        {
            string connectionString = "SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD";
            MySql.Data.MySqlClient.MySqlConnection cmysql = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
            MySql.Data.MySqlClient.MySqlCommand cmd = cmysql.CreateCommand();
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                cmysql.Open();
                // Parameters are added in a different order from their use in the text. MySQL
                // binds by name, so the order does not matter.
                MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter("UPDATE melsalio_users_2 SET server_count = @serverCount, last_checkin = NOW(), running_version = @version where install_guid = @hid;", cmysql);
                adapter.SelectCommand.Parameters.AddWithValue("@serverCount", serverCount.ToString());
                adapter.SelectCommand.Parameters.AddWithValue("@version", Application.ProductVersion.ToString());
                adapter.SelectCommand.Parameters.AddWithValue("@hid", HID);
                ds.Reset();
                adapter.Fill(ds);
                dt = ds.Tables[0];
                ds.Dispose();
                adapter.Dispose();
                cmd = cmysql.CreateCommand();
                cmd.CommandText = "";
                cmd.ExecuteNonQuery();   
            }
            catch (Exception)
            {
                
            }
            // Same release pattern as the insert: close if open, then dispose.
            if (cmysql.State == ConnectionState.Open)
            {
                cmysql.Close();
            }
            cmysql.Dispose();
        }

        /// <summary>
        /// Clears leftover update files, starts the updater executable with the startup folder as
        /// its argument, then disposes this form. Any exception in these steps is shown in a
        /// warning box instead.
        /// </summary>
        private void runUpdater()
        {
            try
            {
                // Both ".old" and ".upd" are looked for in the startup folder, and each is deleted
                // only if present.
                if (File.Exists(Application.StartupPath + "\\Melsalio.old"))
                {
                    File.Delete(Application.StartupPath + "\\Melsalio.old");
                }
                if (File.Exists(Application.StartupPath + "\\Melsalio.upd"))
                {
                    File.Delete(Application.StartupPath + "\\Melsalio.upd");
                }
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                proc.CreateNoWindow = false;
                proc.UseShellExecute = false;
                // GetFullPath resolves the bare file name against the process's current directory,
                // which may differ from Application.StartupPath.
                proc.FileName = Path.GetFullPath("Melsalio Updater.exe");
                proc.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // The folder is wrapped in quotes so a path containing spaces arrives as a single
                // argument, e.g. C:\Program Files\App becomes one argument rather than two.
                proc.Arguments = "\"" + Application.StartupPath + "\"";
                System.Diagnostics.Process.Start(proc);
                // Disposes the form immediately after Process.Start returns, without waiting for
                // the updater.
                Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error running the auto-update: " + ex.Message, "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the guid column of every player from db.getAllPlayers(0) to guids.guid in the
        /// startup folder as one comma-joined line, replacing any earlier file.
        /// </summary>
        private void createGUIDFile()
        {
            DataTable pdt = db.getAllPlayers(0);
            string guids = string.Empty;
            foreach (DataRow row in pdt.Rows)
            {
                // Rows whose guid is "0" are skipped. Every kept value is preceded by a comma, so
                // guids "a" and "b" produce ",a,b" with a leading comma.
                if (row.ItemArray[1].ToString() != "0")
                {
                    guids = guids  + ',' + row.ItemArray[1].ToString();
                }
            }
            // StreamWriter created from a path overwrites the file. With no players kept, the file
            // holds only a line break.
            StreamWriter writer = new StreamWriter(Application.StartupPath + "\\guids.guid");
            writer.WriteLine(guids);
            writer.Flush();
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Renumbers messages in the database to match the list's current order, starting at 1. For
        /// example, items [x, y, z] get ids "1", "2", "3". Each update is keyed by the message text
        /// itself.
        /// </summary>
        private void reOrderMessagesInDatabase()
        {
            int messageID = 1;

            //Loop to update messages in database
            foreach (string item in lstMessages.Items)
            {
                db.updateMessageID(item, messageID.ToString());
                messageID++;
            }
        }

        //Language Filter Methods

        private void updateLanguageFilterTab()
        {
            // Rebuilds the language filter tab. The import list gets every server name (column 1)
            // except the currently selected one, the word list is reloaded, and the two checkboxes
            // are set from the selected server's options.
            lstLanguageWords.Items.Clear();
            cboWordsImport.Items.Clear();
            DataTable sdt = db.getServers(0);
            if (sdt != null)
            {
                foreach (DataRow row in sdt.Rows)
                {
                    // Excludes the selected server so words cannot be imported from the server
                    // being edited.
                    if (row.ItemArray[1].ToString() != cboServers.SelectedItem.ToString())
                    {
                        cboWordsImport.Items.Add(row.ItemArray[1].ToString());
                    }
                }
            }
            string[] words = new string[db.getLanguageFilterWords(null).Length];
            // The array sized by the first call is replaced by this second call's result, so the
            // list shows whatever this call returns.
            words = db.getLanguageFilterWords(null);
            foreach (string w in words)
            {
                lstLanguageWords.Items.Add(w);
            }
            // With no server selected the two checkboxes keep their previous state.
            if (serverID != 0)
            {
                string enabled = db.getServerOption("language_filter_enabled");
                if (enabled == "1") { chkLanguageFilter.Checked = true; }
                else { chkLanguageFilter.Checked = false; }
                // Any stored value other than "1", including empty, unchecks the names option.
                chkNames.Checked = db.getServerOption("language_filter_names_enabled") == "1";
            }
        }

        /// <summary>
        /// Refills both group combos from column 0 of db.getRoles() and the rank list from column 1
        /// of db.getRolesByRank(). A null table is reported as a database error and an empty one as
        /// having no groups.
        /// </summary>
        private void updateGroupTab()
        {
            DataTable roles = db.getRoles();
            cboGroupsUsersGroups.Items.Clear();
            cboAddGroupGroups.Items.Clear();
            lstRoleRanks.Items.Clear();

            if (roles != null)
            {
                if (roles.Rows.Count > 0)
                {
                    foreach (DataRow item in roles.Rows)
                    {
                        cboGroupsUsersGroups.Items.Add(item.ItemArray[0].ToString());
                        cboAddGroupGroups.Items.Add(item.ItemArray[0].ToString());
                    }
                    // The rank list is only loaded when at least one role exists.
                    roles = db.getRolesByRank();
                    foreach (DataRow item in roles.Rows)
                    {
                        lstRoleRanks.Items.Add(item.ItemArray[1].ToString());
                    }
                }
                else
                {
                    MessageBox.Show("No groups are available.", "Add some groups");
                }
            }
            else
            {
                MessageBox.Show("Error getting groups. IF this problem persists, please submit a bug to the Melsalio forums. ", "Database Error");
            }
        }

        //Timers

        private void tmrUpdateCheck_Tick(object sender, EventArgs e)
        {
            // Stops the timer while the interval is reread and the check runs, then restarts it,
            // so a changed "update_freq" applies from this tick on.
            tmrUpdateCheck.Enabled = false;

            string frequency = db.getGlobalOption("update_freq");
            if (frequency != string.Empty)
            {
                // The option holds minutes: "10" becomes 10 × 60000 = 600000 ms.
                tmrUpdateCheck.Interval = Convert.ToInt32(frequency) * 60000;
            }
            else //Default to 5
            {
                // An empty option is written back as "5" so the next tick finds a value.
                db.updateGlobalOption("update_freq", "5");
                tmrUpdateCheck.Interval = 5 * 60000; //mins to millisecs
            }
            checkForUpdates(); //Check for updates at given interval
            tmrUpdateCheck.Enabled = true;
        }

        /// <summary>
        /// Accepts anything Double.TryParse parses with the current culture, so "1.5" and "-3" both
        /// count as numeric, while "" and "abc" do not.
        /// </summary>
        public bool isNumeric(string value)
        {
            Double result;
            bool success = Double.TryParse(value, out result);
            if (success) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Periodic refresh for the selected server. It updates thread status, then server info
        /// unless the services label contains "Not". On the map tab it also refreshes the next-map
        /// text, and on the overview tab it rebuilds the active player grid from the server's
        /// ".players" file.
        /// </summary>
        private void tmrLive_Tick(object sender, EventArgs e)
        { 
            if (serverID != 0) //Is a server selected?
            {
                updateThreadStatus();
                // updateServerInfo is skipped whenever the label text contains "Not".
                if (!lblServices.Text.Contains("Not"))
                {
                    updateServerInfo();
                }
                //Update next map if on that tab.
                if (tcMain.SelectedTab == tabMap)
                {
                    //Get the next map
                    string nextMap = string.Empty; 
                    // Only the custom rotation has a computable next entry. Otherwise a fixed
                    // default-list message is shown.
                    if (db.getServerOption("auto_playlist_enabled") == "1")
                    {
                        string index = db.getServerOption("auto_playlist_current_index");
                        int next;
                        if (isNumeric(index))
                        {
                            // The stored index is one past the entry wanted here: "4" gives next =
                            // 3, and "1" or "0" gives 0 or -1, which lead to the "just started"
                            // message below.
                            next = Convert.ToInt32(index) - 1;
                        }
                        else
                        {
                            // A non-numeric stored index falls back to entry 1.
                            next = 1;
                        }
                        if (next > 0)
                        {
                            // An empty result means next ran past the end of the playlist, so it
                            // wraps to entry 1.
                            string item = db.getCustomPlaylistEntry(next.ToString());
                            if (item == string.Empty)
                            {
                                //Reset for next loop
                                next = 1;
                                item = db.getCustomPlaylistEntry(next.ToString());

                            }
                            try
                            {
                                // Playlist entries have the form "map,options". The options part
                                // is the key for the game mode, game type and player count
                                // lookups.
                                string mapName = item.Split(',')[0];
                                string pOptions = item.Split(',')[1];
                                string gamemode = db.getPlaylistGameMode(pOptions);
                                string gametype = db.getPlaylistGameType(pOptions);
                                string players = db.getPlaylistManCount(pOptions);
                                mapName = db.getMapDisplayName(mapName);
                                // Builds text such as "3.) <players> man <mode> <type> on <map
                                // display name>", using next as the displayed position.
                                nextMap = next + ".) " + players +" man " + gamemode + " " + gametype + " on " + mapName;
                            }
                            catch (Exception)
                            {
                                // An entry without a comma or a failed lookup leaves nextMap
                                // empty, so the text box is cleared.
                                log.writeEntry(3, "Error getting next map!");
                            }
                        }
                        else
                        {
                            nextMap = "Rotation just started. Current map is not in map rotataion!";
                        }
                    }
                    else //Default list is enabled
                    {
                        nextMap = "Default list in use. Next is default!";
                    }
                    txtCurrentMap.Text = nextMap;
                }
                if (tcMain.SelectedTab == tabOverview)
                {
                    // The timer is stopped while the file is parsed and restarted in finally, so a
                    // failure here cannot leave the live refresh switched off.
                    groupBox1.Text = "Active Player List";
                    //do player outputs
                    tmrLive.Enabled = false;

                    try
                    {
                        DataTable pdt = new DataTable();
                        pdt.Columns.Add("Slot");
                        pdt.Columns.Add("Name");
                        pdt.Columns.Add("GUID");
                        pdt.Columns.Add("Score");
                        pdt.Columns.Add("IP");
                        pdt.Columns.Add("Ping");
                        // Slot is typed as Int32 so the grid sorts it numerically. A slot value
                        // that does not convert throws, and the catch leaves the grid unchanged.
                        pdt.Columns[0].DataType = Type.GetType("System.Int32");

                        // Every new grid row gets the player actions menu.
                        dgvActivePlayers1.RowTemplate.ContextMenuStrip = mnuPlayerActions;

                        StreamReader ply;
                        // Reads the players file named after serverID, e.g. "3.players" for server
                        // 3.
                        ply = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".players");
                        string plylist = ply.ReadToEnd();
                        ply.Dispose();
                        // Split on '\n' only, so a '\r' can remain at the end of a line.
                        string[] rowFields = plylist.Split('\n');
                        foreach (string dataRow in rowFields)
                        {
                            //Filter out rows we don't need to see (ZMBI bots, rcon output, record headers, blank lines)
                            if (dataRow.Trim() != "" && !dataRow.Contains(" ZMBI ") && !dataRow.Contains("qport") && !dataRow.Contains("lastmsg") && !dataRow.Contains("????")
                                && !dataRow.Contains("print") && !dataRow.Contains("--- ----- ----") && !dataRow.Contains("map: ") && !dataRow.Contains("democlient^7") && dataRow.Length > 5)
                            {
                                // rowValues is a form field. Its element 5 is the slot, and
                                // elements 0–4 map in order to Name, GUID, Score, IP and Ping.
                                rowValues = processTeamStatusRow(dataRow);
                                string[] gridRow = { rowValues[5], rowValues[0], rowValues[1], rowValues[2], rowValues[3], rowValues[4] };
                                pdt.Rows.Add(gridRow);
                            }
                        }
                        // Binding a fresh table replaces the whole grid each tick rather than
                        // merging rows.
                        dgvActivePlayers1.DataSource = pdt;
                        dgvActivePlayers1.Refresh();
                    }
                    catch (Exception)
                    {
                        //do nothing
                    }
                    finally
                    {
                        //restart and return back to normal
                        tmrLive.Enabled = true;
                    }


                }
            }
        }

        private void tmrKillCheck_Tick(object sender, EventArgs e)
        {
            // The presence of killnow.kill in the startup folder is a shutdown signal. The file is
            // deleted, with any failure ignored, and the form is then disposed either way.
            if (File.Exists(Application.StartupPath + "\\killnow.kill"))
            {
                try
                {
                    File.Delete(Application.StartupPath + "\\killnow.kill");
                }
                catch (Exception) { }
                Dispose();
            }
        }

        private void tmrChatLog_Tick(object sender, EventArgs e)
        {
            // Refreshes the chat log on every tick, passing true.
            updateChatLog(true);
        }

        private void tmrHome_Tick(object sender, EventArgs e)
        {
            // Reports this install's stats on every tick of this timer.
            phoneHome();
        }

        private void tmrDBBackup_Tick(object sender, EventArgs e)
        {
            // Runs a backup when backups are enabled and the chosen interval has passed since the
            // last write time of backups\time.txt, or straight away if that file does not exist.
            if (getBoolValue("backups_enabled")) //is backup enabled?
            {
                if (File.Exists(Application.StartupPath + "\\backups\\time.txt"))
                {
                    //Check to see if a backup is needed
                    DateTime lastBackup = File.GetLastWriteTimeUtc(Application.StartupPath + "\\backups\\time.txt");
                    // Compared in UTC on both sides, so clock-change shifts do not distort the
                    // age.
                    TimeSpan timeSince = DateTime.UtcNow - lastBackup;

                    // Positive infinity makes the comparison below always false, so "Startup" and
                    // any unrecognised interval never trigger a backup from this timer.
                    double hours = double.PositiveInfinity; //default system never backsup

                    double totalHours = timeSince.TotalHours;

                    switch (db.getGlobalOption("backup_interval")) //simply set it to diff hours based on interval 
                    {
                        case "Startup":
                            break;
                        case "Daily":
                            // Hours per interval: 24 for daily, 168 (7 × 24) for weekly and
                            // 720 (30 × 24) for monthly.
                            hours = 24;
                            break;
                        case "Weekly":
                            hours = 168;
                            break;
                        case "Monthly":
                            hours = 720;
                            break;
                    }
                    // Strictly greater: with "Daily", 30 hours since the last backup runs one (24
                    // < 30), but exactly 24 does not.
                    if (hours < totalHours) //compare the current time since with choice time - if ok backup, not ok don't
                    {
                        runBackup();
                    }
                }
                else
                {
                    //backup has never been run, so just run it once and it'll take care of the rest :)
                    runBackup();
                }
            }
        }

        //Game Mode Methods
        private void chkEscalation_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling this mode reloads the map list.
            updateMaps();
        }

        private void chkTWL_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box stores one fixed preset ban list for the selected server, and
            // unchecking it clears the preset to "".
            if (chkTWL.Checked)
            {
                if (serverID != 0)
                {
                    // Unchecking the other preset runs its handler first. If it was checked, its
                    // unchecked branch writes "" and refreshes, and then the line below writes
                    // this preset, so this list is what ends up stored.
                    chkCEVOESL.Checked = false;
                    db.setPresetBanList(serverID.ToString(), "31,29,28,20,21,22,23,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,85,84,83,82,81,78,42,41,37,38,39,40,41,42");
                    updateBanLists();
                }
                else
                {
                    MessageBox.Show("Please select a server!");
                    // The handler is detached while the box is unchecked, so the uncheck does not
                    // run the else branch and show the message a second time.
                    this.chkTWL.CheckedChanged -= new System.EventHandler(this.chkTWL_CheckedChanged);
                    chkTWL.Checked = false;
                    this.chkTWL.CheckedChanged += new System.EventHandler(this.chkTWL_CheckedChanged);
                }
            }
            else
            {
                if (serverID != 0)
                {
                    db.setPresetBanList(serverID.ToString(), "");
                    updateBanLists();
                }
                else
                {
                    // Unchecking with no server selected changes nothing stored and only shows the
                    // message.
                    MessageBox.Show("Please select a server!");
                }
            }
        }

        private void chkCEVOESL_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the other preset handler with a longer fixed list. Checking it unchecks the
            // other preset first, whose handler clears the stored list before this one writes its
            // own.
            if (chkCEVOESL.Checked)
            {
                if (serverID != 0)
                {
                    chkTWL.Checked = false;
                    db.setPresetBanList(serverID.ToString(), "31,29,28,20,21,22,23,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,85,84,83,82,81,78,77,42,41,37,38,39,40,41,42,13,16");
                    updateBanLists();
                }
                else
                {
                    MessageBox.Show("Please select a server!");
                    // Detached so the forced uncheck does not show the message again through the
                    // else branch.
                    this.chkCEVOESL.CheckedChanged -= new System.EventHandler(this.chkCEVOESL_CheckedChanged);
                    chkCEVOESL.Checked = false;
                    this.chkCEVOESL.CheckedChanged += new System.EventHandler(this.chkCEVOESL_CheckedChanged);
                }
            }
            else
            {
                if (serverID != 0)
                {
                    db.setPresetBanList(serverID.ToString(), "");
                    updateBanLists();
                }
                else
                {
                    MessageBox.Show("Please select a server!");
                }
            }
        }

        private void chkAnnihilation_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling this mode reloads the map list.
            updateMaps();
        }
       
        private void chkFirstStrike_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling this mode reloads the map list.
            updateMaps();
        }

        /// <summary>
        /// Switches the form to the chosen server, or to no server for the placeholder entry. It
        /// sets serverID, serverType and the db wrapper's connection, then shows the matching tabs.
        /// Any exception is reported as a corrupt server cache.
        /// </summary>
        private void cboServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            log.writeEntry(5, "Updating selected serverID");
            try
            {
                // The placeholder entry is matched by its exact text.
                if (Convert.ToString(cboServers.SelectedItem) == "Select a server...")
                {
                    serverID = 0;
                    int servercount = db.getServers(0).Rows.Count;
                    // With no servers configured only the getting-started tab is shown, otherwise
                    // only the overview tab.
                    if (servercount == 0)
                    {
                        hideAllTabsExcept(tabStarted);
                    }
                    else
                    {
                        hideAllTabsExcept(tabOverview);
                    }
                    cmdServices.Enabled = false; //to prevent unecessary clicking
                    lblServices.Visible = false; //to prevent unecessary clicking
                    grpServerInfo.Visible = false;
                }
                else
                {
                    serverID = db.getServerID(Convert.ToString(cboServers.SelectedItem));
                    serverType = db.getServerType(Convert.ToString(cboServers.SelectedItem));
                    // Points the shared db wrapper at the selected server's connection. The
                    // serverCon array is indexed by server ID.
                    db.serverCon = serverCon[serverID];
                    cmdServices.Enabled = true; //to prevent unecessary clicking
                    showTabs();
                    updateThreadStatus();
                    grpServerInfo.Visible = true;
                    updateServerInfo();
                }
                doTabBasedEvents(); //Always call this last
            }
            catch (Exception ex)
            {
                MessageBox.Show("Server cache corrupt. Please restart Melsalio. If the problem persists, please submit a bug on the support forums." + ex.Message);
            }
        }

        /// <summary>
        /// Reads the server info file and fills the map, player count and game type labels. Each
        /// line is read as "key value" split on spaces. If the file is missing or unreadable, the
        /// labels keep their old text.
        /// </summary>
        private void updateServerInfo()
        {
            serverInfo = getServerInfo();
            if (serverInfo != null)
            {
                String tmpgametype = string.Empty;
                foreach (string item in serverInfo)
                {
                    if (item.Split(' ')[0] == "g_gametype")
                    {
                        // Only the game type value has its '\r' removed before matching, because
                        // it goes through the switch below.
                        tmpgametype = item.Split(' ')[1].Replace('\r', ' ').Trim();
                    }
                    else if (item.Split(' ')[0] == "mapname")
                    {
                        lblMap.Text = db.getMapDisplayName(item.Split(' ')[1]);
                    }
                    else if (item.Split(' ')[0] == "fs_game")
                    {
                    }
                    else if (item.Split(' ')[0] == "sv_maxclients")
                    {
                        //max server slots
                        lblPlayers.Text = serverCurrentPlayerCount() + "/" + item.Split(' ')[1];
                    }                
                }

                // Game type codes become display names. Both "war" and "tdm" give Team Deathmatch,
                // and any unlisted code gives Unknown, including the empty value left when no
                // g_gametype line was found.
                switch (tmpgametype)
                {
                    case "sd":
                        // The doubled ampersand shows as a single "&" in a WinForms label, which
                        // would otherwise treat it as a mnemonic marker.
                        tmpgametype = "Search && Destory";
                        break;
                    case "dm":
                        tmpgametype = "Free For All";
                        break;
                    case "dom":
                        tmpgametype = "Domination";
                        break;
                    case "koth":
                        tmpgametype = "Headquarters";
                        break;
                    case "sab":
                        tmpgametype = "Sabotage";
                        break;
                    case "war":
                        tmpgametype = "Team Deathmatch";
                        break;
                    case "tdm":
                        tmpgametype = "Team Deathmatch";
                        break;
                    case "twar":
                        tmpgametype = "Tug of War";
                        break;
                    case "sur":
                        tmpgametype = "Unkown";
                        break;
                    case "ctf":
                        tmpgametype = "Capture the Flag";
                        break;
                    case "vdm":
                        tmpgametype = "Unknown";
                        break;
                    case "vtdm":
                        tmpgametype = "Unknown";
                        break;
                    case "mini":
                        tmpgametype = "Unknown";
                        break;
                    case "shrp":
                        tmpgametype = "Sharpshooter";
                        break;
                    case "hlnd":
                        tmpgametype = "Sticks && Stones";
                        break;
                    case "oic":
                        tmpgametype = "One in the Chamber";
                        break;
                    case "gun":
                        tmpgametype = "Gun Game";
                        break;
                    default:
                        tmpgametype = "Unknown";
                        break;
                }
                lblGametype.Text = tmpgametype;
            }
        }

        /// <summary>
        /// Returns the lines of "&lt;serverID&gt;.server_info" in the startup folder split on '\n',
        /// or null when the file is missing or cannot be read.
        /// </summary>
        private string[] getServerInfo()
        {
            if (File.Exists(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".server_info"))
            {
                try
                {
                    StreamReader read;
                    read = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".server_info");
                    string infostring = read.ReadToEnd();
                    read.Dispose();
                    string[] info = infostring.Split('\n');

                    return info;
                }
                catch (Exception)
                {
                    return null;
                    //Couldn't open the file;
                }
            }
            else return null;
        }

        /// <summary>
        /// Estimates the number of connected players from the line count of the players file, less
        /// the lines that are not players. It returns 0 when the file is missing or unreadable.
        /// </summary>
        private int serverCurrentPlayerCount()
        {
            if (File.Exists(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".players"))
            {
                try
                {
                    StreamReader read;
                    read = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".players");
                    string infostring = read.ReadToEnd();
                    int ignore = 0;
                    
                    //democlient fix
                    if (infostring.Contains("democlient^7"))
                    {
                        // A demo client line is present in the file but is not a player, so one
                        // extra line is discounted.
                        ignore++;
                    }
                    read.Dispose();
                    // Splitting on both '\n' and '\r' with empty entries removed means the loop
                    // below only counts lines made entirely of spaces or tabs.
                    string[] info = infostring.Split(new Char[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string item in info)
                    {
                        if (item.Trim() == string.Empty)
                        {
                            ignore++;
                        }
                    }
                    // Server types 1–3 discount 4 header lines and type 4 discounts 5. For
                    // example, type 1 with 10 lines and no demo client gives 10 − 4 = 6 players.
                    // Any other type discounts none.
                    switch (serverType)
                    {
                        case 1:
                            ignore = ignore + 4;
                            break;
                        case 2:
                            ignore = ignore + 4;
                            break;
                        case 3:
                            ignore = ignore + 4;
                            break;
                        case 4:
                            ignore = ignore + 5;
                            break;
                    }
                    return info.Length - ignore;
                }
                catch (Exception)
                {
                    return 0;
                    //couldn't open the file
                }
            }
            else return 0;
        }


        private void lstMessages_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a move drag of the selected message, then shows its colour preview.
            if (lstMessages.SelectedItem == null) return;
            // DoDragDrop blocks until the drag ends, so the preview below runs after any drop.
            lstMessages.DoDragDrop(lstMessages.SelectedItem, DragDropEffects.Move);

            //Do preview
            if (lstMessages.SelectedIndex != -1) //prevent errors
            {
                //Convert text into output in preview.
                rtbPreview.Clear();
                // A leading '^' marks the text as starting with a colour code, which addItemToRTB
                // is told through colorFirst.
                bool colorFirst = false;
                string tmpitem = lstMessages.SelectedItem.ToString();
                //check for a caret to see if a colour code comes first
                if (tmpitem.Substring(0, 1) == "^")
                {
                    colorFirst = true;
                }

                // Splitting on '^' with empties removed turns "^1Hello ^2World" into "1Hello " and
                // "2World". Only the first piece gets firstone = true.
                string[] split = tmpitem.Split(new Char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length > 1)
                {
                    bool firstone = true;
                    foreach (string s in split)
                    {
                        addItemToRTB(s, colorFirst, firstone);
                        firstone = false;
                    }
                }
                else
                {
                    if (colorFirst)
                    {
                        // A single piece with a leading caret, e.g. "^1Hi", is passed without the
                        // caret as "1Hi".
                        addItemToRTB(tmpitem.Substring(1), colorFirst, true);
                    }
                    else
                    {
                        addItemToRTB(tmpitem, colorFirst, true);
                    }
                }
            }
        }

        private void lstMessages_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void lstMessages_DragDrop(object sender, DragEventArgs e)
        {
            // Screen coordinates from the event are converted to list coordinates to find the drop
            // row.
            Point point = lstMessages.PointToClient(new Point(e.X, e.Y));
            int index = lstMessages.IndexFromPoint(point);
            // Dropping below the last item (index -1) moves the item to the end.
            if (index < 0) index = lstMessages.Items.Count - 1;
            // The dragged item is the string passed to DoDragDrop in the MouseDown handler.
            object data = e.Data.GetData(typeof(string));

            // remove dragged item from the listBox.
            lstMessages.Items.Remove(data);

            // insert the dragged item into the listBox; it stays selected for the preview below.
            lstMessages.Items.Insert(index, data);
            // For example, with [a, b, c], dropping a onto c gives index 2: removing a leaves [b,
            // c], and inserting at 2 gives [b, c, a].
            lstMessages.SelectedIndex = index;

            //do preview
            if (lstMessages.SelectedIndex != -1) //prevent errors
            {
                //Convert text into output in preview.
                rtbPreview.Clear();
                bool colorFirst = false;
                string tmpitem = lstMessages.SelectedItem.ToString();
                //check for a caret to see if a colour code comes first
                if (tmpitem.Substring(0, 1) == "^")
                {
                    colorFirst = true;
                }

                string[] split = tmpitem.Split(new Char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length > 1)
                {
                    foreach (string s in split)
                    {
                        // Marks the first piece as first, matching the firstone flag used by the
                        // MouseDown preview.
                        addItemToRTB(s, colorFirst, ReferenceEquals(s, split[0]));
                    }
                }
                else
                {
                    // Same single-piece rule as the MouseDown preview: a leading caret is dropped
                    // before the text is passed on.
                    addItemToRTB(colorFirst ? tmpitem.Substring(1) : tmpitem, colorFirst, true);
                }
            }
        }

        /// <summary>
        /// Right-clicking a data cell selects it and attaches the ban menu only when a server is
        /// selected. Header clicks have index -1 and are ignored.
        /// </summary>
        private void dgvBannedUsers_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Convert mouse to left click
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Right)
            {
                //Select the clicked cell, because Windows does not do that automatically.
                dgvBannedUsers.CurrentCell = dgvBannedUsers.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (serverID != 0)
                {
                    dgvBannedUsers.ContextMenuStrip = mnuBan;
                }
                else
                {
                    // Clearing the menu means no context menu appears without a selected server.
                    dgvBannedUsers.ContextMenuStrip = null;
                }
            }
        }

        private void txtMessageTime_TextChanged(object sender, EventArgs e)
        {
            // Each text change stores the raw text as the selected server's message delay, so
            // every keystroke writes to the database.
            if (serverID != 0) //Avoid errors
            {
                //Update message time in database
                db.updateServerOption("message_delay", txtMessageTime.Text);
            }
        }

        /// <summary>
        /// Saves which output a command uses, read from the name of the checkbox column that
        /// changed: PM is 1, Say is 2 and None is 3. The command and the other checkboxes are read
        /// from the first selected row, not from e.RowIndex.
        /// </summary>
        private void dgvCommandOutputs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Point loc = new Point(e.ColumnIndex, e.RowIndex);
            string opt = string.Empty;
            string cmd = dgvCommandOutputs.SelectedRows[0].Cells[0].Value.ToString();
            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dgvCommandOutputs[loc.X, loc.Y];

            switch (chk.OwningColumn.Name.ToString())
            {
                case "PM":
                    opt = "1";
                    break;
                case "Say":
                    opt = "2";
                    break;
                case "None":
                    opt = "3";
                    break;
            }
            //block a disable
            if (!Convert.ToBoolean(dgvCommandOutputs.SelectedRows[0].Cells[1].Value) &&
                !Convert.ToBoolean(dgvCommandOutputs.SelectedRows[0].Cells[2].Value) &&
                    !Convert.ToBoolean(dgvCommandOutputs.SelectedRows[0].Cells[3].Value)) //always prevent disabling
            {
                opt = "1"; //send it back to PM
            }
            db.updateCommandOutput(cmd, Convert.ToInt32(opt));
            // The grid is reloaded from the database so the checkboxes reflect the stored choice.
            updateCommandOutputs();
        }

        private void dgvCommandOutputs_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing a checkbox edit at once makes CellValueChanged fire on the click rather
            // than when the cell loses focus.
            if (dgvCommandOutputs.IsCurrentCellDirty)
            {
                dgvCommandOutputs.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Saves whether a reply is required for a command, picked by the header text of the
        /// changed column: Required is 1 and Not Required is 0. The row is read from the first
        /// selected row.
        /// </summary>
        private void dgvCommandReplyOptions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Point loc = new Point(e.ColumnIndex, e.RowIndex);
            string opt = string.Empty;
            string cmd = dgvCommandReplyOptions.SelectedRows[0].Cells[0].Value.ToString();
            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dgvCommandReplyOptions[loc.X, loc.Y];

            switch (dgvCommandReplyOptions.Columns[loc.X].HeaderText)
            {
                case "Required":
                    opt = "1";
                    break;
                case "Not Required":
                    opt = "0";
                    break;
            }
            //block a disable
            if (!Convert.ToBoolean(dgvCommandReplyOptions.SelectedRows[0].Cells[1].Value) &&
                !Convert.ToBoolean(dgvCommandReplyOptions.SelectedRows[0].Cells[2].Value)) //always prevent disabling
            {
                opt = "1"; //send it back to Required
            }
            db.updateCommandReplyOption(cmd, Convert.ToInt32(opt));
            // Reload so the grid matches what was stored.
            updateCommandReplies();
        }

        private void dgvCommandReplyOptions_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits checkbox clicks immediately so the value-changed handler runs right away.
            if (dgvCommandReplyOptions.IsCurrentCellDirty)
            {
                dgvCommandReplyOptions.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        

        private void lstRoleRanks_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a move drag of the selected rank. The drop handler reorders the list.
            if (lstRoleRanks.SelectedItem == null) return;
            lstRoleRanks.DoDragDrop(lstRoleRanks.SelectedItem, DragDropEffects.Move);
        }

        private void lstRoleRanks_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void lstRoleRanks_DragDrop(object sender, DragEventArgs e)
        {
            // Same reordering as the message list: the drop point maps to an index, with -1
            // meaning the end. Only the list order changes here.
            Point point = lstRoleRanks.PointToClient(new Point(e.X, e.Y));
            int index = lstRoleRanks.IndexFromPoint(point);
            if (index < 0) index = lstRoleRanks.Items.Count - 1;
            object data = e.Data.GetData(typeof(string));
            // remove dragged item from the listBox.
            lstRoleRanks.Items.Remove(data);

            // insert the dragged item into the listBox.
            lstRoleRanks.Items.Insert(index, data);
        }

        private void chkMapAnnounce_CheckedChanged(object sender, EventArgs e)
        {
            // Stores "1" or "0" for the selected server. With no server selected, the change is
            // not saved.
            if (serverID != 0)
            {
                if (chkMapAnnounce.Checked)
                {
                    db.updateServerOption("announce_next_map", "1");
                }
                else
                {
                    db.updateServerOption("announce_next_map", "0");
                }
            }
        }

        /// <summary>
        /// Right-clicking a data cell selects it and, when a server is selected, attaches the role
        /// actions menu. Otherwise the grid's existing menu is left as it was.
        /// </summary>
        private void dgvGroupUsers_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Convert mouse to left click
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Right)
            {
                //Select the clicked cell, because Windows does not do that automatically.
                dgvGroupUsers.CurrentCell = dgvGroupUsers.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (serverID != 0)
                {
                    dgvGroupUsers.ContextMenuStrip = mnuRoleActions;
                }
            }
        }
    }
}
