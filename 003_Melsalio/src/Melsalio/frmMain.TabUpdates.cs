/*
 * Refreshes the main form's tabs for the selected server from the database, the server info file
 * and the map controls. Most methods clear a grid or list and refill it from a DataTable returned
 * by db, reading columns by position. Several methods do nothing, or show nothing, when serverID
 * is 0, and the map tab depends on serverType. Change handlers are detached while code fills
 * controls, so that a refresh is not taken as a user edit. Chat and rule text carries '^' colour
 * codes, which are split into pieces and painted in a RichTextBox. The map and playlist methods
 * turn the checked list entries into ID lists and strings, which cmdCreator sends on;
 * refreshAutoPlaylist fills mapArray, which the owner-draw handler paints from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.FtpClient;
using System.IO;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;

namespace Melsalio
{
    public partial class frmMain : Form
    {
        /*
         * updateCommandReplies 
         * 
         * This function update (refreshes) the command replies grid with what the databse currently has.
         * 
         */
        private void updateCommandReplies()
        {
            // Both handlers are detached before the grid is rebuilt, so that filling it in code
            // cannot run them as if the user had edited a cell. They are attached again at the
            // end, after the last row is in.
            dgvCommandReplyOptions.CellValueChanged -= new DataGridViewCellEventHandler(dgvCommandReplyOptions_CellValueChanged);
            dgvCommandReplyOptions.CurrentCellDirtyStateChanged -= new EventHandler(dgvCommandReplyOptions_CurrentCellDirtyStateChanged);
            dgvCommandReplyOptions.Rows.Clear();

            // Each row holds a command name in column 0 and its reply setting in column 1, and
            // both are read by position.
            DataTable dt = db.getCommandReplyOptions();

            foreach (DataRow dr in dt.Rows)
            {
                bool loudCheck = false;
                bool quietCheck = false;

                int val = Convert.ToInt32(dr.ItemArray[1]);

                // A value of 1 ticks the loud column and 0 ticks the quiet one. Any other value,
                // such as 2, leaves both columns unticked.
                switch (val)
                {
                    case 1:
                        loudCheck = true;
                        break;

                    case 0:
                        quietCheck = true;
                        break;
                }

                // The cells are filled in grid column order: name, loud, quiet.
                dgvCommandReplyOptions.Rows.Add(dr.ItemArray[0].ToString(), loudCheck, quietCheck);
            }

            dgvCommandReplyOptions.CellValueChanged += new DataGridViewCellEventHandler(dgvCommandReplyOptions_CellValueChanged);
            dgvCommandReplyOptions.CurrentCellDirtyStateChanged += new EventHandler(dgvCommandReplyOptions_CurrentCellDirtyStateChanged);
        }
        
        /// <summary>
        /// Rebuilds the command output grid, which has one tick column per output mode. When
        /// serverID is 0 the rows are neither cleared nor reloaded, so the grid keeps what it
        /// showed before. The handlers are still detached and attached again in that case.
        /// </summary>
        private void updateCommandOutputs()
        {
            dgvCommandOutputs.CellValueChanged -= new DataGridViewCellEventHandler(dgvCommandOutputs_CellValueChanged);
            dgvCommandOutputs.CurrentCellDirtyStateChanged -= new EventHandler(dgvCommandOutputs_CurrentCellDirtyStateChanged);

            if (serverID != 0)
            {
                dgvCommandOutputs.Rows.Clear();

                DataTable dt = db.getCommandOutputs();

                foreach (DataRow dr in dt.Rows)
                {
                    bool per = false;
                    bool pri = false;
                    bool pub = false;

                    int val = Convert.ToInt32(dr.ItemArray[1]);

                    // The values 1, 2 and 3 tick the per, pri and pub columns. Any other value,
                    // including 0, falls back to per, so every row ends up with exactly one tick.
                    switch (val)
                    {
                        case 1:
                            per = true;
                            break;

                        case 2:
                            pri = true;
                            break;

                        case 3:
                            pub = true;
                            break;

                        default:
                            per = true;
                            break;
                    }

                    // The cells are filled in grid column order: name, per, pri, pub.
                    dgvCommandOutputs.Rows.Add(dr.ItemArray[0].ToString(), per, pri, pub);
                }
            }

            dgvCommandOutputs.CellValueChanged += new DataGridViewCellEventHandler(dgvCommandOutputs_CellValueChanged);
            dgvCommandOutputs.CurrentCellDirtyStateChanged += new EventHandler(dgvCommandOutputs_CurrentCellDirtyStateChanged);
        }
        
        /// <summary>
        /// Fills the server tab in this order: stored options, the server info file, the top KDR
        /// grid, the top kills grid, then the totals. Each option is read as a string with a
        /// separate database call.
        /// </summary>
        private void updateServerOptions()
        {
            log.writeEntry(5, "Updating Server Options");

            //Server Options

            txtMaxKicks.Text = db.getServerOption("kick_count");
            txtMaxPing.Text = db.getServerOption("max_ping");
            txtWarns.Text = db.getServerOption("warning_count");
            cboWarningExpiration.SelectedItem = db.getServerOption("warning_expiration");
            txtPingWarningMax.Text = db.getServerOption("ping_warning_max");

            // A checkbox is ticked only when the stored option is exactly "1". "0", an empty
            // string or any other value unticks it.
            if (db.getServerOption("ping_kicker_enabled") == "1") { chkPingKicker.Checked = true; }
            else { chkPingKicker.Checked = false; }

            if (db.getServerOption("kick_unknown") == "1") { chkKickUnknown.Checked = true; }
            else { chkKickUnknown.Checked = false; }

            if (db.getServerOption("max_kick_item_specific") == "1") { chkItemSpecific.Checked = true; }
            else { chkItemSpecific.Checked = false; }

            cboKickExpiration.SelectedItem = db.getServerOption("kick_expiration");

            // max_kick_action is read once per comparison. At most one of the three values can
            // match. When none matches, no radio button is changed and the earlier choice stays on
            // screen.
            if (db.getServerOption("max_kick_action") == "ban") { rdoBan.Checked = true; }
            if (db.getServerOption("max_kick_action") == "gsban") { rdoGSBan.Checked = true; }
            if (db.getServerOption("max_kick_action") == "tempban") { rdoTempBan.Checked = true; }

            //Server information
            dgvServerInfo.DataSource = null;
            // DataSource is cleared first because a DataGridView does not allow ColumnCount to be
            // set while it is data-bound. After that the columns and rows are managed directly.
            dgvServerInfo.ColumnCount = 2;
            dgvServerInfo.Columns[0].Name = "Option";
            dgvServerInfo.Columns[0].Width = 150;
            dgvServerInfo.Columns[1].Name = "Value";
            dgvServerInfo.Columns[1].Width = 250;
            dgvServerInfo.Rows.Clear();
            try
            {
                // The file name is the numeric server ID followed by ".server_info" in the program
                // folder, for example "3.server_info" for server 3. Any exception while reading or
                // parsing goes to the catch below. Rows added before the error stay in the grid.
                StreamReader sr = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".server_info");
                string file = sr.ReadToEnd();
                sr.Dispose();

                // Splitting on '\n' leaves a trailing '\r' on every line of a file with Windows
                // line endings.
                string[] lines = file.Split('\n');

                foreach (string line in lines)
                {
                    // A line is skipped if it is blank or contains any of the listed fragments.
                    // Contains matches a fragment anywhere in the line, not only at its start.
                    if (line.Trim() != "" && !line.Contains("qport") && !line.Contains("lastmsg") && !line.Contains("????") && !line.Contains("print") && !line.Contains("--- ----- ----") && !line.Contains("map: ") && !line.Contains("democlient^7") && !line.Contains("Server info") && !line.Contains("xblive"))
                    {
                        // rowValues is not declared in this method, so it is a field of the form
                        // and keeps the last line split. A limit of 2 keeps everything after the
                        // first space as the value, so "sv_hostname My Server" gives the key
                        // "sv_hostname" and the value "My Server".
                        rowValues = line.Split(new char[] { ' ' }, 2);

                        string[] row;
                        // Only the six keys below produce a row, and every other key is ignored.
                        switch (rowValues[0])
                        {
                            case "sv_maxclients":
                                row = new string[2] { "Max Players", rowValues[1] };
                                dgvServerInfo.Rows.Add(row);
                                break;

                            case "mapname":
                                // The map value is turned into a display name through the database
                                // instead of being shown raw.
                                row = new string[2] { "Current Map", db.getMapDisplayName(rowValues[1]) };
                                dgvServerInfo.Rows.Add(row);
                                break;

                            case "playlist":
                                // The playlist value has its '\r' replaced by a space and is
                                // trimmed before the lookup, so "12\r" is looked up as "12".
                                row = new string[2] { "Current Playlist", db.getPlaylistNameFromID(rowValues[1].Replace('\r', ' ').Trim()) };
                                dgvServerInfo.Rows.Add(row);
                                break;

                            case "sv_hostname":
                                row = new string[2] { "Hostname", rowValues[1] };
                                dgvServerInfo.Rows.Add(row);
                                break;

                            case "sv_ranked":
                                row = new string[2] { "Ranked ID", rowValues[1] };
                                dgvServerInfo.Rows.Add(row);
                                break;

                            case "sv_voice":
                                row = new string[2] { "Voice Enabled", rowValues[1] };
                                dgvServerInfo.Rows.Add(row);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                log.writeEntry(3, "Servber info file not on disk. Is server info thread running?");
            }

            //Top KDRs
            string[] playerRow = new string[3];
            // The grid is unbound and given its three named columns again on every refresh.
            dgvTopKDR.DataSource = null;
            dgvTopKDR.ColumnCount = 3;
            dgvTopKDR.Columns[0].Name = "Name";
            dgvTopKDR.Columns[0].Width = 120;
            dgvTopKDR.Columns[1].Name = "KDR";
            dgvTopKDR.Columns[1].Width = 75;
            dgvTopKDR.Columns[2].Name = "GUID";
            dgvTopKDR.Columns[2].Width = 100;
            dgvTopKDR.Rows.Clear();

            // Column 0 is a player GUID and column 1 the KDR. Each row costs one more database
            // call to look up the player name.
            DataTable topKDR = db.getTopKDR(null);
            foreach (DataRow dr in topKDR.Rows)
            {
                playerRow[0] = db.getPlayerNameFromGUID(dr[0].ToString());
                decimal val = Convert.ToDecimal(dr[1]);
                // Math.Round without a mode rounds a midpoint to the even digit, so 1.666 shows as
                // 1.67 and 2.345 as 2.34.
                val = Math.Round(val, 2);
                playerRow[1] = val.ToString();
                playerRow[2] = dr[0].ToString();
                dgvTopKDR.Rows.Add(playerRow);
            }

            //Top Kills
            dgvTopKills.DataSource = null;
            dgvTopKills.ColumnCount = 3;
            dgvTopKills.Columns[0].Name = "Name";
            dgvTopKills.Columns[0].Width = 120;
            dgvTopKills.Columns[1].Name = "Kills";
            dgvTopKills.Columns[1].Width = 75;
            dgvTopKills.Columns[2].Name = "GUID";
            dgvTopKills.Columns[2].Width = 100;
            dgvTopKills.Rows.Clear();

            // Same layout as the KDR grid, but the kill count is shown as stored, with no
            // rounding. playerRow is reused from the KDR loop, and all three slots are overwritten
            // for each row.
            DataTable topKills = db.getTopKills(null);
            foreach (DataRow dr in topKills.Rows)
            {
                playerRow[0] = db.getPlayerNameFromGUID(dr[0].ToString());
                playerRow[1] = dr[1].ToString();
                playerRow[2] = dr[0].ToString();
                dgvTopKills.Rows.Add(playerRow);
            }

            int kills = db.getServerKillCount(serverID.ToString());
            int deaths = db.getServerDeathCount(serverID.ToString());

            txtServerKillCount.Text = kills.ToString();
            txtServerDeathCount.Text = deaths.ToString();

            decimal kdr = 0;

            // For example, 10 kills and 4 deaths give 2.50. With no kills the value is the death
            // count made negative, so 0 kills and 5 deaths show -5.00. With no deaths it is the
            // kill count, so 7 kills show 7.00. When both are 0 the second branch runs last and
            // leaves 0, shown as 0.00.
            if (kills != 0 && deaths != 0)
            {
                kdr = (decimal)kills / (decimal)deaths;
            }
            else
            {
                if (kills == 0)
                {
                    kdr = 0 - deaths;
                }
                if (deaths == 0)
                {
                    kdr = kills;
                }
            }

            // "N2" gives two decimals plus group separators of the current culture; in en-US,
            // 1234.5 shows as "1,234.50".
            txtServerKDR.Text = kdr.ToString("N2");

            // Of these counters only the player count is given serverID; the others are called
            // with no argument.
            txtKickCount.Text = db.getServerKickCount().ToString();
            txtWarnCount.Text = db.getServerWarnCount().ToString();
            txtPlayerCount.Text = db.getPlayerCount(serverID.ToString()).ToString();
            txtBanCount.Text = db.getServerBanCount().ToString();
            txtChatCount.Text = db.getServerChatCount().ToString();
        }
        
        /// <summary>
        /// Fills both role lists from separate queries. clbCurrentGroups takes column 0 of
        /// getRoles. lstRoleRanks takes column 1 of getRolesByRank, in the order that query
        /// returns.
        /// </summary>
        private void updatePermissionsTab()
        {
            DataTable dt = db.getRoles();

            clbCurrentGroups.Items.Clear();
            lstRoleRanks.Items.Clear();

            foreach (DataRow dr in dt.Rows)
            {
                clbCurrentGroups.Items.Add(dr.ItemArray[0].ToString());
            }

            dt = db.getRolesByRank();

            foreach (DataRow dr in dt.Rows)
            {
                lstRoleRanks.Items.Add(dr.ItemArray[1].ToString());
            }
        }
        
        private void updateMessageRotation()
        {

            cboMessageImport.Items.Clear();

            // The import list gets every entry of cboServers except the selected server and the
            // "Select a server..." placeholder, so messages can be copied in from another server.
            foreach (string s in cboServers.Items)
            {
                if (s != cboServers.SelectedItem.ToString() && s != "Select a server...")
                {
                    cboMessageImport.Items.Add(s);
                }
            }

            string msg;

            cboMessages.Items.Clear();
            lstMessages.Items.Clear();

            // The message text is in column 1. The same decoded text is added to both the combo
            // box and the list box, so their indexes stay in step.
            DataTable messages = db.getMessages(null);
            foreach (DataRow dr in messages.Rows)
            {
                msg = dr.ItemArray[1].ToString();
                // Apostrophes are stored HTML-encoded as "&#39;" and are decoded before display.
                msg = msg.Replace("&#39;", "'");
                cboMessages.Items.Add(msg);
                lstMessages.Items.Add(msg);
            }

            // The delay and the two welcome texts are shown exactly as stored.
            txtMessageTime.Text = db.getServerOption("message_delay");

            txtWelcome.Text = db.getServerOption("welcome_message");

            txtWelcomeBack.Text = db.getServerOption("welcome_back_message");

            // The three message checkboxes follow the same rule as the server options: ticked only
            // for "1".
            if (db.getServerOption("show_rank_message") == "1") { chkRankMessage.Checked = true; }
            else { chkRankMessage.Checked = false; }
            if (db.getServerOption("show_playtime_message") == "1") { chkPTMessage.Checked = true; }
            else { chkPTMessage.Checked = false; }
            if (db.getServerOption("show_playcount_message") == "1") { chkPCMessage.Checked = true; }
            else { chkPCMessage.Checked = false; }
        }

        /// <summary>
        /// Rebuilds the rules combo box and the coloured rules preview. Each rule is decoded and
        /// added to the combo box. It is then written to rtbRules either piece by piece through
        /// addItemToRulesRTB or as plain text, followed by a newline.
        /// </summary>
        private void updateRulesTab()
        {
            bool hasColorCodes = false;
            rtbRules.Text = "";
            cboRules.Items.Clear();
            string rule;

            DataTable dt = db.getRules(null);
            foreach (DataRow dr in dt.Rows)
            {
                rule = dr.ItemArray[1].ToString().Replace("&#39;", "'");
                cboRules.Items.Add(rule);

                // Substring(0, 1) throws on an empty rule.
                hasColorCodes = rule.Substring(0, 1) == "^";

                // A rule is split at each '^' into pieces that each begin with a colour digit,
                // except the first piece of a rule that does not start with '^'. A rule without
                // codes is appended unchanged.
                string[] splitRule = rule.Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                // Examples: "^1Be ^2nice" gives "1Be " and "2nice", and both are coloured. "No
                // ^1camping" gives "No " and "1camping", and only the second is coloured. "Plain
                // rule" gives one piece with no leading '^' and takes the plain branch.
                if (splitRule.Length > 1 || hasColorCodes)
                {
                    foreach (string line in splitRule)
                    {
                        // ReferenceEquals compares object identity, so only the first array
                        // element counts as the uncoloured first piece, even if a later piece has
                        // the same text.
                        addItemToRulesRTB(line, hasColorCodes || !ReferenceEquals(line, splitRule[0]));
                    }
                }
                else
                {
                    // This branch reads and decodes the row again instead of using rule; both give
                    // the same text.
                    rtbRules.AppendText(dr.ItemArray[1].ToString().Replace("&#39;", "'"));
                }
                rtbRules.AppendText(Environment.NewLine);
                // The next rule starts in the default colour, not in the last code's.
                rtbRules.SelectionColor = rtbRules.ForeColor;
            }
        }

        /// <summary>
        /// Enables every control placed directly on the map tab when serverType is 1 and loads the
        /// map lists. For any other type it disables them instead; controls nested in containers
        /// follow the Enabled state of their container.
        /// </summary>
        private void updateMapTab()
        {
            if (serverType == 1)
            {
                //Enable all components on Map tab

                TabPage tb = tabMap;
                Control.ControlCollection cc = tb.Controls;
                foreach (Control c in cc)
                {
                    c.Enabled = true;
                }

                // The custom playlist box is rebuilt before the checkboxes and lists below are
                // set.
                refreshAutoPlaylist();

                if (db.getServerOption("announce_next_map") == "1")
                {
                    // The handler is detached while the box is ticked in code, so a refresh does
                    // not count as a user change. Unticking it for another server stores "0".
                    chkMapAnnounce.CheckedChanged -= new EventHandler(chkMapAnnounce_CheckedChanged);
                    chkMapAnnounce.Checked = true;
                    chkMapAnnounce.CheckedChanged += new EventHandler(chkMapAnnounce_CheckedChanged);
                }
                else { chkMapAnnounce.Checked = false; }
                // Same pattern as the announce box: the handler is detached only while the box is
                // ticked in code.
                if (db.getServerOption("auto_playlist_enabled") == "1")
                {
                    chkEnableCustom.CheckedChanged -= new EventHandler(chkEnableCustom_CheckedChanged);
                    chkEnableCustom.Checked = true;
                    chkEnableCustom.CheckedChanged += new EventHandler(chkEnableCustom_CheckedChanged);
                }
                else { chkEnableCustom.Checked = false; }
                // Original maps is ticked on every refresh, whatever the stored options say.
                chkOriginalMaps.Checked = true;

                // Man counts, game modes and game types are each listed from column 0 of their
                // table. buildPlayListIDs and updatePlayList later pass the checked entries to the
                // database by their text.
                DataTable dt = db.getManCounts();
                clbManCounts.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    clbManCounts.Items.Add(dr.ItemArray[0].ToString());
                }

                dt = db.getGameModes();
                clbGameModes.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    clbGameModes.Items.Add(dr.ItemArray[0].ToString());
                }

                dt = db.getGameTypes();
                clbGameTypes.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    clbGameTypes.Items.Add(dr.ItemArray[0].ToString());
                }
            }
            else
            {
                TabPage tb = tabMap;
                Control.ControlCollection cc = tb.Controls;
                foreach (Control c in cc)
                {
                    c.Enabled = false;
                }
            }
        }
        
        /// <summary>
        /// ItemCheck handler that keeps at most one item checked. ItemCheck fires before the new
        /// state is applied, so CheckedIndices still lists the item checked before. If that item is
        /// not e.Index, it is unchecked with this handler detached, because SetItemChecked raises
        /// ItemCheck and would otherwise run this method again.
        /// </summary>
        private void preventMultiple(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox listBox = (CheckedListBox)sender;

            //Set the current checked item as the only one
            CheckedListBox.CheckedIndexCollection ci = listBox.CheckedIndices;
            // ClearSelected removes only the selection highlight; it does not change check states.
            listBox.ClearSelected();

            // Looking at ci[0] alone is enough while this handler keeps at most one item checked.
            // When the user unchecks the checked item, ci[0] equals e.Index and nothing else
            // changes.
            if (ci.Count > 0)
            {
                if (ci[0] != e.Index)
                {
                    listBox.ItemCheck -= new ItemCheckEventHandler(preventMultiple);
                    listBox.SetItemChecked(ci[0], false);
                    listBox.ItemCheck += new ItemCheckEventHandler(preventMultiple);
                }
            }

            //Check to see what listbox we got
            if (listBox == clbCurrentGroups)
            {
                // In the groups list, the clicked role's commands are loaded on every check
                // change, including when that role is being unchecked.
                updateCommandList(listBox.Items[e.Index].ToString());
            }
        }
        
        private void updateUsersInGroup(string role)
        {
            // The grid is bound straight to the returned table, so its columns are the query's
            // columns.
            dgvGroupUsers.DataSource = db.getUsersInGroup(role);
        }

        /// <summary>
        /// Shows which built-in and custom commands a role has on the current server, and stores
        /// the role in activeRole. The role's commands come back as a comma-separated ID string
        /// such as "1,4,7". A command is ticked when its column 0 equals one of those pieces
        /// exactly, so "4" ticks command 4 but " 4" with a space would not.
        /// </summary>
        private void updateCommandList(string role)
        {
            activeRole = role;
            DataTable commands = db.getAllCommands();
            bool checkedItem = false;

            // The role is passed together with the serverCon entry for the current serverID.
            string rowItems = db.getCommandForRole(role, serverCon[serverID]);
            string[] rowValues = rowItems.Split(new char[] { ',' });

            clbCommands.Items.Clear();

            foreach (DataRow dr in commands.Rows)
            {
                string commandID = dr.ItemArray[0].ToString();

                //Reset what the check status will be
                checkedItem = false;

                //Look throuh the list, see if it's got the ID we want
                foreach (String checker in rowValues)
                {
                    if (commandID == checker)
                    {
                        checkedItem = true;
                    }
                }

                // Each item reads column 1, then column 2 in parentheses. The tick state comes
                // from the match found above.
                clbCommands.Items.Add(dr.ItemArray[1].ToString() + " (" + dr.ItemArray[2].ToString() + ")", checkedItem);
            }

            //Reset the bool just in case it was disturbed
            checkedItem = false;

            // Custom commands use the same ID matching, but each item shows only column 1.
            commands = db.getCustomCommands();
            rowItems = db.getCustomCommandForRole(role, serverCon[serverID]);
            rowValues = rowItems.Split(new char[] { ',' });

            clbCustomCommands.Items.Clear();

            foreach (DataRow dr in commands.Rows)
            {
                string commandID = dr.ItemArray[0].ToString();

                //Reset what the check status will be
                checkedItem = false;

                //Look throuh the list, see if it's got the ID we want
                foreach (String checker in rowValues)
                {
                    if (commandID == checker)
                    {
                        checkedItem = true;
                    }
                }

                clbCustomCommands.Items.Add(dr.ItemArray[1].ToString(), checkedItem);
            }
        }
        
        /// <summary>
        /// Rebinds the player log grid while keeping the user's sort column and direction.
        /// </summary>
        private void updatePlayerLog()
        {
            // Save sorted state of grid
            ListSortDirection direction = ListSortDirection.Ascending;
            int columnIndex = -1;

            // The sort is saved only when the grid already has more than three columns and a
            // sorted column. Otherwise columnIndex stays -1 and no sort is applied again.
            if (dgvPlayerLog.Columns.Count > 3)
            {
                if (dgvPlayerLog.SortedColumn != null)
                {
                    // Save the sorting state
                    columnIndex = dgvPlayerLog.SortedColumn.Index;
                    if (dgvPlayerLog.SortOrder == SortOrder.Ascending)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else if (dgvPlayerLog.SortOrder == SortOrder.Descending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                }
            }

            DataTable players = new DataTable();

            // With serverID 0 the table stays empty, so the global lookup below is given an empty
            // string.
            if (serverID == 0) //if serverID=0, you are viewing the network player log for remotes.
            {
            }
            else
            {
                players = db.getAllPlayers(serverID);
            }

            // Builds a quoted, comma-separated list of the column 0 values, doubling every
            // apostrophe, so O'Neil and Bob become 'O''Neil','Bob'.
            var sb = new StringBuilder();
            foreach (DataRow dr in players.Rows)
            {
                if (sb.Length == 0)
                {
                    sb.Append("'" + dr.ItemArray[0].ToString().Replace("'", "''") + "'");
                }
                else
                {
                    sb.Append(",'" + dr.ItemArray[0].ToString().Replace("'", "''") + "'");
                }
            }
            DataTable newPlayers = db.getServerPlayersFromGlobal(sb.ToString());
            // Binding a new DataSource drops the grid's sort, which is why the sort was saved
            // first.
            dgvPlayerLog.DataSource = newPlayers;

            // The direction test holds for both directions, so columnIndex alone decides. The
            // saved index is applied to the new table's columns, which expects them in the same
            // order.
            if ((direction == ListSortDirection.Ascending || direction == ListSortDirection.Descending) && columnIndex != -1)
            {
                dgvPlayerLog.Sort(dgvPlayerLog.Columns[columnIndex], direction);
            }
        }
        
        /// <summary>
        /// Rebuilds the ban grid and the list of servers to import bans from. With serverID 0
        /// nothing is changed.
        /// </summary>
        private void updateBanList()
        {
            if (serverID != 0)
            {
                cboBanImport.Items.Clear();

                foreach (string s in cboServers.Items)
                {
                    if (s != cboServers.SelectedItem.ToString() && s != "Select a server...")
                    {
                        cboBanImport.Items.Add(s);
                    }
                }

                // Each ban row holds the banned GUID, the GUID of whoever banned them and a
                // reason. Both GUIDs are turned into names with one lookup each.
                DataTable users = db.getBannedUsers(null);

                // The five column names are set again and the rows cleared on every refresh. The
                // row array is refilled in full for each ban.
                dgvBannedUsers.ColumnCount = 5;
                dgvBannedUsers.Columns[0].Name = "GUID";
                dgvBannedUsers.Columns[1].Name = "Name";
                dgvBannedUsers.Columns[2].Name = "By Guid";
                dgvBannedUsers.Columns[3].Name = "By Name";
                dgvBannedUsers.Columns[4].Name = "Reason";
                dgvBannedUsers.Rows.Clear();

                string[] row = new string[5];

                foreach (DataRow dr in users.Rows)
                {
                    row[0] = dr.ItemArray[0].ToString();
                    row[1] = db.getPlayerNameFromGUID(dr.ItemArray[0].ToString());
                    row[2] = dr.ItemArray[1].ToString();
                    row[3] = db.getPlayerNameFromGUID(dr.ItemArray[1].ToString());
                    row[4] = dr.ItemArray[2].ToString();

                    dgvBannedUsers.Rows.Add(row);
                }
            }
        }
        
        /// <summary>
        /// Appends one colour-coded piece to the chat log. The first character of message is read
        /// as a colour digit. With colorFirst that character is dropped from the shown text;
        /// without it the text is appended whole. message must hold at least one character, because
        /// Substring(0, 1) throws on an empty string; pieces split with RemoveEmptyEntries are
        /// never empty.
        /// </summary>
        private void addTextToChatLog(string message, bool colorFirst)
        {
            string character;

            // Remember the non selected text length
            int selStart = rtbChatLog.TextLength;

            character = message.Substring(0, 1);

            if (colorFirst)
            {
                rtbChatLog.AppendText(message.Substring(1));
            }
            else
            {
                rtbChatLog.AppendText(message);
            }

            // The range from selStart to the end is selected, so only the text just appended is
            // recoloured.
            rtbChatLog.SelectionStart = selStart;
            rtbChatLog.SelectionLength = rtbChatLog.TextLength - selStart;

            // "0" to "7" pick colours; for example, "1hi" with colorFirst appends "hi" in red. "8"
            // and any other character leave the selection colour unchanged.
            switch (character)
            {
                case "0":
                    rtbChatLog.SelectionColor = Color.Black;
                    break;
                case "1":
                    rtbChatLog.SelectionColor = Color.Red;
                    break;
                case "2":
                    rtbChatLog.SelectionColor = Color.Green;
                    break;
                case "3":
                    rtbChatLog.SelectionColor = Color.Yellow;
                    break;
                case "4":
                    rtbChatLog.SelectionColor = Color.Blue;
                    break;
                case "5":
                    rtbChatLog.SelectionColor = Color.LightBlue;
                    break;
                case "6":
                    rtbChatLog.SelectionColor = Color.Pink;
                    break;
                case "7":
                    rtbChatLog.SelectionColor = Color.White;
                    break;
                case "8":
                    break;

            }

        }
        
        private void updatePlaylist(object sender, ItemCheckEventArgs e)
        {
        }

        /// <summary>
        /// Shows the playlist ID only when exactly one man count, one game mode and one game type
        /// are checked; otherwise the label reads "None/Many Selected!". When the sender is the
        /// game types list, it then switches the Team Tactical sub-list on or off.
        /// </summary>
        private void updatePlayList(object sender, MouseEventArgs e)
        {
            if (clbGameModes.CheckedIndices.Count == 1 && clbManCounts.CheckedIndices.Count == 1 && clbGameTypes.CheckedIndices.Count == 1)
            {
                // getPlayListID takes man count, game mode and game type in that order, the same
                // order buildPlayListIDs uses.
                lblPlaylistID.Text = db.getPlayListID(clbManCounts.CheckedItems[0].ToString(), clbGameModes.CheckedItems[0].ToString(), clbGameTypes.CheckedItems[0].ToString()).ToString();
            }
            else
            {
                lblPlaylistID.Text = "None/Many Selected!";
            }

            CheckedListBox listBox = (CheckedListBox)sender;

            if (listBox == clbGameTypes && listBox.CheckedIndices.Count > 0)
            {
                // Only the game types list decides: Team Tactical checked there enables the
                // sub-list, whichever other types are checked with it.
                foreach (string s in listBox.CheckedItems)
                {
                    if (s == "Team Tactical")
                    {
                        clbTTGameTypes.Enabled = true;
                        // Finding Team Tactical refills the sub-list with all five types checked,
                        // replacing any earlier choices there.
                        clbTTGameTypes.Items.Clear();
                        clbTTGameTypes.Items.Add("Team Deathmatch", true);
                        clbTTGameTypes.Items.Add("Domination", true);
                        clbTTGameTypes.Items.Add("Capture The Flag", true);
                        clbTTGameTypes.Items.Add("Demolition", true);
                        clbTTGameTypes.Items.Add("Search And Destroy", true);
                        break;
                    }
                    else
                    {
                        // A checked type other than Team Tactical disables and empties the
                        // sub-list, but a later Team Tactical in the same loop enables it again.
                        // When no game type is checked, the sub-list is left as it was.
                        clbTTGameTypes.Enabled = false;
                        clbTTGameTypes.Items.Clear();
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the chat log, passing partial through to getChatLog. Nothing is shown when
        /// serverID is 0, and a null table also leaves the box empty. Each row becomes column 1, "
        /// || ", column 2, ": " and the message, then a newline.
        /// </summary>
        private void updateChatLog(bool partial = true)
        {
            rtbChatLog.Clear();

            if (serverID != 0)
            {
                    DataTable chat = new DataTable();
                    chat = db.getChatLog(partial);
                   
                    string msg = "";
                    bool hasColorCodes = false;

                    if (chat != null)
                    {
                        foreach (DataRow dr in chat.Rows)
                        {
                            rtbChatLog.AppendText(dr.ItemArray[1].ToString() + " || ");
                            rtbChatLog.AppendText(dr.ItemArray[2].ToString() + ": ");
                            msg = dr.ItemArray[0].ToString();

                            if (msg.Length > 0)
                            {


                                // hasColorCodes is set for each message: true only when this
                                // message starts with '^'.
                                if (msg.Substring(0, 1) == "^")
                                {
                                    hasColorCodes = true;
                                }
                                else { hasColorCodes = false; }

                                // Only a message that splits into two or more pieces goes through
                                // addTextToChatLog. A message like "^1hi" gives the single piece
                                // "1hi" and takes the plain branch, shown as stored.
                                string[] splitMsg = msg.Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                                if (splitMsg.Length > 1)
                                {
                                    foreach (string line in splitMsg)
                                    {
                                        // Apostrophes are decoded in each piece before it is
                                        // coloured. When hasColorCodes is false, every piece is
                                        // passed with its first character kept in the text.
                                        addTextToChatLog(line.Replace("&#39;", "'"), hasColorCodes);
                                    }
                                }
                                else
                                {
                                    rtbChatLog.AppendText(dr.ItemArray[0].ToString().Replace("&#39;", "'"));
                                }
                            }
                        
                        rtbChatLog.AppendText(Environment.NewLine);
                        }
                    }
                }
            
       }
        
        /// <summary>
        /// Rebuilds the reports grid with five columns: report ID, reported GUID, the reported
        /// player's name, the reporter's name looked up from column 2, and the reason. With
        /// serverID 0 nothing is changed.
        /// </summary>
        private void updateReports()
        {
            if (serverID != 0)
            {
                DataTable reports = db.getAllReports();

                dgvReports.ColumnCount = 5;
                dgvReports.Columns[0].Name = "Report ID";
                dgvReports.Columns[1].Name = "GUID";
                dgvReports.Columns[2].Name = "Player";
                dgvReports.Columns[3].Name = "By";
                dgvReports.Columns[4].Name = "Reason";
                dgvReports.Rows.Clear();

                string[] row = new string[5];

                foreach (DataRow dr in reports.Rows)
                {
                    row[0] = dr.ItemArray[0].ToString();
                    row[1] = dr.ItemArray[1].ToString();
                    row[2] = db.getPlayerNameFromGUID(dr.ItemArray[1].ToString());
                    row[3] = db.getPlayerNameFromGUID(dr.ItemArray[2].ToString());
                    row[4] = dr.ItemArray[3].ToString();

                    dgvReports.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Copies every *.pnc file in the data folder into the backups folder, then marks the run
        /// time on backups\time.txt.
        /// </summary>
        private void runBackup()
        {
            DirectoryInfo dInfo = new DirectoryInfo(Application.StartupPath + "\\data\\");
            // GetFiles throws DirectoryNotFoundException if the data folder does not exist, so
            // nothing is backed up and time.txt is not touched.
            FileInfo[] Files = dInfo.GetFiles("*.pnc");

            if (File.Exists(Application.StartupPath + "\\backups\\time.txt"))
            {
                // time.txt marks when the last backup ran. The stream File.Create returns below is
                // closed at once, so the file is not left locked.
                File.SetLastWriteTimeUtc(Application.StartupPath + "\\backups\\time.txt", DateTime.UtcNow);
            }
            else
            {
                // The backups folder is created only when time.txt is missing. time.txt lives
                // inside that folder, so the folder exists by the time the copy loop runs.
                Directory.CreateDirectory(Application.StartupPath + "\\backups\\");
                File.Create(Application.StartupPath + "\\backups\\time.txt").Dispose();
            }

            foreach (FileInfo file in Files)
            {
               
                // Passing true overwrites a backup with the same file name.
                File.Copy(file.FullName, Application.StartupPath + "\\backups\\" + file.Name, true);
            }
        }

        /// <summary>
        /// Works out which Team Tactical game types are unchecked and sends them to the server as a
        /// space-separated list. The start string holds all five codes run together. The code of
        /// each checked type is removed, so only the codes of unchecked types remain.
        /// </summary>
        private void updateTTGameTypes()
        {
            string gameTypes = "tdmctfdemdomsd";

            foreach (string s in clbTTGameTypes.CheckedItems)
            {
                switch (s)
                {
                    case "Team Deathmatch":
                        gameTypes = gameTypes.Replace("tdm", string.Empty);
                        break;

                    case "Domination":
                        gameTypes = gameTypes.Replace("dom", string.Empty);
                        break;

                    case "Demolition":
                        gameTypes = gameTypes.Replace("dem", string.Empty);
                        break;

                    case "Search And Destroy":
                        gameTypes = gameTypes.Replace("sd", string.Empty);
                        break;

                    case "Capture The Flag":
                        gameTypes = gameTypes.Replace("ctf", string.Empty);
                        break;
                }
            }

            //Replace all parts with a space so we have something to tokenize
            gameTypes = gameTypes.Replace("tdm", "tdm ");
            gameTypes = gameTypes.Replace("dom", "dom ");
            gameTypes = gameTypes.Replace("dem", "dem ");
            gameTypes = gameTypes.Replace("sd", "sd ");
            gameTypes = gameTypes.Replace("ctf", "ctf ");

            //Trim to remove extra whitespace
            gameTypes = gameTypes.Trim();

            //Make the change
            cmdCreator cmd = new cmdCreator();
            // db is assigned before updateGameTypeList so that the command uses this form's
            // database object.
            cmd.db = db;
            cmd.updateGameTypeList(serverID.ToString(), gameTypes);
        }

        /// <summary>
        /// Activates or deactivates the three map packs and sends the server a space-separated list
        /// of maps that are not checked in clbMapRotation.
        /// </summary>
        private void updateMapExclusions()
        {
            cmdCreator cmd = new cmdCreator();
            cmd.db = db;

            CheckedListBox.CheckedIndexCollection ci = clbMapRotation.CheckedIndices;
            int itemCount = clbMapRotation.Items.Count;

            // The pack list starts as "0". Ticked Annihilation, First Strike and Escalation add 3,
            // 1 and 2, the same digits updateMaps uses. Each pack is also activated or deactivated
            // through cmd under its own number: 4, 2 and 3.
            string ignoredDLCMaps = "0";
            if (chkAnnihilation.Checked)
            {
                ignoredDLCMaps += ",3";
                cmd.activateMapPack(serverID.ToString(), "4");
            }
            else
            {
                cmd.deActivateMapPack(serverID.ToString(), "4");
            }
            if (chkFirstStrike.Checked)
            {
                ignoredDLCMaps += ",1";
                cmd.activateMapPack(serverID.ToString(), "2");
            }
            else
            {
                cmd.deActivateMapPack(serverID.ToString(), "2");
            }
            if (chkEscalation.Checked)
            {
                ignoredDLCMaps += ",2";
                cmd.activateMapPack(serverID.ToString(), "3");
            }
            else
            {
                cmd.deActivateMapPack(serverID.ToString(), "3");
            }

            // The exclusion string comes from the database for the pack list built above.
            StringBuilder ignoredMaps = new StringBuilder(db.getAllMapExclusionList(ignoredDLCMaps));

            foreach (int i in ci)
            {
                // Each checked map's internal name is removed from the exclusion list; then a space
                // is added before every "mp_" so the names stay separable. The loop below
                // collapses the repeated spaces this creates.
                ignoredMaps.Replace(db.getMapName(clbMapRotation.Items[i].ToString()), string.Empty);
            }
            // Example: from "mp_a mp_b mp_c" with mp_b checked, removal leaves "mp_a  mp_c" and
            // the prefix step gives " mp_a   mp_c". The loop collapses that to " mp_a mp_c", and
            // Trim sends "mp_a mp_c".
            ignoredMaps.Replace("mp_", " mp_");


            // Each Replace shortens runs of spaces, so the loop repeats until no double space is
            // left.
            while (ignoredMaps.ToString().Contains("  "))
            {
                ignoredMaps.Replace("  ", " ");
            }
            cmd.setMapExclusionList(serverID.ToString(), ignoredMaps.ToString().Trim());
        }
        
        /// <summary>
        /// Lists the maps of the ticked packs in clbMapRotation. For example, Original and First
        /// Strike give "0,1", Escalation alone gives "2", and nothing ticked gives an empty string,
        /// which is passed on as it is.
        /// </summary>
        private void updateMaps()
        {
            string checkedList = string.Empty;

            if (chkOriginalMaps.Checked)
            {
                checkedList = "0";
            }
            if (chkAnnihilation.Checked)
            {
                if (checkedList == string.Empty) { checkedList = "3"; }
                else { checkedList += ",3"; }
            }
            if (chkFirstStrike.Checked)
            {
                if (checkedList == string.Empty) { checkedList = "1"; }
                else { checkedList += ",1"; }
            }
            if (chkEscalation.Checked)
            {
                if (checkedList == string.Empty) { checkedList = "2"; }
                else { checkedList += ",2"; }
            }

            
            // The rows are filtered by the pack list and by serverType, and the map text comes
            // from column 0.
            DataTable maps = db.getMaps(checkedList, serverType.ToString());
            clbMapRotation.Items.Clear();

            foreach (DataRow dr in maps.Rows)
            {
                clbMapRotation.Items.Add(dr.ItemArray[0].ToString());
            }
        }
        
        /// <summary>
        /// Returns one playlist ID for each combination of checked game mode, man count and game
        /// type, in that nesting order, with game mode outermost. For example, 2 modes, 1 man count
        /// and 3 types give 6 IDs. If any of the three lists has nothing checked, the array is
        /// empty.
        /// </summary>
        private int[] buildPlayListIDs()
        {
            Queue<int> playlistIDs = new Queue<int>();

            if (clbManCounts.CheckedIndices.Count > 0 &&
                clbGameModes.CheckedIndices.Count > 0 &&
                clbGameTypes.CheckedIndices.Count > 0)
            {
                //Strings have been chosen, let's generate the ids
                foreach (int gm in clbGameModes.CheckedIndices)
                {
                    foreach (int man in clbManCounts.CheckedIndices)
                    {
                        foreach (int type in clbGameTypes.CheckedIndices)
                        {
                            playlistIDs.Enqueue(db.getPlayListID(clbManCounts.Items[man].ToString(), clbGameModes.Items[gm].ToString(), clbGameTypes.Items[type].ToString()));
                        }
                    }
                }
            }

            return playlistIDs.ToArray();
        }
        
        /// <summary>
        /// Rebuilds lstCustomPlaylist and mapArray together. mapArray holds, at each index, the
        /// same text as the list item there, and DrawItemHandler paints from it. With serverID 0
        /// neither is changed.
        /// </summary>
        private void refreshAutoPlaylist()
        {
            //Add the list box items
            if (serverID != 0)
            {
                DataTable dt = db.getCustomPlaylist(true);
                lstCustomPlaylist.Items.Clear();
                // mapArray is sized to the row count, and each slot is filled before its item is
                // added, so any item drawn already has its text.
                mapArray = new string[dt.Rows.Count];

                int count = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // Each entry is column 1, ".)", the game mode, the man count plus " man", the
                    // game type, " on " and the map text, with column 0 in square brackets. Column
                    // 3 is the playlist key for three lookups and column 2 the map key.
                    string listItem = dr.ItemArray[1].ToString() + ".)" +
                        db.getPlaylistGameMode(dr.ItemArray[3].ToString()) + " " +
                        db.getPlaylistManCount(dr.ItemArray[3].ToString()) + " man " +
                        db.getPlaylistGameType(dr.ItemArray[3].ToString()) +
                        " on " + db.getMapTextFromID(dr.ItemArray[2].ToString()) +
                        " [" + dr.ItemArray[0].ToString() + "]";
                        mapArray[count] = listItem;
                        lstCustomPlaylist.Items.Add(listItem);
                        count++;

                }
            }
        }
        
        ///////////////////////////
        // OWNER DRAWN ITEM STUFF
        //////////////////////////
        private void DrawItemHandler(object sender, DrawItemEventArgs e)
        {
            // The background and focus rectangle are drawn before the index check, so an empty
            // draw still clears its area.
            e.DrawBackground();
            e.DrawFocusRectangle();
            // An empty list (or one not built yet) is drawn with index -1: no item to paint.
            if (e.Index < 0 || mapArray == null) { return; }

            try
            {
                //Colorify the entries
                if (e.Index % 2 == 0)
                {
                    // Items at even indexes are drawn in RoyalBlue and items at odd indexes in
                    // MediumBlue, so the rows alternate, all in an 8-point sans-serif font.
                    e.Graphics.DrawString(mapArray[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular), new SolidBrush(Color.RoyalBlue), e.Bounds);
                }
                else
                {
                    e.Graphics.DrawString(mapArray[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular), new SolidBrush(Color.MediumBlue), e.Bounds);
                }
            }
            catch (Exception)
            {
                // Any error while drawing an item, for example an index past the end of mapArray,
                // shows this message box.
                MessageBox.Show("There was an error drawing all the items in the list box. The list *might* be incomplete.");
            }
        }

        /// <summary>
        /// Gives every item a fixed height of 14 pixels. MeasureItem is raised only for a list box
        /// drawn in variable-height owner-draw mode.
        /// </summary>
        private void MeasureItemHandler(object sender, MeasureItemEventArgs e)
        {
            // Set the desired height.
            e.ItemHeight = 14;
        }
    }
}
