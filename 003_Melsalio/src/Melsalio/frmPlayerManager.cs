/*
 * Shows one player's record and lets an operator view and change that player's data on each game
 * server. The player is picked by GUID from a search grid, or preset by the caller. Per-server
 * data lives in the SQLite connections in serverCon, indexed by the numeric server ID that
 * DataAccess reports. Cross-server lookups such as names, aliases and admin status go through
 * DataAccess. The fields guid and serverID carry the current selection, and updateStats is the
 * single refresh path: it rebuilds the server list and the global info, then fills every
 * per-server tab only when serverID is nonzero. Several buttons keep state in their own Text,
 * which both the click handlers and updateStats read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmPlayerManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scratch table shared by most query methods. Each call replaces it, so no value read from
        /// it survives the next query method.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Must be set by the caller before the form loads; every lookup, name resolution and write
        /// goes through it.
        /// </summary>
        public DatabaseAccess DataAccess;
        /// <summary>
        /// GUID of the selected player. Load fills the form only if the caller set it, and a double
        /// click in the search results replaces it.
        /// </summary>
        public string guid;
        /// <summary>
        /// Open SQLite connections indexed by server ID. The array must reach every ID that
        /// getServers returns and the current serverID; otherwise indexing throws.
        /// </summary>
        public System.Data.SQLite.SQLiteConnection[] serverCon;

        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.TextBox txtSelectedGUID;
        private System.Windows.Forms.TextBox txtSelectedUser;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.Button cmdPlayerSearch;
        private System.Windows.Forms.DataGridView dgvPlayerResults;
        private System.Windows.Forms.TextBox txtSearchTerm;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.RadioButton rdoGUID;
        private System.Windows.Forms.RadioButton rdoName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdRefreshStats;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboServers;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox rtbChatHistory;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkGlobal;
        private System.Windows.Forms.CheckBox chkCSA;
        private System.Windows.Forms.TextBox txtPID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtRole;
        private System.Windows.Forms.TextBox txtKDRRank;
        private System.Windows.Forms.TextBox txtKDR;
        private System.Windows.Forms.TextBox txtKillRank;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDeaths;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtKills;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdGlobalBan;
        private System.Windows.Forms.Button cmdMakeCSA;
        private System.Windows.Forms.CheckBox chkAlias;
        private System.Windows.Forms.ListBox lstAliasList;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPlayHist;
        private System.Windows.Forms.TabPage tabAutoActions;
        private System.Windows.Forms.TextBox txtTotalPlayTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvPlayerHistory;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridView dgvAutoKickLog;
        private System.Windows.Forms.DataGridView dgvActiveWarns;
        private System.Windows.Forms.TabPage tabActions;
        private System.Windows.Forms.DataGridView dgvActionHistory;
        private System.Windows.Forms.TabPage tabChat;
        private System.Windows.Forms.TabPage tabStats;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button cmdUpdateRole;
        private System.Windows.Forms.Label label10;
        private ComboBox cboRoles;
        private Button cmdClearWarns;
        private Button cmdClearKicks;
        private Button cmdBan;
        private Button cmdReset;
        private Button cmdReverse;
        private Button cmdChangePlayLogSort;
        /// <summary>
        /// Currently selected server. 0 means none: updateStats then blanks the per-server fields,
        /// and the server action buttons refuse to run.
        /// </summary>
        public int serverID = 0;
        private System.ComponentModel.IContainer components = null;

        public frmPlayerManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a preset GUID triggers a load; with none, the form waits for a search and a double
        /// click.
        /// </summary>
        private void frmPlayerManager_Load(object sender, System.EventArgs e)
        {
            if (guid != null && guid != string.Empty)
            {
                txtSelectedUser.Text = DataAccess.getPlayerNameFromGUID(guid);
                txtSelectedGUID.Text = guid;
                updateStats();
            }
        }

        /// <summary>
        /// Lists only the servers where this GUID has a players row, querying each server's own
        /// connection in turn, then preselects the current server by name if one is set. Column 0
        /// of each server row is the ID used to index serverCon, and column 1 is the display name.
        /// Any exception, such as a missing connection, abandons the rest of the list and shows one
        /// message.
        /// </summary>
        private void fillServerMenu()
        {
            try
            {
                DataTable serverTable = DataAccess.getServers(0);

                cboServers.Items.Clear();
                foreach (DataRow row in serverTable.Rows)
                {
                    DataTable playerRows = DataAccess.getResults(serverCon[Convert.ToInt32(row.ItemArray[0])], "select * from players where guid = '" + escapeSql(guid) + "'", true);

                    if (playerRows.Rows.Count < 1)
                    {
                        continue;
                    }

                    cboServers.Items.Add(row.ItemArray[1].ToString());
                }

                if (serverID != 0)
                {
                    cboServers.SelectedItem = DataAccess.getServerName(serverID.ToString());
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error filling server menu. If you continue to see this error, please report it to the Melsalio support forums.");
            }
        }

        /// <summary>
        /// Binds the grid straight to the query result, with columns Joined and Left, newest joins
        /// first when desc is true. calculatePlayTime reads these grid cells, so it must run after
        /// this.
        /// </summary>
        private void buildPlayHistory(bool desc)
        {
            string orderBy = string.Empty;

            if (desc)
            {
                orderBy = " ORDER BY join_time DESC ";
            }
            else
            {
                orderBy = " ORDER BY join_time ASC ";
            }

            DataTable playHist = DataAccess.getResults(serverCon[serverID], "select join_time as 'Joined', leave_time as 'Left' from player_log where guid = '" + escapeSql(guid) + "' " + orderBy + ";", true);
            dgvPlayerHistory.DataSource = playHist;
        }

        /// <summary>
        /// Sets the CSA button label, rebuilds the server list, then fills the global fields from
        /// DataAccess.getPlayer. Column 0 of the player row is shown as the player ID, and column 3
        /// equal to "1" ticks Global Ban. A null player row shows an error and skips everything
        /// after the server list.
        /// </summary>
        private void updateStats()
        {
            if (DataAccess.isCrossServerAdmin(this.guid) == true)
            {
                cmdMakeCSA.Text = "Remove CSA";
            }
            else
            {
                cmdMakeCSA.Text = "Make CSA";
            }

            fillServerMenu();
            DataRow player = DataAccess.getPlayer(this.guid);

            if (player != null)
            {
                txtPID.Text = player.ItemArray[0].ToString();

                if (player.ItemArray[3].ToString() == "1")
                {
                    chkGlobal.Checked = true;
                }
                else
                {
                    chkGlobal.Checked = false;
                }

                if (DataAccess.isCrossServerAdmin(this.guid) == true)
                {
                    chkCSA.Checked = true;
                }
                else
                {
                    chkCSA.Checked = false;
                }

                updateAliasHistory();

                if (serverID != 0)
                {
                    // Sort direction is carried by the button labels. A label reading Make Oldest
                    // First means the list is currently newest first, so the refresh keeps the
                    // order the user last chose.
                    buildPlayHistory(cmdChangePlayLogSort.Text == "Make Oldest First");
                    // Must follow buildPlayHistory, since it sums the rows just bound to the grid.
                    calculatePlayTime();
                    updateServerStats();
                    updateChatLog(cmdReverse.Text == "Make Oldest First");
                    updateKickLog();
                    updateWarnLog();
                    updateActionHistory();
                    // Rebuilding the roles on each refresh clears cboRoles, so any pending role
                    // choice is dropped.
                    buildRoles();
                    // Sets the ban button label that cmdBan_Click later reads to choose ban or
                    // unban.
                    checkOptions();
                }
                else
                {
                    // Server ID 0 means no server is chosen, so the per-server fields are blanked
                    // instead of queried.
                    dgvPlayerHistory.Rows.Clear();
                    rtbChatHistory.Clear();
                    txtTotalPlayTime.Text = "";
                    txtKills.Text = "";
                    txtDeaths.Text = "";
                    txtKDR.Text = "";
                    txtKDRRank.Text = "";
                    txtKillRank.Text = "";
                    txtRole.Text = "";
                }
            }
            else
            {
                MessageBox.Show("There was an error getting the stats for that player. Please try again. If the problem persists, please let support know!");
            }
        }

        /// <summary>
        /// Counts the banned_users rows for this GUID on the current server. A count of one or more
        /// switches the button to the unban label.
        /// </summary>
        public void checkOptions()
        {
            dt = DataAccess.getResults(this.serverCon[serverID], "select count(*) from banned_users where guid = '" + escapeSql(guid) + "';", true);
            if (Convert.ToInt32(dt.Rows[0].ItemArray[0]) >= 1)
            {
                cmdBan.Text = "Server Unban";
            }
            else
            {
                cmdBan.Text = "Server Ban";
            }
        }

        /// <summary>
        /// Fills the role dropdown from the current server's roles, lowest rank value first.
        /// cmdUpdateRole_Click later maps these names back to a role_id.
        /// </summary>
        public void buildRoles()
        {

            DataTable roles = DataAccess.getResults(this.serverCon[serverID], "SELECT role_name FROM roles order by rank asc;", true);

            cboRoles.Items.Clear();
            foreach (DataRow row in roles.Rows)
            {
                cboRoles.Items.Add(row.ItemArray[0].ToString());
            }
        }

        /// <summary>
        /// Sums leave minus join across all grid rows. Subtracting (join - leave) adds the session
        /// length: join 10:00 and leave 11:30 give -01:30, and subtracting that adds 01:30. A row
        /// whose values fail to convert, such as an empty leave time, is skipped by the empty catch
        /// and adds nothing. The total is shown as TimeSpan text, so 27 hours reads 1.03:00:00.
        /// </summary>
        public void calculatePlayTime()
        {
            DateTime joinTime;
            TimeSpan time = new TimeSpan();
            foreach (DataGridViewRow row in dgvPlayerHistory.Rows)
            {
                try
                {
                    joinTime = Convert.ToDateTime(row.Cells[0].Value);
                    time = time.Subtract(joinTime.Subtract(Convert.ToDateTime(row.Cells[1].Value)));
                }
                catch (Exception)
                {

                }
            }

            txtTotalPlayTime.Text = time.ToString();
        }

        /// <summary>
        /// Clears and refills the chat box from getChatLog, one line per message: timestamp, a
        /// dash, then the text.
        /// </summary>
        private void updateChatLog(bool descending)
        {
            rtbChatHistory.Clear();

            dt = new DataTable();

            if (descending == true)
            {
                dt = getChatLog(true);

            }
            else
            {
                dt = getChatLog(false);

            }


            foreach (DataRow row in dt.Rows)
            {
                // Chat text is stored with apostrophes as the HTML entity &#39;, which is turned
                // back into ' for display.
                rtbChatHistory.AppendText(row.ItemArray[0].ToString() + " - " + row.ItemArray[1].ToString().Replace("&#39;", "'") + Environment.NewLine);
            }
        }

        /// <summary>
        /// Aliases come from DataAccess rather than a server connection. A null table shows None
        /// Listed, while an empty table leaves the list blank.
        /// </summary>
        private void updateAliasHistory()
        {
            lstAliasList.Items.Clear();

            dt = DataAccess.getAliasListForGuid(guid, 0);

            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    lstAliasList.Items.Add(row.ItemArray[0].ToString());
                }
            }
            else
            {
                lstAliasList.Items.Add("None Listed");
            }
        }

        /// <summary>
        /// Fills the action grid row by row rather than binding it. This lets each acting GUID be
        /// swapped for a player name and each epoch timestamp be made readable. Each row costs one
        /// extra name lookup through DataAccess.
        /// </summary>
        private void updateActionHistory()
        {
            dt = DataAccess.getResults(this.serverCon[this.serverID],
                "SELECT action, guid_by, reason, timestamp from player_action_history where guid_to = '" + escapeSql(this.guid) + "';", true);

            dgvActionHistory.Rows.Clear();
            // Setting ColumnCount on every call keeps exactly four columns, and the headers and
            // widths are rewritten each time.
            dgvActionHistory.ColumnCount = 4;
            dgvActionHistory.Columns[0].HeaderText = "Action";
            dgvActionHistory.Columns[0].Width = 55;
            dgvActionHistory.Columns[1].HeaderText = "By";
            dgvActionHistory.Columns[1].Width = 125;
            dgvActionHistory.Columns[2].HeaderText = "Reason";
            dgvActionHistory.Columns[2].Width = 181;
            dgvActionHistory.Columns[3].HeaderText = "DateTime";
            dgvActionHistory.Columns[3].Width = 125;

            foreach (DataRow row in dt.Rows)
            {
                string[] cells = new string[4];
                cells[0] = row.ItemArray[0].ToString();
                cells[1] = DataAccess.getPlayerNameFromGUID(row.ItemArray[1].ToString());
                cells[2] = row.ItemArray[2].ToString();
                cells[3] = epochToDateTime(Convert.ToDouble(row.ItemArray[3]));

                dgvActionHistory.Rows.Add(cells);
            }
        }

        /// <summary>
        /// Lists automatic kicks for this GUID, with the kicked-for item turned into a name and the
        /// epoch kick time made readable.
        /// </summary>
        private void updateKickLog()
        {

            dt = DataAccess.getResults(this.serverCon[this.serverID],
                "SELECT item_id, kick_time from auto_kick_log where guid = '" + escapeSql(this.guid) + "';", true);

            dgvAutoKickLog.Rows.Clear();
            dgvAutoKickLog.ColumnCount = 2;
            dgvAutoKickLog.Columns[0].HeaderText = "Kicked For";
            dgvAutoKickLog.Columns[0].Width = 78;
            dgvAutoKickLog.Columns[1].HeaderText = "Kicked Time";
            dgvAutoKickLog.Columns[1].Width = 140;

            foreach (DataRow row in dt.Rows)
            {
                string[] cells = new string[2];

                // Item ID 99 is shown as Language without a lookup. Any other value must convert
                // to an integer for getItemName, or the conversion throws.
                if (row.ItemArray[0].ToString() == "99")
                {
                    cells[0] = "Language";
                }
                else
                {
                    cells[0] = DataAccess.getItemName(Convert.ToInt32(row.ItemArray[0]));
                }

                cells[1] = epochToDateTime(Convert.ToDouble(row.ItemArray[1]));

                dgvAutoKickLog.Rows.Add(cells);
            }
        }

        /// <summary>
        /// Follows the kick log's pattern. The item_name column is read as an item ID, with 99
        /// shown as Language and anything else looked up by number.
        /// </summary>
        private void updateWarnLog()
        {

            dt = DataAccess.getResults(this.serverCon[this.serverID],
                "SELECT item_name from active_warns where guid = '" + escapeSql(this.guid) + "';", true);

            dgvActiveWarns.Rows.Clear();
            dgvActiveWarns.ColumnCount = 1;
            dgvActiveWarns.Columns[0].HeaderText = "Warned For";

            foreach (DataRow row in dt.Rows)
            {
                string[] cells = new string[1];

                if (row.ItemArray[0].ToString() == "99")
                {
                    cells[0] = "Language";
                }
                else
                {
                    cells[0] = DataAccess.getItemName(Convert.ToInt32(row.ItemArray[0]));
                }

                dgvActiveWarns.Rows.Add(cells);
            }
        }

        /// <summary>
        /// Treats the value as seconds after the Unix epoch set below, with no time zone
        /// conversion. For example, 86400 yields midnight one day later. The result uses the
        /// current culture's default format.
        /// </summary>
        private string epochToDateTime(double timestamp)
        {
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtDateTime = dtDateTime.AddSeconds(timestamp);

            return dtDateTime.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null becomes an empty string.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Each getter runs its own query against the current server. The role text needs two
        /// queries: role ID first, then role name.
        /// </summary>
        private void updateServerStats()
        {
            txtKills.Text = getKills().ToString();
            txtDeaths.Text = getDeaths().ToString();
            txtKDR.Text = getKDR().ToString();
            txtKillRank.Text = getPlayerRank().ToString();
            txtKDRRank.Text = getPlayerKDRRank().ToString();
            txtRole.Text = getRoleNameByRoleID(getGroupID());
        }

        private void selectPlayer(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // as it's a right mouse click, we change the row that is selected
                    dgvPlayerResults.CurrentCell = dgvPlayerResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Does nothing for an empty term. Alias search is offered only for names; GUID mode with
        /// aliases ticked shows a message and binds the grid to an empty table, clearing earlier
        /// results.
        /// </summary>
        private void cmdPlayerSearch_Click(object sender, System.EventArgs e)
        {
            if (txtSearchTerm.Text != string.Empty)
            {
                // This local table hides the shared dt field.
                DataTable dt = new DataTable();

                if (chkAlias.Checked == true)
                {
                    if (rdoGUID.Checked == true)
                    {
                        MessageBox.Show("How you going to search aliases for GUIDs? COME ON!", "That doesn't make sense....");
                    }
                    else
                    {
                        dt = DataAccess.getPlayerResultsWithAliases(txtSearchTerm.Text, null);
                    }
                }
                else
                {
                    if (rdoGUID.Checked == true)
                    {
                        dt = DataAccess.getPlayerResults(txtSearchTerm.Text, true,null);
                    }
                    else
                    {
                        dt = DataAccess.getPlayerResults(txtSearchTerm.Text, false,null);
                    }
                }

                dgvPlayerResults.DataSource = dt;
            }
        }

        /// <summary>
        /// Column 0 of the result grid is the GUID and column 1 the name. Exactly one selected row
        /// is required. serverID is kept, so the new player's tabs load for the server chosen
        /// before.
        /// </summary>
        private void dgvPlayerResults_DoubleClick(object sender, System.EventArgs e)
        {
            if (dgvPlayerResults.SelectedRows.Count == 1)
            {
                txtSelectedUser.Text = dgvPlayerResults.SelectedRows[0].Cells[1].Value.ToString();
                txtSelectedGUID.Text = dgvPlayerResults.SelectedRows[0].Cells[0].Value.ToString();
                guid = dgvPlayerResults.SelectedRows[0].Cells[0].Value.ToString();

                updateStats();
            }
        }

        /// <summary>
        /// Turns the chosen server name back into its ID and refreshes. This handler is the only
        /// place in the form where the user changes serverID.
        /// </summary>
        private void cmdRefreshStats_Click(object sender, System.EventArgs e)
        {
            if (cboServers.SelectedIndex != -1 && cboServers.SelectedItem.ToString() != string.Empty)
            {
                serverID = DataAccess.getServerID(cboServers.SelectedItem.ToString());
                updateStats();
            }
        }

        #region selectedPlayerStats

        /// <summary>
        /// Walks the current server's players ordered by kills, highest first, skipping empty kills
        /// and GUID '0'. It returns the 1-based position of this GUID, so a third row gives 3.
        /// Equal kill counts get consecutive ranks in query order, and a GUID not in the list gives
        /// 0.
        /// </summary>
        public int getPlayerRank()
        {
            dt = DataAccess.getResults(serverCon[serverID], "select guid from players where kills != '' and guid != '0' order by kills desc;", true);

            int rank = 1;

            foreach (DataRow row in dt.Rows)
            {
                if (row.ItemArray[0].ToString() == guid)
                {
                    dt.Dispose();
                    return rank;
                }

                rank++;
            }
            dt.Dispose();
            return 0;
        }

        /// <summary>
        /// Uses the same walk as getPlayerRank, but orders by kdr cast to a real number and also
        /// skips rows with empty deaths.
        /// </summary>
        public int getPlayerKDRRank()
        {
            dt = DataAccess.getResults(serverCon[serverID], "select guid from players where kills != '' and deaths != '' and guid != '0' order by cast(kdr as real) desc;", true);

            int rank = 1;

            foreach (DataRow row in dt.Rows)
            {
                if (row.ItemArray[0].ToString() == guid)
                {
                    dt.Dispose();
                    return rank;
                }

                rank++;
            }
            dt.Dispose();

            return 0;
        }

        /// <summary>
        /// Returns 0 when the GUID is empty or has no players row on this server; only the first
        /// matching row is read.
        /// </summary>
        public int getDeaths()
        {
            if (guid != "")
            {
                dt = DataAccess.getResults(serverCon[serverID], "select deaths from players where GUID = '" + escapeSql(guid) + "';", true);

                if (dt.Rows.Count > 0)//* if the guid has been found
                {
                    return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
                }
            }
            return 0;
        }

        public int getKills()
        {
            if (guid != "")
            {
                dt = DataAccess.getResults(serverCon[serverID], "select kills from players where GUID = '" + escapeSql(guid) + "';", true);

                if (dt.Rows.Count > 0)//* if the guid has been found
                {
                    return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored kdr as text, or "0" when the GUID is empty or not found.
        /// </summary>
        public string getKDR()
        {
            if (guid != "")
            {
                dt = DataAccess.getResults(serverCon[serverID], "select kdr from players where GUID = '" + escapeSql(guid) + "';", true);

                if (dt.Rows.Count > 0)//* if the guid has been found
                {
                    return Convert.ToString(dt.Rows[0].ItemArray[0]);
                }
            }
            return "0";
        }

        /// <summary>
        /// Returns at most 300 messages for this GUID on the current server. SQLite's datetime with
        /// unixepoch turns the stored seconds into fixed-width UTC text, so ordering by that text
        /// is chronological. The limit applies after ordering: descending gives the newest 300,
        /// ascending the oldest 300.
        /// </summary>
        public DataTable getChatLog(bool descending)
        {
            dt = new DataTable();
            string orderBy = string.Empty;

            if (descending == true)
            {
                orderBy = " ORDER BY actiontime DESC ";
            }
            else
            {
                orderBy = " ORDER BY actiontime ASC ";
            }

            dt = DataAccess.getResults(serverCon[serverID], "select datetime(timestamp,'unixepoch') as actiontime, chat_text from chat_log where guid = '" + escapeSql(guid) + "'" + orderBy + " limit 300;", true);
            return dt;
        }

        /// <summary>
        /// Any failure gives role ID 0, including no players row, where Rows[0] throws.
        /// </summary>
        public int getGroupID()
        {
            try
            {
                dt = DataAccess.getResults(serverCon[serverID], "select role_id from players where guid = '" + escapeSql(guid) + "';", true);
                int roleID = Convert.ToInt32(dt.Rows[0].ItemArray[0]);
                dt.Dispose();

                return roleID;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The ID is compared as a quoted text literal. Anything other than exactly one matching
        /// row gives Unknown.
        /// </summary>
        public string getRoleNameByRoleID(int roleID)
        {
            dt = DataAccess.getResults(serverCon[serverID], "select role_name from roles where role_id = '" + roleID + "'", true);

            if (dt.Rows.Count == 1)
            {
                return dt.Rows[0].ItemArray[0].ToString();
            }
            else
            {
                return "Unknown";
            }
        }
        #endregion

        /// <summary>
        /// Adds only when the button label and a fresh isCrossServerAdmin check both say the player
        /// is not yet an admin; every other case removes. The current serverID is passed with the
        /// add, and updateStats then resets the label from the stored state.
        /// </summary>
        private void cmdMakeCSA_Click(object sender, System.EventArgs e)
        {
            if (this.guid != null && this.guid != string.Empty)
            {
                if (cmdMakeCSA.Text == "Make CSA" && DataAccess.isCrossServerAdmin(this.guid) == false)
                {
                    DataAccess.addCrossServerAdmin(this.guid, this.serverID.ToString());
                }
                else
                {
                    DataAccess.removeCrossServerAdmin(this.guid);
                }
                updateStats();
            }
            else
            {
                MessageBox.Show("No Player Selected!");
            }
        }

        private void cmdGlobalBan_Click(object sender, System.EventArgs e)
        {
            if (guid != null && guid != string.Empty)
            {
            }
            else
            {
                MessageBox.Show("No Player Selected!");
            }
        }

        private void cmdRemove_Click(object sender, System.EventArgs e)
        {
            if (guid != null && guid != string.Empty)
            {
            }
            else
            {
                MessageBox.Show("No Player Selected!");
            }
        }

        /// <summary>
        /// Builds a throwaway modal dialog with a prompt, a text box prefilled from value, and OK
        /// and Cancel buttons. Enter triggers OK and Escape triggers Cancel, through AcceptButton
        /// and CancelButton. value is overwritten with the box text whichever button closes the
        /// dialog, so callers must check the result before using it.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Widens the dialog to fit the auto-sized prompt, never below 300 pixels: a label
            // ending at x 350 gives 360.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }


        /// <summary>
        /// Confirmation comes before the role check, so answering Yes with no role chosen does
        /// nothing. The subquery maps the shown role name back to its role_id on the same server.
        /// </summary>
        private void cmdUpdateRole_Click(object sender, EventArgs e)
        {

            if (guid != null && guid != string.Empty && serverID != 0)
            {
                if (MessageBox.Show("Update users role?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (cboRoles.SelectedIndex != -1)
                    {
                        this.DataAccess.executeUpdateInsert(this.serverCon[serverID],
                            "UPDATE players set role_id = (select role_id from roles where role_name = '" + escapeSql(cboRoles.SelectedItem.ToString()) + "') where guid = '" + escapeSql(guid) + "';", true);
                        updateStats();
                    }
                }
            }
            else
            {
                MessageBox.Show("No Player/Server Selected!");
            }
        }

        /// <summary>
        /// Deletes every active warn for this GUID on the current server. Nothing is refreshed
        /// here, so the old rows stay visible until the next updateStats.
        /// </summary>
        private void cmdClearWarns_Click(object sender, EventArgs e)
        {
            if (guid != null && guid != string.Empty && serverID != 0)
            {
                if (MessageBox.Show("Remove all warns for this user?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.DataAccess.executeUpdateInsert(this.serverCon[serverID], "delete from active_warns where guid = '" + escapeSql(guid) + "';", true);

                }
            }
            else
            {
                MessageBox.Show("No Player/Server Selected!");
            }
        }

        /// <summary>
        /// Deletes every auto kick entry for this GUID on the current server. As with warns, the
        /// grid keeps showing them until the next refresh.
        /// </summary>
        private void cmdClearKicks_Click(object sender, EventArgs e)
        {
            if (guid != null && guid != string.Empty && serverID != 0)
            {
                if (MessageBox.Show("Remove all kicks for this user?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.DataAccess.executeUpdateInsert(this.serverCon[serverID], "delete from auto_kick_log where guid = '" + escapeSql(guid) + "';", true);

                }
            }
            else
            {
                MessageBox.Show("No Player/Server Selected!");
            }
        }

        /// <summary>
        /// The label set by checkOptions picks ban or unban. The prefilled reason is sent as is if
        /// the user presses OK unchanged, and Cancel bans nothing. updateStats runs in every
        /// branch, even after Cancel or No, so the label is re-read from the server.
        /// </summary>
        private void cmdBan_Click(object sender, EventArgs e)
        {
            if (guid != null && guid != string.Empty && serverID != 0)
            {
                string reason = "Unreported ban!";

                if (cmdBan.Text == "Server Ban")
                {
                    if (InputBox("Ban User", "Why are you banning this player? (" + DataAccess.getPlayerNameFromGUID(this.guid) + ")", ref reason) == DialogResult.OK)
                    {
                        DataAccess.banUser(this.guid, reason, serverID, "0");
                    }
                }
                else
                {
                    if (MessageBox.Show("UnBan this user?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.DataAccess.unbanUser(this.guid, this.serverID);
                    }
                }

                updateStats();
            }
            else
            {
                MessageBox.Show("No Player/Server Selected!");
            }
        }

        /// <summary>
        /// Sets kills, deaths and kdr to '0' on the current server only. The shown stats stay
        /// unchanged until the next refresh.
        /// </summary>
        private void cmdReset_Click(object sender, EventArgs e)
        {
            if (guid != null && guid != string.Empty && serverID != 0)
            {
                if (MessageBox.Show("Reset this players stats?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.DataAccess.executeUpdateInsert(this.serverCon[serverID],
                        "update players set kills = '0', deaths = '0', kdr = '0' where guid = '" + escapeSql(guid) + "';", true);
                }
            }
            else
            {
                MessageBox.Show("No Player/Server Selected!");
            }
        }

        /// <summary>
        /// The label names the next order: pressing Make Newest First loads newest first and
        /// relabels the button Make Oldest First, and pressing it again reverses this.
        /// </summary>
        private void cmdReverse_Click(object sender, EventArgs e)
        {
            if (cmdReverse.Text == "Make Newest First")
            {
                cmdReverse.Text = "Make Oldest First";
                updateChatLog(true);
            }
            else
            {
                updateChatLog(false);
                cmdReverse.Text = "Make Newest First";
            }
        }


        /// <summary>
        /// Uses the same label toggle as cmdReverse_Click, for the play history grid. Total play
        /// time is not recomputed, since reordering rows leaves the sum unchanged.
        /// </summary>
        private void cmdChangePlayLogSort_Click(object sender, EventArgs e)
        {

            if (cmdChangePlayLogSort.Text == "Make Newest First")
            {
                cmdChangePlayLogSort.Text = "Make Oldest First";
                buildPlayHistory(true);
            }
            else
            {
                buildPlayHistory(false);
                cmdChangePlayLogSort.Text = "Make Newest First";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout that creates and places every control and wires the click,
        /// double-click and Load handlers. It also fixes the form's size and disables minimize and
        /// maximize.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlayerManager));
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.txtSelectedGUID = new System.Windows.Forms.TextBox();
            this.txtSelectedUser = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.chkAlias = new System.Windows.Forms.CheckBox();
            this.cmdPlayerSearch = new System.Windows.Forms.Button();
            this.dgvPlayerResults = new System.Windows.Forms.DataGridView();
            this.txtSearchTerm = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.rdoGUID = new System.Windows.Forms.RadioButton();
            this.rdoName = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdRefreshStats = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtRole = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtKDRRank = new System.Windows.Forms.TextBox();
            this.txtKillRank = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDeaths = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtKDR = new System.Windows.Forms.TextBox();
            this.txtKills = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rtbChatHistory = new System.Windows.Forms.RichTextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtPID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkGlobal = new System.Windows.Forms.CheckBox();
            this.chkCSA = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPlayHist = new System.Windows.Forms.TabPage();
            this.cmdChangePlayLogSort = new System.Windows.Forms.Button();
            this.txtTotalPlayTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvPlayerHistory = new System.Windows.Forms.DataGridView();
            this.tabAutoActions = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.dgvAutoKickLog = new System.Windows.Forms.DataGridView();
            this.dgvActiveWarns = new System.Windows.Forms.DataGridView();
            this.tabActions = new System.Windows.Forms.TabPage();
            this.dgvActionHistory = new System.Windows.Forms.DataGridView();
            this.tabChat = new System.Windows.Forms.TabPage();
            this.cmdReverse = new System.Windows.Forms.Button();
            this.tabStats = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cmdUpdateRole = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cboRoles = new System.Windows.Forms.ComboBox();
            this.cmdClearWarns = new System.Windows.Forms.Button();
            this.cmdClearKicks = new System.Windows.Forms.Button();
            this.cmdBan = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdGlobalBan = new System.Windows.Forms.Button();
            this.cmdMakeCSA = new System.Windows.Forms.Button();
            this.lstAliasList = new System.Windows.Forms.ListBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox30.SuspendLayout();
            this.groupBox29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerResults)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPlayHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerHistory)).BeginInit();
            this.tabAutoActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAutoKickLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActiveWarns)).BeginInit();
            this.tabActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionHistory)).BeginInit();
            this.tabChat.SuspendLayout();
            this.tabStats.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.txtSelectedGUID);
            this.groupBox30.Controls.Add(this.txtSelectedUser);
            this.groupBox30.Controls.Add(this.label91);
            this.groupBox30.Controls.Add(this.label90);
            this.groupBox30.Location = new System.Drawing.Point(256, 114);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(160, 98);
            this.groupBox30.TabIndex = 4;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Active User";
            // 
            // txtSelectedGUID
            // 
            this.txtSelectedGUID.Location = new System.Drawing.Point(6, 70);
            this.txtSelectedGUID.Name = "txtSelectedGUID";
            this.txtSelectedGUID.ReadOnly = true;
            this.txtSelectedGUID.Size = new System.Drawing.Size(140, 20);
            this.txtSelectedGUID.TabIndex = 3;
            // 
            // txtSelectedUser
            // 
            this.txtSelectedUser.Location = new System.Drawing.Point(9, 32);
            this.txtSelectedUser.Name = "txtSelectedUser";
            this.txtSelectedUser.ReadOnly = true;
            this.txtSelectedUser.Size = new System.Drawing.Size(137, 20);
            this.txtSelectedUser.TabIndex = 2;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(6, 55);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(37, 13);
            this.label91.TabIndex = 1;
            this.label91.Text = "GUID:";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(6, 16);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(58, 13);
            this.label90.TabIndex = 0;
            this.label90.Text = "Username:";
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.chkAlias);
            this.groupBox29.Controls.Add(this.cmdPlayerSearch);
            this.groupBox29.Controls.Add(this.dgvPlayerResults);
            this.groupBox29.Controls.Add(this.txtSearchTerm);
            this.groupBox29.Controls.Add(this.label92);
            this.groupBox29.Controls.Add(this.rdoGUID);
            this.groupBox29.Controls.Add(this.rdoName);
            this.groupBox29.Location = new System.Drawing.Point(12, 8);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(236, 185);
            this.groupBox29.TabIndex = 3;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Global User Search";
            // 
            // chkAlias
            // 
            this.chkAlias.AutoSize = true;
            this.chkAlias.Location = new System.Drawing.Point(93, 58);
            this.chkAlias.Name = "chkAlias";
            this.chkAlias.Size = new System.Drawing.Size(121, 17);
            this.chkAlias.TabIndex = 13;
            this.chkAlias.Text = "Include Alias History";
            this.chkAlias.UseVisualStyleBackColor = true;
            // 
            // cmdPlayerSearch
            // 
            this.cmdPlayerSearch.Location = new System.Drawing.Point(6, 54);
            this.cmdPlayerSearch.Name = "cmdPlayerSearch";
            this.cmdPlayerSearch.Size = new System.Drawing.Size(75, 23);
            this.cmdPlayerSearch.TabIndex = 3;
            this.cmdPlayerSearch.Text = "Search";
            this.cmdPlayerSearch.UseVisualStyleBackColor = true;
            this.cmdPlayerSearch.Click += new System.EventHandler(this.cmdPlayerSearch_Click);
            // 
            // dgvPlayerResults
            // 
            this.dgvPlayerResults.AllowUserToAddRows = false;
            this.dgvPlayerResults.AllowUserToDeleteRows = false;
            this.dgvPlayerResults.AllowUserToResizeColumns = false;
            this.dgvPlayerResults.AllowUserToResizeRows = false;
            this.dgvPlayerResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPlayerResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlayerResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPlayerResults.ReadOnly = true;
            this.dgvPlayerResults.Location = new System.Drawing.Point(6, 83);
            this.dgvPlayerResults.MultiSelect = false;
            this.dgvPlayerResults.Name = "dgvPlayerResults";
            this.dgvPlayerResults.RowHeadersVisible = false;
            this.dgvPlayerResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlayerResults.ShowCellErrors = false;
            this.dgvPlayerResults.ShowCellToolTips = false;
            this.dgvPlayerResults.ShowEditingIcon = false;
            this.dgvPlayerResults.ShowRowErrors = false;
            this.dgvPlayerResults.Size = new System.Drawing.Size(224, 95);
            this.dgvPlayerResults.TabIndex = 3;
            this.dgvPlayerResults.DoubleClick += new System.EventHandler(this.dgvPlayerResults_DoubleClick);
            // 
            // txtSearchTerm
            // 
            this.txtSearchTerm.Location = new System.Drawing.Point(6, 33);
            this.txtSearchTerm.Name = "txtSearchTerm";
            this.txtSearchTerm.Size = new System.Drawing.Size(166, 20);
            this.txtSearchTerm.TabIndex = 3;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(3, 16);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(71, 13);
            this.label92.TabIndex = 3;
            this.label92.Text = "Search Term:";
            // 
            // rdoGUID
            // 
            this.rdoGUID.AutoSize = true;
            this.rdoGUID.Location = new System.Drawing.Point(178, 22);
            this.rdoGUID.Name = "rdoGUID";
            this.rdoGUID.Size = new System.Drawing.Size(52, 17);
            this.rdoGUID.TabIndex = 4;
            this.rdoGUID.TabStop = true;
            this.rdoGUID.Text = "GUID";
            this.rdoGUID.UseVisualStyleBackColor = true;
            // 
            // rdoName
            // 
            this.rdoName.AutoSize = true;
            this.rdoName.Location = new System.Drawing.Point(178, 41);
            this.rdoName.Name = "rdoName";
            this.rdoName.Size = new System.Drawing.Size(53, 17);
            this.rdoName.TabIndex = 3;
            this.rdoName.TabStop = true;
            this.rdoName.Text = "Name";
            this.rdoName.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdRefreshStats);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboServers);
            this.groupBox1.Location = new System.Drawing.Point(12, 365);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(404, 98);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Servers Seen On";
            // 
            // cmdRefreshStats
            // 
            this.cmdRefreshStats.Location = new System.Drawing.Point(286, 68);
            this.cmdRefreshStats.Name = "cmdRefreshStats";
            this.cmdRefreshStats.Size = new System.Drawing.Size(112, 23);
            this.cmdRefreshStats.TabIndex = 2;
            this.cmdRefreshStats.Text = "Update Tabs >>";
            this.cmdRefreshStats.UseVisualStyleBackColor = true;
            this.cmdRefreshStats.Click += new System.EventHandler(this.cmdRefreshStats_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Server:";
            // 
            // cboServers
            // 
            this.cboServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServers.FormattingEnabled = true;
            this.cboServers.Location = new System.Drawing.Point(6, 41);
            this.cboServers.Name = "cboServers";
            this.cboServers.Size = new System.Drawing.Size(392, 21);
            this.cboServers.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtRole);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtKDRRank);
            this.groupBox3.Controls.Add(this.txtKillRank);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtDeaths);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtKDR);
            this.groupBox3.Controls.Add(this.txtKills);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(12, 14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(131, 166);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Server Stats";
            // 
            // txtRole
            // 
            this.txtRole.Location = new System.Drawing.Point(44, 142);
            this.txtRole.Name = "txtRole";
            this.txtRole.ReadOnly = true;
            this.txtRole.Size = new System.Drawing.Size(80, 20);
            this.txtRole.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Role:";
            // 
            // txtKDRRank
            // 
            this.txtKDRRank.Location = new System.Drawing.Point(75, 92);
            this.txtKDRRank.Name = "txtKDRRank";
            this.txtKDRRank.ReadOnly = true;
            this.txtKDRRank.Size = new System.Drawing.Size(49, 20);
            this.txtKDRRank.TabIndex = 9;
            // 
            // txtKillRank
            // 
            this.txtKillRank.Location = new System.Drawing.Point(75, 117);
            this.txtKillRank.Name = "txtKillRank";
            this.txtKillRank.ReadOnly = true;
            this.txtKillRank.Size = new System.Drawing.Size(49, 20);
            this.txtKillRank.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "KDR Rank:";
            // 
            // txtDeaths
            // 
            this.txtDeaths.Location = new System.Drawing.Point(75, 42);
            this.txtDeaths.Name = "txtDeaths";
            this.txtDeaths.ReadOnly = true;
            this.txtDeaths.Size = new System.Drawing.Size(49, 20);
            this.txtDeaths.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Kill Rank:";
            // 
            // txtKDR
            // 
            this.txtKDR.Location = new System.Drawing.Point(75, 67);
            this.txtKDR.Name = "txtKDR";
            this.txtKDR.ReadOnly = true;
            this.txtKDR.Size = new System.Drawing.Size(49, 20);
            this.txtKDR.TabIndex = 7;
            // 
            // txtKills
            // 
            this.txtKills.Location = new System.Drawing.Point(75, 17);
            this.txtKills.Name = "txtKills";
            this.txtKills.ReadOnly = true;
            this.txtKills.Size = new System.Drawing.Size(49, 20);
            this.txtKills.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Deaths:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "KDR:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Kills:";
            // 
            // rtbChatHistory
            // 
            this.rtbChatHistory.Location = new System.Drawing.Point(3, 6);
            this.rtbChatHistory.Name = "rtbChatHistory";
            this.rtbChatHistory.ReadOnly = true;
            this.rtbChatHistory.Size = new System.Drawing.Size(443, 357);
            this.rtbChatHistory.TabIndex = 0;
            this.rtbChatHistory.Text = "";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtPID);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.chkGlobal);
            this.groupBox5.Controls.Add(this.chkCSA);
            this.groupBox5.Location = new System.Drawing.Point(254, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(162, 100);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Global Settings";
            // 
            // txtPID
            // 
            this.txtPID.Location = new System.Drawing.Point(65, 23);
            this.txtPID.Name = "txtPID";
            this.txtPID.ReadOnly = true;
            this.txtPID.Size = new System.Drawing.Size(91, 20);
            this.txtPID.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Player ID:";
            // 
            // chkGlobal
            // 
            this.chkGlobal.AutoSize = true;
            this.chkGlobal.Enabled = false;
            this.chkGlobal.Location = new System.Drawing.Point(6, 74);
            this.chkGlobal.Name = "chkGlobal";
            this.chkGlobal.Size = new System.Drawing.Size(78, 17);
            this.chkGlobal.TabIndex = 1;
            this.chkGlobal.Text = "Global Ban";
            this.chkGlobal.UseVisualStyleBackColor = true;
            // 
            // chkCSA
            // 
            this.chkCSA.AutoSize = true;
            this.chkCSA.Enabled = false;
            this.chkCSA.Location = new System.Drawing.Point(6, 51);
            this.chkCSA.Name = "chkCSA";
            this.chkCSA.Size = new System.Drawing.Size(118, 17);
            this.chkCSA.TabIndex = 0;
            this.chkCSA.Text = "Cross Server Admin";
            this.chkCSA.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tabControl1);
            this.groupBox6.Location = new System.Drawing.Point(467, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(496, 451);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Selected Server Information";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPlayHist);
            this.tabControl1.Controls.Add(this.tabAutoActions);
            this.tabControl1.Controls.Add(this.tabActions);
            this.tabControl1.Controls.Add(this.tabChat);
            this.tabControl1.Controls.Add(this.tabStats);
            this.tabControl1.Location = new System.Drawing.Point(19, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(467, 425);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPlayHist
            // 
            this.tabPlayHist.Controls.Add(this.cmdChangePlayLogSort);
            this.tabPlayHist.Controls.Add(this.txtTotalPlayTime);
            this.tabPlayHist.Controls.Add(this.label2);
            this.tabPlayHist.Controls.Add(this.dgvPlayerHistory);
            this.tabPlayHist.Location = new System.Drawing.Point(4, 22);
            this.tabPlayHist.Name = "tabPlayHist";
            this.tabPlayHist.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlayHist.Size = new System.Drawing.Size(459, 399);
            this.tabPlayHist.TabIndex = 0;
            this.tabPlayHist.Text = "Play History";
            this.tabPlayHist.UseVisualStyleBackColor = true;
            // 
            // cmdChangePlayLogSort
            // 
            this.cmdChangePlayLogSort.Location = new System.Drawing.Point(338, 361);
            this.cmdChangePlayLogSort.Name = "cmdChangePlayLogSort";
            this.cmdChangePlayLogSort.Size = new System.Drawing.Size(106, 23);
            this.cmdChangePlayLogSort.TabIndex = 10;
            this.cmdChangePlayLogSort.Text = "Make Newest First";
            this.cmdChangePlayLogSort.UseVisualStyleBackColor = true;
            this.cmdChangePlayLogSort.Click += new System.EventHandler(this.cmdChangePlayLogSort_Click);
            // 
            // txtTotalPlayTime
            // 
            this.txtTotalPlayTime.Location = new System.Drawing.Point(97, 363);
            this.txtTotalPlayTime.Name = "txtTotalPlayTime";
            this.txtTotalPlayTime.ReadOnly = true;
            this.txtTotalPlayTime.Size = new System.Drawing.Size(235, 20);
            this.txtTotalPlayTime.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 366);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Total Play Time:";
            // 
            // dgvPlayerHistory
            // 
            this.dgvPlayerHistory.AllowUserToAddRows = false;
            this.dgvPlayerHistory.AllowUserToDeleteRows = false;
            this.dgvPlayerHistory.AllowUserToResizeColumns = false;
            this.dgvPlayerHistory.AllowUserToResizeRows = false;
            this.dgvPlayerHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPlayerHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlayerHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPlayerHistory.Location = new System.Drawing.Point(11, 13);
            this.dgvPlayerHistory.MultiSelect = false;
            this.dgvPlayerHistory.Name = "dgvPlayerHistory";
            this.dgvPlayerHistory.RowHeadersVisible = false;
            this.dgvPlayerHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlayerHistory.ShowCellErrors = false;
            this.dgvPlayerHistory.ShowCellToolTips = false;
            this.dgvPlayerHistory.ShowEditingIcon = false;
            this.dgvPlayerHistory.ShowRowErrors = false;
            this.dgvPlayerHistory.Size = new System.Drawing.Size(433, 337);
            this.dgvPlayerHistory.TabIndex = 7;
            // 
            // tabAutoActions
            // 
            this.tabAutoActions.Controls.Add(this.label12);
            this.tabAutoActions.Controls.Add(this.label11);
            this.tabAutoActions.Controls.Add(this.dgvAutoKickLog);
            this.tabAutoActions.Controls.Add(this.dgvActiveWarns);
            this.tabAutoActions.Location = new System.Drawing.Point(4, 22);
            this.tabAutoActions.Name = "tabAutoActions";
            this.tabAutoActions.Padding = new System.Windows.Forms.Padding(3);
            this.tabAutoActions.Size = new System.Drawing.Size(459, 399);
            this.tabAutoActions.TabIndex = 1;
            this.tabAutoActions.Text = "Auto Actions";
            this.tabAutoActions.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 165);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Kicks:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Warns:";
            // 
            // dgvAutoKickLog
            // 
            this.dgvAutoKickLog.AllowUserToAddRows = false;
            this.dgvAutoKickLog.AllowUserToDeleteRows = false;
            this.dgvAutoKickLog.AllowUserToResizeColumns = false;
            this.dgvAutoKickLog.AllowUserToResizeRows = false;
            this.dgvAutoKickLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAutoKickLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAutoKickLog.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAutoKickLog.Location = new System.Drawing.Point(6, 181);
            this.dgvAutoKickLog.MultiSelect = false;
            this.dgvAutoKickLog.Name = "dgvAutoKickLog";
            this.dgvAutoKickLog.RowHeadersVisible = false;
            this.dgvAutoKickLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAutoKickLog.ShowCellErrors = false;
            this.dgvAutoKickLog.ShowCellToolTips = false;
            this.dgvAutoKickLog.ShowEditingIcon = false;
            this.dgvAutoKickLog.ShowRowErrors = false;
            this.dgvAutoKickLog.Size = new System.Drawing.Size(447, 201);
            this.dgvAutoKickLog.TabIndex = 11;
            // 
            // dgvActiveWarns
            // 
            this.dgvActiveWarns.AllowUserToAddRows = false;
            this.dgvActiveWarns.AllowUserToDeleteRows = false;
            this.dgvActiveWarns.AllowUserToResizeColumns = false;
            this.dgvActiveWarns.AllowUserToResizeRows = false;
            this.dgvActiveWarns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvActiveWarns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActiveWarns.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvActiveWarns.Location = new System.Drawing.Point(6, 21);
            this.dgvActiveWarns.MultiSelect = false;
            this.dgvActiveWarns.Name = "dgvActiveWarns";
            this.dgvActiveWarns.RowHeadersVisible = false;
            this.dgvActiveWarns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActiveWarns.ShowCellErrors = false;
            this.dgvActiveWarns.ShowCellToolTips = false;
            this.dgvActiveWarns.ShowEditingIcon = false;
            this.dgvActiveWarns.ShowRowErrors = false;
            this.dgvActiveWarns.Size = new System.Drawing.Size(447, 128);
            this.dgvActiveWarns.TabIndex = 10;
            // 
            // tabActions
            // 
            this.tabActions.Controls.Add(this.dgvActionHistory);
            this.tabActions.Location = new System.Drawing.Point(4, 22);
            this.tabActions.Name = "tabActions";
            this.tabActions.Size = new System.Drawing.Size(459, 399);
            this.tabActions.TabIndex = 2;
            this.tabActions.Text = "Action History";
            this.tabActions.UseVisualStyleBackColor = true;
            // 
            // dgvActionHistory
            // 
            this.dgvActionHistory.AllowUserToAddRows = false;
            this.dgvActionHistory.AllowUserToDeleteRows = false;
            this.dgvActionHistory.AllowUserToResizeColumns = false;
            this.dgvActionHistory.AllowUserToResizeRows = false;
            this.dgvActionHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvActionHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActionHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvActionHistory.Location = new System.Drawing.Point(13, 69);
            this.dgvActionHistory.MultiSelect = false;
            this.dgvActionHistory.Name = "dgvActionHistory";
            this.dgvActionHistory.RowHeadersVisible = false;
            this.dgvActionHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActionHistory.ShowCellErrors = false;
            this.dgvActionHistory.ShowCellToolTips = false;
            this.dgvActionHistory.ShowEditingIcon = false;
            this.dgvActionHistory.ShowRowErrors = false;
            this.dgvActionHistory.Size = new System.Drawing.Size(430, 327);
            this.dgvActionHistory.TabIndex = 10;
            // 
            // tabChat
            // 
            this.tabChat.Controls.Add(this.cmdReverse);
            this.tabChat.Controls.Add(this.rtbChatHistory);
            this.tabChat.Location = new System.Drawing.Point(4, 22);
            this.tabChat.Name = "tabChat";
            this.tabChat.Size = new System.Drawing.Size(459, 399);
            this.tabChat.TabIndex = 3;
            this.tabChat.Text = "Chat History";
            this.tabChat.UseVisualStyleBackColor = true;
            // 
            // cmdReverse
            // 
            this.cmdReverse.Location = new System.Drawing.Point(342, 369);
            this.cmdReverse.Name = "cmdReverse";
            this.cmdReverse.Size = new System.Drawing.Size(104, 23);
            this.cmdReverse.TabIndex = 1;
            this.cmdReverse.Text = "Make Newest First";
            this.cmdReverse.UseVisualStyleBackColor = true;
            this.cmdReverse.Click += new System.EventHandler(this.cmdReverse_Click);
            // 
            // tabStats
            // 
            this.tabStats.Controls.Add(this.groupBox10);
            this.tabStats.Controls.Add(this.groupBox3);
            this.tabStats.Location = new System.Drawing.Point(4, 22);
            this.tabStats.Name = "tabStats";
            this.tabStats.Size = new System.Drawing.Size(459, 399);
            this.tabStats.TabIndex = 4;
            this.tabStats.Text = "Player Info";
            this.tabStats.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cmdUpdateRole);
            this.groupBox10.Controls.Add(this.label10);
            this.groupBox10.Controls.Add(this.cboRoles);
            this.groupBox10.Controls.Add(this.cmdClearWarns);
            this.groupBox10.Controls.Add(this.cmdClearKicks);
            this.groupBox10.Controls.Add(this.cmdBan);
            this.groupBox10.Controls.Add(this.cmdReset);
            this.groupBox10.Location = new System.Drawing.Point(149, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(124, 205);
            this.groupBox10.TabIndex = 13;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Server Options";
            // 
            // cmdUpdateRole
            // 
            this.cmdUpdateRole.Location = new System.Drawing.Point(44, 176);
            this.cmdUpdateRole.Name = "cmdUpdateRole";
            this.cmdUpdateRole.Size = new System.Drawing.Size(75, 23);
            this.cmdUpdateRole.TabIndex = 6;
            this.cmdUpdateRole.Text = "Update";
            this.cmdUpdateRole.UseVisualStyleBackColor = true;
            this.cmdUpdateRole.Click += new System.EventHandler(this.cmdUpdateRole_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Update Role:";
            // 
            // cboRoles
            // 
            this.cboRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRoles.FormattingEnabled = true;
            this.cboRoles.Location = new System.Drawing.Point(6, 152);
            this.cboRoles.Name = "cboRoles";
            this.cboRoles.Size = new System.Drawing.Size(113, 21);
            this.cboRoles.TabIndex = 4;
            // 
            // cmdClearWarns
            // 
            this.cmdClearWarns.Location = new System.Drawing.Point(4, 89);
            this.cmdClearWarns.Name = "cmdClearWarns";
            this.cmdClearWarns.Size = new System.Drawing.Size(115, 23);
            this.cmdClearWarns.TabIndex = 3;
            this.cmdClearWarns.Text = "Reset Warns";
            this.cmdClearWarns.UseVisualStyleBackColor = true;
            this.cmdClearWarns.Click += new System.EventHandler(this.cmdClearWarns_Click);
            // 
            // cmdClearKicks
            // 
            this.cmdClearKicks.Location = new System.Drawing.Point(4, 65);
            this.cmdClearKicks.Name = "cmdClearKicks";
            this.cmdClearKicks.Size = new System.Drawing.Size(115, 23);
            this.cmdClearKicks.TabIndex = 2;
            this.cmdClearKicks.Text = "Reset Kicks";
            this.cmdClearKicks.UseVisualStyleBackColor = true;
            this.cmdClearKicks.Click += new System.EventHandler(this.cmdClearKicks_Click);
            // 
            // cmdBan
            // 
            this.cmdBan.Location = new System.Drawing.Point(4, 41);
            this.cmdBan.Name = "cmdBan";
            this.cmdBan.Size = new System.Drawing.Size(115, 23);
            this.cmdBan.TabIndex = 1;
            this.cmdBan.Text = "Server Ban";
            this.cmdBan.UseVisualStyleBackColor = true;
            this.cmdBan.Click += new System.EventHandler(this.cmdBan_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(4, 16);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(115, 23);
            this.cmdReset.TabIndex = 0;
            this.cmdReset.Text = "Reset Stats";
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cmdRemove);
            this.groupBox9.Controls.Add(this.cmdGlobalBan);
            this.groupBox9.Controls.Add(this.cmdMakeCSA);
            this.groupBox9.Location = new System.Drawing.Point(12, 309);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(404, 50);
            this.groupBox9.TabIndex = 11;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Global Options";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Enabled = false;
            this.cmdRemove.Location = new System.Drawing.Point(286, 16);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(104, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "Remove Player";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdGlobalBan
            // 
            this.cmdGlobalBan.Enabled = false;
            this.cmdGlobalBan.Location = new System.Drawing.Point(146, 16);
            this.cmdGlobalBan.Name = "cmdGlobalBan";
            this.cmdGlobalBan.Size = new System.Drawing.Size(109, 23);
            this.cmdGlobalBan.TabIndex = 1;
            this.cmdGlobalBan.Text = "Global Ban";
            this.cmdGlobalBan.UseVisualStyleBackColor = true;
            this.cmdGlobalBan.Click += new System.EventHandler(this.cmdGlobalBan_Click);
            // 
            // cmdMakeCSA
            // 
            this.cmdMakeCSA.Location = new System.Drawing.Point(4, 16);
            this.cmdMakeCSA.Name = "cmdMakeCSA";
            this.cmdMakeCSA.Size = new System.Drawing.Size(106, 23);
            this.cmdMakeCSA.TabIndex = 0;
            this.cmdMakeCSA.Text = "Make CSA";
            this.cmdMakeCSA.UseVisualStyleBackColor = true;
            this.cmdMakeCSA.Click += new System.EventHandler(this.cmdMakeCSA_Click);
            // 
            // lstAliasList
            // 
            this.lstAliasList.FormattingEnabled = true;
            this.lstAliasList.Location = new System.Drawing.Point(6, 19);
            this.lstAliasList.MultiColumn = true;
            this.lstAliasList.Name = "lstAliasList";
            this.lstAliasList.Size = new System.Drawing.Size(384, 56);
            this.lstAliasList.TabIndex = 12;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.lstAliasList);
            this.groupBox12.Location = new System.Drawing.Point(12, 218);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(404, 85);
            this.groupBox12.TabIndex = 13;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Alias History";
            // 
            // frmPlayerManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 468);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox30);
            this.Controls.Add(this.groupBox29);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(991, 507);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(991, 507);
            this.Name = "frmPlayerManager";
            this.Text = "Player Stats";
            this.Load += new System.EventHandler(this.frmPlayerManager_Load);
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerResults)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPlayHist.ResumeLayout(false);
            this.tabPlayHist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerHistory)).EndInit();
            this.tabAutoActions.ResumeLayout(false);
            this.tabAutoActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAutoKickLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActiveWarns)).EndInit();
            this.tabActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionHistory)).EndInit();
            this.tabChat.ResumeLayout(false);
            this.tabStats.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
