/*
 * Handles the main window's events for the language filter, commands, aliases, shortcodes, groups,
 * ranks, ban import and chat log, and starts and stops each server's background workers. Most
 * handlers act on the selected server held in serverID, where 0 means none is selected, and go
 * through the db helper. serverCon keeps one SQLite connection per server index from 1 upward, and
 * lets one server's data be read while another is configured. Five worker objects per server
 * (commandManagers, serverMonitors, serverInfoWatchers, logMonitors, msgManagers) run on threads
 * stored in serverThreads[server, 0..4]. cmdServices_Click acts on the button text that
 * updateThreadStatus last set.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Makes a bitmap the size of the selection, copies that much of the screen into it, and
		/// saves it as a PNG. For example, a 200x100 rectangle with source (50,50) and destination
		/// (0,0) copies the screen area from x 50 to 250 and y 50 to 150. The Graphics object is
		/// disposed before Save, so drawing has finished when the file is written.
		/// </summary>
		public void CaptureImage(Point SourcePoint, Point DestinationPoint, Rectangle SelectionRectangle, string FilePath)
		{
			using (Bitmap bitmap = new Bitmap(SelectionRectangle.Width, SelectionRectangle.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.CopyFromScreen(SourcePoint, DestinationPoint, SelectionRectangle.Size);
				}
				bitmap.Save(FilePath, ImageFormat.Png);
			}
		}

		private void lnkGettingStarted_Click(object sender, EventArgs e)
		{
			Process.Start("http://tracker.example/community/tracker/project-1-melsalio/");
		}

		private void lnkServers_Click(object sender, EventArgs e)
		{
			// Opens the server editor and then rebuilds every per-server connection to match the
			// server list it leaves behind.
			log.writeEntry(5, "Showing Server Screen");
			frmServer frmServer = new frmServer();
			frmServer.Database = db;
			frmServer.Location = base.Location;
			// Index 0 of serverCon is never filled here, so closing starts at 1. Every connection
			// is closed before the modal dialog runs.
			for (int i = 1; i < serverCon.Length; i++)
			{
				serverCon[i].Close();
			}
			frmServer.ShowDialog();
			// The dropdown is rebuilt before connections are reopened, so it lists the servers as
			// saved in the dialog.
			buildServerDropdown();
			int serverCount = db.getServers(0).Rows.Count;
			// One extra slot keeps index 0 empty. For example, 3 servers give an array of length 4
			// with connections at 1, 2 and 3.
			serverCon = new SQLiteConnection[serverCount + 1];
			for (int j = 1; j < serverCon.Length; j++)
			{
				serverCon[j] = db.getServerDBConnection(j, true);
			}
			int serversNow = db.getServers(0).Rows.Count;
			// With no servers left only the getting-started tab is shown. Otherwise the live timer
			// is switched on and the overview tab is shown.
			if (serversNow == 0)
			{
				hideAllTabsExcept(tabStarted);
			}
			else
			{
				tmrLive.Enabled = true;
				hideAllTabsExcept(tabOverview);
			}
		}

		private void lnkMelsalio_Click(object sender, EventArgs e)
		{
		}

		private void lnkUpdate_Click(object sender, EventArgs e)
		{
			runUpdater();
		}

		private void lnkWebsite_Click(object sender, EventArgs e)
		{
			Process.Start("http://website.example");
		}

		private void tcLogs_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the tab that has just been selected is reloaded, so switching tabs always shows
			// fresh data for that tab.
			if (tcLogs.SelectedTab == tabPlayerLog)
			{
				updatePlayerLog();
			}
			if (tcLogs.SelectedTab == tabActionLog)
			{
				refreshActionLog();
			}
			if (tcLogs.SelectedTab == tabChat)
			{
				updateChatLog(true);
			}
			if (tcLogs.SelectedTab == tabReports)
			{
				updateReports();
			}
		}

		private void tcRestrictions_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reloads only the restriction tab that has just been selected.
			if (tcRestrictions.SelectedTab == tabLangFilter)
			{
				updateLanguageFilterTab();
			}
			if (tcRestrictions.SelectedTab == tabWeapons)
			{
				updateBanLists();
			}
		}


		private void cmdImportFilter_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				string text = "";
				// Words must come as one string separated by '%'. Cancel or an empty entry adds
				// nothing.
				if (InputBox("BTM Language String", "Please insert the % delimited string that is located in BTM's settings.txt which is located in the data folder.", ref text) == DialogResult.OK && text != string.Empty)
				{
					// Split keeps empty pieces. For example, "bad%%word%" gives "bad", "", "word"
					// and "", and only "bad" and "word" are added. A piece is added exactly as
					// typed, not trimmed.
					string[] words = text.Split('%');
					foreach (string s in words)
					{
						if (s.Trim() != string.Empty)
						{
							db.addLanguageFilterWord(s, null);
						}
					}
					updateLanguageFilterTab();
				}
			}
			else
			{
				MessageBox.Show("No server selected!", "Error");
			}
		}

		private void cmdRemoveFilteredWord_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				if (lstLanguageWords.SelectedItems.Count > 0)
				{
					// Each selected word is removed by its display text. The list is reloaded even
					// when nothing was selected.
					foreach (object selectedItem in lstLanguageWords.SelectedItems)
					{
						db.removeLanguageFilterWord(selectedItem.ToString(), null);
					}
				}
				updateLanguageFilterTab();
			}
		}

		private void chkLanguageFilter_CheckedChanged(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// The option is stored as the string "1" or "0", not as a boolean.
				if (chkLanguageFilter.Checked)
				{
					db.updateServerOption("language_filter_enabled", "1");
				}
				else
				{
					db.updateServerOption("language_filter_enabled", "0");
				}
			}
		}

		private void cmdAddWordToLanguageFilter_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// A blank or whitespace-only entry is ignored without a message. The word is
				// stored as typed, untrimmed.
				if (txtWordToAdd.Text.Trim() != string.Empty)
				{
					db.addLanguageFilterWord(txtWordToAdd.Text, null);
					updateLanguageFilterTab();
				}
			}
			else
			{
				MessageBox.Show("No server selected!", "Error");
			}
		}

		private void tcCommands_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no server selected, switching command tabs loads nothing.
			if (serverID != 0)
			{
				if (tcCommands.SelectedTab == tabCommandOutputs)
				{
					updateCommandOutputs();
				}
				if (tcCommands.SelectedTab == tabCommandReplies)
				{
					updateCommandReplies();
				}
				if (tcCommands.SelectedTab == tabCustomCommands)
				{
					updateCustomCommands();
				}
				if (tcCommands.SelectedTab == tabPermissions)
				{
					updatePermissionsTab();
				}
			}
		}

		private void cmdAddShortCode_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// Checks run in order: a shortcode is given, its reply is given, then the
				// shortcode is not already taken. The first failing check shows its message and
				// nothing is saved.
				if (txtShortcode.Text != string.Empty)
				{
					if (txtShortcodeText.Text != string.Empty)
					{
						if (!db.shortCodeExists(txtShortcode.Text))
						{
							db.insertShortcode(txtShortcode.Text, txtShortcodeText.Text);
							// The inputs are cleared only after a successful insert, so a rejected
							// entry can be corrected in place.
							txtShortcodeText.Text = "";
							txtShortcode.Text = "";
							updateCustomCommands();
						}
						else
						{
							MessageBox.Show("That shortcode already exists!");
						}
					}
					else
					{
						MessageBox.Show("No shortcode response entered!");
					}
				}
				else
				{
					MessageBox.Show("No shortcode entered!");
				}
			}
			else
			{
				MessageBox.Show("No server selected!");
			}
		}

		private void cmdRemoveShortcode_Click(object sender, EventArgs e)
		{
			// Acts only when exactly one row is selected. The first cell of that row holds the
			// shortcode used as the delete key.
			if (serverID != 0 && dgvShortcodes.SelectedRows.Count == 1)
			{
				db.deleteShortCode(dgvShortcodes.SelectedRows[0].Cells[0].Value.ToString());
				// Both the command outputs and the custom commands views are reloaded.
				updateCommandOutputs();
				updateCustomCommands();
			}
		}

		private void cmdRemoveAlias_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// Each selected row is taken out of the grid and its first cell is used as the
				// alias name to delete.
				foreach (DataGridViewRow selectedRow in dgvCommandAliases.SelectedRows)
				{
					dgvCommandAliases.Rows.Remove(selectedRow);
					db.deleteAliasCommand(selectedRow.Cells[0].Value.ToString());
				}
			}
			else
			{
				MessageBox.Show("No server selected!", "Error");
			}
		}

		private void cmdAddAlias_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				if (cboCommands.SelectedIndex != -1)
				{
					if (txtAliasCommand.Text != string.Empty)
					{
						// A new alias name is checked against core commands, then custom commands,
						// then other aliases. Only the first clash found is reported.
						if (db.isValidCommand(txtAliasCommand.Text))
						{
							MessageBox.Show("A core command with that name already exists!");
						}
						else if (db.customCommandExists(txtAliasCommand.Text))
						{
							MessageBox.Show("A custom command with that name already exists!");
						}
						else if (db.aliasCommandExists(txtAliasCommand.Text))
						{
							MessageBox.Show("An alias command with that name already exists!");
						}
						else
						{
							// The alias points at the numeric ID of the command picked in
							// cboCommands.
							db.insertAliasCommand(txtAliasCommand.Text, Convert.ToInt32(db.getCommandID(cboCommands.SelectedItem.ToString())), null);
						}
					}
					else
					{
						MessageBox.Show("No alias entered!");
					}
				}
				else
				{
					MessageBox.Show("No Command Select to Alias!");
				}
				// The custom commands view reloads whatever the outcome, as long as a server is
				// selected.
				updateCustomCommands();
			}
			else
			{
				MessageBox.Show("No Server Selected!");
			}
		}

		private void chkIsVIPSafe_CheckedChanged(object sender, EventArgs e)
		{
			if (serverID != 0 && cboGroupsUsersGroups.SelectedIndex != -1)
			{
				CheckedListBox.CheckedIndexCollection checkedIndices = clbCurrentGroups.CheckedIndices;
				// Writes the VIP flag of the selected group straight to the database.
				if (chkIsVIPSafe.Checked)
				{
					db.updateVIPFlag(cboGroupsUsersGroups.SelectedItem.ToString(), true);
				}
				else
				{
					db.updateVIPFlag(cboGroupsUsersGroups.SelectedItem.ToString(), false);
				}
			}
		}

		private void cmdEditRanks_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// The button's text carries the mode. "Save" means the list is being edited; any
				// other text means it is read-only.
				if (cmdEditRanks.Text == "Save")
				{
					lstRoleRanks.BackColor = Color.LightGray;
					lstRoleRanks.AllowDrop = false;
					cmdEditRanks.Text = "Edit Ranks";
					// Ranks are renumbered from 1 in list order. For example, [Admin, Mod, Member]
					// saves Admin as 1, Mod as 2 and Member as 3.
					int rank = 1;
					foreach (string item in lstRoleRanks.Items)
					{
						db.updateRoleRank(item, rank.ToString());
						rank++;
					}
					MessageBox.Show("Ranks Saved");
				}
				else
				{
					lstRoleRanks.BackColor = Color.White;
					cmdEditRanks.Text = "Save";
					// Drag and drop is turned on only while editing, and the white background
					// marks the editable state.
					lstRoleRanks.AllowDrop = true;
				}
			}
		}

		private void cmdDeleteRole_Click(object sender, EventArgs e)
		{
			// Needs a selected role, a selected server and a Yes in the confirmation box, in that
			// order of checks.
			if (lstRoleRanks.SelectedIndex != -1 && serverID != 0 && MessageBox.Show("This will remove this group and will update all player in this group to the lower level group.", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				db.deleteRole(lstRoleRanks.SelectedItem.ToString());
				updatePermissionsTab();
				// Renumbers whatever lstRoleRanks holds after the permissions tab reloads, so the
				// saved ranks follow the list order again.
				int rank = 1;
				foreach (string item in lstRoleRanks.Items)
				{
					db.updateRoleRank(item, rank.ToString());
					rank++;
				}
			}
		}
		/// <summary>
		/// Checks each open server database for the custom_commands_allowed column on roles. A null
		/// result from the probe query is taken to mean the column is missing, and the column is
		/// then added as char(150). Null slots such as index 0 are skipped.
		/// </summary>
		private void checkForSQLErrors()
		{
			foreach (SQLiteConnection connection in serverCon)
			{
				if (connection != null && db.getResults(connection, "select * from roles where custom_commands_allowed", true) == null)
				{
					db.executeUpdateInsert(connection, "ALTER TABLE ROLES ADD COLUMN custom_commands_allowed char(150);", true);
				}
			}
		}

		private void cmdAddGroup_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				if (txtAddGroupName.Text != string.Empty)
				{
					// A group ID of 0 means no group has that name yet.
					if (db.getGroupIDFromGroupName(txtAddGroupName.Text) == 0)
					{
						string commands;
						// The new group copies the command list of the group picked in
						// cboAddGroupGroups. With no group picked it starts with an empty command
						// list.
						if (cboAddGroupGroups.SelectedIndex != -1)
						{
							commands = db.getCommandForRole(cboAddGroupGroups.SelectedItem.ToString(), null);
						}
						else
						{
							commands = "";
						}
						// The VIP-safe flag is stored as "1" or "0".
						if (chkSafeFromVIP.Checked)
						{
							db.addGroup(txtAddGroupName.Text, "1", commands);
						}
						else
						{
							db.addGroup(txtAddGroupName.Text, "0", commands);
						}
						updateGroupTab();
					}
					else
					{
						MessageBox.Show("Group already exists.");
					}
				}
				else
				{
					MessageBox.Show("Please insert a group name.");
				}
			}
		}

		private void cmdServices_Click(object sender, EventArgs e)
		{
			if (serverID != 0)
			{
				// The button text comes from updateThreadStatus, so one button both starts and
				// stops monitoring and shows error details. updateThreadStatus runs afterwards so
				// the label and button match the new state.
				switch (cmdServices.Text)
				{
				case "More Info":
					showThreadErrors();
					break;
				case "Start Monitoring":
					startServerThreads();
					break;
				case "Stop Monitoring":
					stopServerThreads();
					break;
				}
				updateThreadStatus();
			}
		}

		private void showThreadErrors()
		{
			// Shows the last error text kept by the selected server's log parser.
			MessageBox.Show(logMonitors[serverID].logParserError);
		}

		private void updateThreadStatus()
		{
			// Counts the selected server's worker threads whose state is neither Aborted nor
			// Stopped. Any other state, such as Unstarted or WaitSleepJoin, counts as alive.
			int aliveThreads = 0;
			for (int i = 0; i < serverThreads.GetLength(1); i++)
			{
				try
				{
					// A slot that was never filled throws here. The exception is swallowed, so
					// that slot is simply not counted as alive.
					if (serverThreads[serverID, i].ThreadState != System.Threading.ThreadState.Aborted && serverThreads[serverID, i].ThreadState != System.Threading.ThreadState.Stopped)
					{
						aliveThreads++;
					}
				}
				catch (Exception)
				{
				}
			}
			int staleParsers = 0;
			// If the server has no log parser yet, the lookup throws, the exception is swallowed
			// and staleParsers stays 0.
			try
			{
				int server = serverID;
				// If a running log parser has not run for over 60 seconds the server is shown as
				// having errors, even when all threads are alive. For example, a last run 61 s ago
				// gives "Monitoring (w/ Errors)".
				if (logMonitors[server].running && (DateTime.Now - logMonitors[server].lastRunTime).TotalSeconds > 60.0)
				{
					staleParsers++;
				}
			}
			catch (Exception)
			{
			}
			// The states are tested in this order: stale parser, all threads alive, some alive,
			// none alive. For example, with five slots and three alive threads the label reads
			// "Monitoring (w/ Errors)" and the button offers "More Info".
			if (staleParsers > 0)
			{
				lblServices.Text = "Monitoring (w/ Errors)";
				lblServices.ForeColor = Color.Olive;
				cmdServices.Text = "More Info";
			}
			else if (aliveThreads == serverThreads.GetLength(1))
			{
				lblServices.Text = "Monitoring";
				lblServices.ForeColor = Color.Green;
				cmdServices.Enabled = true;
				cmdServices.Text = "Stop Monitoring";
			}
			else if (aliveThreads > 0 && aliveThreads != serverThreads.GetLength(1))
			{
				lblServices.Text = "Monitoring (w/ Errors)";
				lblServices.ForeColor = Color.Olive;
				cmdServices.Enabled = true;
				cmdServices.Text = "More Info";
			}
			else
			{
				lblServices.Text = "Not Monitoring";
				lblServices.ForeColor = Color.Red;
				cmdServices.Enabled = true;
				cmdServices.Text = "Start Monitoring";
			}
			lblServices.Visible = true;
		}

		/// <summary>
		/// Starts the five workers of one server. A server of 0 means the selected server. Each
		/// worker is rebuilt only when it does not exist yet or its running flag is false, so a
		/// worker that is still running is left as it is.
		/// </summary>
		private void startServerThreads(int server = 0)
		{
			DataTable data;
			if (server == 0)
			{
				data = db.getServer(serverID);
				server = serverID;
			}
			else
			{
				data = db.getServer(server);
			}
			// Does nothing unless exactly one server row is found.
			if (data.Rows.Count != 1)
			{
				return;
			}
			if (commandManagers[server] != null)
			{
				if (!commandManagers[server].running)
				{
					commandManagers[server] = new commandManager();
					// The thread is created first, but its worker's fields are all set before
					// Start. The values come from the server row: column 0 is the ID, 1 the name,
					// 2 the address, 3 the port, 6 the RCON password and 8 the engine type.
					serverThreads[server, 0] = new Thread(commandManagers[server].Run);
					commandManagers[server].serverIP = Convert.ToString(data.Rows[0].ItemArray[2]);
					commandManagers[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
					commandManagers[server].rconPort = Convert.ToInt32(data.Rows[0].ItemArray[3]);
					commandManagers[server].rconPass = Convert.ToString(data.Rows[0].ItemArray[6]);
					commandManagers[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8].ToString());
					// Engine type 4 gets a 4000 ms refresh delay and every other type gets 400 ms.
					// The status watcher uses 5000 or 1500 ms and the info watcher 8500 or 5000 ms
					// in the same way.
					if (commandManagers[server].engineType == 4)
					{
						commandManagers[server].refreshDelay = 4000;
					}
					else
					{
						commandManagers[server].refreshDelay = 400;
					}
					serverThreads[server, 0].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Command Manager";
					log.writeEntry(6, "Thread Name: " + serverThreads[server, 0].Name);
					// Background threads do not keep the process alive once the form closes.
					serverThreads[server, 0].IsBackground = true;
					serverThreads[server, 0].Start();
				}
			}
			else
			{
				commandManagers[server] = new commandManager();
				serverThreads[server, 0] = new Thread(commandManagers[server].Run);
				commandManagers[server].serverIP = Convert.ToString(data.Rows[0].ItemArray[2]);
				commandManagers[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
				commandManagers[server].rconPort = Convert.ToInt32(data.Rows[0].ItemArray[3]);
				commandManagers[server].rconPass = Convert.ToString(data.Rows[0].ItemArray[6]);
				commandManagers[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8].ToString());
				if (commandManagers[server].engineType == 4)
				{
					commandManagers[server].refreshDelay = 4000;
				}
				else
				{
					commandManagers[server].refreshDelay = 400;
				}
				serverThreads[server, 0].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Command Manager";
				log.writeEntry(6, "Thread Name: " + serverThreads[server, 0].Name);
				serverThreads[server, 0].IsBackground = true;
				serverThreads[server, 0].Start();
			}
			if (serverMonitors[server] != null)
			{
				if (!serverMonitors[server].running)
				{
					serverMonitors[server] = new status();
					// Slot 1 of serverThreads always holds the status watcher thread.
					serverThreads[server, 1] = new Thread(serverMonitors[server].RunMonitor);
					serverMonitors[server].ipaddress = Convert.ToString(data.Rows[0].ItemArray[2]);
					serverMonitors[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
					serverMonitors[server].port = Convert.ToInt32(data.Rows[0].ItemArray[3]);
					serverMonitors[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8].ToString());
					if (serverMonitors[server].engineType == 4)
					{
						serverMonitors[server].refreshDelay = 5000;
					}
					else
					{
						serverMonitors[server].refreshDelay = 1500;
					}
					serverMonitors[server].rconPassword = Convert.ToString(data.Rows[0].ItemArray[6]);
					serverThreads[server, 1].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Status Watcher";
					log.writeEntry(6, "Thread Name: " + serverThreads[server, 1].Name);
					serverThreads[server, 1].IsBackground = true;
					serverThreads[server, 1].Start();
				}
			}
			else
			{
				serverMonitors[server] = new status();
				serverThreads[server, 1] = new Thread(serverMonitors[server].RunMonitor);
				serverMonitors[server].ipaddress = Convert.ToString(data.Rows[0].ItemArray[2]);
				serverMonitors[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
				serverMonitors[server].port = Convert.ToInt32(data.Rows[0].ItemArray[3]);
				serverMonitors[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8].ToString());
				if (serverMonitors[server].engineType == 4)
				{
					serverMonitors[server].refreshDelay = 5000;
				}
				else
				{
					serverMonitors[server].refreshDelay = 1500;
				}
				serverMonitors[server].rconPassword = Convert.ToString(data.Rows[0].ItemArray[6]);
				serverThreads[server, 1].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Status Watcher";
				log.writeEntry(6, "Thread Name: " + serverThreads[server, 1].Name);
				serverThreads[server, 1].IsBackground = true;
				serverThreads[server, 1].Start();
			}
			if (serverInfoWatchers[server] != null)
			{
				if (!serverInfoWatchers[server].running)
				{
					serverInfoWatchers[server] = new serverinfo();
					// Slot 2 holds the server info watcher thread.
					serverThreads[server, 2] = new Thread(serverInfoWatchers[server].run);
					serverInfoWatchers[server].ipaddress = Convert.ToString(data.Rows[0].ItemArray[2]);
					serverInfoWatchers[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
					serverInfoWatchers[server].port = Convert.ToInt32(data.Rows[0].ItemArray[3]);
					serverInfoWatchers[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8]);
					if (serverInfoWatchers[server].engineType == 4)
					{
						serverInfoWatchers[server].refreshDelay = 8500;
					}
					else
					{
						serverInfoWatchers[server].refreshDelay = 5000;
					}
					serverInfoWatchers[server].rconPassword = Convert.ToString(data.Rows[0].ItemArray[6]);
					serverThreads[server, 2].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Server Info Watcher";
					log.writeEntry(6, "Thread Name: " + serverThreads[server, 2].Name);
					serverThreads[server, 2].IsBackground = true;
					serverThreads[server, 2].Start();
				}
			}
			else
			{
				serverInfoWatchers[server] = new serverinfo();
				serverThreads[server, 2] = new Thread(serverInfoWatchers[server].run);
				serverInfoWatchers[server].ipaddress = Convert.ToString(data.Rows[0].ItemArray[2]);
				serverInfoWatchers[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
				serverInfoWatchers[server].port = Convert.ToInt32(data.Rows[0].ItemArray[3]);
				serverInfoWatchers[server].engineType = Convert.ToInt32(data.Rows[0].ItemArray[8]);
				if (serverInfoWatchers[server].engineType == 4)
				{
					serverInfoWatchers[server].refreshDelay = 8500;
				}
				else
				{
					serverInfoWatchers[server].refreshDelay = 5000;
				}
				serverInfoWatchers[server].rconPassword = Convert.ToString(data.Rows[0].ItemArray[6]);
				serverThreads[server, 2].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Server Info Watcher";
				log.writeEntry(6, "Thread Name: " + serverThreads[server, 2].Name);
				serverThreads[server, 2].IsBackground = true;
				serverThreads[server, 2].Start();
			}
			if (logMonitors[server] != null)
			{
				if (!logMonitors[server].running)
				{
					logMonitors[server] = new logParser();
					// Slot 3 holds the log parser thread, whose last run time updateThreadStatus
					// checks.
					serverThreads[server, 3] = new Thread(logMonitors[server].runNow);
					logMonitors[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
					logMonitors[server].serverType = Convert.ToInt32(data.Rows[0].ItemArray[8]);
					// Column 9 chooses where logs are read from. "FTP" sets ftpLogs; "Disc" clears
					// ftpLogs and sets localDiscLogs; any other value leaves both at their
					// defaults.
					if (data.Rows[0].ItemArray[9].ToString() == "FTP")
					{
						logMonitors[server].ftpLogs = true;
					}
					else if (data.Rows[0].ItemArray[9].ToString() == "Disc")
					{
						logMonitors[server].ftpLogs = false;
						logMonitors[server].localDiscLogs = true;
					}
					// Column 7 equal to "1" marks the server as ranked.
					if (data.Rows[0].ItemArray[7].ToString() == "1")
					{
						logMonitors[server].isRanked = true;
					}
					else
					{
						logMonitors[server].isRanked = false;
					}
					serverThreads[server, 3].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Log Parser";
					log.writeEntry(6, "Log Thread Name: " + serverThreads[server, 3].Name);
					serverThreads[server, 3].IsBackground = true;
					serverThreads[server, 3].Start();
				}
			}
			else
			{
				logMonitors[server] = new logParser();
				serverThreads[server, 3] = new Thread(logMonitors[server].runNow);
				logMonitors[server].serverID = Convert.ToInt32(data.Rows[0].ItemArray[0]);
				logMonitors[server].serverType = Convert.ToInt32(data.Rows[0].ItemArray[8]);
				if (data.Rows[0].ItemArray[9].ToString() == "FTP")
				{
					logMonitors[server].ftpLogs = true;
				}
				else if (data.Rows[0].ItemArray[9].ToString() == "Disc")
				{
					logMonitors[server].ftpLogs = false;
					logMonitors[server].localDiscLogs = true;
				}
				if (data.Rows[0].ItemArray[7].ToString() == "1")
				{
					logMonitors[server].isRanked = true;
				}
				else
				{
					logMonitors[server].isRanked = false;
				}
				serverThreads[server, 3].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Log Parser";
				log.writeEntry(6, "Log Thread Name: " + serverThreads[server, 3].Name);
				serverThreads[server, 3].IsBackground = true;
				serverThreads[server, 3].Start();
			}
			if (msgManagers[server] != null)
			{
				if (!msgManagers[server].running)
				{
					msgManagers[server] = new msgManager();
					serverThreads[server, 4] = new Thread(msgManagers[server].run);
					// Slot 4 holds the messenger thread. Unlike the other workers, the messenger
					// gets the server index itself as its serverID rather than column 0 of the
					// row.
					msgManagers[server].serverID = server;
					serverThreads[server, 4].IsBackground = true;
					serverThreads[server, 4].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Messenger";
					serverThreads[server, 4].Start();
				}
			}
			else
			{
				msgManagers[server] = new msgManager();
				serverThreads[server, 4] = new Thread(msgManagers[server].run);
				msgManagers[server].serverID = server;
				serverThreads[server, 4].IsBackground = true;
				serverThreads[server, 4].Name = Convert.ToString(data.Rows[0].ItemArray[1]) + " Messenger";
				serverThreads[server, 4].Start();
			}
		}

		/// <summary>
		/// Stops one server's workers. A server of 0 means the selected server. Each running flag
		/// is cleared and then that thread is joined before the next worker is stopped, so the
		/// calling thread blocks until all five loops have ended.
		/// </summary>
		private void stopServerThreads(int server = 0)
		{
			DataTable serverInfo;
			if (server == 0)
			{
				serverInfo = db.getServer(serverID);
				server = serverID;
			}
			else
			{
				serverInfo = db.getServer(server);
			}
			if (serverInfo.Rows.Count != 1)
			{
				return;
			}
			// A server that was never started, such as one added while the others run, has no
			// workers to stop.
			if (commandManagers[server] == null)
			{
				return;
			}
			// Join has no timeout, so a worker that never checks its running flag keeps this call
			// waiting.
			commandManagers[server].running = false;
			serverThreads[server, 0].Join();
			serverMonitors[server].running = false;
			serverThreads[server, 1].Join();
			serverInfoWatchers[server].running = false;
			serverThreads[server, 2].Join();
			logMonitors[server].running = false;
			serverThreads[server, 3].Join();
			msgManagers[server].running = false;
			serverThreads[server, 4].Join();
		}

		private void cmdSay_Click(object sender, EventArgs e)
		{
			// Whitespace-only text is not sent.
			if (txtSay.Text.Trim() != string.Empty)
			{
				sendMessageToServer();
			}
		}

		private void cmdRefreshChatLog_Click(object sender, EventArgs e)
		{
			updateChatLog(true);
		}

		private void chkAutoScroll_CheckedChanged(object sender, EventArgs e)
		{
			// Auto-scroll and the chat log timer are switched on and off together.
			if (chkAutoScroll.Checked)
			{
				tmrChatLog.Enabled = true;
			}
			else
			{
				tmrChatLog.Enabled = false;
			}
		}

		private void cmdShowFull_Click(object sender, EventArgs e)
		{
			// Clearing the checkbox triggers chkAutoScroll_CheckedChanged, which stops tmrChatLog
			// before the full log is loaded.
			chkAutoScroll.Checked = false;
			updateChatLog(false);
		}

		private void cmdImportBans_Click(object sender, EventArgs e)
		{
			if (cboBanImport.SelectedIndex != -1)
			{
				// The picked server's name is turned into its ID, which also indexes serverCon, so
				// its banned users are read over that server's own connection.
				int sourceServer = db.getServerID(cboBanImport.SelectedItem.ToString());
				DataTable bannedUsers = db.getBannedUsers(serverCon[sourceServer]);
				foreach (DataRow row in bannedUsers.Rows)
				{
					// Users who are already banned on the current server are skipped, so running
					// the import twice adds no duplicates. Columns 0, 2 and 1 of each row are
					// passed to banUser along with the current serverID.
					if (!db.userIsBanned(row[0].ToString()))
					{
						db.banUser(row[0].ToString(), row[2].ToString(), serverID, row[1].ToString());
					}
				}
				updateBanList();
			}
			else
			{
				MessageBox.Show("You need to select a server to configure as well as which server to import from.");
			}
		}

		private void cboGroupsUsersGroups_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboGroupsUsersGroups.SelectedIndex != -1)
			{
				// The handler is detached while the checkbox is set from stored data, so loading a
				// group's flag does not write it straight back to the database.
				chkIsVIPSafe.CheckedChanged -= chkIsVIPSafe_CheckedChanged;
				updateUsersInGroup(cboGroupsUsersGroups.SelectedItem.ToString());
				if (db.isGroupVIPSafe(db.getGroupIDFromGroupName(cboGroupsUsersGroups.SelectedItem.ToString()).ToString()))
				{
					chkIsVIPSafe.Checked = true;
				}
				else
				{
					chkIsVIPSafe.Checked = false;
				}
				chkIsVIPSafe.CheckedChanged += chkIsVIPSafe_CheckedChanged;
			}
		}

		private void activateHostModeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmRegister frmRegister = new frmRegister();
			frmRegister.Show();
		}

		private void cmdImportFile_Click(object sender, EventArgs e)
		{
			// Does nothing unless a file was picked and it still exists.
			if (ofdLanguageFile.ShowDialog() == DialogResult.OK && File.Exists(ofdLanguageFile.FileName))
			{
				StreamReader streamReader = new StreamReader(ofdLanguageFile.FileName);
				string fileText = streamReader.ReadToEnd();
				streamReader.Dispose();
				// Splitting on '\r' leaves a '\n' at the start of each following line, and Trim
				// removes it. For example, "bad\r\nword\r\n" gives "bad", "\nword" and "\n", and
				// adds "bad" and "word".
				string[] lines = fileText.Split('\r');
				foreach (string line in lines)
				{
					if (line.Trim() != string.Empty)
					{
						db.addLanguageFilterWord(line.Trim(), null);
					}
				}
				updateLanguageFilterTab();
			}
		}

		private void chkNames_CheckedChanged(object sender, EventArgs e)
		{
			if (chkNames.Checked)
			{
				// Stored as "1" or "0". Unlike the other filter toggle, this one does not check
				// whether a server is selected.
				db.updateServerOption("language_filter_names_enabled", "1");
			}
			else
			{
				db.updateServerOption("language_filter_names_enabled", "0");
			}
		}

		private void cmdAddAll_Click(object sender, EventArgs e)
		{
			if (txtWordToAdd.Text.Trim() != string.Empty)
			{
				// Adds the trimmed word to every open server database. Null slots such as index 0
				// are skipped.
				foreach (SQLiteConnection con in serverCon)
				{
					if (con != null)
					{
						db.addLanguageFilterWord(txtWordToAdd.Text.Trim(), con);
					}
				}
				updateLanguageFilterTab();
			}
		}

		private void cmdImportLanguage_Click(object sender, EventArgs e)
		{
			if (cboWordsImport.SelectedIndex != -1)
			{
				// Copies every filter word of the picked server into the current server, reading
				// them over the picked server's own connection.
				int sourceServer = db.getServerID(cboWordsImport.SelectedItem.ToString());
				string[] languageFilterWords = db.getLanguageFilterWords(serverCon[sourceServer]);
				foreach (string word in languageFilterWords)
				{
					db.addLanguageFilterWord(word.ToString(), null);
				}
				updateLanguageFilterTab();
			}
			else
			{
				MessageBox.Show("You need to select a server to configure as well as which server to import from.");
			}
		}

		private void rdoStatic_CheckedChanged(object sender, EventArgs e)
		{
			// In static mode the reply is fixed text, so there is no URL to test.
			if (rdoStatic.Checked)
			{
				lblReply.Text = "Reply:";
				cmdTestURL.Enabled = false;
			}
		}

		private void rdoFetch_CheckedChanged(object sender, EventArgs e)
		{
			// In fetch mode the reply field holds a URL, and the test button is turned on.
			if (rdoFetch.Checked)
			{
				cmdTestURL.Enabled = true;
				lblReply.Text = "Fetch:";
			}
		}

		private void cmdTestURL_Click(object sender, EventArgs e)
		{
			// An empty result shows nothing. A result longer than 100 characters shows only a
			// notice; for example, 150 returned characters show the notice without the content.
			string reply = checkURL(txtURLReply.Text);
			if (reply != string.Empty)
			{
				if (reply.Length > 100)
				{
					MessageBox.Show("URL Returned content great than 100 characters. Only 100 characters can be displayed at a time.");
				}
				else
				{
					MessageBox.Show("Success! Returned: " + reply);
				}
			}
		}
	}
}
