/*
 * Records and edits the state of an administration tool across three SQLite connections: serverCon
 * for per-server tables such as warnings, bans, roles, rules and messages, globalCon for shared
 * players, aliases, servers and options, and apiCon for API users and tokens. Most methods
 * assemble SQL text and hand it to executeUpdateInsert, while lookups go through getResults and
 * return a DataTable, a string or a flag. Many methods take an optional conToUse and fall back to
 * serverCon (globalCon for imports and vacuum) when it is null. Comma-separated lists such as the
 * ban list and role command lists are read, edited in memory and written back whole. Kill, death,
 * ratio and chat writes can instead be appended to commitQueries, so they take effect only when
 * that buffer is run.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.FtpClient;
using System.Windows.Forms;
using System.Timers;
using System.Data;
using System.Data.SQLite;

namespace Melsalio
{
    public partial class DatabaseAccess
    {
        /// <summary>
        /// Stores the reply_needed value for one command; the int is written into the SQL as quoted
        /// text.
        /// </summary>
        public void updateCommandReplyOption(string command, int replyNeeded)
        {
            executeUpdateInsert(serverCon, "update command_reply_options set reply_needed = '" + replyNeeded + "' where command = '" + command + "'");
        }

        /// <summary>
        /// Removes one queued command from command_queue by its command_id.
        /// </summary>
        public void deleteCommand(string commandID)
        {
            executeUpdateInsert(serverCon, "DELETE FROM command_queue where command_id = '" + commandID + "';");
        }
        /// <summary>
        /// Deletes a custom command matched by its name.
        /// </summary>
        public void deleteCustomCommand(string command_name)
        {
            executeUpdateInsert(serverCon, "DELETE FROM custom_commands where command_name = '" + command_name + "';");
        }
        /// <summary>
        /// With weapon left as "All", every active warning for the guid is removed; any other value
        /// removes only warnings whose item_name equals it. A null conToUse targets serverCon.
        /// </summary>
        public void removeWarns(string guid, string weapon = "All", SQLiteConnection conToUse = null)
        {
            if (weapon != "All")
            {
                if (conToUse != null)
                {
                    executeUpdateInsert(conToUse, "delete from active_warns where guid = '" + guid + "' and item_name = '" + weapon + "';");
                }
                else
                {
                    executeUpdateInsert(serverCon, "delete from active_warns where guid = '" + guid + "' and item_name = '" + weapon + "';");
                }
            }
            else
            {
                if (conToUse != null)
                {
                    executeUpdateInsert(conToUse, "delete from active_warns where guid = '" + guid + "';");
                }
                else
                {
                    executeUpdateInsert(serverCon, "delete from active_warns where guid = '" + guid + "';");
                }

            }
        }
        /// <summary>
        /// Clears the whole active_warns table for all players, on conToUse or, when that is null,
        /// on serverCon.
        /// </summary>
        public void resetWarns(SQLiteConnection conToUse = null)
        {
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "delete from active_warns;");
            }
            else { executeUpdateInsert(conToUse, "delete from active_warns;"); }
        }
        /// <summary>
        /// Deletes all auto-kick history rows for one guid.
        /// </summary>
        public void removeAutoKickEntries(string guid)
        {
            executeUpdateInsert(serverCon, "delete from auto_kick_log where guid = '" + guid + "';");
        }
        /// <summary>
        /// Adds one active warning row pairing the guid with the weapon name.
        /// </summary>
        public void addWarnToDB(string guid, string weaponName)
        {
            executeUpdateInsert(serverCon, "INSERT INTO active_warns (guid, item_name) values ('" + guid + "','" + weaponName + "');");
        }
        /// <summary>
        /// Adds an item to the single comma-separated ban list held in restricted_items. A numeric
        /// item is stored as given, trimmed and cleaned; a name is first turned into an ID with
        /// getItemID for the server type. Example: list "12" plus "7" becomes "12,7".
        /// </summary>
        public void addItemToBanList(string item, int serverType, SQLiteConnection conToUse = null)
        {

            double num;
            // double.TryParse picks the branch, so "7" and "7.5" both count as numbers and are
            // stored verbatim.
            Boolean isNum = double.TryParse(item, out num);
            string banList = getBannedItems(conToUse);

            if (isNum)
            {
                // Non-empty list: the new entry is appended after a comma.
                if (!String.IsNullOrEmpty(banList.Trim()))
                {
                    banList = banList + "," + clean(item.Trim());
                }
                else
                {
                    // Empty list: the table is emptied and one row holding the new entry is
                    // inserted, so the UPDATE at the end has a row to write to.
                    banList = clean(item.Trim());
                    if (conToUse == null)
                    {
                        executeUpdateInsert(serverCon, "delete from restricted_items;");
                        executeUpdateInsert(serverCon, "INSERT INTO restricted_items values ('" + banList + "');");
                    }
                    else
                    {
                        executeUpdateInsert(conToUse, "delete from restricted_items;");
                        executeUpdateInsert(conToUse, "INSERT INTO restricted_items values ('" + banList + "');");
                    }
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(banList.Trim()))
                {
                    // Names are converted with getItemID before they are appended, so non-numeric
                    // input is stored as an ID.
                    banList = banList + "," + getItemID(item, serverType).ToString();
                }
                else
                {
                    banList = getItemID(item, serverType).ToString();
                    if (conToUse == null)
                    {
                        executeUpdateInsert(serverCon, "delete from restricted_items;");
                        executeUpdateInsert(serverCon, "INSERT INTO restricted_items values ('" + banList + "');");
                    }
                    else
                    {
                        executeUpdateInsert(conToUse, "delete from restricted_items;");
                        executeUpdateInsert(conToUse, "INSERT INTO restricted_items values ('" + banList + "');");
                    }
                }
            }
                // Runs in both branches and writes the full list to every row of restricted_items,
                // on conToUse or serverCon.
                executeUpdateInsert(conToUse ?? serverCon, "UPDATE restricted_items set item_ids = '" + banList + "';");
        }
        /// <summary>
        /// Replaces the whole ban list with banItems on serverCon.
        /// </summary>
        public void setPresetBanList(string serverID, string banItems)
        {
            // Inserts a NULL row only when the table is empty, so the following UPDATE has a row
            // to change.
            executeUpdateInsert(serverCon, "INSERT INTO restricted_items SELECT NULL WHERE NOT EXISTS (SELECT * FROM restricted_items);");
            executeUpdateInsert(serverCon, "UPDATE restricted_items set item_ids = '" + banItems + "';");
        }
        /// <summary>
        /// Rebuilds the ban list without the given item. A numeric item is compared with each
        /// stored ID as text; a name is compared with getItemName of each ID. Example: "12,40,7"
        /// minus "40" gives "12,7".
        /// </summary>
        public void RemoveItemFromBanList(string item)
        {
            string banList = getBannedItems();
            string newBanList = "";
            if (!String.IsNullOrEmpty(banList.Trim()))
            {
                string[] currentList = banList.Split(',');
                foreach (string banned in currentList)
                {
                    // Carriage returns become spaces and are trimmed off before every comparison,
                    // so input read with a trailing "\r" still matches.
                    if (isNumeric(item.Replace('\r', ' ').Trim()))
                    {
                        if (item.Replace('\r', ' ').Trim() != banned)
                        {
                            if (!String.IsNullOrEmpty(newBanList))
                            {
                                newBanList = newBanList + "," + banned;
                            }
                            else
                            {
                                newBanList = banned;
                            }
                        }
                    }
                    else
                    {
                        // Convert.ToInt32 needs each stored entry to be an integer string; an
                        // entry that is not would throw here.
                        if (item.Replace('\r', ' ').Trim() != getItemName(Convert.ToInt32(banned)))
                        {
                            if (!String.IsNullOrEmpty(newBanList))
                            {
                                newBanList = newBanList + "," + banned;
                            }
                            else
                            {
                                newBanList = banned;
                            }
                        }


                    }

                }
            }
            else
            {
                newBanList = "";

            }
            // A list left as just "0" is stored as empty instead.
            if (newBanList == "0")
            {
                newBanList = "";
            }
            // Written to every row of restricted_items on serverCon only.
            executeUpdateInsert(serverCon, "UPDATE restricted_items set item_ids = '" + newBanList + "';");
        }
        /// <summary>
        /// True when double.TryParse accepts the value, which includes decimals and exponent forms
        /// such as "1e3" as well as plain integers.
        /// </summary>
        public bool isNumeric(string value)
        {
            string inputStr = value;
            double Dnum;
            Boolean isDNum = double.TryParse(inputStr, out Dnum);
            if (isDNum) { return true; } else { return false; }
           
        }
        /// <summary>
        /// Appends a rule numbered one past getRuleCount on the chosen connection; with 3 rules the
        /// new one gets number 4. The text passes through clean first.
        /// </summary>
        public void addRule(string messageText, SQLiteConnection conToUse = null)
        {
            int nextRuleNumber = getRuleCount(conToUse) + 1;

           
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "INSERT INTO server_rules (rule_number,rule_text) VALUES ('" + nextRuleNumber + "','" + clean(messageText) + "')");
            }
            else
            {
                executeUpdateInsert(conToUse, "INSERT INTO server_rules (rule_number,rule_text) VALUES ('" + nextRuleNumber + "','" + clean(messageText) + "')");

            }
        }
        /// <summary>
        /// A reason that is a known shortcode is first expanded via getShortCodeValue. serverID 0
        /// writes to serverCon; any other ID opens that server's connection, writes, then closes
        /// and disposes it.
        /// </summary>
        public void banUser(string guid, string reason, int serverID = 0, string initiator="0")
        {

            if (shortCodeExists(reason))
            {
                reason = getShortCodeValue(reason, serverID);
            }
            if (serverID == 0)
            {
                // Columns are given by position: guid, initiator, reason.
                executeUpdateInsert(serverCon, "INSERT INTO banned_users VALUES ('" + guid + "','" + initiator.ToString() + "','" + clean(reason) + "')");
            }
            else
            {
                SQLiteConnection tempCon = getServerDBConnection(serverID);

                executeUpdateInsert(tempCon, "INSERT INTO banned_users VALUES ('" + guid + "','" + initiator.ToString() + "','" + clean(reason) + "')");
                tempCon.Close();
                tempCon.Dispose();

            }
        }
        /// <summary>
        /// The timestamp is DateTime.Now.ToString(), local time in the current culture's format,
        /// unlike the unixTimestamp() values used for aliases and chat.
        /// </summary>
        public void insertActionLogEntry(string commandRun, string guid)
        {
            executeUpdateInsert(serverCon, "INSERT INTO action_log (command_values, guid, timestamp) VALUES ('" + commandRun + "','" + guid + "','" + DateTime.Now.ToString() + "')");

        }
        /// <summary>
        /// Appends a message numbered one past getMessageCount on the chosen connection; the text
        /// is trimmed and cleaned.
        /// </summary>
        public void addMessage(string messageText, SQLiteConnection conToUse = null)
        {
            int nextMessageNumber = getMessageCount(conToUse) + 1;
            int nextRuleNumber = getRuleCount(conToUse) + 1;
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "INSERT INTO server_messages (message_number,message_text) VALUES ('" + nextMessageNumber + "','" + clean(messageText.Trim()) + "')");
            }
            else
            {
                executeUpdateInsert(conToUse, "INSERT INTO server_messages (message_number,message_text) VALUES ('" + nextMessageNumber + "','" + clean(messageText.Trim()) + "')");

            }
        }
        /// <summary>
        /// Records one auto-kick with the item ID and the kick time string as supplied.
        /// </summary>
        public void addKickToLog(string guid, int itemID, string kickTime)
        {
            executeUpdateInsert(serverCon, "INSERT INTO auto_kick_log (guid,item_id,kick_time) VALUES ('" + guid + "','" + itemID.ToString() + "','" + kickTime + "');");
        }
        /// <summary>
        /// Runs an arbitrary import statement, defaulting to globalCon rather than serverCon, and
        /// logs it at level 6 before running it.
        /// </summary>
        public void runImportQuery(string query, SQLiteConnection conToUse = null)
        {
            if (conToUse == null) { conToUse = globalCon; }
            db_log.writeEntry(6, "Running DB Import Update: " + query);
            executeUpdateInsert(conToUse, query);
        }

        /// <summary>
        /// Same as runImportQuery without a connection choice; the statement always goes to
        /// globalCon.
        /// </summary>
        public void runGlobalImportQuery(string query)
        {
            
                db_log.writeEntry(6,"Running DB Import Update: " + query);
                executeUpdateInsert(globalCon, query);
            
        }
        /// <summary>
        /// The new map goes to the end: with 5 entries it takes position 6. The count comes from
        /// getCustomPlaylistCount, which is not given the playlist ID.
        /// </summary>
        public void addMapToCustomPlayList(string playlistID, string mapID)
        {
            int nextPosition = getCustomPlaylistCount() + 1;
            executeUpdateInsert(serverCon, "INSERT INTO custom_playlist_rotation (rotation_position, playlist_id, map_id) VALUES ('" + nextPosition + "','" + playlistID + "','" + mapID + "')");

        }
        /// <summary>
        /// A new cross-server admin starts with empty command, email and notify fields and the
        /// given server ID list; updateCSA fills these in later.
        /// </summary>
        public void addCrossServerAdmin(string guid, string serverID)
        {
            executeUpdateInsert(globalCon, "INSERT INTO cross_server_admins (guid,command_ids,email,notify,server_ids) VALUES ('" + guid + "','','','','" + serverID + "');");
        }
        public void removeCrossServerAdmin(string guid)
        {
            executeUpdateInsert(globalCon, "DELETE FROM cross_server_admins WHERE guid = '" + guid + "';");
        }
        /// <summary>
        /// Keeps players.username equal to the latest name and records it in alias_history. The
        /// UPDATE is skipped when getActiveAlias already returns this name; then the alias row is
        /// created if new or has its last_use refreshed.
        /// </summary>
        public void updateUser(string userName, string GUID, string lastSeen)
        {
            if (!isActiveAlias(userName, GUID))
            {
                string query = "UPDATE players SET username = '" + clean(userName) + "' WHERE GUID = '" + GUID + "';";
                executeUpdateInsert(globalCon, query);
            }
            if (!aliasExistsForPlayer(GUID, userName))
            {
                addAliasRow(GUID, userName);
            }
            else
            {
                updateAliasTimestamp(GUID, userName);

            }
        }
        /// <summary>
        /// Stamps last_use with unixTimestamp() for the matching guid and alias pair; clean is
        /// applied to the name here, so callers pass raw names.
        /// </summary>
        public void updateAliasTimestamp(string guid, string userName)
        {
            string query = "UPDATE alias_history set last_use = '" + unixTimestamp() + "' WHERE guid = '" + guid + "' and alias = '" + clean(userName) + "';";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Inserts a new alias row stamped with the current unixTimestamp().
        /// </summary>
        public void addAliasRow(string guid, string userName)
        {
            string query = "INSERT INTO alias_history (guid, alias, last_use) VALUES ('" + guid + "','" + clean(userName) + "','" + unixTimestamp() + "');";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Removes a token from active_users using a bound parameter.
        /// </summary>
        public void deleteAPIToken(string token)
        {
            using (SQLiteCommand command = new SQLiteCommand("DELETE from active_users where token = @token;", apiCon))
            {
                command.Parameters.AddWithValue("@token", token);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// True when at least one alias_history row matches; a null result counts as false.
        /// </summary>
        public bool aliasExistsForPlayer(string guid, string userName)
        {
            DataTable dtUsers = getResults(globalCon, "select * from alias_history where guid = '" + guid + "' and alias = '" + clean(userName) + "';");
            if (dtUsers != null)
            {
                if (dtUsers.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Aliases for a guid, most recently used first; count 0 returns all of them, any other
        /// count is used as a LIMIT. Returns null instead of an empty table when nothing matches.
        /// </summary>
        public DataTable getAliasListForGuid(string guid, int count = 0)
        {
            DataTable aliasList = new DataTable();
            if (count == 0) { aliasList = getResults(globalCon, "select alias from alias_history where guid = '" + guid + "' order by last_use desc;"); }
            else { aliasList = getResults(globalCon, "select alias from alias_history where guid = '" + guid + "' order by last_use desc limit " + count + ";"); }
            if (aliasList.Rows.Count > 0)
            {
                        return aliasList;
                }
                    return null;
        }
        /// <summary>
        /// Compares the name with players.username for the guid using ordinary case-sensitive
        /// string equality.
        /// </summary>
        public bool isActiveAlias(string userName, string guid)
        {
            if (userName == getActiveAlias(guid)) { return true; }
            return false;
        }
        /// <summary>
        /// A token is active when its last_activity_timestamp is greater than unixTimestamp() minus
        /// 3600; no row, or a null result, means inactive.
        /// </summary>
        public bool isTokenActive(string token)
        {
            DataTable dtUsers = getResults(apiCon, "select * from active_users where token = '" + clean(token) + "' and last_activity_timestamp > '" + (Convert.ToInt32(unixTimestamp()) - 3600) + "';");
            if (dtUsers == null)
            {
                return false;
            }
            else
            {
                if (dtUsers.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// First username in players for the guid, or the text "None Found" when there is no row.
        /// </summary>
        public string getActiveAlias(string guid)
        {
            DataTable dtUsers = getResults(globalCon, "select username from players where guid = '" + guid + "';");
            if (dtUsers.Rows.Count > 0)
            {
                return dtUsers.Rows[0].ItemArray[0].ToString();
            }
            return "None Found";
        }

        /// <summary>
        /// Adds a role at rank 1 and pushes existing roles down, only when getGroupIDFromGroupName
        /// returns 0. The role list is read before the insert, so the new role is not renumbered.
        /// Example: existing roles A and B become ranks 2 and 3, in getRoles order.
        /// </summary>
        public void addGroup(string groupName, string isSafeFromVIP, string commands)
        {
            if (getGroupIDFromGroupName(groupName) == 0)
            {
                DataTable roleList = getRoles();
                int nextRank = 1;
                executeUpdateInsert(serverCon, "INSERT INTO roles (role_name, role_description, commands_allowed, vip_flag, rank) VALUES ('" + clean(groupName) + "','None','" + commands + "','" + isSafeFromVIP + "','1') ;");
                foreach (DataRow row in roleList.Rows)
                {
                    nextRank = nextRank + 1;
                    executeUpdateInsert(serverCon, "update roles set rank = '" + nextRank + "' WHERE role_name = '" + row.ItemArray[0].ToString() + "';");

                }
            }
        }
        /// <summary>
        /// Renumbers all roles 1, 2, 3 and so on in the order getRoles returns them, matching each
        /// by the role name in its first column.
        /// </summary>
        public void reOrderGroups(string groupName, string isSafeFromVIP)
        {
            DataTable roleList = getRoles();
            int newOrder = 1;
            foreach (DataRow row in roleList.Rows)
            {
                using (SQLiteCommand command = new SQLiteCommand("update roles set rank = @rank WHERE role_name = @name;", serverCon))
                {
                    command.Parameters.AddWithValue("@rank", newOrder);
                    command.Parameters.AddWithValue("@name", row.ItemArray[0].ToString());
                    command.ExecuteNonQuery();
                }
                newOrder = newOrder + 1;

            }
        }
        /// <summary>
        /// true is stored as "1" and false as "0".
        /// </summary>
        public void updateVIPFlag(string roleName, bool status)
        {
            string istrue = "0";
            if (status) { istrue = "1"; }
            executeUpdateInsert(serverCon, "update roles set vip_flag = '" + istrue + "' where role_name = '" + roleName + "';");
        }
        /// <summary>
        /// New API users start with four permitted calls in calls_allowed_csv, which
        /// addAPICommandToUser and removeAPICommandFromUser edit. The username is cleaned; the
        /// password is bound as given.
        /// </summary>
        public void addAPIUser(string username, string password)
        {
            using (SQLiteCommand command = new SQLiteCommand("INSERT INTO users (username, password,calls_allowed_csv) values (@username,@password,'authUser,unAuthUser,getServers,isTokenActive');", apiCon))
            {
                command.Parameters.AddWithValue("@username", clean(username));
                command.Parameters.AddWithValue("@password", password);
                command.ExecuteNonQuery();
            }

        }
        /// <summary>
        /// Deletes the API user with exactly this username.
        /// </summary>
        public void deleteAPIUser(string userName)
        {
            executeUpdateInsert(apiCon, "DELETE FROM users WHERE username = '" + userName + "';");
        }
        /// <summary>
        /// Available only when the query succeeds and returns no rows; a null result reports the
        /// name as unavailable.
        /// </summary>
        public bool usernameIsAvailable(string username)
        {
            DataTable dtUsers = getResults(apiCon, "select * from users where username = '" + clean(username) + "'");
            if (dtUsers != null)
            {
                if (dtUsers.Rows.Count == 0) { return true; }
            }
            return false;
        }

        /// <summary>
        /// user_id, username and global_player_id for each API user.
        /// </summary>
        public DataTable getAPIUsers()
        {
            DataTable dtUsers = getResults(apiCon, "select user_id, username, global_player_id from users");
            return dtUsers;
        }
        /// <summary>
        /// Every row of reason_shortcodes on serverCon.
        /// </summary>
        public DataTable getAllShortCodes()
        {
            DataTable dtShortCodes = getResults(serverCon, "select * from reason_shortcodes;");
            return dtShortCodes;
        }
        public void expireAPITokens()
        {
        }
        /// <summary>
        /// Requires exactly one user row and an exact string match with the stored password; clean
        /// is applied to the username just as in addAPIUser.
        /// </summary>
        public bool passwordIsCorrect(string username, string password)
        {
            DataTable dtUsers = getResults(apiCon, "select password from users where username = '" + clean(username) + "'");
            if (dtUsers != null)
            {
                if (dtUsers.Rows.Count == 1)
                {
                    if (dtUsers.Rows[0].ItemArray[0].ToString() == password)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The role value defaults to "5".
        /// </summary>
        public void addUserRoleRow(int playerid, string role = "5")
        {
            string query = "INSERT INTO player_roles (player_id, role_id) VALUES('" + playerid + "','" + role + "');";
            executeUpdateInsert(serverCon, query);

        }
        /// <summary>
        /// The new server_id is the current number of servers plus one, so with 3 servers it
        /// becomes 4. The ID is then read back by name through getServerID and returned as text.
        /// </summary>
        public string addServer(string serverName, string serverIP, string server_port, string logURL, string rconPW, string serverDesc, string ranked, string serverTypeID, string logMethod)
        {
            DataTable dtServers = getServers();
            string query = "INSERT INTO servers (server_id,server_name, server_ip, server_port, log_url, server_desc, rcon_pass,ranked,server_type_id, log_method)" +
                "VALUES('" + (dtServers.Rows.Count + 1) + "','" + clean(serverName) + "','" + clean(serverIP) + "','" + server_port + "','" + clean(logURL) + "','" + clean(serverDesc) + "','" +
                clean(rconPW) + "','" + ranked + "','" + serverTypeID + "','" + logMethod + "')";
            executeUpdateInsert(globalCon, query);

            string returnString= getServerID(serverName).ToString();

            return returnString;
        }
        /// <summary>
        /// Any exception, including an empty result where Rows[0] fails, yields the fallback name.
        /// </summary>
        public string  getServerName(string serverID)
        {
            dbLog(5, "Getting server name: " + serverID);
            try
            {
                DataRow theRow = getResults(globalCon, "select server_name from servers where server_id = '" + serverID + "';").Rows[0];
              return theRow.ItemArray[0].ToString();
            }
            catch (Exception) {
                return "Unkown Melsalio Server";
            }
        }
        /// <summary>
        /// Returns reason_text only when exactly one shortcode row matches, otherwise "Unknown
        /// Reason!". When serverCon is null it opens the connection for serverID instead.
        /// </summary>
        public string getShortCodeValue(string shortCode, int serverID = 0)
        {
            if (serverCon == null)
            {
                SQLiteConnection tempCon = getServerDBConnection(serverID);

                DataTable dt = getResults(tempCon, "select reason_text from reason_shortcodes where shortcode = '" + clean(shortCode) + "'");
                if (dt != null)
                {
                    if (dt.Rows.Count == 1)
                    {
                        return dt.Rows[0].ItemArray[0].ToString();
                    }
                }
                tempCon.Close();
                tempCon.Dispose();
            }
            else
            {
                DataTable dt = getResults(serverCon, "select reason_text from reason_shortcodes where shortcode = '" + clean(shortCode) + "'");
                if (dt != null)
                {
                    if (dt.Rows.Count == 1)
                    {
                        return dt.Rows[0].ItemArray[0].ToString();
                    }
                }
            }
            return "Unknown Reason!";
        }





        /// <summary>
        /// Returns alias_of_id when exactly one alias row matches the command name, otherwise
        /// "unkown command".
        /// </summary>
        public string getAliasForCommand(string aliasCommand)
        {
            DataTable dt = getResults(serverCon, "select alias_of_id from alias_commands where command_name = '" + clean(aliasCommand) + "'");
            if (dt != null)
            {
                if (dt.Rows.Count == 1)
                {
                    return dt.Rows[0].ItemArray[0].ToString();
                }
            }
            return "unkown command";
        }
        /// <summary>
        /// Deletes a reason shortcode by its key text.
        /// </summary>
        public void deleteShortCode(string shortCode)
        {
            executeUpdateInsert(serverCon, "DELETE FROM reason_shortcodes WHERE shortcode  = '" + shortCode + "';");
        }
        /// <summary>
        /// Queues a kill/death ratio update. When both are non-zero it divides, so 7 kills and 2
        /// deaths give 3.50. With zero kills the value is minus the deaths (0 and 3 give -3); with
        /// zero deaths it is the kills (5 and 0 give 5); both zero give 0.
        /// </summary>
        public void updateKDR(string guid)
        {
            int kills = getKills(guid);
            int deaths = getDeaths(guid);
            decimal kdr = 0;

             if (kills != 0 && deaths != 0) { kdr = (decimal)kills / (decimal)deaths; }
            else
            {
                if (kills == 0) { kdr = 0 - deaths; }
                if (deaths == 0) { kdr = kills; }
            }
            // "N2" formats with two decimals and the current culture's separators, and the UPDATE
            // is appended to commitQueries rather than run now.
            commitQueries.AppendLine("UPDATE players SET kdr = '" + kdr.ToString("N2") + "' where guid = '" + guid + "';");
        }
        /// <summary>
        /// Deletes by rotation_position, not by ap_id; the remaining positions keep their numbers
        /// until reOrderAutoPlaylist runs.
        /// </summary>
        public void removeAutoPLaylistItem(string playlistID)
        {
            executeUpdateInsert(serverCon, "DELETE FROM custom_playlist_rotation WHERE rotation_position = '" + playlistID + "';");
        }
        /// <summary>
        /// Renumbers playlist entries 1 to n in the order getCustomPlaylist(true) returns them,
        /// keyed by ap_id in the first column, inside a beginTran(false) and commitTran(false)
        /// pair.
        /// </summary>
        public void reOrderAutoPlaylist()
        {
            DataTable apList = getCustomPlaylist(true);
            int newOrder = 1;
            beginTran(false);
            foreach (DataRow row in apList.Rows)
            {
                executeUpdateInsert(serverCon, "update custom_playlist_rotation set rotation_position = '" + newOrder + "' WHERE ap_id = '" + row.ItemArray[0].ToString() + "';");
                newOrder = newOrder + 1;

            }
            commitTran(false);

        }
        /// <summary>
        /// Renumbers rules 1 to n in getRules order. Rows are matched on rule_text from the second
        /// column, so rules with identical text all end up with the number given last.
        /// </summary>
        public void reOrderRules(SQLiteConnection conToUse = null)
        {
            DataTable ruleList = getRules(conToUse);
            int newOrder = 1;
            foreach (DataRow row in ruleList.Rows)
            {
                if (conToUse == null)
                {
                    executeUpdateInsert(serverCon, "update server_rules set rule_number = '" + newOrder + "' WHERE rule_text = '" + row.ItemArray[1].ToString() + "';");
                }
                else
                {
                    executeUpdateInsert(conToUse, "update server_rules set rule_number = '" + newOrder + "' WHERE rule_text = '" + row.ItemArray[1].ToString() + "';");

                }
                newOrder = newOrder + 1;

            }

        }
        /// <summary>
        /// Same renumbering for server_messages, matched on message_text from the second column.
        /// </summary>
        public void reOrderMessages(SQLiteConnection conToUse = null)
        {
            DataTable messageList = getMessages(conToUse);
            int newOrder = 1;
            foreach (DataRow row in messageList.Rows)
            {
                if (conToUse == null)
                {
                    executeUpdateInsert(serverCon, "update server_messages set message_number = '" + newOrder + "' WHERE message_text = '" + row.ItemArray[1].ToString() + "';");
                }
                else
                {
                    executeUpdateInsert(conToUse, "update server_messages set message_number = '" + newOrder + "' WHERE message_text = '" + row.ItemArray[1].ToString() + "';");

                }
                newOrder = newOrder + 1;

            }

        }
        /// <summary>
        /// Adds the FTP log source settings for a server to globalCon.
        /// </summary>
        public void insertServerFTPInfo(string serverID, string host, string path, string username, string password)
        {
            string query = "INSERT INTO ftp_information (server_id, ftp_host, ftp_username, ftp_password, ftp_path_to_log) VALUES('" + clean(serverID) + "','" + clean(host) + "','" + clean(path) + "','" + username + "','" + password + "');";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Overwrites the ftp_information row for this server on globalCon.
        /// </summary>
        public void updateServerFTPInfo(string serverID, string host, string path, string username, string password)
        {
            string query = "UPDATE ftp_information set ftp_host='" + clean(host) + "', ftp_username = '" + clean(path) + "', ftp_password = '" + clean(username) + "', ftp_path_to_log = '" + clean(password) + "' where server_id = '" + clean(serverID) + "';";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Adds the disk path to a server's log on globalCon.
        /// </summary>
        public void insertServerDiscInfo(string serverID, string path)
        {
            string query = "INSERT INTO disc_information (server_id, disc_path_to_log) VALUES('" + clean(serverID) + "','" + clean(path) + "');";
            executeUpdateInsert(globalCon, query);
        }
        public void updateServerDiscInfo(string serverID, string path)
        {
            // disc_information has no key, so REPLACE alone would add a second row.
            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM disc_information WHERE server_id = @id;", globalCon))
            {
                command.Parameters.AddWithValue("@id", serverID);
                command.ExecuteNonQuery();
            }
            // With the old rows gone, this writes the one current row for the server.
            string query = "REPLACE INTO disc_information (server_id, disc_path_to_log) VALUES('" + clean(serverID) + "','" + clean(path) + "');";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Deletes the ban row for a trimmed, cleaned guid; serverID chooses serverCon or a
        /// temporary per-server connection, as in banUser.
        /// </summary>
        public void unbanUser(string user, int serverID = 0)
        {
            if (serverID == 0)
            {
                executeUpdateInsert(serverCon, "DELETE FROM banned_users where guid = '" + clean(user.Trim()) + "';");
            }
            else
            {
                SQLiteConnection tempCon = getServerDBConnection(serverID);

                executeUpdateInsert(tempCon, "DELETE FROM banned_users where guid = '" + clean(user.Trim()) + "';");
                tempCon.Close();
                tempCon.Dispose();
            }
        }
        /// <summary>
        /// Appends the command's ID from getCommandID to the role's commands_allowed list. No
        /// duplicate check is made, so adding twice stores the ID twice; removeCommandFromRole
        /// drops every copy.
        /// </summary>
        public void addCommandToRole(string command, string role, string serverID)
        {
            string commandStr = getCommandForRole(role);
            if (!String.IsNullOrEmpty(commandStr.Trim()))
            {
                commandStr = commandStr + "," + clean(getCommandID(command).Trim());
            }
            else { commandStr = clean(getCommandID(command).Trim()); }
            executeUpdateInsert(serverCon, "UPDATE roles set commands_allowed = '" + commandStr + "' WHERE role_name = '" + role + "';");
        }
        public void removeCommandFromRole(string command, string role, string serverID)
        {
            string commandStr = getCommandForRole(role);

            string checkString = getCommandID(command);
            string finalCommandStr = "";
            if (!String.IsNullOrEmpty(commandStr.Trim()))
            {
                // Example: "3,8,11" with command ID 8 becomes "3,11"; entries are compared as
                // whole strings, so "18" would be kept.
                string[] commands = commandStr.Split(',');
                foreach (string com in commands)
                {
                    if (checkString != com)
                    {
                        if (!String.IsNullOrEmpty(finalCommandStr))
                        {
                            finalCommandStr = finalCommandStr + "," + com;
                        }
                        else { finalCommandStr = com; }
                    }
                }

            }
            else { finalCommandStr = ""; }
            executeUpdateInsert(serverCon, "UPDATE roles set commands_allowed = '" + finalCommandStr + "' WHERE role_name = '" + role + "';");
        }
        /// <summary>
        /// Appends the raw call name to the user's calls_allowed_csv, with no duplicate check.
        /// </summary>
        public void addAPICommandToUser(string command, string userName)
        {
            string commandCsv = getAPICommandsForUser(userName);
            if (!String.IsNullOrEmpty(commandCsv.Trim()))
            {
                commandCsv = commandCsv + "," + command;
            }
            else { commandCsv = command; }
            executeUpdateInsert(apiCon, "UPDATE users set calls_allowed_csv = '" + commandCsv + "' WHERE username = '" + userName + "';");
        }
        /// <summary>
        /// Rebuilds calls_allowed_csv without any entry equal to command; "a,b,c" minus "b" gives
        /// "a,c".
        /// </summary>
        public void removeAPICommandFromUser(string command, string userName)
        {
            string commandCsv = getAPICommandsForUser(userName);
            string finalCSV = "";
            if (!String.IsNullOrEmpty(commandCsv.Trim()))
            {
                string[] commands = commandCsv.Split(',');
                foreach (string com in commands)
                {
                    if (command != com)
                    {
                        if (!String.IsNullOrEmpty(finalCSV))
                        {
                            finalCSV = finalCSV + "," + com;
                        }
                        else { finalCSV = com; }
                    }
                }

            }
            else { finalCSV = ""; }
            executeUpdateInsert(apiCon, "UPDATE users set calls_allowed_csv = '" + finalCSV + "' WHERE username = '" + userName + "';");
        }
        /// <summary>
        /// Same as addCommandToRole, but for custom_commands_allowed with IDs from
        /// getCustomCommandID.
        /// </summary>
        public void addCustomCommandToRole(string command, string role, string serverID)
        {
            string commandStr = getCustomCommandForRole(role);
            if (!String.IsNullOrEmpty(commandStr.Trim()))
            {
                commandStr = commandStr + "," + clean(getCustomCommandID(command).Trim());
            }
            else { commandStr = clean(getCustomCommandID(command).Trim()); }
            executeUpdateInsert(serverCon, "UPDATE roles set custom_commands_allowed = '" + commandStr + "' WHERE role_name = '" + role + "';");
        }
        /// <summary>
        /// Drops every matching custom command ID from custom_commands_allowed, as
        /// removeCommandFromRole does for built-in commands.
        /// </summary>
        public void removeCustomCommandFromRole(string command, string role, string serverID)
        {
            string commandStr = getCustomCommandForRole(role);

            string checkString = getCustomCommandID(command);
            string finalCommandStr = "";
            if (!String.IsNullOrEmpty(commandStr.Trim()))
            {
                string[] commands = commandStr.Split(',');
                foreach (string com in commands)
                {
                    if (checkString != com)
                    {
                        if (!String.IsNullOrEmpty(finalCommandStr))
                        {
                            finalCommandStr = finalCommandStr + "," + com;
                        }
                        else { finalCommandStr = com; }
                    }
                }

            }
            else { finalCommandStr = ""; }
            executeUpdateInsert(serverCon, "UPDATE roles set custom_commands_allowed = '" + finalCommandStr + "' WHERE role_name = '" + role + "';");
        }
        /// <summary>
        /// Queues kills set to the current count plus one; the count is read now, when the UPDATE
        /// is appended, not when it runs.
        /// </summary>
        public void updateKills(string guid)
        {
            int killNumber = getKills(guid) + 1;
            commitQueries.AppendLine("UPDATE players set kills = '" + killNumber + "' where guid = '" + guid + "';");
        }
        /// <summary>
        /// Queues deaths set to the current count plus one, read at the time of this call.
        /// </summary>
        public void updateDeaths(string guid)
        {
            int deathNumber = getDeaths(guid) + 1;
            commitQueries.AppendLine("UPDATE players set deaths = '" + deathNumber + "' where guid = '" + guid + "';");
        }
        /// <summary>
        /// Overwrites every field of the cross-server admin row for the guid.
        /// </summary>
        public void updateCSA(string guid, string commandIDs, string email, string notify, string serverIDs)
        {
            string query = "update cross_server_admins set email = '" + email + "', notify = '" + notify + "', server_ids = '" + serverIDs + "', command_ids = '" + commandIDs + "' where guid = '" + guid + "';";
            executeUpdateInsert(globalCon, query);
        }
        /// <summary>
        /// Registers a player on this server with getDefaultRoleID and zeroed kills, deaths and
        /// kdr.
        /// </summary>
        public void addUserToServer(string guid)
        {
            string query = "INSERT INTO players (guid,role_id,kills,deaths,kdr) VALUES ('" + guid + "','" + getDefaultRoleID() + "','0','0','0')";
            executeUpdateInsert(serverCon, query);


        }
        /// <summary>
        /// Writes only when checkOptionExists accepts the name and value pair.
        /// </summary>
        public void updateOption(string optionName, string optionValue, string serverID)
        {
            if (checkOptionExists(optionName, optionValue)) { 
                executeUpdateInsert(serverCon, "UPDATE server_options SET option_value = '" + optionValue + "' where option_name = '" + optionName + "';");
            }
        }
        /// <summary>
        /// Like updateOption, but checks with checkServerOptionExists and stores the cleaned value.
        /// </summary>
        public void updateServerOption(string optionName, string optionValue)
        {
       
            if (checkServerOptionExists(optionName, clean(optionValue)))
            {
                executeUpdateInsert(serverCon, "UPDATE server_options SET option_value = '" + clean(optionValue) + "' where option_name = '" + optionName + "';");
            }
        }
        /// <summary>
        /// Adds the player to the shared players table with both flags set to 0 and records the
        /// first alias row.
        /// </summary>
        public void addUserToGlobalDB(string userName, string GUID)
        {
            string query = "INSERT INTO players (guid, username, global_ban_flag, csa_flag) VALUES('" + clean(GUID) + "','" + clean(userName) + "','0','0');";
            executeUpdateInsert(globalCon, query);
            addAliasRow(GUID, clean(userName));
        }
        /// <summary>
        /// Adds a command to command_queue with its initiator; a null conToUse uses serverCon.
        /// </summary>
        public void insertCommandIntoQueue(string command, string initiatior, SQLiteConnection conToUse = null)
        {
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "INSERT INTO command_queue(command, initiated_by) VALUES ('" + clean(command) + "','" + initiatior + "');");
            }
            else
            {
                executeUpdateInsert(conToUse, "INSERT INTO command_queue(command, initiated_by) VALUES ('" + clean(command) + "','" + initiatior + "');");

            }
        }
        /// <summary>
        /// Looks the role ID up by role name in a subquery; with no matching role the subquery
        /// yields NULL and role_id is set to NULL.
        /// </summary>
        public void updateUserRoleByPlayerID(string guid, string role)
        {
            string query = "UPDATE players set role_id = (SELECT role_id from roles where role_name = '" + role + "') where guid = '" + guid + "';";
            executeUpdateInsert(serverCon, query);
        }
        /// <summary>
        /// Sets role_id directly from the supplied ID.
        /// </summary>
        public void updateUserRoleByGuid(string guid, string roleID, string serverID)
        {
            string query = "UPDATE players set role_id = '" + roleID + "' where guid = '" + guid + "';";
            executeUpdateInsert(serverCon, query);
        }
        /// <summary>
        /// Like updateOption, but writes the options table on globalCon.
        /// </summary>
        public void updateGlobalOption(string optionName, string optionValue)
        {
            if (checkOptionExists(optionName, optionValue)) { 
                executeUpdateInsert(globalCon, "UPDATE options SET option_value = '" + optionValue + "' where option_name = '" + optionName + "';");
            }
        }
        /// <summary>
        /// Compacts the database, defaulting to globalCon.
        /// </summary>
        public void vacuumDatabase(SQLiteConnection conToUse = null)
        {
            if (conToUse == null)
            {
                executeUpdateInsert(globalCon, "vacuum;");

            }
            else
            {
                executeUpdateInsert(conToUse, "vacuum;");
            }
        }
        /// <summary>
        /// Three positional values: guid, DateTime.Now as local text, and an empty string.
        /// </summary>
        public void insertPlayerLogRecord(string guid)
        {
            executeUpdateInsert(serverCon, "insert into player_log values('" + guid + "','" + DateTime.Now + "','');");
        }
        /// <summary>
        /// By default the insert is appended to commitQueries; queue false writes it immediately to
        /// serverCon. Both text and username are cleaned, and the timestamp is unixTimestamp().
        /// </summary>
        public void addChatLogEntry(string chatText, string guid, string userName, bool queue = true)
        {
            if (queue)
            {
                commitQueries.AppendLine("INSERT INTO chat_log (chat_text, guid, timestamp, username) VALUES ('" + clean(chatText) + "','" + guid + "', '" + unixTimestamp() + "','" + clean(userName) + "');");
            }
            else { executeUpdateInsert(serverCon, "INSERT INTO chat_log (chat_text, guid, timestamp, username) VALUES ('" + clean(chatText) + "','" + guid + "', '" + unixTimestamp() + "','" + clean(userName) + "');"); }
        }
        /// <summary>
        /// Adds one filter word on conToUse or, when null, serverCon.
        /// </summary>
        public void addLanguageFilterWord(string word, SQLiteConnection conToUse = null)
        {
            if (conToUse != null) { executeUpdateInsert(conToUse, "INSERT INTO language_filter_words (value) values ('" + word + "');"); }
            else { executeUpdateInsert(serverCon, "INSERT INTO language_filter_words (value) values ('" + word + "');"); }
        }
        /// <summary>
        /// Removes rows whose value equals the word.
        /// </summary>
        public void removeLanguageFilterWord(string word, SQLiteConnection conToUse = null)
        {
            executeUpdateInsert(conToUse ?? serverCon, "delete from language_filter_words where value = '" + word + "';");
        }
        /// <summary>
        /// Adds one ping warning row for the guid.
        /// </summary>
        public void insertPingWarnEntry(string guid)
        {
            executeUpdateInsert(serverCon, "INSERT INTO ping_warn_log(guid) VALUES ('" + guid + "');");
        }
        /// <summary>
        /// Clears every row of players on serverCon.
        /// </summary>
        public void resetPlayers()
        {
            executeUpdateInsert(serverCon, "delete from players;");
        }
        
        /// <summary>
        /// Sets the number of the message with this cleaned text.
        /// </summary>
        public void updateMessageID(string message, string messageID)
        {
            executeUpdateInsert(serverCon, "UPDATE server_messages set message_number = '" + messageID + "' where message_text = '" + clean(message) + "';");
        }
        /// <summary>
        /// Sets the position of one rotation entry, found by ap_id.
        /// </summary>
        public void updateRotationID(string position, string apID)
        {
            executeUpdateInsert(serverCon, "UPDATE custom_playlist_rotation set rotation_position = '" + position + "' where ap_id = '" + apID + "';");
        }
        /// <summary>
        /// Sets one role's rank directly; other roles are not shifted.
        /// </summary>
        public void updateRoleRank(string roleName, string rank)
        {
            executeUpdateInsert(serverCon, "UPDATE roles set rank = '" + rank + "' where role_name = '" + roleName + "';");
        }
        /// <summary>
        /// Stores a report with bound parameters for the reported guid, reporter and reason.
        /// </summary>
        public void addReport(string guid, string initiator, string reason)
        {
            using (SQLiteCommand command = new SQLiteCommand("insert into reports(guid,reporter_guid,reason_text) VALUES (@guid,@initiator,@reason);", serverCon))
            {
                command.Parameters.AddWithValue("@guid", guid);
                command.Parameters.AddWithValue("@initiator", initiator);
                command.Parameters.AddWithValue("@reason", reason);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Clears all reports on conToUse or serverCon.
        /// </summary>
        public void resetReports(SQLiteConnection conToUse = null)
        {
            if (conToUse == null) { 
            executeUpdateInsert(serverCon, "delete from reports;");
        }
            else
            {
                executeUpdateInsert(conToUse, "delete from reports;");
            }
    }
        /// <summary>
        /// Clears action_log on conToUse or serverCon.
        /// </summary>
        public void resetActionLog(SQLiteConnection conToUse = null)
        {
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "delete from action_log;");
            }
            else
            {
                executeUpdateInsert(conToUse, "delete from action_log;");
            }
        }
    }
}
