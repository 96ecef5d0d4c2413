/*
 * Holds the main form's event handlers and shared helpers. Handlers read the selected server
 * (serverID), the shared data access object db and the per-server connection map serverCon. They
 * call db methods, then refresh whatever tab shows the changed data. doTabBasedEvents sends each
 * tab change to the refresh for the visible tab. The helpers read machine ids through WMI, parse
 * cached server info files and team status rows, build a modal input box and colour preview text
 * by single-character colour codes. Many handlers do nothing while serverID is 0, meaning no
 * server is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Threading;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Net.Mail;
using System.IO;
using System.Linq;
using System.Management;
using Melsalio;
using System.Net.FtpClient;
using System.Media;

namespace Melsalio
{
    public partial class frmMain : Form
    {
        #region  [0.3] Custom Content Import
        /// <summary>
        /// Copies every message of the server picked in cboMessageImport into the message list
        /// through db.addMessage, then reloads the rotation display.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            // Two choices are required: a source server in the import box, and a target other than
            // the "Select a server..." placeholder that buildServerDropdown puts at index 0 of
            // cboServers.
            if (cboMessageImport.SelectedIndex != -1 && cboServers.SelectedItem.ToString()!="Select a server...")
            {
                // The source server's name is turned into its ID. That ID indexes serverCon, so
                // the messages are read over the source server's own connection.
                int sourceServerID = db.getServerID(cboMessageImport.SelectedItem.ToString());
                DataTable dt = db.getMessages(serverCon[sourceServerID]);
                // Only column 1 of each source row is passed on as the message text. No check is
                // made here for messages that already exist.
                foreach (DataRow row in dt.Rows)
                    db.addMessage(row.ItemArray[1].ToString(), null);
                updateMessageRotation();
            }
            else
            {
                MessageBox.Show("You need to select a server to configure as well as which server to import from.");
            }
        }
        #endregion

        #region Turret/playerManagerToolStripMenuItem_Click
        /// <summary>
        /// Opens the player manager with no server or guid set. It gets the same db and serverCon
        /// objects, so it works over this form's connections. It opens at this form's position and
        /// is not modal.
        /// </summary>
        private void playerManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Showing Player Screen");
            frmPlayerManager playerWindow = new frmPlayerManager();
            playerWindow.DataAccess = db;
            playerWindow.serverCon = serverCon;
            playerWindow.Location = this.Location;
            playerWindow.Show();
        }
        #endregion

        #region Turret/viewStatsToolStripMenuItem1_Click
        /// <summary>
        /// Opens the player manager for the first selected row of the ban list, using column 0 of
        /// that row as the guid. It expects at least one row to be selected.
        /// </summary>
        private void viewStatsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Stats From GUI Triggered");
            string[] bannedPlayer = getStringFromSelectedDataGridViewRow(dgvBannedUsers.SelectedRows[0]);
            log.writeEntry(5, "Showing Player Screen");
            frmPlayerManager playerWindow = new frmPlayerManager();
            playerWindow.DataAccess = db;
            playerWindow.serverCon = serverCon;
            playerWindow.Location = this.Location;
            playerWindow.serverID = serverID;
            playerWindow.guid = bannedPlayer[0];
            playerWindow.Show();
        }
        #endregion

        #region Turret/viewStatsToolStripMenuItem_Click
        /// <summary>
        /// Chooses the guid source from the visible tab. The player log and reports grids give
        /// column 1 and the group users grid gives column 0. With no row selected, the window opens
        /// without a guid.
        /// </summary>
        private void viewStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.writeEntry(5, "Stats From GUI Triggered");
            frmPlayerManager playerWindow = new frmPlayerManager();
            playerWindow.DataAccess = db;
            playerWindow.serverCon = serverCon;
            playerWindow.Location = this.Location;
            playerWindow.serverID = serverID;

            // The player log and reports grids both live under tabLogs, so the inner tab decides
            // which grid is read. Any other tab falls through to the group users grid.
            if (tcMain.SelectedTab == tabLogs && tcLogs.SelectedTab == tabPlayerLog)
            {
                if (dgvPlayerLog.SelectedRows.Count > 0)
                {
                    string[] selectedDataRow = getStringFromSelectedDataGridViewRow(dgvPlayerLog.SelectedRows[0]);
                    playerWindow.guid = selectedDataRow[1];
                }
            }
            else if (tcMain.SelectedTab == tabLogs && tcLogs.SelectedTab == tabReports)
            {
                if (dgvReports.SelectedRows.Count > 0)
                {
                    string[] selectedDataRow = getStringFromSelectedDataGridViewRow(dgvReports.SelectedRows[0]);
                    playerWindow.guid = selectedDataRow[1];
                }
            }
            else
            {
                if (dgvGroupUsers.SelectedRows.Count > 0)
                {
                    string[] selectedDataRow = getStringFromSelectedDataGridViewRow(dgvGroupUsers.SelectedRows[0]);
                    playerWindow.guid = selectedDataRow[0];
                }
            }
            // The window is shown whether or not a guid was found above.
            log.writeEntry(6, "Showing Player Screen");
            playerWindow.Show();
        }
        #endregion

        #region Turret/cmdActivateRotation_Click
        /// <summary>
        /// Applies the playlist whose ID is shown in lblPlaylistID to the current server. It
        /// enables playlists, sets the ID, updates map exclusions and then the game types, in that
        /// order.
        /// </summary>
        private void cmdActivateRotation_Click(object sender, EventArgs e)
        {
            // The label holds "None/Many Selected!" when no single playlist is chosen, and nothing
            // is applied then.
            if (lblPlaylistID.Text != "None/Many Selected!")
            {
                if (serverID != 0)
                {
                    cmdCreator cC = new cmdCreator();
                    cC.db = db;
                    cC.enablePlaylist(serverID.ToString());
                    cC.setPlayList(serverID.ToString(), lblPlaylistID.Text);
                    updateMapExclusions();

                    // Only the first checked game type is looked at. "Team Tactical" is handled by
                    // updateTTGameTypes. Any other type sends an empty game-type list through
                    // cmdCreator. With nothing checked, the game types are left as they are.
                    if (clbGameTypes.CheckedItems.Count > 0)
                    {
                        if (clbGameTypes.CheckedItems[0].ToString() == "Team Tactical")
                            updateTTGameTypes();
                        else
                            cC.updateGameTypeList(serverID.ToString(), "");
                    }
                }
                else
                    MessageBox.Show("You haven't selected a valid server to apply this playlist to!", "Error");
            }
            else
                MessageBox.Show("You haven't selected a valid playlist!", "Error");
        }
        #endregion

        #region [0.3] v.1.0 Rules Bug
        /// <summary>
        /// Asks for confirmation, then deletes every rule through db.deleteAllRules.
        /// </summary>
        private void cmdRemoveRules_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                DialogResult dr = MessageBox.Show("Are you sure you want to delete all rules from this server? This cannot be undone!", "Delete All Messages", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    db.deleteAllRules();
                // The rules tab is reloaded even when the user answers No.
                updateRulesTab();
            }
        }
        #endregion

        #region [0.3] v.1.0 Message Bug
        /// <summary>
        /// Removes every selected entry of the custom playlist from the database and the list
        /// inside one transaction. It then reorders the stored playlist and reloads the list.
        /// </summary>
        private void cmdRemovePlaylistItem_Click(object sender, EventArgs e)
        {
            if (lstCustomPlaylist.SelectedIndices.Count > 0)
            {
                // This is a huge process so open a transaction first
                db.beginTran(false, null);

                // RemoveAt shifts later items down one index, so the for loop steps past the item
                // that moves into slot x. The while loop repeats the scan until no selection is
                // left. Example: with items 0 to 3 and items 1 and 2 selected, pass one removes
                // item 1, and the old item 2 moves to index 1 while x moves on to 2. Pass two
                // removes it.
                while (lstCustomPlaylist.SelectedItems.Count > 0)
                {
                    for (int x = 0; x < lstCustomPlaylist.Items.Count; x++)
                    {
                        if (lstCustomPlaylist.GetSelected(x))
                        {
                            // The text before the first '.' is taken as the entry ID, so "12. Some
                            // Map" passes "12".
                            db.removeAutoPLaylistItem(lstCustomPlaylist.Items[x].ToString().Split('.')[0]);
                            lstCustomPlaylist.Items.RemoveAt(x);
                        }
                    }
                }

                // Close the transaction
                db.commitTran(false, null);

                // Update the playlist
                db.reOrderAutoPlaylist();
                // Called after the commit and the reorder, so the list shows the renumbered stored
                // order.
                refreshAutoPlaylist();

            }
        }
        #endregion

        #region [0.3] v.1.0 Message Bug
        /// <summary>
        /// The button text holds the edit state. "Save" means editing is on, so this click turns
        /// dragging off, greys the list and writes the new order. Any other text turns editing on.
        /// </summary>
        private void cmdEditOrder_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                if (cmdEditOrder.Text == "Save")
                {
                    lstMessages.BackColor = Color.LightGray;
                    lstMessages.AllowDrop = false;
                    cmdEditOrder.Text = "Edit Order";
                    // The order is written only when leaving edit mode. Drags made while editing
                    // change the list alone until Save is clicked.
                    reOrderMessagesInDatabase();
                    MessageBox.Show("Messages Saved");
                }
                else
                {
                    lstMessages.BackColor = Color.White;
                    cmdEditOrder.Text = "Save";
                    lstMessages.AllowDrop = true;
                }
            }
        }
        #endregion

        #region [0.3] Melsalio Message Bug
        /// <summary>
        /// Adds one fixed promotional message to the current server's rotation and reloads the
        /// rotation display.
        /// </summary>
        private void cmdAddMelsalioMessage_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                db.addMessage("This server is running Melsalio 2! Visit servertool.example for more info!", null);
                updateMessageRotation();
            }
        }
        #endregion

        #region [0.3]Melsalio Header
        /// <summary>
        /// Shows the about box modally, starting it at this form's location.
        /// </summary>
        private void informationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout theAbout = new frmAbout();
            theAbout.Location = this.Location;
            theAbout.ShowDialog();
        }
        #endregion

        #region [0.3] v.1.0 CSA Game
        private void addAsCrossServerAdminToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The guid comes from the guid column of the selected player log (or group users) row. A
            // player is added as a cross-server admin only when no record exists for that guid.
            DataGridView grid = tcMain.SelectedTab == tabGroups ? dgvGroupUsers : dgvPlayerLog;
            // SelectedRows[0] and the "guid" column are read, so the chosen grid needs a selected
            // row and a column of that name.
            if (db.getCSAInfo(grid.SelectedRows[0].Cells["guid"].Value.ToString()).Rows.Count == 0)
            {
                db.addCrossServerAdmin(grid.SelectedRows[0].Cells["guid"].Value.ToString(), serverID.ToString());
            }
            else
            {
                MessageBox.Show("User is already a CSA!");
            }
        }
        #endregion 

        #region Turret/unbToolStripMenuItem_Click
        /// <summary>
        /// Unbans the first selected ban-list row. Column 0 is the guid and column 1 is the text
        /// shown in the prompt.
        /// </summary>
        private void unbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Get the player information
            string[] bannedPlayer = getStringFromSelectedDataGridViewRow(dgvBannedUsers.SelectedRows[0]);
            // Ask the admin why they are unbanning
            string message = "Unreported ban!";
            // The reason box starts with "Unreported ban!", so clicking OK without typing records
            // that text. Cancel leaves the ban in place and records nothing.
            if (InputBox("Kick User", "Why are you unbanning this player? (" + bannedPlayer[1] + ")", ref message) == DialogResult.OK)
            {
                // Log the action
                log.writeEntry(5, "Unban From GUI Triggered");

                // Call the database to update, and record the reason
                db.unbanUser(bannedPlayer[0], 0);
                // The history entry uses the same guid and the reason typed above, with the action
                // name "unban".
                db.insertPlayerActionHistory(bannedPlayer[0], message, "unban", "0");

                // Update the boxes
                updateBanList();
            }
        }
        #endregion

        #region [0.3] v0.8 Console Command GUI
        /// <summary>
        /// Sends the typed console command to the current server and shows its reply in
        /// rtbConsoleResult, replacing the earlier text. Blank or whitespace-only commands are
        /// ignored.
        /// </summary>
        private void cmdSendCommand_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                if (txtConsoleCommand.Text.Trim() != String.Empty)
                {
                    consoleCommand cC = new consoleCommand();
                    DataTable dtbServer = db.getServer(serverID);
                    // The first row of the server record supplies the connection details. Column 2
                    // is the address, 3 the port, 6 the rcon password and 8 the engine type.
                    DataRow dr = dtbServer.Rows[0];
                    cC.ipAddress = Convert.ToString(dr.ItemArray[2]);
                    cC.port = Convert.ToInt32(dr.ItemArray[3]);
                    cC.rconPassword = Convert.ToString(dr.ItemArray[6]);
                    cC.engineType = Convert.ToInt32(dr[8]);
                    rtbConsoleResult.Text = cC.sendCommand(txtConsoleCommand.Text);
                }
            }
        }
        #endregion

        #region Machine Identification
        /// <summary>
        /// Returns the ProcessorId from WMI's Win32_Processor class. On any exception it returns
        /// "melsalio" plus the machine name.
        /// </summary>
        public static string GetCPUId()
        {
            try
            {
                string cpuId = "";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * FROM WIN32_Processor");
                ManagementObjectCollection processors = searcher.Get();
                // The loop overwrites cpuId for each processor, so the last one enumerated wins.
                // With no processors the result is an empty string.
                foreach (ManagementObject processor in processors)
                {
                    // A null ProcessorId throws here and is handled by the catch below.
                    cpuId = processor["ProcessorId"].ToString().Trim();
                }
                return cpuId;
            }
            catch (Exception)
            {
                // On any WMI failure the id falls back to "melsalio" plus the machine name, so it
                // stays stable for that machine.
                return "melsalio" + Environment.MachineName;
            }
        }

        /// <summary>
        /// Returns the SerialNumber of the first Win32_PhysicalMedia entry WMI gives back. With no
        /// entries, or on any exception, including a null serial, it returns the current user name.
        /// </summary>
        public static string GetHDSN()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * FROM Win32_PhysicalMedia");
                ManagementObjectCollection drives = searcher.Get();
                foreach (ManagementObject drive in drives)
                {
                    return drive["SerialNumber"].ToString().Trim();
                }
                return Environment.UserName;
            }
            catch (Exception)
            {
                return Environment.UserName;
            }
        }
        #endregion

        /// <summary>
        /// Reads a global option as a flag. Only a value that converts to the integer 1 gives true.
        /// "0", other numbers, text such as "true" that fails to convert, and any exception from
        /// the lookup all give false.
        /// </summary>
        public bool getBoolValue(string globalOption)
        {
            try
            {
                int optionValue = Convert.ToInt32(db.getGlobalOption(globalOption));
                if (optionValue == 1)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Hands the exception to a new errorManager and processes it on a new thread, so the
        /// caller returns at once. New threads are foreground by default, so that work can keep the
        /// process running until it ends.
        /// </summary>
        private void handleError(Exception ex)
        {
            errorManager eM = new errorManager();
            eM.exception = ex;
            Thread errorThread = new Thread(new ThreadStart(eM.processException));
            errorThread.Start();
        }

        /// <summary>
        /// Builds a two-column Option/Value table for every server that has a cached
        /// "&lt;id&gt;.server_info" file in the startup folder. Each such server adds a name row,
        /// one row per recognised key, and a dashed separator row.
        /// </summary>
        public DataTable serversInfo()
        {
            DataTable dtbInfo = new DataTable();
            if (dtbInfo.Columns.Count == 0)
            {
                dtbInfo.Columns.Add("Option");
                dtbInfo.Columns.Add("Value");
            }

            try
            {
                // rowValues is a member of the form rather than a local, so this method overwrites
                // whatever it held.
                rowValues = new string[2];
                // Rows.Add builds a new row from the array's current values, so the same two-slot
                // array is refilled for every row.
                string[] infoRow = new string[2];
                // A server with no cached .server_info file is left out. Any other failure ends
                // the whole loop inside the empty catch. The table then holds only the rows added
                // so far.
                foreach (DataRow server in db.getServers(0).Rows)
                {
                    // Column 0 is the server ID used in the file name; ID 3 reads "3.server_info".
                    // Column 1 is the name shown in the first row.
                    int id = Convert.ToInt32(server.ItemArray[0]);
                    if (!File.Exists(Application.StartupPath + "\\" + Convert.ToString(id) + ".server_info"))
                    {
                        continue;
                    }
                    infoRow[0] = "Server Name";
                    infoRow[1] = server.ItemArray[1].ToString();
                    dtbInfo.Rows.Add(infoRow);

                    // Read the cached server info file
                    StreamReader reader = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(id) + ".server_info");
                    string content = reader.ReadToEnd();
                    reader.Dispose();

                    // Splitting on '\n' alone leaves any '\r' at the end of each line. The
                    // playlist case removes it before its lookup.
                    string[] lines = content.Split('\n');
                    foreach (string line in lines)
                    {
                        // Blank lines are skipped, as are lines containing any of the listed
                        // markers. The remaining lines are expected to be "key value" pairs.
                        if (line.Trim() != "" && !line.Contains("qport") && !line.Contains("lastmsg") && !line.Contains("????") && !line.Contains("print") && !line.Contains("--- ----- ----") && !line.Contains("map: ") && !line.Contains("democlient^7") && !line.Contains("Server info") && !line.Contains("xblive"))
                        {
                            // The line splits into at most two parts, so a value containing
                            // spaces, such as a hostname, stays whole. A line with no space has no
                            // value and is skipped.
                            rowValues = line.Split(new char[] { ' ' }, 2, StringSplitOptions.None);
                            if (rowValues.Length < 2)
                            {
                                continue;
                            }
                            // Keys match exactly and case-sensitively, and unlisted keys add
                            // nothing. Example: "sv_maxclients 18" adds Max Players / 18. A
                            // mapname value is turned into a display name by db.getMapDisplayName,
                            // and a playlist ID into a name by db.getPlaylistNameFromID.
                            switch (rowValues[0])
                            {
                                case "sv_maxclients":
                                    infoRow[0] = "Max Players";
                                    infoRow[1] = rowValues[1];
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                                case "mapname":
                                    infoRow[0] = "Current Map";
                                    infoRow[1] = db.getMapDisplayName(rowValues[1]);
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                                case "playlist":
                                    infoRow[0] = "Current Playlist";
                                    infoRow[1] = db.getPlaylistNameFromID(rowValues[1].Replace('\r', ' ').Trim());
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                                case "sv_hostname":
                                    infoRow[0] = "Hostname";
                                    infoRow[1] = rowValues[1];
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                                case "sv_ranked":
                                    infoRow[0] = "Ranked ID";
                                    infoRow[1] = rowValues[1];
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                                case "sv_voice":
                                    infoRow[0] = "Voice Enabled";
                                    infoRow[1] = rowValues[1];
                                    dtbInfo.Rows.Add(infoRow);
                                    break;
                            }
                        }
                    }

                    // A row of dashes in both columns separates one server's block from the next.
                    infoRow[0] = "----------------------------------------------------";
                    infoRow[1] = "----------------------------------------------------";
                    dtbInfo.Rows.Add(infoRow);
                }
            }
            catch (Exception)
            {
            }
            // Can hold only part of the servers if an exception stopped the loop, and is empty
            // when no server has a cached file.
            return dtbInfo;
        }

        public static string unixTimestamp()
        {
            // Subtracting DateTime values compares ticks only, so UtcNow minus the epoch built on
            // the next line gives the seconds since that epoch.
            DateTime now = DateTime.UtcNow;
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // TotalSeconds is a double, so ToString may give a fraction or exponent form. Keeping
            // the first 10 characters yields the whole seconds only while the count has ten
            // digits.
            return (now - epoch).TotalSeconds.ToString().Substring(0, 10);
        }

        /// <summary>
        /// Turns one line of team status output into a string array with seven fixed slots. The row
        /// must contain "^7 " with at least five space-separated tokens before it, or the indexing
        /// below throws. Example: "a b c d Name x^7 p q:r s" gives slots 0 to 6 as "Name x", "d",
        /// "b", "q", "c", "a", "p" (server type not 1). Slots 7 and 8 keep "q:r" and "s".
        /// </summary>
        private string[] processTeamStatusRow(string row)
        {
            log.writeEntry(6, "Processing row: " + row);
            string cleanRow = row.Trim();
            Regex whitespace = new Regex("\\s+");
            // Runs of whitespace become single spaces, so the later splits on ' ' see one
            // separator between tokens.
            cleanRow = whitespace.Replace(cleanRow, " ");
            log.writeEntry(6, "Trimmed row: " + cleanRow);

            // Split the row around the end of the player name
            string leftPart = cleanRow.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries)[0];
            // The token limit of 5 keeps everything after the fourth space in leftValues[4], so a
            // name that contains spaces stays whole.
            string[] leftValues = leftPart.Split(new char[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
            string rightPart = cleanRow.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries)[1];
            string[] rightValues = rightPart.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Rejoining without the "^7 " marker gives the token list that sizes result. Slots
            // past 6 keep those raw tokens.
            cleanRow = leftPart + " " + rightPart;
            log.writeEntry(6, "Cleaned row: " + cleanRow);

            string[] result = cleanRow.Split(' ');
            result[0] = leftValues[4];
            result[1] = leftValues[3];
            result[2] = leftValues[1];
            // For server type 1 the address is the third token after the name; for other types it
            // is the second. Only the part before ':' is kept.
            if (db.getServerTypeByID(serverID.ToString()) == 1)
                result[3] = rightValues[2].Split(':')[0];
            else
                result[3] = rightValues[1].Split(':')[0];
            result[4] = leftValues[2];
            result[5] = leftValues[0];
            result[6] = rightValues[0];
            return result;
        }

        /// <summary>
        /// A right-click on a cell of the active players grid makes that cell current and stops the
        /// live refresh timer, with lnkRestart telling the user how to resume. Header clicks, which
        /// have index -1, are ignored. So are grids whose rows carry no context menu.
        /// </summary>
        private void selectRow(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Right)
            {
                if (dgvActivePlayers1.RowTemplate.ContextMenuStrip != null)
                {
                    dgvActivePlayers1.CurrentCell = dgvActivePlayers1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    lnkRestart.Text = "Refresh has been paused due to right-click. Click here to resume.";
                    tmrLive.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A right-click on a player log cell makes it current. The role actions menu is attached
        /// only while a server is selected, and once attached it stays on the grid.
        /// </summary>
        private void selectRowLog(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Right)
            {
                dgvPlayerLog.CurrentCell = dgvPlayerLog.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (serverID != 0)
                    dgvPlayerLog.ContextMenuStrip = mnuRoleActions;
            }
        }

        /// <summary>
        /// Returns every cell's value as text, in column order. Each cell is cast to
        /// DataGridViewTextBoxCell, so the row must hold only text box cells with non-null values.
        /// A log line is written once per cell.
        /// </summary>
        public string[] getStringFromSelectedDataGridViewRow(DataGridViewRow dgvr)
        {
            string[] values = new string[dgvr.Cells.Count];
            int index = 0;
            foreach (DataGridViewTextBoxCell cell in dgvr.Cells)
            {
                log.writeEntry(5, "Copied Player Info To Clipboard");
                values[index] = cell.Value.ToString();
                index++;
            }
            return values;
        }

        /// <summary>
        /// Builds and shows a small modal prompt with a text box pre-filled from value. value is
        /// overwritten with the box's text on OK and on Cancel alike, so callers must check the
        /// returned result.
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
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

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
            // The client width is at least 300, or the label's right edge plus 10 when the label
            // is wider. Example: a label that ends at x 409 gives a width of 419.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter clicks OK and Esc clicks Cancel, each closing the dialog with its
            // DialogResult.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is read before Dispose, since the controls are released with the form.
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Runs the schema creation, the incremental updates and the message-queue clear on the
        /// given connection, in that order.
        /// </summary>
        private void checkServerDatabase(SQLiteConnection conToUse)
        {
            db.makeEmptyServerDB(conToUse, true);
            db.incrementalServerUpdates(conToUse);
            db.clearMessageQueue(conToUse);
        }

        private void checkDLLFiles()
        {
            // Put the SQLite libraries matching the process bitness in place
            if (!File.Exists(Application.StartupPath + "\\System.Data.SQLite.dll"))
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, which picks the
                // subfolder with the matching SQLite build. Files already in place are never
                // replaced, and any other size copies nothing.
                if (IntPtr.Size == 4)
                    File.Copy(Application.StartupPath + "\\32bit\\System.Data.SQLite.dll", Application.StartupPath + "\\System.Data.SQLite.dll");
                else if (IntPtr.Size == 8)
                    File.Copy(Application.StartupPath + "\\64bit\\System.Data.SQLite.dll", Application.StartupPath + "\\System.Data.SQLite.dll");
            }

            // Same bitness choice for the Linq provider, checked separately, so one file can be
            // present while the other is still copied.
            if (!File.Exists(Application.StartupPath + "\\System.Data.SQLite.Linq.dll"))
            {
                if (IntPtr.Size == 4)
                    File.Copy(Application.StartupPath + "\\32bit\\System.Data.SQLite.Linq.dll", Application.StartupPath + "\\System.Data.SQLite.Linq.dll");
                else if (IntPtr.Size == 8)
                    File.Copy(Application.StartupPath + "\\64bit\\System.Data.SQLite.Linq.dll", Application.StartupPath + "\\System.Data.SQLite.Linq.dll");
            }
        }

        /// <summary>
        /// If melsalio.dbu exists in the startup folder, it is read line by line to the end, closed
        /// and then deleted, with a log entry at the start and end.
        /// </summary>
        private void checkForSQLUpdates()
        {
            log.writeEntry(5, "Checking for schema updates");
            if (File.Exists(Application.StartupPath + "\\melsalio.dbu"))
            {
                log.writeEntry(5, "Schema Update Found");
                StreamReader reader = new StreamReader(Application.StartupPath + "\\melsalio.dbu");
                while (!reader.EndOfStream)
                {
                    reader.ReadLine();
                }
                reader.Dispose();
                File.Delete(Application.StartupPath + "\\melsalio.dbu");
                log.writeEntry(5, "Schema Update Complete");
            }
        }

        /// <summary>
        /// Refills cboServers with the "Select a server..." placeholder at index 0, followed by
        /// each server's name from column 1, and selects the placeholder. Handlers such as
        /// cmdImport_Click compare against that placeholder text.
        /// </summary>
        private void buildServerDropdown()
        {
            log.writeEntry(5, "Building Server Drop-down");
            cboServers.Items.Clear();
            DataTable dtbServers = db.getServers(0);
            cboServers.Items.Add("Select a server...");
            foreach (DataRow server in dtbServers.Rows)
            {
                cboServers.Items.Add(server.ItemArray[1]);
            }
            cboServers.SelectedIndex = 0;
        }

        /// <summary>
        /// For each "lstItems" list in grpBoxes, reloads the items of its type and checks those
        /// that are banned, then syncs the matching "check all" box. It also sets each "chkItems"
        /// box's caption and reloads both preset combo boxes from column 0 of the presets.
        /// </summary>
        private void updateBanLists()
        {
            log.writeEntry(5, "Refreshing Ban Lists");
            DataTable dtbItems;
            bool isBanned = false;
            // The banned IDs arrive as one comma-separated string. An item is checked when its
            // column 0 text equals one of the entries exactly.
            string[] bannedItems = db.getBannedItems(null).Split(',');

            foreach (Control control in grpBoxes.Controls)
            {
                if (control.Name.Contains("lstItems"))
                {
                    CheckedListBox itemList = (CheckedListBox)control;
                    itemList.Items.Clear();
                    // "lstItems" has 8 characters, so Substring(8) yields the type suffix;
                    // "lstItems3" gives "3". The "chkItems" names below use the same length.
                    dtbItems = db.getBanableItemByType(itemList.Name.Substring(8), serverType.ToString());
                    foreach (DataRow item in dtbItems.Rows)
                    {
                        foreach (string bannedItem in bannedItems)
                        {
                            if (bannedItem == item.ItemArray[0].ToString())
                            {
                                isBanned = true;
                                break;
                            }
                        }
                        // Column 2 is the display text. isBanned is reset after every item so one
                        // match does not carry over to the next item.
                        itemList.Items.Add(item.ItemArray[2].ToString(), isBanned);
                        isBanned = false;
                    }

                    // Sync the matching "check all" box without triggering the events
                    foreach (Control checkControl in grpBoxes.Controls)
                    {
                        if (checkControl.Name == "chkItems" + itemList.Name.Substring(8))
                        {
                            CheckBox checkAll = (CheckBox)checkControl;
                            // The handlers are detached while Checked is set, so syncing the box
                            // neither bans nor unbans every item through processCheckAll. An empty
                            // list counts as all checked, since 0 equals 0.
                            itemList.ItemCheck -= new ItemCheckEventHandler(processListBoxClick);
                            checkAll.CheckedChanged -= new EventHandler(processCheckAll);
                            if (itemList.Items.Count == itemList.CheckedItems.Count)
                                checkAll.Checked = true;
                            else
                                checkAll.Checked = false;
                            itemList.ItemCheck += new ItemCheckEventHandler(processListBoxClick);
                            checkAll.CheckedChanged += new EventHandler(processCheckAll);
                        }
                    }
                }

                if (control.Name.Contains("chkItems"))
                {
                    CheckBox typeBox = (CheckBox)control;
                    typeBox.Text = db.getItemTypeName(typeBox.Name.Substring(8));
                }
            }

            dtbItems = db.getItemPresets();
            cboSelectPreset.Items.Clear();
            cboRemovePreset.Items.Clear();
            if (dtbItems != null)
            {
                if (dtbItems.Rows.Count > 0)
                {
                    foreach (DataRow preset in dtbItems.Rows)
                    {
                        cboSelectPreset.Items.Add(preset.ItemArray[0].ToString());
                        cboRemovePreset.Items.Add(preset.ItemArray[0].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Maps the box's numeric suffix, 1 to 10, to lstItems1 to lstItems10 and bans or unbans
        /// every item in that list. Other numbers do nothing, and a non-numeric suffix throws.
        /// </summary>
        private void processCheckAll(object sender, EventArgs e)
        {
            log.writeEntry(5, "BAnning All Items In Checkbox");
            CheckBox checkAll = (CheckBox)sender;
            switch (Convert.ToInt32(checkAll.Name.Substring(8)))
            {
                case 1:
                    checkUncheckAll(lstItems1, checkAll.Checked);
                    break;
                case 2:
                    checkUncheckAll(lstItems2, checkAll.Checked);
                    break;
                case 3:
                    checkUncheckAll(lstItems3, checkAll.Checked);
                    break;
                case 4:
                    checkUncheckAll(lstItems4, checkAll.Checked);
                    break;
                case 5:
                    checkUncheckAll(lstItems5, checkAll.Checked);
                    break;
                case 6:
                    checkUncheckAll(lstItems6, checkAll.Checked);
                    break;
                case 7:
                    checkUncheckAll(lstItems7, checkAll.Checked);
                    break;
                case 8:
                    checkUncheckAll(lstItems8, checkAll.Checked);
                    break;
                case 9:
                    checkUncheckAll(lstItems9, checkAll.Checked);
                    break;
                case 10:
                    checkUncheckAll(lstItems10, checkAll.Checked);
                    break;
            }
        }

        /// <summary>
        /// Bans or unbans each item by its display text, then sets its check to match.
        /// SetItemChecked raises ItemCheck, so any handler attached there, such as
        /// processListBoxClick after updateBanLists, also runs for each item.
        /// </summary>
        private void checkUncheckAll(CheckedListBox clb, bool chked)
        {
            for (int x = 0; x < clb.Items.Count; x++)
            {
                if (chked)
                    db.addItemToBanList(clb.Items[x].ToString(), serverType, null);
                else
                    db.RemoveItemFromBanList(clb.Items[x].ToString());
                clb.SetItemChecked(x, chked);
            }
        }

        /// <summary>
        /// Unchecks both preset boxes with their CheckedChanged handlers detached, so their preset
        /// logic does not run. Both handlers are then attached again.
        /// </summary>
        private void clearPresetChecks()
        {
            chkTWL.CheckedChanged -= new EventHandler(chkTWL_CheckedChanged);
            chkCEVOESL.CheckedChanged -= new EventHandler(chkCEVOESL_CheckedChanged);
            chkCEVOESL.Checked = false;
            chkTWL.Checked = false;
            chkTWL.CheckedChanged += new EventHandler(chkTWL_CheckedChanged);
            chkCEVOESL.CheckedChanged += new EventHandler(chkCEVOESL_CheckedChanged);
        }

        #region [0.3] v1.0 Text/Color Fix
        #region addItemToRTB
        /// <summary>
        /// This function adds text to the RTB with the correct colour
        /// </summary>
        /// <param name="message">The text</param>
        /// <param name="colorFirst">is the colour first in the tag?</param>
        private void addItemToRTB(string message, bool colorFirst, bool firstWord)
        {
            // The first character is always read as the colour code, so message must not be empty.
            // It is stripped from the text when colorFirst is true or firstWord is false. When
            // firstWord is true and colorFirst is false, the whole message is appended, code
            // character included. Example: "1Hello" with colorFirst appends "Hello" in red.
            string colorCode;
            //Keep track of the starting position of the text
            int selectionStart = 0;
            int originalChars = rtbPreview.TextLength;

            // Get the colour code
            colorCode = message.Substring(0, 1);

            if (colorFirst)
            {
                rtbPreview.AppendText(message.Substring(1));
            }
            else
            {
                // When being added from a string array
                if (firstWord)
                {
                    rtbPreview.AppendText(message);
                }
                else
                {
                    rtbPreview.AppendText(message.Substring(1));
                }
            }

            // Where do we put the start
            selectionStart = originalChars;

            // The selection covers only the text just appended. With 10 characters already present
            // and 5 added, the selection starts at 10 with length 5.
            rtbPreview.SelectionStart = selectionStart;
            rtbPreview.SelectionLength = rtbPreview.TextLength - selectionStart;

            // Colour It
            switch (colorCode)
            {
                // Codes not listed, such as "8", leave the appended text in the box's current
                // colour.
                case ("0"):
                    rtbPreview.SelectionColor = Color.Black;
                    break;
                case ("1"):
                    rtbPreview.SelectionColor = Color.Red;
                    break;
                case ("2"):
                    rtbPreview.SelectionColor = Color.Green;
                    break;
                case ("3"):
                    rtbPreview.SelectionColor = Color.Yellow;
                    break;
                case ("4"):
                    rtbPreview.SelectionColor = Color.Blue;
                    break;
                case ("5"):
                    rtbPreview.SelectionColor = Color.LightBlue;
                    break;
                case ("6"):
                    rtbPreview.SelectionColor = Color.Pink;
                    break;
                case ("7"):
                    rtbPreview.SelectionColor = Color.White;
                    break;
                case ("9"):
                    rtbPreview.SelectionColor = Color.Brown;
                    break;
                case ("@"):
                    rtbPreview.SelectionColor = Color.RosyBrown;
                    break;
                case ("="):
                    rtbPreview.SelectionColor = Color.Aquamarine;
                    break;
                case (";"):
                    rtbPreview.SelectionColor = Color.DarkGreen;
                    break;
                case (":"):
                    rtbPreview.SelectionColor = Color.DarkRed;
                    break;
                case (">"):
                    rtbPreview.SelectionColor = Color.LightGray;
                    break;
                case ("<"):
                    rtbPreview.SelectionColor = Color.Orange;
                    break;
                case ("?"):
                    rtbPreview.SelectionColor = Color.Purple;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Works like addItemToRTB on the rules box. When colorFirst is false the whole message,
        /// code character included, is appended. Only codes "0" to "7" set a colour; "8" and any
        /// other code leave the current colour.
        /// </summary>
        private void addItemToRulesRTB(string message, bool colorFirst)
        {
            string colorCode;
            //Keep track of the starting position of the text
            int selectionStart = 0;
            int originalChars = rtbRules.TextLength;

            // Get the colour code
            colorCode = message.Substring(0, 1);

            if (colorFirst)
            {
                rtbRules.AppendText(message.Substring(1));
            }
            else
            {
                rtbRules.AppendText(message);
            }

            // Where do we put the start
            selectionStart = originalChars;

            rtbRules.SelectionStart = selectionStart;
            rtbRules.SelectionLength = rtbRules.TextLength - selectionStart;

            // Colour It
            switch (colorCode)
            {
                case ("0"):
                    rtbRules.SelectionColor = Color.Black;
                    break;
                case ("1"):
                    rtbRules.SelectionColor = Color.Red;
                    break;
                case ("2"):
                    rtbRules.SelectionColor = Color.Green;
                    break;
                case ("3"):
                    rtbRules.SelectionColor = Color.Yellow;
                    break;
                case ("4"):
                    rtbRules.SelectionColor = Color.Blue;
                    break;
                case ("5"):
                    rtbRules.SelectionColor = Color.LightBlue;
                    break;
                case ("6"):
                    rtbRules.SelectionColor = Color.Pink;
                    break;
                case ("7"):
                    rtbRules.SelectionColor = Color.White;
                    break;
                case ("8"):
                    break;
            }
        }
        #endregion

        #region [0.3] Map Restrictions
        /// <summary>
        /// Event handler that only forwards to doTabBasedEvents.
        /// </summary>
        private void getTabResults(object sender, EventArgs e)
        {
            doTabBasedEvents();
        }

        /// <summary>
        /// Refreshes only the data behind the visible main tab and sub-tab. Every tab except the
        /// ban list needs a selected server. The command-output grid's change handlers are detached
        /// first, so refilling that grid does not fire them; this method never attaches them again.
        /// </summary>
        private void doTabBasedEvents()
        {
            dgvCommandOutputs.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvCommandOutputs_CellValueChanged);
            dgvCommandOutputs.CurrentCellDirtyStateChanged -= new EventHandler(dgvCommandOutputs_CurrentCellDirtyStateChanged);

            log.writeEntry(5, "Updating Tabs");
            // Check a server is selected
            if (serverID != 0)
            {
                // The sub-tab checks are separate ifs, but only one sub-tab can be selected, so at
                // most one refresh runs per group.
                if (tcMain.SelectedTab == tabCommands)
                {
                    // deal with the command outputs
                    if (tcCommands.SelectedTab == tabCommandOutputs)
                        updateCommandOutputs();

                    if (tcCommands.SelectedTab == tabCommandReplies)
                        updateCommandReplies();

                    if (tcCommands.SelectedTab == tabCustomCommands)
                        updateCustomCommands();

                    if (tcCommands.SelectedTab == tabPermissions)
                        updatePermissionsTab();
                }

                if (tcMain.SelectedTab == tabRestrictions)
                {
                    if (tcRestrictions.SelectedTab == tabLangFilter)
                        updateLanguageFilterTab();

                    if (tcRestrictions.SelectedTab == tabWeapons)
                        updateBanLists();
                }

                if (tcMain.SelectedTab == tabLogs)
                {
                    if (tcLogs.SelectedTab == tabPlayerLog)
                        updatePlayerLog();

                    if (tcLogs.SelectedTab == tabActionLog)
                        refreshActionLog();

                    if (tcLogs.SelectedTab == tabChat)
                        updateChatLog(true);

                    if (tcLogs.SelectedTab == tabReports)
                        updateReports();
                }

                if (tcMain.SelectedTab == tabOverview)
                {
                }

                if (tcMain.SelectedTab == tabMsgRotation)
                {
                    updateMessageRotation();
                }

                if (tcMain.SelectedTab == tabRules)
                {
                    updateRulesTab();
                }

                if (tcMain.SelectedTab == tabServer)
                {
                    updateServerOptions();
                }

                if (tcMain.SelectedTab == tabMap)
                {
                    updateMapTab();
                }

                if (tcMain.SelectedTab == tabGroups)
                    updateGroupTab();
            }

            // Keep these up to date for the client
            if (tcMain.SelectedTab == tabBanList)
            {
                // The ban list is refreshed even when no server is selected.
                updateBanList();
            }

        }
        #endregion

        /// <summary>
        /// Reloads the command tab. The alias grid gets the alias in column 0 and, in column 1, the
        /// command name resolved by getCommandFromID. Command names go into the shortcode combo and
        /// the shortcode grid is bound to the stored shortcodes. Custom command names go into their
        /// list, and the two server options are loaded.
        /// </summary>
        private void updateCustomCommands()
        {
            // Fill a datatable with the aliases using the database function
            DataTable dtbCommands = db.getAliasCommands();
            // Now set the format of the boxbar
            dgvCommandAliases.ColumnCount = 2;
            dgvCommandAliases.Columns[0].Name = "Alias";
            dgvCommandAliases.Columns[1].Name = "Alias Of";
            // Clear any existing information
            dgvCommandAliases.Rows.Clear();

            // Rows.Add builds a new grid row from the array's current values, so the same array is
            // reused for every alias.
            string[] row = new string[2];
            // Loop through all the rows in the datatable and process it
            foreach(DataRow aliasCommand in dtbCommands.Rows)
            {
                row[0] = aliasCommand.ItemArray[0].ToString();
                row[1] = db.getCommandFromID(aliasCommand.ItemArray[1].ToString());
                dgvCommandAliases.Rows.Add(row);
            }

            // Update the comboBox for shortcode alias command so the admin can edit a shortcode
            dtbCommands = db.getAllCommands();
            cboCommands.Items.Clear();
            foreach (DataRow cmd in dtbCommands.Rows)
            {
                // Column 1 of each command row holds the name shown in the combo box.
                cboCommands.Items.Add(cmd.ItemArray[1].ToString());
            }

            // Update the list of shortcodes
            dgvShortcodes.DataSource = db.getAllShortCodes();

            dtbCommands = db.getCustomCommands();
            lstCustomCommands.Items.Clear();
            foreach (DataRow customCommand in dtbCommands.Rows)
            {
                lstCustomCommands.Items.Add(customCommand[1].ToString());
            }
            // The box is checked only when the stored option reads "true" in any letter case. Any
            // other value leaves it unchecked.
            chkCustomWithCMDLIST.Checked = db.getServerOption("custom_commands_in_cmdlist").ToLower() == "true";
            txtMinKillForKDR.Text = db.getServerOption("min_kills_for_kdrrank");
        }
    }
}
