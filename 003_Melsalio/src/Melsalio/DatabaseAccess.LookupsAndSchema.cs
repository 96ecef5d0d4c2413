using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace Melsalio
{
    /// <summary>
    /// Class for majority of SQL related functions for Melsalio
    /// </summary>
    public partial class DatabaseAccess
    {
        /// <summary>
        /// Gets the original print out in-game for a given server item ID
        /// </summary>
        /// <param name="itemID">Matching item ID from server unique item ID</param>
        /// <returns>Because each games has different rules for determining "kill", 
        /// returns original print out in-game to match with regex expression from log</returns>
        public string getStringFromID(string itemID)
        {
            // Null and empty IDs skip the query. A missing item also returns "0", just like a
            // missing row.
            if (!string.IsNullOrEmpty(itemID))
            {
                lastTable = getResults(globalCon, "select string_to_look_for from banable_items where item_id = '" + sqlText(itemID) + "';");

                if (lastTable.Rows.Count > 0)
                {
                    return Convert.ToString(lastTable.Rows[0].ItemArray[0]);
                }
            }
            return "0";
        }
        
        /// <summary>
        /// Gets players Kill Death Ratio ipl
        /// </summary>
        /// <param name="guid">Player GUID - string</param>
        /// <returns>Value of current players K/D ratio</returns>
        public string getKDR(string guid)
        {
            // Only the empty string is skipped. A null guid still runs the query and matches
            // nothing.
            if (guid != "")
            {
                lastTable = getResults(serverCon, "select kdr from players where GUID = '" + sqlText(guid) + "';");

                if (lastTable.Rows.Count > 0)
                {
                    return Convert.ToString(lastTable.Rows[0].ItemArray[0]);
                }
            }
            return "0";
        }

        /// <summary>
        /// Gets a server option from server database (options defined in web UI)
        /// </summary>
        /// <param name="optionName">Name of the server option</param>
        /// <returns>Value of the opetion (you need to know the type, you can check if this is empty to determine if its disabled or not)</returns>
        public string getServerOption(string optionName)
        {
            // lastTable is a shared field that every lookup overwrites. Read its value before the
            // next call.
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select option_value from server_options where option_name = '" + sqlText(optionName) + "';");

            if (lastTable.Rows.Count == 0)
            {
                return "";
            }
            // Apostrophe entities are turned back into real apostrophes. An empty string means the
            // option is missing or turned off.
            return unclean(lastTable.Rows[0].ItemArray[0].ToString());
        }


        /// <summary>
        /// Took out, obsolete
        /// </summary>
        /// <param name="serverID"></param>
        /// <returns></returns>
        public string languageFilterWords(string serverID)
        {
            // It always returns an empty string and never touches the database.
            return string.Empty;
        }

        /// <summary>
        /// Gets the current unix timestamp
        /// </summary>
        /// <returns>First ten characters of the seconds elapsed since 1970-01-01</returns>
        public static string unixTimestamp()
        {
            DateTime now = DateTime.UtcNow;
            DateTime sinceTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The first ten characters are the whole seconds while the count has ten digits.
            // Example: 1700000000.123 becomes "1700000000". The seconds value must be at least ten
            // characters long, or Substring throws.
            string unixTimestamp = (now - sinceTime).TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture).Substring(0, 10);

            return unixTimestamp;
        }

        /// <summary>
        /// Cleans string of special characters for SQL tables
        /// </summary>
        /// <param name="usString">String to remove special chars from</param>
        /// <returns></returns>
        private string clean(string usString)
        {
            // Apostrophes are stored as the entity &#39;. Anything written through clean must be
            // read back through unclean, or the entity shows up in the text. Example: "don't" is
            // stored as "don&#39;t".
            if (usString == null) return null;
            // Escape all apostrophe's
            usString = usString.Replace("'", "&#39;");

            // Remove carriage return
            usString = usString.Replace('\r', ' ');

            return usString;
        }
        /// <summary>
        /// Converts above string forms back into regular string forms
        /// </summary>
        /// <param name="usString">String to revert</param>
        /// <returns></returns>
        private string unclean(string usString)
        {
            if (usString == null) return null;

            // Restore all apostrophe's
            usString = usString.Replace("&#39;", "'");

            return usString;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="value">Value to escape</param>
        /// <returns>Value with apostrophes doubled</returns>
        private static string sqlText(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Grabs restricted items from the server rules table
        /// </summary>
        /// <returns>Returns concatenated item ID's - string</returns>
        public string getBannedItems(SQLiteConnection conToUse = null)
        {
            DataTable dt = new DataTable();

            // With no connection given, the current server database is used. The other conToUse
            // overloads follow the same rule.
            if (conToUse == null)
            {
                dt = getResults(serverCon, "select * from restricted_items;");
            }
            else
            {
                dt = getResults(conToUse, "select * from restricted_items;");
            }

            // If we found at least one result
            if (dt.Rows.Count > 0)
            {
                // Only the first column of the first row is read. restricted_items holds one
                // item_ids string.
                string items = dt.Rows[0].ItemArray[0].ToString();
                
                return items;
            }
            else return " ";
        }

        /// <summary>
        /// Gets the help text for global cross-server commands
        /// </summary>
        /// <param name="command">The name of the command to find</param>
        /// <returns></returns>
        public string getCommandHelp(string command)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "SELECT help_text from commands where command_name = '" + sqlText(command) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }
        /// <summary>
        /// Cross-server function for finding the commands allowed for a given role
        /// </summary>
        /// <param name="roleName">Role to find (case sensitive)</param>
        /// <returns>Commands allowed for that role</returns>
        public string getCommandForRole(string roleName, SQLiteConnection conToUse = null)
        {
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "SELECT commands_allowed FROM roles where role_name = '" + sqlText(roleName) + "';");
            }
            else
            {
                lastTable = getResults(conToUse, "SELECT commands_allowed FROM roles where role_name = '" + sqlText(roleName) + "';");
            }

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Cross-server function for finding the custom commands allowed for a given role
        /// </summary>
        /// <param name="roleName">Role to find (case sensitive)</param>
        /// <returns>Commands allowed for that role</returns>
        public string getCustomCommandForRole(string roleName, SQLiteConnection conToUse = null)
        {
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "SELECT custom_commands_allowed FROM roles where role_name = '" + sqlText(roleName) + "';");
            }
            else
            {
                lastTable = getResults(conToUse, "SELECT custom_commands_allowed FROM roles where role_name = '" + sqlText(roleName) + "';");
            }

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets global command ID from global command table
        /// </summary>
        /// <param name="command">Command from parse command method</param>
        /// <returns>Returns command ID from above database</returns>
        public string getCommandID(string command)
        {
            lastTable = new DataTable();
            // Only the first word is looked up, so arguments are ignored. Example: "kick bob spam"
            // looks up "kick".
            lastTable = getResults(globalCon, "SELECT command_id from commands where command_name = '" + sqlText(command.Split(' ')[0]) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets custom server command ID
        /// </summary>
        /// <param name="command">Command from parse command method</param>
        /// <returns>Returns command ID from above database</returns>
        public string getCustomCommandID(string command)
        {
            lastTable = new DataTable();
            // As with global commands, only the text before the first space names the command. A
            // null command throws.
            lastTable = getResults(serverCon, "SELECT custom_command_id from custom_commands where command_name = '" + sqlText(command.Split(' ')[0]) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }


        /// <summary>
        /// Gets a CSA user's commands
        /// </summary>
        /// <param name="guid">Players GUID</param>
        /// <returns>Returns a string of concatenated CSA command ID's</returns>
        public string getCSACommands(string guid)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select command_ids from cross_server_admins where guid = '" + sqlText(guid) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets a CSA user's servers
        /// </summary>
        /// <param name="guid">Players GUID</param>
        /// <returns>Returns a string of concatenated CSA server ID's</returns>
        public string getCSAServers(string guid)
        {
            lastTable = new DataTable();

            lastTable = getResults(globalCon, "select server_ids from cross_server_admins where guid = '" + sqlText(guid) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Cross-server function to get all commands allowed by a given role of a player
        /// </summary>
        /// <param name="guid">Players GUID</param>
        /// <returns>Returns a string of concatenated command ID's</returns>
        public string getPlayerCommands(string guid)
        {
            lastTable = new DataTable();
            // The subquery picks the player's role_id. A GUID with no player row gives a null
            // role_id, no role matches, and " " is returned.
            lastTable = getResults(serverCon, "select commands_allowed from roles where role_id = (select role_id from players where guid = '" + sqlText(guid) + "');");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }
        /// <summary>
        /// Cross-server function to get all custom commands allowed by a given role of a player
        /// </summary>
        /// <param name="guid">Players GUID</param>
        /// <returns>Returns a string of concatenated command ID's</returns>
        public string getPlayerCustomCommands(string guid)
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select custom_commands_allowed from roles where role_id = (select role_id from players where guid = '" + sqlText(guid) + "');");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets FTP information for a given server
        /// </summary>
        /// <param name="serverID">Melsalio unique server ID</param>
        /// <returns>Returns a data row of the FTP information in order:
        /// ID, Host, User, Pass, Path to log (no leading slash)</returns>
        public DataRow getFTPInfo(string serverID)
        {
            lastTable = new DataTable();
            // The returned row holds the server id, host, user, password and log path, in that
            // column order.
            lastTable = getResults(globalCon, "select * from ftp_information where server_id = ('" + sqlText(serverID) + "');");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// Gets DISC information for a given server - dedicated servers without remote access services 
        /// </summary>
        /// <param name="serverID">Melsalio unique server ID</param>
        /// <returns>Returns a data row of the disc information in order:
        /// path to log (no leading slash)</returns>
        public string getDiscPath(string serverID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select disc_path_to_log from disc_information where server_id = ('" + sqlText(serverID) + "');");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            // null, not " ", means no disc path was found. Callers must check for null.
            return null;
        }

        /// <summary>
        /// Gets a global option value from the global options table
        /// </summary>
        /// <param name="optionName">Option name</param>
        /// <returns>Returns the value of the global option as a string</returns>
        public string getGlobalOption(string optionName)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select option_value from options where option_name = '" + sqlText(optionName) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the internal map name
        /// </summary>
        /// <param name="displayName">Display name of map in-game</param>
        /// <returns>In-game name of map (internal name for mod)</returns>
        public string getMapName(string displayName)
        {
            lastTable = new DataTable();
            // The comparison ignores case on both sides. A null displayName throws before the
            // query runs.
            lastTable = getResults(globalCon, "select map_name from maps where lower(map_text) = '" + sqlText(displayName.ToLower()) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets the playlist game type
        /// </summary>
        /// <param name="playlistID">Playlist ID from server playlist rotation</param>
        /// <returns>Gets the playlist id in mod-speak ("(war|dom)")</returns>
        public string getPlaylistGameType(string playlistID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select game_type from playlists where playlist_id = '" + sqlText(playlistID) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets playlist gamemode from playlist ID
        /// </summary>
        /// <param name="playlistID">Playlist ID from server rotation</param>
        /// <returns>Returns ("tdm|hq|sd)"</returns>
        public string getPlaylistGameMode(string playlistID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select game_mode from playlists where playlist_id = '" + sqlText(playlistID) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets the man count from a given playlist ID
        /// </summary>
        /// <param name="playlistID">Playlist ID from server rotation</param>
        /// <returns>Returns ("12|6|24")</returns>
        public string getPlaylistManCount(string playlistID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select man_count from playlists where playlist_id = '" + sqlText(playlistID) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets the display name for a map
        /// </summary>
        /// <param name="mapName">Map name</param>
        /// <returns>Returns display name for map in text</returns>
        public string getMapDisplayName(string mapName)
        {
            lastTable = new DataTable();
            // Carriage returns and surrounding spaces are stripped, and the comparison ignores
            // case on both sides, so names read from a log still match.
            lastTable = getResults(globalCon, "select map_text from maps where lower(map_name) = '" + sqlText(mapName.Replace('\r', ' ').Trim().ToLower()) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            // With no match, the name passed in is returned unchanged. It never returns a blank.
            return mapName;
        }

        /// <summary>
        /// Gets a concatenated list of all map names to exclude random map rotation from
        /// </summary>
        /// <param name="mapPackIDS">Concatenated map pack ids</param>
        /// <returns>Returns all map_names (ie: mp_crash) of the above packs intact so reading in mod will
        /// appropriately handle returned data.</returns>
        public string getAllMapExclusionList(string mapPackIDS)
        {
            string exclusionList = "";
            // A null input is treated as empty, which gives "in ('')" and matches no pack. Each id
            // is trimmed and quoted. Example: "1, 2" becomes in ('1','2').
            string[] packIDs = (mapPackIDS ?? "").Split(',');
            for (int i = 0; i < packIDs.Length; i++)
            {
                packIDs[i] = "'" + sqlText(packIDs[i].Trim()) + "'";
            }
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select map_name from maps where map_pack_number in (" + string.Join(",", packIDs) + ");");
            foreach (DataRow dr in lastTable.Rows)
            {
                // Map names are joined with no separator, so the reader has to split on its own
                // pattern, such as the mp_ prefix.
                exclusionList += dr.ItemArray[0].ToString();
            }

            return exclusionList;
        }

        /// <summary>
        /// Gets the name of an item type
        /// </summary>
        /// <param name="type">Item type ID</param>
        /// <returns>Returns the type name, or "Unknown" if not found</returns>
        public string getItemTypeName(string type)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select name from item_types where type_id = '" + sqlText(type) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            else
            {
                return "Unknown";
            }
        }

        /// <summary>
        /// Gets server rotation information from a server's ID
        /// </summary>
        /// <param name="playlistID">Server rotation ID</param>
        /// <returns>Returns string to fill playlist display textbox</returns>
        public string getCustomPlaylistEntry(string playlistID)
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select playlist_id, map_id from custom_playlist_rotation cpr where cpr.rotation_position = '" + sqlText(playlistID) + "';");

            // Exactly one row is required. A rotation position with no entry, or with several,
            // gives an empty string.
            if (lastTable.Rows.Count == 1)
            {
                // Example result: "<map name>,<playlist id>". The map is resolved from map_id, and
                // the playlist stays as its raw id.
                return getMapNameFromID(lastTable.Rows[0].ItemArray[1].ToString()) + "," + lastTable.Rows[0].ItemArray[0] ;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the command name for a global command ID
        /// </summary>
        /// <param name="commandID">Global command ID</param>
        /// <returns>Returns the command name</returns>
        public string getCommandFromID(string commandID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select command_name from commands where command_id = '" + sqlText(commandID) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets comma-seperated command ID's from any CSA commands
        /// </summary>
        /// <returns>Returns comma-seperated command ID's from any CSA commands</returns>
        public string getAllCSACommands()
        {
            lastTable = new DataTable();
            // csa_command is stored as the text '1' in a char(1) column.
            lastTable = getResults(globalCon, "select command_id from commands where csa_command = '1';");

            if (lastTable.Rows.Count > 0)
            {
                string commandIDs = string.Empty;
                foreach (DataRow dr in lastTable.Rows)
                {
                    // Every id is followed by a comma, including the last one. Example: "3,7,".
                    commandIDs += dr.ItemArray[0].ToString() + ",";
                }
                return commandIDs;
            }
            // Lookups in this class return a single space, not an empty string, when no row
            // matches. Callers test for " ".
            return " ";
        }

        /// <summary>
        /// Gets the server message from a given message number (from the welcome message rotation)
        /// </summary>
        /// <param name="messageNumber">Message number in order of which the welcome message appears in in the rotation</param>
        /// <returns>Retruns a salted welcome message, keywords are: %MAP%, %PLAY%, %TIME%,%ADMINS%,%PLAYER% and %REPORT%</returns>
        public string getMessageText(string messageNumber)
        {
            lastTable = new DataTable();

            lastTable = getResults(serverCon, "select message_text from server_messages where message_number = '" + sqlText(messageNumber) + "';");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets the server rule from a given rule number (0, 1 or 2)
        /// </summary>
        /// <param name="ruleNumber">Rule number, will be 0, 1 or 2</param>
        /// <returns>Rule Text</returns>
        public string getRuleText(string ruleNumber)
        {
            lastTable = new DataTable();

            // The rule number has carriage returns and spaces removed so that values taken from
            // log lines match.
            lastTable = getResults(serverCon, "select * from server_rules where rule_number = '" + sqlText(ruleNumber.Replace('\r',' ').Trim()) + "';");

            if (lastTable.Rows.Count > 0)
            {
                // Column 1 of select * is rule_text in the server_rules schema. This depends on
                // that column order.
                return lastTable.Rows[0].ItemArray[1].ToString();
            }
            return " ";
        }

        /// <summary>
        /// Gets the playlist display name from a given playlist id
        /// </summary>
        /// <param name="playlistID">Playlist ID from custom server rotation, specific to each server</param>
        /// <returns>Returns a display name for specific playlist, ie: "6 Man Hardpoint (ffa)"</returns>
        public string getPlaylistNameFromID(string playlistID)
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select man_count, game_mode, game_type from playlists where playlist_id = '" + sqlText(playlistID) + "' ;");

            if (lastTable.Rows.Count > 0)
            {
                // Example: man_count 6, game_mode "tdm" and game_type "war" give "6 Man tdm war".
                return lastTable.Rows[0].ItemArray[0].ToString() + " Man " + lastTable.Rows[0].ItemArray[1].ToString() + " " + lastTable.Rows[0].ItemArray[2].ToString();
            }
            return "None";
        }

        /// <summary>
        /// Get player username from GUID
        /// </summary>
        /// <param name="guid">Players GUID</param>
        /// <returns>Returns a player username</returns>
        public string getPlayerNameFromGUID(string guid)
        {
            // "0" is the GUID used for actions taken from the GUI, so it has no player row.
            if (guid == "0")
            {
                return "Done in GUI";
            }

            lastTable = new DataTable();
            // limit 1 is used because players can hold several rows for one GUID, since guid is
            // only indexed and not unique. The first row found wins.
            lastTable = getResults(globalCon, "select username from players where guid = '" + sqlText(guid) + "' limit 1;");

            if (lastTable.Rows.Count > 0)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
            return "Unknown Player";
        }

        /// <summary>
        /// Updates the leave time in player log in case a disconnect was missed (ie: common on game_shutdown
        /// </summary>
        public void updateLogTimestamps()
        {
            // An empty leave_time marks a session with no recorded leave, which happens when the
            // game shuts down. The time is written with the current culture's DateTime format, not
            // as a unix timestamp.
            executeUpdateInsert(serverCon, "UPDATE player_log set leave_time = '" + DateTime.Now.ToString() + "' where leave_time = '';");
        }

        /// <summary>
        /// Inserts shortcode into number of server databases
        /// </summary>
        /// <param name="shortCode">Shortcode you want to use</param>
        /// <param name="shortCodeReason">Shortcode corresponding reason</param>
        public void insertShortcode(string shortCode, string shortCodeReason)
        {
            executeUpdateInsert(serverCon, "INSERT INTO reason_shortcodes (shortcode, reason_text) VALUES ('" + clean(shortCode) +
                                                                         "','" + clean(shortCodeReason) + "')");
        }
        
        /// <summary>
        /// Inserts custom server command into the custom command tables
        /// </summary>
        /// <param name="command">Command (ie: !yourcommand) - string</param>
        /// <param name="urlORresponse">The url (if url response is true), or the string response - string</param>
        /// <param name="type">url or string</param>
        public void insertCustomCommand(string command, string urlORresponse, string type)
        {
            // Any type other than "url" is stored as a text response. custom_type is 1 for url and
            // 0 for text, and the unused column is set to an empty string.
            if (type == "url")
            {
                executeUpdateInsert(serverCon, "INSERT INTO custom_commands (command_name, custom_type, fetch_url, output_string) VALUES ('" + clean(command) +
                                                                             "',1,'" + clean(urlORresponse) + "','');");
            }
            else
            {
                executeUpdateInsert(serverCon, "INSERT INTO custom_commands (command_name, custom_type, fetch_url, output_string) VALUES ('" + clean(command) +
                                                                          "',0,'','" + clean(urlORresponse) + "');");
            }
        }

        /// <summary>
        /// Inserts player history for any actions taken (kicks, bans, flags, csa messages, etc)
        /// </summary>
        /// <param name="guidTo">Player this action is taken against</param>
        /// <param name="reason">Reason</param>
        /// <param name="action">The action "csa_message", "whois", "flag", "kick", "ban"</param>
        /// <param name="guid_by">GUID which takes that said action</param>
        public void insertPlayerActionHistory(string guidTo, string reason, string action, string guid_by)
        {
            // Shortcode for reason
            if (shortCodeExists(reason))
            {
                reason = getShortCodeValue(reason, 0);
            }

            executeUpdateInsert(serverCon, "INSERT INTO player_action_history (guid_to, action, reason, timestamp, guid_by) VALUES ('" +
                                        sqlText(guidTo) + "','" + sqlText(action) + "','" + clean(reason) + "','" + unixTimestamp() + "','" + sqlText(guid_by) + "');");
        }

        /// <summary>
        /// Start a transaction
        /// </summary>
        /// <param name="global">Global or server database (true for global)</param>
        public void beginTran(bool global, SQLiteConnection conToUse = null)
        {
            // global takes priority over conToUse. A connection passed in is ignored when global
            // is true, and commitTran behaves the same way.
            if (global)
            {
                executeUpdateInsert(globalCon, "BEGIN;");
            }
            else
            {
                if (conToUse != null)
                {
                    executeUpdateInsert(conToUse, "BEGIN;");
                }
                else
                {
                    executeUpdateInsert(serverCon, "BEGIN;");
                }
            }
        }

        /// <summary>
        /// Inserts a command alias into the database
        /// </summary>
        /// <param name="aliasCommand">Alias command (ie, !a = kick)</param>
        /// <param name="commandID">Command id it will be alias of</param>
        /// <param name="conToUse">Connection to specific database</param>
        public void insertAliasCommand(string aliasCommand, int commandID, SQLiteConnection conToUse = null)
        {
            // commandID is an int, so it is added to the SQL without quotes.
            if (conToUse != null)
            {
                executeUpdateInsert(conToUse, "INSERT INTO alias_commands (command_name, alias_of_id) VALUES ('" +
                                            clean(aliasCommand) + "'," + commandID + ")");
            }
            else
            { 
                executeUpdateInsert(serverCon, "INSERT INTO alias_commands (command_name, alias_of_id) VALUES ('" +
                                            clean(aliasCommand) + "'," + commandID + ")");
            }
        }
        /// <summary>
        /// Deletes an alias command
        /// </summary>
        /// <param name="aliasCommand">Alias command to delete</param>
        public void deleteAliasCommand(string aliasCommand)
        {
           // The name goes through clean so that it matches aliases stored through clean in
           // insertAliasCommand.
           executeUpdateInsert(serverCon, "DELETE FROM alias_commands where command_name = '" +
                                        clean(aliasCommand) + "';");
        }

        /// <summary>
        /// Commits a transaction
        /// </summary>
        /// <param name="global">Global or server database (true for global)</param>
        public void commitTran(bool global, SQLiteConnection conToUse = null)
        {
            if (global)
            {
                executeUpdateInsert(globalCon, "COMMIT;");
            }
            else
            {
                if (conToUse != null)
                {
                    executeUpdateInsert(conToUse, "COMMIT;");
                }
                else
                {
                    executeUpdateInsert(serverCon, "COMMIT;");
                }
            }
        }

        /// <summary>
        /// Runs a query and returns the first result table, retrying once if the first attempt fails
        /// </summary>
        /// <param name="conToUse">SQLiteConnection wqhich links to potential database</param>
        /// <param name="query">Query string you want to send to database</param>
        /// <param name="returnNull">Kept for callers; a failed retry returns null either way</param>
        /// <returns>DataTable, or null if both attempts failed; may be empty</returns>
        public DataTable getResults(SQLiteConnection conToUse, string query, bool returnNull = true)
        {
            // Both attempts run the same query on the same connection. A failure on the second
            // attempt always ends in null, whatever returnNull says. Callers that read Rows
            // straight away then get a NullReferenceException.
            try
            {
                SQLiteDataAdapter ad;
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                SQLiteCommand cmd = conToUse.CreateCommand();
                ad = new SQLiteDataAdapter(query, conToUse);
                ds.Reset();
                ad.Fill(ds);
                // Only the first result set is kept. A statement with several selects returns just
                // the first table.
                dt = ds.Tables[0];
                ds.Dispose();
                ad.Dispose();

                return dt;
            }
            catch (Exception ex)
            {
                try
                {
                    SQLiteDataAdapter ad;
                    DataTable dt = new DataTable();
                    DataSet ds = new DataSet();
                    SQLiteCommand cmd = conToUse.CreateCommand();
                    ad = new SQLiteDataAdapter(query, conToUse);
                    ds.Reset();
                    ad.Fill(ds);
                    dt = ds.Tables[0];
                    ds.Dispose();
                    ad.Dispose();

                    return dt;
                }
                catch (Exception exb)
                {
                    dbLog(3, "Error running query: " + exb.Message);
                    // returnNull only picks this return or the one after the catch. Both return
                    // null.
                    if (returnNull) return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Executes a statement on a given connection, retrying once when an error should be thrown
        /// </summary>
        /// <param name="conToUse">Sqlite connection object with correct connection to database</param>
        /// <param name="statement">Query to execute</param>
        /// <param name="throwError">True to throw an error if faulty (default: true)</param>
        /// <returns><b>True</b> if executed without error, <b>False</b> if faulty (except when to throw an error
        /// is set to false)</returns>
        public bool executeUpdateInsert(SQLiteConnection conToUse, string statement, bool throwError = true)
        {
            // The start time and elapsed span are worked out but never read. They do not change
            // the result.
            try
            {
                DateTime start = DateTime.Now;

                TimeSpan ts = new TimeSpan();

                using (SQLiteCommand sqlc = conToUse.CreateCommand())
                {
                    sqlc.CommandText = statement;
                    sqlc.ExecuteNonQuery();
                }

                ts = DateTime.Now.Subtract(start);

                return true;
            }
            catch (Exception exb)
            {
                // If you want to return false without throwing an error
                if (!throwError)
                {
                    return false;
                }
                else
                {
                    // Otherwise, default is to return false but throw an error to main class
                    using (SQLiteCommand sqlc = conToUse.CreateCommand())
                    {
                        sqlc.CommandText = statement;
                        sqlc.ExecuteNonQuery();
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Method to check my table look up cache for new shared tables? meaning inherant data that never updates
        /// </summary>
        /// <param name="conToUse">Database link to server database</param>
        public void incrementalServerUpdates(SQLiteConnection conToUse)
        {
            // New 3.0 tables, change from shared db tables to local tables
            DataTable dt = new DataTable();
            // On an older database where this table does not exist, getResults returns null and
            // dt.Rows throws. The catch treats that the same way as an empty table and seeds the
            // defaults.
            dt = getResults(conToUse, "select * from command_outputs");

            try
            {
                if (dt.Rows.Count == 0)
                {
                    insertDefaultOutputOptions(conToUse);
                }
            }
            catch
            {
                insertDefaultOutputOptions(conToUse);
            }

            dt = getResults(conToUse, "select * from command_reply_options");

            try
            {
                if (dt.Rows.Count == 0)
                {
                    insertDefaultReplyOptions(conToUse);
                }
            }
            catch
            {
                insertDefaultReplyOptions(conToUse);
            }

            // Exactly one warn row is expected. Zero or several rows both lead to one more insert.
            dt = getResults(conToUse, "select * from command_outputs where command = 'warn';");

            // Warn command missing
            if (dt.Rows.Count != 1)
            {
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('warn','1');");
            }
        }

        /// <summary>
        /// Method to check my table look up cache for new shared tables? meaning inherant data that never updates
        /// </summary>
        private void incrementalGlobalDBUpdates()
        {
            // v3.0 Shared table condition checking / updates / deletes / inserts
            lastTable = getResults(globalCon, "select * from banable_items where string_to_look_for = 'rottweil72';");

            // An existing 'olympia' row is renamed instead of a new row being added. If neither
            // name exists, the update changes nothing.
            if (lastTable.Rows.Count != 1)
            {
                executeUpdateInsert(globalCon, "UPDATE banable_items SET string_to_look_for = 'rottweil72' WHERE string_to_look_for = 'olympia';");
            }

            // The false argument only affects what getResults returns on failure. A failed query
            // still yields null here.
            if (getResults(globalCon, "select * from banable_items where string_to_look_for = '???' AND game_type = '3'", false).Rows.Count == 0)
            {
                executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('???','Second Chance','10','3');");
            }

            if (getResults(globalCon, "select * from banable_items where string_to_look_for = '???' AND game_type = '2'", false).Rows.Count == 0)
            {
                executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('???','Second Chance','10','2');");
            }

            // Partially disabled in MW3 mode, see mod script notes for details.
            if (getResults(globalCon, "select * from banable_items where string_to_look_for = 'destructible_car' AND game_type = '1'", false).Rows.Count == 0)
            {
                // Both game types 1 and 2 are inserted when the type 1 row is missing, even if a
                // type 2 row already exists.
                executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('destructible_car','Car Explosions','10','1');");
                executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('destructible_car','Car Explosions','10','2');");
            }

            // Partially disabled in MW3 mode, see mod script notes for details.
            if (getResults(globalCon, "select * from banable_items where string_to_look_for = 'frag_grenade_short' AND game_type = '2'", false).Rows.Count == 0)
            {
                // The rename is tied to the insert, so it runs only the first time the type 2 row
                // is added.
                executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag_grenade_short','Martydom','10','2');");
                executeUpdateInsert(globalCon, "UPDATE banable_items set string_to_look_for = 'frag_grenade_mp' where string_to_look_for = 'frag_grenade' and game_type = 2;");
            }

            // MW2 game type changed in web ui?
            lastTable = getResults(globalCon, "select * from server_types where type_name = 'CoD 6 MW2';");

            if (lastTable.Rows.Count != 1)
            {
                executeUpdateInsert(globalCon, "UPDATE server_types SET type_name = 'CoD 6 MW2' WHERE type_name = 'CoD 7 MW2';");
            }

            // Report command
            lastTable = getResults(globalCon, "select * from commands where command_name = 'report';");

            // REPLACE INTO only replaces on a key conflict. command_name is not a key here, so
            // this adds a row.
            if (lastTable.Rows.Count != 1)
            {
                executeUpdateInsert(globalCon, "REPLACE INTO commands (command_name, command_description, help_text, csa_command) VALUES ('report', 'Allows players to report suspcious activity for review by an admin','!report [playerName] [reason]','0');");
            }

            // Addword
            lastTable = getResults(globalCon, "select * from commands where command_name = 'addword';");

            if (lastTable.Rows.Count != 1)
            {
                executeUpdateInsert(globalCon, "REPLACE INTO commands (command_name, command_description, help_text, csa_command) VALUES ('addword', 'Allows admins to add words to the language filter','!addword [word]','0');");
            }

            // removeword
            lastTable = getResults(globalCon, "select * from commands where command_name = 'removeword';");

            if (lastTable.Rows.Count != 1)
            {
                executeUpdateInsert(globalCon, "REPLACE INTO commands (command_name, command_description, help_text, csa_command) VALUES ('removeword', 'Allows admins to remove words from the language filter','!removeword [word]','0');");
            }
        }

        /// <summary>
        /// Method to make shared tables in the global database
        /// </summary>
        /// <param name="check">True to check first if exists, default false</param>
        private void makeMasterTable(bool check = false)
        {
            string[] gdbcMake = {
                "CREATE TABLE servers (server_id INTEGER PRIMARY KEY AUTOINCREMENT, server_name char(45), server_ip char(15), server_port char(5), log_url char(255), server_desc char(255), rcon_pass char(12), ranked char(1), server_type_id int, log_method char(25));",
                "CREATE TABLE options (option_name char(25),option_description char(255), option_value char(25));",
                "CREATE TABLE commands (command_id INTEGER PRIMARY KEY AUTOINCREMENT, command_name char(15), command_description char(150), help_text char(255), csa_command char(1));",
                "CREATE TABLE banable_items (item_id INTEGER PRIMARY KEY AUTOINCREMENT, string_to_look_for char(60), display_name char(60),type char(1), game_type char(1));",
                "CREATE TABLE cross_server_admins (csa_id INTEGER PRIMARY KEY AUTOINCREMENT, guid char(45),command_ids char(45),email char(45), notify char(1), server_ids char(25));",
                "CREATE TABLE maps (map_id INTEGER PRIMARY KEY AUTOINCREMENT, map_name char(20),  map_text char(45), map_pack_number int, game_type char(1));",
                "CREATE TABLE playlists (playlist_id int, man_count int,  game_mode char(20), game_type char(55));",
                "CREATE TABLE item_types (type_id INTEGER PRIMARY KEY AUTOINCREMENT, name char(35));",
                "CREATE TABLE players (player_id INTEGER PRIMARY KEY AUTOINCREMENT, guid char(45), username char(25), global_ban_flag char(1), csa_flag char(1));",
                "CREATE INDEX IF NOT EXISTS guid_index on players (guid);",
                "CREATE INDEX IF NOT EXISTS guid_csa on cross_server_admins (guid);",
                "CREATE INDEX IF NOT EXISTS option_name_index on options (option_name);",
                "CREATE TABLE alias_history (guid char(45), alias char(50), last_use char(20));",
                "CREATE TABLE server_types (server_type_id INTEGER PRIMARY KEY AUTOINCREMENT, type_name char(50));",
                "CREATE INDEX IF NOT EXISTS alias_guid on alias_history (guid);",
                //v3.0
                "CREATE TABLE ftp_information (server_id int, ftp_host char(50), ftp_username char(50), ftp_password char(50), ftp_path_to_log char(50));",
                //v3.0
                "CREATE TABLE disc_information (server_id int, disc_path_to_log char(200));",
            };

            // check swaps only the exact text "CREATE TABLE " for its IF NOT EXISTS form. The
            // CREATE INDEX lines already carry IF NOT EXISTS, so they are safe to rerun either
            // way.
            foreach (string s in gdbcMake)
            {
                string statement = s;

                // check if instead of just blind insertion
                if (check)
                {
                    statement = statement.Replace("CREATE TABLE ", "CREATE TABLE IF NOT EXISTS ");
                }
                executeUpdateInsert(globalCon, statement);
            }

            // Default rows are seeded only on a fresh build. Running them again on an existing
            // database would add duplicate rows.
            if (!check)
            {
                insertDefaultPlaylists();
                insertMaps();
                insertItemTypes();
                insertBanableItems();
                insertDefaultOptions();
                insertDefaultCommands();
                insertServerTypes();
            }
            else
            {
                // v3.0
                // Update shared data only now
                incrementalGlobalDBUpdates();

                // Commands
                executeUpdateInsert(globalCon, "DELETE FROM commands;");
                // Clearing the AUTOINCREMENT counter makes the reinserted commands number from 1
                // again. Stored command id lists, such as cross_server_admins.command_ids and
                // roles.commands_allowed, only keep pointing at the same commands if
                // insertDefaultCommands inserts them in the same order every time.
                executeUpdateInsert(globalCon, "delete from sqlite_sequence where name='commands';"); // Reset auto increment        
                insertDefaultCommands();
            }
        }

        /// <summary>
        /// Initializes a shared table information in the server database
        /// </summary>
        /// <param name="conToUse">Open SQLite connection object to connect to sqlite database</param>
        /// <param name="check">True if you are updating from a lower version, default false</param>
        public void makeEmptyServerDB(SQLiteConnection conToUse, bool check = false)
        {
            string[] gdbcMake = {
                "CREATE TABLE players (guid char(45), role_id int, kills int, deaths int, kdr char(10));",
                "CREATE TABLE roles (role_id INTEGER PRIMARY KEY AUTOINCREMENT, role_name char(45), role_description char(150), commands_allowed char(150), vip_flag char(1), rank int, custom_commands_allowed char(150));",
                "CREATE TABLE auto_kick_log (guid char(45), item_id int, kick_time int);",
                "CREATE TABLE action_log (action_id INTEGER PRIMARY KEY AUTOINCREMENT, command_values char(255), guid char(45), timestamp char(50));",
                "CREATE TABLE chat_log (chat_text char(255), guid char(45), timestamp char(25), username char(35));",
                "CREATE TABLE second_chance_stats (guid char(45), damage int, timestamp char (15));",
                "CREATE TABLE custom_playlist_rotation (ap_id INTEGER PRIMARY KEY AUTOINCREMENT, rotation_position int, playlist_id int, map_id);",
                "CREATE TABLE server_options (option_name char(25), option_value char(65), option_description char(200));",
                "CREATE TABLE server_messages (message_number int, message_text char(65));",
                "CREATE TABLE server_rules (rule_number int, rule_text char(65));",
                "CREATE TABLE active_warns (guid char(45), item_name char(35));",
                "CREATE TABLE banned_users (guid char(45), banned_by_guid char(45), reason char(35));",
                "CREATE TABLE restricted_items (item_ids char(500));",
                "CREATE TABLE language_filter_words (word_id INTEGER PRIMARY KEY AUTOINCREMENT, value char(35));",
                "CREATE TABLE ping_warn_log (guid char(45));",
                "CREATE TABLE player_log (guid char(45), join_time char(45), leave_time char(45));",
                "CREATE INDEX IF NOT EXISTS guid_index on players (guid);",
                "CREATE INDEX IF NOT EXISTS id_index on players (guid);",
                "CREATE INDEX IF NOT EXISTS guid_index_scstats on second_chance_stats (guid);",
                "CREATE INDEX IF NOT EXISTS guid_player_log on player_log (guid);",
                //v3.0
                "CREATE TABLE command_outputs (command char(15), output_type int);",
                //v3.0
                "CREATE TABLE questions_asked (question_id INTEGER PRIMARY KEY AUTOINCREMENT, guid_asked_to char(45), question_type char(15), question_options char(200), question_reason char(50) , question_answer char(50));",
                //v3.0
                "CREATE TABLE command_queue (command_id INTEGER PRIMARY KEY AUTOINCREMENT,command char(100),initiated_by char(50));",
                //3.0
                "CREATE TABLE player_action_history (guid_to char(45), action char(10), reason char(50), timestamp int, guid_by char(45));",
                "CREATE INDEX IF NOT EXISTS guid_to_player_action_history on player_action_history (guid_to);",
                "CREATE INDEX IF NOT EXISTS guid_by_player_action_history on player_action_history (guid_by);",
                "CREATE INDEX IF NOT EXISTS timestamp_player_action_history on player_action_history (timestamp);",
                //3.0
                "CREATE TABLE reason_shortcodes (shortcode char(10), reason_text char(50));",
                //3.0
                "CREATE TABLE alias_commands (command_name char(15), alias_of_id int);",
                //3.0
                "CREATE TABLE custom_commands (custom_command_id INTEGER PRIMARY KEY AUTOINCREMENT, command_name char(15), custom_type int, fetch_url char(1024), output_string char(40));",
                "CREATE TABLE command_reply_options (command char(15), reply_needed int);",
                "CREATE TABLE weapon_stats (stat_id INTEGER PRIMARY KEY AUTOINCREMENT, weapon_name char(45), in_game_name char(45), kills int, server_id int);",

                // v3.0 - Change to Restricted Presets in web ui
                "CREATE TABLE restricted_presets (preset_id INTEGER PRIMARY KEY AUTOINCREMENT, preset_name char(20), item_ids char(500));",
                "CREATE INDEX IF NOT EXISTS chat_log_guid on chat_log (guid);",
                "CREATE INDEX IF NOT EXISTS player_log_guid on player_log (guid);",

                // v3.7
                "CREATE TABLE reports (report_id  INTEGER PRIMARY KEY AUTOINCREMENT, guid char(45),reporter_guid char(45), reason_text char(50));",
                "CREATE INDEX IF NOT EXISTS report_guid on reports (guid);",
            };
            // All table creation runs as one transaction, so a half-built schema is not committed
            // in pieces. The default rows below are written after the COMMIT, outside it.
            executeUpdateInsert(conToUse, "BEGIN;");
            foreach (string s in gdbcMake)
            {
                string statement = s;
                // for version updates, we can do table checks instead of formatting this entire thing here
                if (check)
                {
                    statement = statement.Replace("CREATE TABLE ", "CREATE TABLE IF NOT EXISTS ");
                }
                executeUpdateInsert(conToUse, statement);
            }
            executeUpdateInsert(conToUse, "COMMIT;");

            // Defaults are seeded only on a fresh database. Upgrades rely on
            // incrementalServerUpdates to fill tables that were added later.
            if (!check)
            {
                // Default Roles
                insertDefaultServerOptions();
                insertDefaultRoles(conToUse);

                // Since we are not currently using the links to db information from master db in server db
                // we don't want someone to modify the number in settings which will not be updated throughout
                // the software (future release if so)
                insertDefaultOutputOptions(conToUse);

                insertDefaultReplyOptions(conToUse);


            }
        }

        // API


        /// <summary>
        /// Inserts an API token into the API 
        /// </summary>
        /// <param name="token">SHA512 hash</param>
        /// <param name="username">User's name</param>
        /// <param name="application">Application which this user is signed in</param>
        public void insertAPIToken(string token, string username, string application)
        {
            // The user_id comes from a subquery. An unknown username stores a null user_id, and
            // the insert still succeeds.
            executeUpdateInsert(apiCon, "INSERT INTO active_users (user_id, token, last_activity_timestamp, application) VALUES ((select user_id from users where username = '" + sqlText(username) +
                                                "'), '"+sqlText(token)+"','"+ unixTimestamp() +"','"+ sqlText(application) +"');");
        }

        /// <summary>
        /// The user name a token was issued to, or null when no user holds it.
        /// </summary>
        public string getAPIUserForToken(string token)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT u.username FROM users u JOIN active_users a ON a.user_id = u.user_id WHERE a.token = @token;", apiCon))
            {
                command.Parameters.AddWithValue("@token", token);
                object user = command.ExecuteScalar();
                return user == null ? null : user.ToString();
            }
        }

        /// <summary>
        ///  Creates the needed tables on the server if they are not there already
        /// </summary>
        /// <param name="conToUse">Database link from server</param>
        private void makeAPITables(SQLiteConnection conToUse)
        {
            // With no connection given, a connection is fetched here so the tables are created in
            // the API database.
            if (conToUse == null)
            {
                conToUse = getAPIDBConnection(true);
            }
            
            // Every statement uses IF NOT EXISTS, so this method can be run again on an existing
            // API database.
            string[] apiDBCommands = {
                "CREATE TABLE IF NOT EXISTS users (user_id INTEGER PRIMARY KEY AUTOINCREMENT, username char(20), password char(255), global_player_id char(20), calls_allowed_csv char(500));",
                "CREATE TABLE IF NOT EXISTS active_users (user_id int, token char(50), last_activity_timestamp char(35), application char(50));",
                "CREATE TABLE IF NOT EXISTS activity_log (user_id int, timestamp char(35), method char(25));",
                "CREATE TABLE IF NOT EXISTS api_commands (command_id INTEGER PRIMARY KEY AUTOINCREMENT, command char(35), description char(150));"
            };

            foreach (string apiDBCommand in apiDBCommands)
            {
                executeUpdateInsert(conToUse, apiDBCommand);
            }

            // insertAPICommands runs on every call, so it has to cope with rows that already
            // exist.
            insertAPICommands(conToUse);
        }
    }
}
