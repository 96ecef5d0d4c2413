/*
 * Turns chat commands and admin actions into game-server console lines, and queues each line
 * through db.insertCommandIntoQueue instead of sending it. Query methods read stats, rules and
 * lists from db and format them with caret colour codes. They pick a delivery per command key with
 * getCommandOutput: 1 is a private tell via pmUser, 2 is a server-wide say via sayRCON, and 3
 * sends nothing. Each caller-supplied value placed in a queued line passes through consoleArg. The
 * player-list methods parse a "<server>.players" file in the application folder with
 * processTeamStatusRow. db must be assigned before use; cmd_log is optional.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace Melsalio
{
    public class cmdCreator
    {
        /// <summary>
        /// Optional sink for cmdLog; while it is null, log calls do nothing instead of failing.
        /// </summary>
        public logger cmd_log;
        /// <summary>
        /// Both the data source and the command outlet. Nearly every method reads from it or queues
        /// through it, so it must be assigned before those methods are called.
        /// </summary>
        public DatabaseAccess db;
        /// <summary>
        /// Tags the message with the class name so entries from here can be told apart in a shared
        /// log; level is passed through unchanged.
        /// </summary>
        public void cmdLog(int level, string logMessage)
        {
            if (cmd_log != null)
            {
                cmd_log.writeEntry(level, " (Command Creator Class) " + logMessage);
            }
        }

        /// <summary>
        /// Reports the caller's own identifiers from their player row, taking column 1 as the GUID
        /// and column 0 as the PID. With initiator "0" there is no player to look up, so nothing
        /// happens.
        /// </summary>
        public void getSelfInfo(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                DataRow drow = db.getPlayer(initiator);
                // Delivery for the "self" key: 1 tells userSlot privately, 2 says it to the server
                // and 3 sends nothing. Any other value also sends nothing, because the switch has
                // no default branch.
                switch (db.getCommandOutput("self"))
                {
                    case 1:
                        //PM
                        pmUser(userSlot, "GUID: " + drow.ItemArray[1].ToString() + ", PID: " + drow.ItemArray[0].ToString(), serverID.ToString(), initiator);
                        break;
                    case 2:
                        //SAY
                        sayRCON(serverID.ToString(), "GUID: " + drow.ItemArray[1].ToString() + ", PID: " + drow.ItemArray[0].ToString(), initiator);
                        break;
                    case 3:
                        //Hidden
                        break;
                }

                // Runs only after the branches have read ItemArray, because reading values from a
                // row marked deleted throws. The row is deleted even when mode 3 sent nothing.
                drow.Delete();
            }
        }

        /// <summary>
        /// Fetches the caller's total play time as an already formatted string and delivers it by
        /// the "playtime" mode; initiator "0" skips the lookup and the message.
        /// </summary>
        public void getPlayTime(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                String playTime = db.getPlayTimeForServer(initiator.ToString());
                switch (db.getCommandOutput("playtime"))
                {
                    case 1:
                        pmUser(userSlot, "You have played here a total time of: " + playTime, serverID.ToString(), initiator);
                        break;
                    case 2:
                        sayRCON(serverID.ToString(), "You have played here a total time of: " + playTime, initiator);
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// Same flow as getPlayTime, but with the play count and the "playcount" mode.
        /// </summary>
        public void getPlayCount(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                String playCount = db.getPlayCountForServer(initiator.ToString());
                switch (db.getCommandOutput("playcount"))
                {
                    case 1:
                        pmUser(userSlot, "You have played here " + playCount + " times!", serverID.ToString(), initiator);
                        break;
                    case 2:
                        sayRCON(serverID.ToString(), "You have played here " + playCount + " times!", initiator);
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// The rank is measured against the player count of this server only, since serverID is
        /// passed to getPlayerCount. With rank 4, 20 players and 37 kills, the text reads "ranked
        /// 4/20 with 37 kills" once the colour codes are stripped.
        /// </summary>
        public void getRankInfo(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                int kills = db.getKills(initiator.ToString());
                int rank = db.getPlayerRank(initiator.ToString());
                int playerCount = db.getPlayerCount(serverID.ToString());
                switch (db.getCommandOutput("rank"))
                {
                    case 1:
                        //PM
                        pmUser(userSlot, "^3You ^7are ranked ^3" + rank.ToString() + "^5/^3" + playerCount.ToString() + "^7 with ^3" + kills.ToString() + " ^7kills", serverID.ToString(), initiator);
                        break;
                    case 2:
                        // Looked up only here: the private form says "You", while the public say
                        // needs the name so others know who is meant.
                        string userName = db.getPlayerNameFromGUID(initiator.ToString());
                        //SAY
                        sayRCON(serverID.ToString(), "^3" + userName + " ^7is ranked ^3" + rank.ToString() + "^5/^3" + playerCount.ToString() + "^7 with ^3" + kills.ToString() + " ^7kills", initiator);
                        break;
                    case 3:
                        //Hidden
                        break;
                }
            }
        }

        public void getKDRRankInfo(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                //globl rank
                int rank = db.getPlayerKDRRank(initiator.ToString());
                // The total is requested with "0" rather than this server's ID, so it is a
                // different count from the one getRankInfo shows.
                int playerCount = db.getPlayerCount("0");
                // The KDR is fetched inside each sending branch, so mode 3 never queries it.
                switch (db.getCommandOutput("kdrrank"))
                {
                    case 1:
                        //PM
                        pmUser(userSlot, "Ranked " + rank.ToString() + "/" + playerCount.ToString() + " with a KDR of " + db.getKDR(initiator.ToString()), serverID.ToString(), initiator);
                        break;
                    case 2:
                        //SAY
                        sayRCON(serverID.ToString(), "Ranked " + rank.ToString() + "/" + playerCount.ToString() + " with a KDR of " + db.getKDR(initiator.ToString()), initiator);
                        break;
                    case 3:
                        //Hidden
                        break;
                }
            }
        }

        /// <summary>
        /// Truncates rather than rounds: 1000.9 seconds give "1000". A whole-second value has no
        /// '.', and Split then returns the full string as element 0.
        /// </summary>
        public static string unixTimestamp()
        {
            // Seconds since 1970 in UTC. The fraction is removed by splitting on '.', which the
            // invariant culture always uses as its decimal separator.
            DateTime dtNow = DateTime.UtcNow; DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0); TimeSpan tsUTC = dtNow - dt1970; String strUTC = tsUTC.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0]; return strUTC;
        }

        /// <summary>
        /// All four values are queried before the mode is known, so they are read even when mode 3
        /// sends nothing. Both forms show the same kills, deaths and KDR after the name.
        /// </summary>
        public void getStatsInfo(string userSlot, int serverID, string initiator = "0")
        {
            if (initiator != "0")
            {
                int kills = db.getKills(initiator.ToString());
                int deaths = db.getDeaths(initiator.ToString());
                string kdr = db.getKDR(initiator.ToString());
                string userName = db.getPlayerNameFromGUID(initiator.ToString());

                switch (db.getCommandOutput("stats"))
                {
                    case 1:
                        //PM
                        pmUser(userSlot, userName + "^7Kills:^1 " + kills.ToString() + "    ^7Deaths: ^1" + deaths.ToString() + "    ^7KDR: ^1" + kdr, serverID.ToString(), initiator);
                        break;
                    case 2:
                        //SAY
                         sayRCON(serverID.ToString(), userName + ": ^7Kills:^1 " + kills.ToString() + "    ^7Deaths: ^1" + deaths.ToString() + "    ^7KDR: ^1" + kdr, initiator);
                        break;
                    case 3:
                        //Hidden
                        break;
                }
            }
        }

        /// <summary>
        /// Sends one line per rule row, with column 0 in brackets and column 1 after it. The
        /// "rules" mode is read inside the loop, once per row.
        /// </summary>
        public void showRules(string userSlot, int serverID, string initiator = "0")
        {
            DataTable rules = db.getRules();
            if (rules.Rows.Count > 0)
            {
                foreach (DataRow row in rules.Rows)
                {
                    switch (db.getCommandOutput("rules"))
                    {
                        case 1:
                            //PM
                            pmUser(userSlot, "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), serverID.ToString(), initiator);
                            break;
                        case 2:
                            //SAY
                             sayRCON(serverID.ToString(), "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), initiator);
                            break;
                        case 3:
                            //Hidden
                            break;
                    }
                }
            }
            else
            {
                // With no rule rows, this notice goes out as a private tell whatever the "rules"
                // mode is.
                pmUser(userSlot, "No Rules Configured!", serverID.ToString(), initiator);
            }
        }

        /// <summary>
        /// Lists configured messages in the same bracketed form as showRules, but always by private
        /// tell, with no mode lookup. An empty table gets its own notice.
        /// </summary>
        public void showMessages(string userSlot, int serverID, string initiator = "0")
        {
            DataTable messages = db.getMessages();
            if (messages.Rows.Count > 0)
            {
                foreach (DataRow row in messages.Rows)
                {
                    pmUser(userSlot, "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), serverID.ToString(), initiator);
                }
            }
            else
            {
                pmUser(userSlot, "No Messages Configured!", serverID.ToString(), initiator);
            }
        }

        /// <summary>
        /// Builds "tell &lt;slot&gt; ^1PM: ^7&lt;text&gt;" and queues it with initiator. Slot and
        /// text both pass through consoleArg, so the text stays unquoted but cannot carry a
        /// semicolon, double quote or line break.
        /// </summary>
        public void pmUser(string user, string message, string server, string initiator = "0")
        {
            db.insertCommandIntoQueue("tell " + consoleArg(user) + " ^1PM: ^7" + consoleArg(message), initiator);
        }

        /// <summary>
        /// Keeps a value inside one argument of one console line. Double quotes are dropped so the
        /// value cannot close a quoted argument, semicolons become colons, and CR and LF become
        /// spaces. For example, a"b;c followed by a newline and d becomes ab:c d. Null becomes an
        /// empty string, so callers can concatenate without a check.
        /// </summary>
        private static string consoleArg(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("\"", "").Replace(";", ":").Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// Sends the players of ServerToShow to slot usertoShow, two [slot]name entries per
        /// message. The list comes from "&lt;ServerToShow&gt;.players" beside the executable; the
        /// file is read whole and closed before parsing.
        /// </summary>
        public void showPlayerList(int usertoShow, int userOnServer, int ServerToShow, string initiator = "0")
        {
            // If the file is missing, the constructor throws and nothing is queued.
            StreamReader reader = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(ServerToShow) + ".players");
            string playersText = reader.ReadToEnd();
            string outString = "";

            reader.Dispose();
            // Splitting on '\n' alone leaves a trailing '\r' on lines of CRLF text. The blank-line
            // test trims it away, and so does the Trim in processTeamStatusRow.
            String[] split = playersText.Split(new Char[] { '\n' });
            // Counts accepted rows from 1: odd rows start a pair and even rows complete and send
            // it. With 5 rows, pairs 1+2 and 3+4 go out in the loop and row 5 after it.
            int i = 1;
            foreach (string s in split)
            {
                // Only non-blank lines containing none of these markers are treated as player
                // rows. Each such line must have the layout processTeamStatusRow expects, or the
                // call throws and the rest of the list is not sent.
                if(s.Trim() != "" && !s.Contains("qport") && !s.Contains("lastmsg") && !s.Contains("????") && !s.Contains("print") && !s.Contains("--- ----- ----") && !s.Contains("map: ") && !s.Contains("democlient^7"))  {  
                    //  Test parse multiple space removal to array
                    String[] parsedString = processTeamStatusRow(s); 
                    
                    // An even count means this row is the second of a pair, so it is appended
                    // after a comma and the pair is sent.
                    if (i % 2 == 0)
                    {
                        outString += ", ^2[^1" + parsedString[5] + "^2]^5" + parsedString[0];
                        pmUser(usertoShow.ToString(), outString, userOnServer.ToString(), initiator);
                        outString = "";
                    }
                    else
                    {
                        outString = "^2[^1" + parsedString[5] + "^2]^5" + parsedString[0];
                    }
                    i++;
                }
            }

            // Sends the unpaired last entry after an odd row count; after an even count outString
            // is already empty.
            if(!string.IsNullOrEmpty(outString))
            {
                pmUser(usertoShow.ToString(), outString, userOnServer.ToString(), initiator);
            }
        }

        /// <summary>
        /// One private line per server row, with column 0 in brackets and column 1 after it. An
        /// empty table sends nothing.
        /// </summary>
        public void showServerList(string userSlot, int serverID, string initiator = "0")
        {
            DataTable servers = db.getServers();
            foreach (DataRow row in servers.Rows)
            {
                pmUser(userSlot, "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), Convert.ToString(serverID), initiator);

            }
        }

        /// <summary>
        /// Asks for at most five aliases of guid and numbers them from 1 in row order. An empty
        /// table sends nothing.
        /// </summary>
        public void showLastFiveAliases(string userSlot, string guid, int serverID, string initiator = "0")
        {
            DataTable lastFiveAliases = db.getAliasListForGuid(guid, 5);
            int i = 1;
            foreach (DataRow row in lastFiveAliases.Rows)
            {
                pmUser(userSlot, "^2[^1" + i.ToString() + "^2]^5" + row.ItemArray[0].ToString(), Convert.ToString(serverID), initiator);
                i++;
            }
        }

        /// <summary>
        /// Sends the player's command list six names per line. An entry is sent at the sixth item,
        /// when i reaches 5 after five appends, and then i starts again from 0. For example, 13
        /// commands go out as 6, 6 and a final 1.
        /// </summary>
        public void showCommandList(string userSlot, int serverID, string guid, string initiator = "0")
        {
            // A comma-separated list of IDs; each is turned into a command name by
            // getCommandFromID when it is appended.
            string availableCommands = db.getPlayerCommands(guid);

            // An empty command string still yields one empty entry.
            String[] splittedPlayerCommand = availableCommands.Split(',');

            int i = 0;
            string commandLine = string.Empty;

            foreach (string c in splittedPlayerCommand)
            {
                // This is the sixth item of the line: it is appended, the line is delivered by the
                // "cmdlist" mode, and the line is cleared.
                if (i == 5)
                {
                    commandLine += "^3, ^1!^5" + db.getCommandFromID(c);
                    switch (db.getCommandOutput("cmdlist"))
                    {
                        case 1:
                            pmUser(userSlot, commandLine, serverID.ToString(), initiator);
                            break;
                        case 2:
                            sayRCON(serverID.ToString(), commandLine, initiator);
                            break;
                        case 3:
                            break;
                    }
                    commandLine = string.Empty;
                    i = -1;
                }
                else
                {
                    // The first item of a line gets no leading separator.
                    if (commandLine == string.Empty)
                    {
                        commandLine = "^1!^5" + db.getCommandFromID(c);
                    }
                    else
                    {
                        commandLine += "^3, ^1!^5" + db.getCommandFromID(c);
                    }
                }
                // Runs after the reset to -1 as well, so the next line starts at 0 and also holds
                // six items.
                i++;
            }

            // Custom commands are added only when the option reads "true" in any letter case. The
            // counter i and the open line carry over from the loop above, so one line can mix
            // built-in and custom names. Column 1 of each custom row is the name shown.
            if(db.getServerOption("custom_commands_in_cmdlist").ToLower() == "true")
            {
                DataTable customCommands = db.getCustomCommands();
                foreach(DataRow row in customCommands.Rows)
                {
                    if (i == 5)
                    {
                        // When a line reaches its sixth item, the line is sent.
                        commandLine += "^3, ^1!^5" + row[1].ToString();
                        switch (db.getCommandOutput("cmdlist"))
                        {
                            case 1:
                                pmUser(userSlot, commandLine, serverID.ToString(), initiator);
                                break;
                            case 2:
                                sayRCON(serverID.ToString(), commandLine, initiator);
                                break;
                            case 3:
                                break;
                        }
                        commandLine = string.Empty;
                        i = -1;
                    }
                    else
                    {
                        if (commandLine == string.Empty)
                        {
                            commandLine = "^1!^5" + row[1].ToString();
                        }
                        else
                        {
                            commandLine += "^3, ^1!^5" + row[1].ToString();
                        }
                    }
                    i++;
                }
            }
            // Sends the last partial line. If the total is an exact multiple of six, commandLine
            // is already empty here. For example, 13 built-in names plus 2 custom ones give lines
            // of 6, 6 and 3.
            if (!string.IsNullOrEmpty(commandLine))
            {
                switch (db.getCommandOutput("cmdlist"))
                {
                    case 1:
                        pmUser(userSlot, commandLine, serverID.ToString(), initiator);
                        break;
                    case 2:
                        sayRCON(serverID.ToString(), commandLine, initiator);
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// Stores roleID as the guid's role on this server; no message is queued.
        /// </summary>
        public void setGroupForUser(string guid, int serverID, string roleID, string initiator)
        {
            db.updateUserRoleByGuid(guid, roleID.ToString(), serverID.ToString());
        }

        /// <summary>
        /// Resolves guid to a group ID, then to a role name, and reports the name by the
        /// "groupcheck" mode.
        /// </summary>
        public void getGroupForUser(string userSlot, string guid, int serverID, string initiator)
        {
            int groupId = db.getGroupID(guid);
            string roleName = db.getRoleNameByRoleID(groupId);
            switch (db.getCommandOutput("groupcheck"))
            {
                case 1:
                    //PM
                    pmUser(userSlot, "That user's group is: " + roleName, serverID.ToString(), initiator);
                    break;
                case 2:
                    //SAY
                    sayRCON(serverID.ToString(), "That user's group is: " + roleName, initiator);
                    break;
                case 3:
                    //Hidden
                    break;
            }
        }

        /// <summary>
        /// Lists each group row as column 0 in brackets followed by column 1, by private tell.
        /// </summary>
        public void showGroupList(string userSlot, int serverID, string initiator = "0")
        {
            DataTable roles = db.getGroups();
            foreach (DataRow row in roles.Rows)
            {
                pmUser(userSlot, "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), Convert.ToString(serverID), initiator);
            }
        }

        /// <summary>
        /// Parses one line of the players status file into six fields, split at the first "^7 "
        /// that ends the player name. Index 0 is the name, 1 the value shown by showPlayerGUID, 5
        /// the slot number. Fields 2 to 4 are filled from the same line but are not read by any
        /// caller. A line without "^7 " makes the [1] index throw, and fewer than five
        /// tokens on the left makes leftSideArray[4] throw.
        /// </summary>
        private string[] processTeamStatusRow(string row)
        {
            // Trimmed first so that leading spaces and a trailing '\r' do not turn into empty
            // tokens.
            string modString = row.Trim();
            String[] values = new String[6];
            
            // Repeats the replace until no double space is left, so that space-split indexes line
            // up: "3   0  100" becomes "3 0 100".
            while (modString.Contains("  "))
                modString = modString.Replace("  ", " ");

            // The text before the first "^7 " holds the numeric columns and the name. The limit of
            // 2 leaves any later "^7 " inside the right side.
            string leftSide = modString.Split(new String[] { "^7 " }, 2, StringSplitOptions.None)[0];
            // The limit of 5 keeps the name whole in index 4 even when it contains spaces: "3 0
            // 100 abc Some Name" gives "3", "0", "100", "abc" and "Some Name".
            String[] leftSideArray = leftSide.Split(new Char[] { ' ' }, 5);

            string rightSide = modString.Split(new String[] { "^7 " }, 2, StringSplitOptions.None)[1];
            String[] rightSideArray = rightSide.Split(new Char[] { ' ' });

            
            values[0] = leftSideArray[4];
            values[1] = leftSideArray[3];
            values[2] = leftSideArray[1];
            // Takes the third token of the right side up to its first ':'; "x:y" gives "x".
            values[3] = rightSideArray[2].Split(new Char[] { ':' })[0];
            values[4] = leftSideArray[2];
            values[5] = leftSideArray[0];

            return values;
        }

        /// <summary>
        /// Queues "map" followed by the name as cleaned by consoleArg; the name is not quoted.
        /// </summary>
        public void setMap(string mapName, string initiator)
        {
            db.insertCommandIntoQueue("map " + consoleArg(mapName), initiator);
        }

        /// <summary>
        /// Sets ui_gamemode to the cleaned gameMode value.
        /// </summary>
        public void setGameMode(string gameMode, string initiator)
        {
            db.insertCommandIntoQueue("ui_gamemode " + consoleArg(gameMode), initiator);
        }

        /// <summary>
        /// Reads and filters the players file exactly like showPlayerList. It sends "[slot]name -
        /// field 1" to usertoShow for each row whose slot field equals playerSlotToShow.
        /// </summary>
        public void showPlayerGUID(int usertoShow, int userOnServer, int ServerToShow, int playerSlotToShow, string initiator = "0")
        {
            StreamReader reader = new StreamReader(Application.StartupPath + "\\" + Convert.ToString(ServerToShow) + ".players");
            string playersText = reader.ReadToEnd();
            string outString = "";
            reader.Dispose();
            String[] split = playersText.Split(new Char[] { '\n' });
            foreach (string s in split)
            {
                if (s.Trim() != "" && !s.Contains("qport") && !s.Contains("lastmsg") && !s.Contains("????") && !s.Contains("print") && !s.Contains("--- ----- ----") && !s.Contains("map: ") && !s.Contains("democlient^7"))
                {
                    //  Test parse multiple space removal to array
                    String[] parsedString = processTeamStatusRow(s);
                    // Convert.ToInt32 throws FormatException when the slot field is not a whole
                    // number, which ends the scan. Every row that matches is sent, not just the
                    // first.
                    if (Convert.ToInt32(parsedString[5]) == playerSlotToShow)
                    {
                        outString += ", ^2[^1" + parsedString[5] + "^2]^5" + parsedString[0] + " - " + parsedString[1];
                        pmUser(usertoShow.ToString(), outString, userOnServer.ToString(), initiator);
                    }
                }
            }
        }

        /// <summary>
        /// With sendReason, the cleaned reason follows the slot in quotes: slot 4 with "afk" queues
        /// clientkick 4 "afk ". The public announcement is queued only when name is non-empty, and
        /// always after the kick.
        /// </summary>
        public void kickUser(string user, string reason, string server, bool sendReason, string name="", string initiator = "0")
        {
            if (sendReason)
            {
                db.insertCommandIntoQueue("clientkick " + consoleArg(user) + " \"" + consoleArg(reason) + " \"", initiator);
            }
            else
            {
                db.insertCommandIntoQueue("clientkick " + consoleArg(user), initiator);
            }

            if (name != "")
            {
                sayRCON(server, "^5Kicking ^1" + name + "^5 Reason: ^1" + reason, initiator);
            }
        }

        /// <summary>
        /// A reason that matches a stored short code is replaced by the code's text; any other
        /// reason is sent as typed. Mode 1 tells the warned slot, and mode 2 says it with userName
        /// so everyone sees who was warned.
        /// </summary>
        public void warnUser(string user, string reason, int server, string initiator = "0", string userName = "")
        {
            if (db.shortCodeExists(reason))
            {
                reason = db.getShortCodeValue(reason);
            }

            switch (db.getCommandOutput("warn"))
            {
                case 1://PM
                    pmUser(user, "^5You have been warned! Offense: " + reason + "\"", server.ToString(), initiator);
                    break;
                case 2: //SAY
                    sayRCON(server.ToString(), "^3" + userName + "^5 has been warned! Offense: " + reason + "\"", initiator);
                    break;
                case 3: //Hidden
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Always announced by say, without a mode lookup. The say is queued before the ping
        /// warning is recorded against guid.
        /// </summary>
        public void warnUserForPing(string guid, string reason, string server, string initiator = "0")
        {
            sayRCON(server, "^5Warning User: " + reason + "\"", initiator);
            db.insertPingWarnEntry(guid);

        }

        /// <summary>
        /// Announced by say only; nothing is recorded.
        /// </summary>
        public void warnUserForItem(string reason, string server, string initiator = "0")
        {
            sayRCON(server, "^5Restricted Item Used! " + reason + "\"", initiator);
        }

        /// <summary>
        /// Expands a short-code reason first, then queues tempbanclient with the slot and the
        /// quoted, cleaned reason.
        /// </summary>
        public void tempbanUser(string user, string reason, int server = 0, string initiator = "0")
        {
            if (db.shortCodeExists(reason))
            {
                reason = db.getShortCodeValue(reason);
            }

            db.insertCommandIntoQueue("tempbanclient " + consoleArg(user) + " \"" + consoleArg(reason) + "\"", initiator);
        }

        /// <summary>
        /// Queues banclient with the cleaned slot only.
        /// </summary>
        public void banUser(string user, string reason, string server, string initiator = "0")
        {
            if (db.shortCodeExists(reason))
            {
                reason = db.getShortCodeValue(reason);
            }

            db.insertCommandIntoQueue("banclient " + consoleArg(user), initiator);
        }

        /// <summary>
        /// Queues the fixed fast_restart line, tagged with initiator.
        /// </summary>
        public void fastRestart(string server, string initiator = "0")
        {
            db.insertCommandIntoQueue("fast_restart", initiator);
        }

        public void mapRotate(string server, string initiator = "0")
        {
            db.insertCommandIntoQueue("map_rotate", initiator);
        }

        /// <summary>
        /// consoleArg has already removed every double quote from text, so the text cannot close
        /// the surrounding quotes early. Most public output in this class is routed through here.
        /// </summary>
        public void sayRCON(string server, string text, string initiator = "0")
        {
            db.insertCommandIntoQueue("say \"" + consoleArg(text) + "\"", initiator);
        }

        /// <summary>
        /// These playlist setters take no initiator, so they queue their lines with "0".
        /// </summary>
        public void setPlayList(string server, string playListID)
        {
            db.insertCommandIntoQueue("setadmindvar playlist " + consoleArg(playListID), "0");
        }

        public void setMapExclusionList(string server, string mapList)
        {
            //Set dvar playlist_excludeMap mpexport_mp_downhill,mpexport_mp_frost_bump
            db.insertCommandIntoQueue("setadmindvar playlist_excludeMap " + consoleArg(mapList), "0");
        }

        public void enablePlaylist(string server)
        {
            db.insertCommandIntoQueue("setadmindvar playlist_enabled 1", "0");
        }

        public void disablePlaylist(string server)
        {
            db.insertCommandIntoQueue("setadmindvar playlist_enabled 0", "0");
        }

        /// <summary>
        /// mapPack is appended straight onto the dvar name, so "X" gives playlist_excludeDlcX 0.
        /// deActivateMapPack writes 1 to the same name.
        /// </summary>
        public void activateMapPack(string server, string mapPack)
        {
            db.insertCommandIntoQueue("setadmindvar playlist_excludeDlc" + consoleArg(mapPack) + " 0", "0");
        }

        public void deActivateMapPack(string server, string mapPack)
        {
            db.insertCommandIntoQueue("setadmindvar playlist_excludeDlc" + consoleArg(mapPack) + " 1", "0");
        }

        /// <summary>
        /// server must parse as an integer, or Convert.ToInt32 throws, and must pass isValidServer.
        /// Rows are listed only for 1 to 6 matches; 0 or more than 6 matches get a one-line notice
        /// instead. The invalid-server notice is addressed with serverOn, not server.
        /// </summary>
        public void showBannedUsers(string userToShow, string term, string server, int serverOn, string initiator = "0")
        {
            if (db.isValidServer(Convert.ToInt32(server)))
            {
                DataTable bannedUsersResults = db.getSearchBannedUsersResults(term);
                if (bannedUsersResults.Rows.Count == 0)
                {
                    pmUser(userToShow, "No results match that search!", server, initiator);
                }
                else if (bannedUsersResults.Rows.Count > 6)
                {
                    pmUser(userToShow, "Too many rows match search term. Try a more narrow term!", server, initiator);
                }
                else
                {
                    foreach (DataRow row in bannedUsersResults.Rows)
                    {
                        pmUser(userToShow, " ^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString(), server, initiator);
                    }
                }
            }
            else
            {
                pmUser(userToShow, "Not a valid server!", serverOn.ToString(), initiator);
            }
        }

        /// <summary>
        /// Applies the same 1-to-6 rule as showBannedUsers, filtered by serverType. The name shown
        /// comes from column 2 rather than column 1.
        /// </summary>
        public void showItems(string userToShow, string term, string server, int serverType, string initiator = "0")
        {
            DataTable itemsResults = db.getSearchItemsResults(term, serverType);
            if (itemsResults.Rows.Count == 0)
            {
                pmUser(userToShow, "No results match that search!", server, initiator);
            }
            else if (itemsResults.Rows.Count > 6)
            {
                pmUser(userToShow, "Too many rows match search term. Try a more narrow term!", server, initiator);
            }
            else
            {
                foreach (DataRow row in itemsResults.Rows)
                {
                    pmUser(userToShow, " ^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[2].ToString(), server, initiator);
                }
            }
        }

        /// <summary>
        /// Sends the restricted items two per message, joined by " ^0:: ". The "items" mode governs
        /// both the empty notice and the item lines.
        /// </summary>
        public void showBannedItems(string userToShow, string term, string server, string initiator = "0")
        {
            DataTable itemsResults = db.getBannedItemForCommand();
            if (itemsResults.Rows.Count == 0)
            {
                switch (db.getCommandOutput("items"))
                {
                    case 1: //PM
                        pmUser(userToShow, "No Items are restricted!", server, initiator);
                        break;
                    case 2: //SAY
                        sayRCON(server, "No Items are restricted!", initiator);
                        break;
                    case 3: //Hidden
                        break;
                    default:
                        break;
                }
         
            }
            else
            {
                string cutString = string.Empty;
                // itemCount is 0 at the start of a pair and 1 after its first item. With 5 items,
                // pairs 1+2 and 3+4 go out in the loop and item 5 after it.
                int itemCount = 0;
                foreach (DataRow row in itemsResults.Rows)
                {
                    if (itemCount == 1)
                    {
                        cutString += " ^0:: ^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString();
                        switch (db.getCommandOutput("items"))
                        {
                            case 1: //PM
                                pmUser(userToShow, cutString, server, initiator);
                                break;
                            case 2: //SAY
                                sayRCON(server, cutString, initiator);
                                break;
                            case 3: //Hidden
                                break;
                            default:
                                break;
                        }
                        cutString = string.Empty;
                        itemCount = 0;
                    }
                    else
                    {
                        itemCount++;
                        cutString += "^2[^1" + row.ItemArray[0].ToString() + "^2]^5" + row.ItemArray[1].ToString();
                    }
                }

                // Holds the single item left over after an odd count.
                if (cutString != string.Empty)
                {
                    switch (db.getCommandOutput("items"))
                    {
                        case 1: //PM
                            pmUser(userToShow, cutString, server, initiator);
                            break;
                        case 2: //SAY
                            sayRCON(server, cutString, initiator);
                            break;
                        case 3: //Hidden
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// The cleaned gameTypeList is sent as one value of playlist_excludeGametype.
        /// </summary>
        public void updateGameTypeList(string server, string gameTypeList)
        {
            db.insertCommandIntoQueue("setadmindvar playlist_excludeGametype " + consoleArg(gameTypeList), "0");
        }

        /// <summary>
        /// Sends a header, then one line per row numbered from 1: the name is looked up from column
        /// 0 and column 1 goes in brackets. The mode is read once for the header and again for
        /// every row.
        /// </summary>
        public void showTopKills(string initiator, string server, string slot)
        {
            DataTable topKill = db.getTopKills();
            int i = 0;
            if (topKill.Rows.Count > 0)
            {
                switch (db.getCommandOutput("topkills"))
                {
                    case 1: //PM
                        pmUser(slot, "---Top Kills---", server, initiator);
                        break;
                    case 2: //SAY
                        sayRCON(server, "---Top Kills---", initiator);
                        break;
                    case 3: //Hidden
                        break;
                    default:
                        break;
                }
                foreach (DataRow row in topKill.Rows)
                {
                    i++;
                    switch (db.getCommandOutput("topkills"))
                    {
                        case 1: //PM
                            pmUser(slot, "^5" + i + ")^1" + (db.getPlayerNameFromGUID(row.ItemArray[0].ToString())) + "^4(^2" + row.ItemArray[1].ToString() + "^4)^7", server, initiator);
                            break;
                        case 2: //SAY
                            sayRCON(server, "^5" + i + ")^1" + (db.getPlayerNameFromGUID(row.ItemArray[0].ToString())) + "^4(^2" + row.ItemArray[1].ToString() + "^4)^7", initiator);
                            break;
                        case 3: //Hidden
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // With no rows, this notice goes out by say whatever the "topkills" mode is.
                sayRCON(server, "No players have kills!", initiator);
            }
        }

        /// <summary>
        /// Same flow as showTopKills, but for KDR values and the "topkdr" mode.
        /// </summary>
        public void showTopKDR(string initiator, string server, string slot)
        {
            DataTable topKDR = db.getTopKDR();
            int i = 0;
            if (topKDR.Rows.Count > 0)
            {
                switch (db.getCommandOutput("topkdr"))
                {
                    case 1: //PM
                        pmUser(slot, "---Top KDR---", server, initiator);
                        break;
                    case 2: //SAY
                        sayRCON(server, "---Top KDR---", initiator);
                        break;
                    case 3: //Hidden
                        break;
                    default:
                        break;
                }
                foreach (DataRow row in topKDR.Rows)
                {
                    i++;
                    // Convert.ToDecimal throws on a DBNull value, which stops the listing partway
                    // through.
                    decimal kdr = Convert.ToDecimal(row.ItemArray[1]);
                    // Math.Round on a decimal rounds halves to the even digit by default: 1.125
                    // gives 1.12 and 1.135 gives 1.14.
                    kdr = Math.Round(kdr, 2);
                    switch (db.getCommandOutput("topkdr"))
                    {
                        case 1: //PM
                            pmUser(slot, "^5" + i + ")^1" + (db.getPlayerNameFromGUID(row.ItemArray[0].ToString())) + "^4(^2" + kdr.ToString() + "^4)^7", server, initiator);
                            break;
                        case 2: //SAY
                            sayRCON(server, "^5" + i + ")^1" + (db.getPlayerNameFromGUID(row.ItemArray[0].ToString())) + "^4(^2" + kdr.ToString() + "^4)^7", initiator);
                            break;
                        case 3: //Hidden
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                sayRCON(server, "No player stats in database!", initiator);
            }
        }

        /// <summary>
        /// Lists up to two players ahead, the caller's own kills, then up to two behind. A side
        /// with no rows says that no one is ahead or behind.
        /// </summary>
        public void getCloseKills(string initiator, string server, string slot)
        {
            // The caller's kill count drives both neighbour queries. Column 2 of the rows they
            // return is the kill figure shown.
            int kills = db.getKills(initiator);

            DataTable statsAhead = db.getStatsAhead(kills);
            DataTable statsBehind = db.getStatsBehind(kills);

            // Starts at 3 so that the two-row loop below counts down through 2 and 1.
            int i = 3;
            // Read once and reused for every line this method sends.
            int rankOutput = db.getCommandOutput("closekills");

            if (statsAhead.Rows.Count > 0 || statsBehind.Rows.Count > 0)
            {
                switch (rankOutput)
                {
                    case 1: //PM
                        pmUser(slot, "---Close Kills---", server, initiator);
                        break;
                    case 2: //SAY
                        sayRCON(server, "---Close Kills---", initiator);
                        break;
                    case 3: //Hidden
                        break;
                    default:
                        break;
                }

                if (statsAhead.Rows.Count > 0)
                {
                    // With exactly two rows, row 1 is printed first as +2 and row 0 then as +1,
                    // because Rows[i - 1] follows the falling i rather than the loop variable. A
                    // side with more than two rows prints nothing for that side.
                    if (statsAhead.Rows.Count == 2)
                    {
                        foreach (DataRow row in statsAhead.Rows)
                        {
                            i--;
                            switch (rankOutput)
                            {
                                case 1: //PM
                                    pmUser(slot, "^5+" + i + ")^1" + (db.getPlayerNameFromGUID(statsAhead.Rows[i - 1].ItemArray[0].ToString())) + "^4(^2" + statsAhead.Rows[i - 1].ItemArray[2].ToString() + "^4)^7", server, initiator);
                                    break;
                                case 2: //SAY
                                    sayRCON(server, "^5+" + i + ")^1" + (db.getPlayerNameFromGUID(statsAhead.Rows[i - 1].ItemArray[0].ToString())) + "^4(^2" + statsAhead.Rows[i - 1].ItemArray[2].ToString() + "^4)^7", initiator);
                                    break;
                                case 3: //Hidden
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else if (statsAhead.Rows.Count == 1)
                    {
                        switch (rankOutput)
                        {
                            case 1: //PM
                                pmUser(slot, "^5+1)^1" + db.getPlayerNameFromGUID(statsAhead.Rows[0].ItemArray[0].ToString()) + "^4(^2" + statsAhead.Rows[0].ItemArray[2].ToString() + "^4)^7", server, initiator);
                                break;
                            case 2: //SAY
                                sayRCON(server, "^5+1)^1" + db.getPlayerNameFromGUID(statsAhead.Rows[0].ItemArray[0].ToString()) + "^4(^2" + statsAhead.Rows[0].ItemArray[2].ToString() + "^4)^7", initiator);
                                break;
                            case 3: //Hidden
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    switch (rankOutput)
                    {
                        case 1: //PM
                            pmUser(slot, "^5You)^1 No one is ahead of you!", server, initiator);
                            break;
                        case 2: //SAY
                            sayRCON(server, "^5You)^1 No one is ahead of you!", initiator);
                            break;
                        case 3: //Hidden
                            break;
                        default:
                            break;
                    }
                }

                // The caller's own line sits between the ahead and behind lists and shows only the
                // kill count.
                switch (rankOutput)
                {
                    case 1: //PM
                        pmUser(slot, "^5You)^1^4(^2" + kills + "^4)^7", server, initiator);
                        break;
                    case 2: //SAY
                        sayRCON(server, "^5You)^1^4(^2" + kills + "^4)^7", initiator);
                        break;
                    case 3: //Hidden
                        break;
                    default:
                        break;
                }

                // Reset so that the behind list counts up: row 0 is shown as -1 and row 1 as -2.
                i = 0;

                if (statsBehind.Rows.Count > 0)
                {
                    if (statsBehind.Rows.Count == 2)
                    {
                        foreach (DataRow row in statsBehind.Rows)
                        {
                            i++;
                            switch (rankOutput)
                            {
                                case 1: //PM
                                    pmUser(slot, "^5-" + i + ")^1" + (db.getPlayerNameFromGUID(statsBehind.Rows[i - 1].ItemArray[0].ToString())) + "^4(^2" + statsBehind.Rows[i - 1].ItemArray[2].ToString() + "^4)^7", server, initiator);
                                    break;
                                case 2: //SAY
                                    sayRCON(server, "^5-" + i + ")^1" + (db.getPlayerNameFromGUID(statsBehind.Rows[i - 1].ItemArray[0].ToString())) + "^4(^2" + statsBehind.Rows[i - 1].ItemArray[2].ToString() + "^4)^7", initiator);
                                    break;
                                case 3: //Hidden
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else if (statsBehind.Rows.Count == 1)
                    {
                        switch (rankOutput)
                        {
                            case 1: //PM
                                pmUser(slot, "^5-1)^1" + db.getPlayerNameFromGUID(statsBehind.Rows[0].ItemArray[0].ToString()) + "^4(^2" + statsBehind.Rows[0].ItemArray[2].ToString() + "^4)^7", server, initiator);
                                break;
                            case 2: //SAY
                                sayRCON(server, "^5-1)^1" + db.getPlayerNameFromGUID(statsBehind.Rows[0].ItemArray[0].ToString()) + "^4(^2" + statsBehind.Rows[0].ItemArray[2].ToString() + "^4)^7", initiator);
                                break;
                            case 3: //Hidden
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    switch (rankOutput)
                    {
                        case 1: //PM
                            pmUser(slot, "^5)^1 No one is behind of you!", server, initiator);
                            break;
                        case 2: //SAY
                            sayRCON(server, "^5)^1 No one is behind of you!", initiator);
                            break;
                        case 3: //Hidden
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Reached only when both sides are empty, and sent by say whatever the mode is.
                sayRCON(server, "No player stats in database!", initiator);
            }
        }

        /// <summary>
        /// Queues three dvar settings in this order, each with initiator "0".
        /// </summary>
        public void activateLogSync()
        {
            db.insertCommandIntoQueue("setadmindvar g_logSync 1", "0");
            db.insertCommandIntoQueue("setadmindvar logfile 2", "0");
            db.insertCommandIntoQueue("setadmindvar g_logTimeStampInSeconds 1", "0");

        }
    }
}
