/*
 * Handles the main form's events for custom chat commands, server options, item ban presets, logs,
 * player stats and the API thread. Most handlers check the form input, write or clear data through
 * the shared db object, and then call a refresh method such as updateCustomCommands,
 * updateBanLists or updateChatLog so the visible lists match what is stored. Actions tied to one
 * server rely on the serverID field, which holds 0 when no server is selected. The serverCon array
 * is filled from index 1, one entry per server. Typed chat goes to the selected server as an rcon
 * say command, built from that server's stored row.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Net.FtpClient;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Adds a command only when its name clashes with no core, custom or alias command. A fetch
        /// command's URL must return a non-empty reply of at most 100 characters, and a static
        /// reply may hold at most five '|'-separated lines. Every path, including each error
        /// message, ends by refreshing the custom command list.
        /// </summary>
        private void cmdAddCustomCommand_Click(object sender, EventArgs e)
        {
            if (txtCustomCommand.Text != String.Empty)
            {
                if (db.isValidCommand(txtCustomCommand.Text))
                {
                    MessageBox.Show("A core command with that name already exists!");
                }
                else if (db.customCommandExists(txtCustomCommand.Text))
                {
                    MessageBox.Show("A custom command with that name already exists!");
                }
                else if (db.aliasCommandExists(txtCustomCommand.Text))
                {
                    MessageBox.Show("An alias command with that name already exists!");
                }
                else
                {
                    if (rdoFetch.Checked)
                    {
                        // The URL is downloaded here only to check it; the URL itself, not the
                        // fetched text, is what gets stored with type "url".
                        string reply = checkURL(txtURLReply.Text);
                        if (reply != String.Empty)
                        {
                            if (reply.Length > 100)
                            {
                                MessageBox.Show("URL Returned content great than 100 characters. Only 100 characters can be displayed at a time.");
                            }
                            else
                            {
                                db.insertCustomCommand(txtCustomCommand.Text, txtURLReply.Text, "url");
                            }
                        }
                        else
                        {
                            MessageBox.Show("A valid response was not retrieved from the provided URL.");
                        }
                    }
                    else if (rdoStatic.Checked)
                    {
                        // Example: "a|b|c|d|e" splits into 5 lines and is accepted, while
                        // "a|b|c|d|e|f" gives 6 and is refused.
                        if (txtURLReply.Text.Split('|').Length > 5)
                        {
                            MessageBox.Show("Too many lines to be output for one command!");
                        }
                        else
                        {
                            db.insertCustomCommand(txtCustomCommand.Text, txtURLReply.Text, "static");
                        }
                    }
                    else
                    {
                        // Reached when neither the fetch nor the static radio button is checked.
                        MessageBox.Show("A command type needs to be provided!");
                    }
                }
            }
            else
            {
                MessageBox.Show("A command name needs to be provided!");
            }
            updateCustomCommands();
        }
        /// <summary>
        /// Downloads the whole response body of url and decodes it with Encoding.Default, the
        /// system's ANSI code page on .NET Framework. Any exception, such as a bad address or a
        /// network error, is swallowed and returns String.Empty, which the caller treats as no
        /// valid response.
        /// </summary>
        private string checkURL(string url)
        {
            using (var client = new MyClient())
            {

                client.HeadOnly = false;
                try
                {
                    var body = client.DownloadData(url);
                    var contentType = client.ResponseHeaders["content-type"];
                    return Encoding.Default.GetString(body);
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Deletes by the selected item's text, which is the command name. The list is refreshed
        /// even when nothing is selected.
        /// </summary>
        private void cmdDeleteCommand_Click(object sender, EventArgs e)
        {
            if (lstCustomCommands.SelectedIndex != -1)
            {
                db.deleteCustomCommand(lstCustomCommands.SelectedItem.ToString());
            }
            updateCustomCommands();
        }

        private void lstCustomCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCustomCommands.SelectedIndex != -1)
            {
                // The row is read by position: 0 is the id, 1 the name, 2 the type flag, 3 the URL
                // and 4 the static reply.
                DataRow dr = db.getCustomCommand(lstCustomCommands.SelectedItem.ToString());
                txtCustomCommandID.Text = dr.ItemArray[0].ToString();
                txtCustomCommandName.Text = dr.ItemArray[1].ToString();
                // A type flag of "1" marks a URL command. Any other value, including an empty one,
                // is shown as Static with the reply taken from column 4.
                if (dr.ItemArray[2].ToString() == "1")
                {
                    txtCustomCommandType.Text = "URL";
                    txtReplyURL.Text = dr.ItemArray[3].ToString();
                }
                else
                {
                    txtCustomCommandType.Text = "Static";
                    txtReplyURL.Text = dr.ItemArray[4].ToString();
                }
            }
        }

        private void lnkP1Importer_Click(object sender, EventArgs e)
        {
            frmP1Import p1I = new frmP1Import();
            p1I.ShowDialog();
            // As after Server Management, the imported servers join the list and get their
            // connections, and their databases are checked as at start; this link sits on the
            // getting-started tab, shown only with no servers.
            buildServerDropdown();
            // The array is one longer than the server count so that index 0 stays unused and
            // server j's connection sits at index j. With 3 servers it has length 4, and the loop
            // fills indexes 1 to 3.
            serverCon = new SQLiteConnection[db.getServers(0).Rows.Count + 1];
            for (int j = 1; j < serverCon.Length; j++)
            {
                serverCon[j] = db.getServerDBConnection(j, true);
                checkServerDatabase(serverCon[j]);
            }
            // A length above 1 means at least one server now exists. Live updates are turned on
            // and the form switches to the overview tab.
            if (serverCon.Length > 1)
            {
                tmrLive.Enabled = true;
                hideAllTabsExcept(tabOverview);
            }
        }

        private void cmdRefreshActions_Click(object sender, EventArgs e)
        {
            refreshActionLog();
        }

        private void cmdResetActions_Click(object sender, EventArgs e)
        {
            // The log is cleared only after a Yes answer, then reloaded so that the empty log
            // shows at once.
            if (MessageBox.Show("This will remove all action log entries for this server. This CAN NOT be undone. Are you sure you want to do this?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                db.resetActionLog(null);
                refreshActionLog();
            }
        }

        private void cmdClearChat_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will remove all chat history from this server. This CAN NOT be undone. Are you sure you want to do this?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // After clearing, the chat view is rebuilt through updateChatLog(true), the same
                // call used after sending a message.
                db.resetChatLog(null);
                updateChatLog(true);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            updatePlayerLog();
        }

        private void cmdClearPlayers_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will remove all players from this server. This CAN NOT be undone. Are you sure you want to do this?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // Players are reset only after a Yes answer, and the player grid is then reloaded.
                db.resetPlayers();
                updatePlayerLog();
            }
        }

        private void txtSay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key sends. Text that is empty or only whitespace is ignored and left
            // in the box.
            if (e.KeyChar == '\r')
            {
                if (txtSay.Text.Trim() != String.Empty)
                {
                    sendMessageToServer();
                }
            }
        }

        private void sendMessageToServer()
        {
            consoleCommand cc = new consoleCommand();
            // Reads the selected server's row by position: 2 is the address, 3 the port, 6 the
            // rcon password and 8 the engine type. Row 0 must exist, so a server has to be
            // selected.
            DataTable serverDetails = db.getServer(serverID);
            DataRow dr = serverDetails.Rows[0];
            cc.ipAddress = Convert.ToString(dr.ItemArray[2]);
            cc.port = Convert.ToInt32(dr.ItemArray[3]);
            cc.rconPassword = Convert.ToString(dr.ItemArray[6]);
            cc.engineType = Convert.ToInt32(dr[8]);
            // Double quotes in the typed text become single quotes so they cannot close the quoted
            // say argument early. For example, He said "hi" is sent as say "He said 'hi'". The
            // server's reply is shown in the console result box.
            rtbConsoleResult.Text = cc.sendCommand("say \"" + txtSay.Text.Replace("\"", "'") + "\"");
            // The entry is logged with id "0" and the sender name "Melsalio GUI" so that GUI
            // messages stand apart from player chat.
            db.addChatLogEntry(txtSay.Text, "0", "Melsalio GUI", false);
            updateChatLog(true);
            // The box is cleared only after sending and logging, because both of them read
            // txtSay.Text.
            txtSay.Text = string.Empty;
        }

        /// <summary>
        /// Saves options only when a server is selected. A blank or "0" entry falls back to a
        /// default: 2 kicks, 300 maximum ping and 5 ping warnings. A blank warning count becomes 2,
        /// but "0" is stored as typed. All other text is stored unchanged.
        /// </summary>
        private void cmdUpdateOptions_Click(object sender, EventArgs e)
        {
            if (serverID != 0)
            {
                if (txtMaxKicks.Text == "" || txtMaxKicks.Text == "0")
                {
                    db.updateServerOption("kick_count", "2");
                }
                else
                {
                    db.updateServerOption("kick_count", txtMaxKicks.Text);
                }


                if (txtMaxPing.Text == "" || txtMaxPing.Text == "0")
                {
                    db.updateServerOption("max_ping", "300");
                }
                else
                {
                    db.updateServerOption("max_ping", txtMaxPing.Text);
                }

                if (txtPingWarningMax.Text == "" || txtPingWarningMax.Text == "0")
                {
                    db.updateServerOption("ping_warning_max", "5");
                }
                else
                {
                    db.updateServerOption("ping_warning_max", txtPingWarningMax.Text);
                }

                if (txtWarns.Text == String.Empty)
                {
                    db.updateServerOption("warning_count", "2");
                }
                else
                {
                    db.updateServerOption("warning_count", txtWarns.Text);
                }
                // The expiration values are stored as the combo boxes' selected items.
                // Convert.ToString turns a missing selection into an empty string.
                db.updateServerOption("kick_expiration", Convert.ToString(cboKickExpiration.SelectedItem));
                db.updateServerOption("warning_expiration", Convert.ToString(cboWarningExpiration.SelectedItem));
                // The three radio buttons are tested separately. If none is checked,
                // max_kick_action keeps its stored value.
                if (rdoBan.Checked)
                {
                    db.updateServerOption("max_kick_action", "ban");
                }
                if (rdoTempBan.Checked)
                {
                    db.updateServerOption("max_kick_action", "tempban");
                }
                if (rdoGSBan.Checked)
                {
                    db.updateServerOption("max_kick_action", "gsban");
                }
                // The checkbox options are stored as "1" or "0".
                if (chkItemSpecific.Checked)
                {
                    db.updateServerOption("max_kick_item_specific", "1");
                }
                else
                {
                    db.updateServerOption("max_kick_item_specific", "0");
                }

                if (chkPingKicker.Checked)
                {
                    db.updateServerOption("ping_kicker_enabled", "1");
                }
                else
                {
                    db.updateServerOption("ping_kicker_enabled", "0");
                }
                if (chkKickUnknown.Checked)
                {
                    db.updateServerOption("kick_unknown", "1");
                }
                else
                {
                    db.updateServerOption("kick_unknown", "0");
                }
            }
        }

        private void cmdSavePreset_Click(object sender, EventArgs e)
        {
            // A preset needs a name that is not taken. getItemPreset returning String.Empty is
            // read here as meaning no preset has that name.
            if (txtAddPreset.Text != String.Empty)
            {
                if (db.getItemPreset(txtAddPreset.Text) == String.Empty)
                {
                    // The preset holds the item ids of the current ban list, as returned by
                    // getBannedItems.
                    string itemIDs = db.getBannedItems(null);
                    db.addItemPreset(itemIDs, txtAddPreset.Text);
                    // The name box is cleared and the ban lists reloaded so that the new preset
                    // shows in the preset lists.
                    this.txtAddPreset.Text = string.Empty;
                    updateBanLists();
                }
                else
                {
                    MessageBox.Show("Preset with that name already exists.");
                }
            }
            else
            {
                MessageBox.Show("Please provide a name for this preset.");
            }

        }

        private void cmdLoadPreset_Click(object sender, EventArgs e)
        {
            // Loads nothing until a preset is selected and the user confirms.
            if (cboSelectPreset.SelectedIndex != -1)
            {
                if (MessageBox.Show("Are you sure you want to load this preset: " + cboSelectPreset.SelectedItem.ToString(), "Load preset...", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    string presetIDs = db.getItemPreset(cboSelectPreset.SelectedItem.ToString());
                    // An empty id string is treated as a failed lookup, and the server's ban list
                    // is left unchanged.
                    if (presetIDs != string.Empty)
                    {
                        // The selected server's ban list is replaced with the preset's item ids,
                        // then the lists are redrawn.
                        db.setPresetBanList(serverID.ToString(), presetIDs);
                        updateBanLists();
                    }
                    else
                    {
                        MessageBox.Show("Error loading preset.");
                    }
                }
            }
        }

        private void cmdRemovePreset_Click(object sender, EventArgs e)
        {
            if (cboRemovePreset.SelectedIndex != -1)
            {
                // The preset is removed only after confirmation, and the preset lists are rebuilt
                // afterwards.
                if (MessageBox.Show("Are you sure you want to remove this preset: " + cboRemovePreset.SelectedItem.ToString(), "Remove preset...", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    db.removeItemPreset(cboRemovePreset.SelectedItem.ToString());
                    updateBanLists();
                }
            }
        }
        private void tsmiAllServers_Click(object sender, EventArgs e)
        {
            // The menu text is the toggle's only state. It must match "Start All Servers" exactly,
            // or every click goes down the stop branch.
            if (tsmiAllServers.Text == "Start All Servers")
            {
                startAllServers();
                tsmiAllServers.Text = "Stop All Servers";
            }
            else
            {
                stopAllServers();
                tsmiAllServers.Text = "Start All Servers";
            }
        }

        private void startAllServers()
        {
            // The menu text is also set here, so it reads Stop All Servers whenever this method
            // runs.
            tsmiAllServers.Text = "Stop All Servers";
            DataTable serversDT = db.getServers(0);
            foreach (DataRow dr in serversDT.Rows)
            {
                // Column 0 of each server row is the id passed to startServerThreads.
                startServerThreads(Convert.ToInt32(dr.ItemArray[0]));
            }
        }

        private void stopAllServers()
        {
            DataTable serversDT = db.getServers(0);
            foreach (DataRow dr in serversDT.Rows)
            {
                // Stops the threads of every stored server by the id in column 0, whether or not
                // they were started.
                stopServerThreads(Convert.ToInt32(dr.ItemArray[0]));
            }
        }

        private void DonateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the donation page with the shell's default handler.
            Process.Start(@"http://project.example/donate");
        }

        private void cmdResetStats_Click(object sender, EventArgs e)
        {
            // Stats are reset only for a selected server and only after a Yes answer.
            if (serverID != 0)
            {
                if (MessageBox.Show("This will reset all player stats from this server. This CAN NOT be undone. Are you sure you want to do this?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    db.resetPlayerStats(null);
                }
            }
            else
            {
                MessageBox.Show("No server selected!", "Error");
            }
        }

        private void dgvTopKDR_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click makes the clicked cell current, so the context menu items below act on
            // that row when they read SelectedRows. Header cells have index -1 and are skipped.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                dgvTopKDR.CurrentCell = dgvTopKDR.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void dgvTopKills_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Same as the KDR grid: a right click selects the clicked data cell before the context
            // menu opens.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                dgvTopKills.CurrentCell = dgvTopKills.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void tsmiKDRStats_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected.
            if (dgvTopKDR.SelectedRows.Count == 1)
            {
                log.writeEntry(5, "Stats From GUI Triggered");
                // The player window shares this form's data access object, its connection array
                // and the current server id. It opens at this form's position and is not modal.
                frmPlayerManager f = new frmPlayerManager();
                f.DataAccess = this.db;
                f.serverCon = serverCon;
                f.Location = this.Location;
                f.serverID = serverID;
                // Column 2 of the grid holds the player's guid.
                f.guid = dgvTopKDR.SelectedRows[0].Cells[2].Value.ToString();
                log.writeEntry(6, "Showing Player Screen");
                f.Show();
            }
        }

        private void tsmiKillsStats_Click(object sender, EventArgs e)
        {
            if (dgvTopKills.SelectedRows.Count == 1)
            {
                log.writeEntry(5, "Stats From GUI Triggered");
                frmPlayerManager f = new frmPlayerManager();
                f.DataAccess = this.db;
                f.serverCon = serverCon;
                f.Location = this.Location;
                f.serverID = serverID;
                // Column 2 of the kills grid also holds the guid, as in the KDR grid.
                f.guid = dgvTopKills.SelectedRows[0].Cells[2].Value.ToString();
                log.writeEntry(6, "Showing Player Screen");
                f.Show();
            }
        }

        private void lblAPIStatus_DoubleClick(object sender, EventArgs e)
        {
            // The API state is read from the label text, so this substring must match the text set
            // below, in the designer and wherever the thread is started.
            if (lblAPIStatus.Text.Contains("API Thread is not running!"))
            {
                // The thread can be started or stopped only while the api_enabled global option is
                // on. Otherwise a warning is shown and nothing changes.
                if (getBoolValue("api_enabled"))
                {
                    startAPIThread();
                }
                else
                {
                    MessageBox.Show("API Access is disabled. Please enable it the global options to be able to manage it.", "Cannot manage!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                if (getBoolValue("api_enabled"))
                {
                    if (MessageBox.Show("Are you sure you want to disable the API Thread? While disabled all connection to the API will fail/timeout.", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // After stopping, the label is set to the text that the check above looks
                        // for, so the next double click starts the thread again.
                        apiClass.stopListening();
                        lblAPIStatus.Text = "API Thread is not running! - Double Click to start.";
                    }
                }
                else
                {
                    MessageBox.Show("API Access is disabled. Please enable it the global options to be able to manage it.", "Cannot manage!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MakeLanguageFile(this);
        }
        /// <summary>
        /// Walks the control tree depth first from parentControl. For each control that has both a
        /// name and text, and whose name does not contain "chkItems", it appends a Name||Text line.
        /// Children are visited even when their parent wrote nothing.
        /// </summary>
        public static void MakeLanguageFile(Control parentControl)
        {
            if (parentControl.Name != string.Empty && parentControl.Text != string.Empty && !parentControl.Name.Contains("chkItems"))
            {
                // The file is opened in append mode and closed for each control, so running this
                // again adds a second copy of every line.
                StreamWriter sw = new StreamWriter("C:\\english.language", true);
                sw.WriteLine(parentControl.Name + "||" + parentControl.Text);
                sw.Close();
            }
            foreach (Control control in parentControl.Controls)
            {
                MakeLanguageFile(control);
            }
        }

        private void cmdChatReports_Click(object sender, EventArgs e)
        {
            // Opens the chat report modally. It shares this form's data access object and opens at
            // this form's position.
            frmChatReport chatReport = new frmChatReport();
            chatReport.Access = this.db;
            chatReport.Location = this.Location;
            chatReport.ShowDialog();
        }

        private void chkOriginalMaps_CheckedChanged(object sender, EventArgs e)
        {
            // The map list is rebuilt each time the checkbox changes.
            updateMaps();
        }

        private void cmdExportBans_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is named after the selected server and sits next to the executable. If
                // no server is selected, SelectedItem is null, and the exception is caught below
                // and shown as a file error.
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\banList_" + cboServers.SelectedItem.ToString() + ".csv");
                sw.WriteLine("GUID,Name,By Guid,By Name,Reason;");
                foreach (DataGridViewRow dr in dgvBannedUsers.Rows)
                {
                    // Each row's five cells are joined with commas and the line ends with ';',
                    // matching the header line above.
                    sw.WriteLine(dr.Cells[0].Value + "," + dr.Cells[1].Value + "," + dr.Cells[2].Value + "," + dr.Cells[3].Value + "," + dr.Cells[4].Value + ";");
                }
                sw.Close();
                sw.Dispose();
                MessageBox.Show("Bans have been exported to: " + Application.StartupPath + "\\banList_" + cboServers.SelectedItem.ToString() + ".csv", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception except)
            {
                MessageBox.Show("Error exporting stats to file: " + except.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void cmdRefreshReports_Click(object sender, EventArgs e)
        {
            updateReports();
        }

        private void cmdClearReports_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will remove all report entries for this server. This CAN NOT be undone. Are you sure you want to do this?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                db.resetReports(null);
                updateReports();
            }
        }

        private void cmdCommandSettingsSave_Click(object sender, EventArgs e)
        {
            // Unlike the "1"/"0" flags elsewhere, this option is stored as "True" or "False" by
            // bool.ToString.
            db.updateServerOption("custom_commands_in_cmdlist", chkCustomWithCMDLIST.Checked.ToString());
            // The checkbox option is already saved at this point. A non-numeric kill minimum only
            // skips that one option.
            if (isNumeric(txtMinKillForKDR.Text))
            {
                db.updateServerOption("min_kills_for_kdrrank", txtMinKillForKDR.Text);
            }
            else
            {
                MessageBox.Show("Please input a numeric value", "Format Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void pboNFOReferral_Click(object sender, EventArgs e)
        {
            // Opens a hosting referral page with the shell's default handler.
            Process.Start(@"https://www.nfoservers.com/order.php?referrer=ExampleReferrer");
        }

        private void tabGroups_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The usual WinForms dispose step: designer components are released only on an
            // explicit dispose, and the base Form then frees its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
