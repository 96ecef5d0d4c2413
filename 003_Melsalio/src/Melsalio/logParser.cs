using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Net.FtpClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio
{
    /// <summary>
    /// Reads one server's game log (FTP, local file or URL) for as long as running stays true and
    /// records what happens in the game: joins, quits, kills, chat and match changes. Replies and
    /// kicks are queued through a cmdCreator on this parser's own server database.
    /// </summary>
    public class logParser
    {
        //Public variables set by startServerThreads
        public int serverID;
        public int serverType;
        public bool ftpLogs = false;
        public bool localDiscLogs = false;
        public bool isRanked;

        public bool running = true;

        //Read back by the GUI: a last read of the log older than 60 seconds shows the server with errors
        public DateTime lastRunTime = DateTime.Now;
        public string logParserError = string.Empty;

        private logger parserLog = new logger();
        private DatabaseAccess db = new DatabaseAccess();
        private cmdCreator cmd = new cmdCreator();
        private commandProcessor commands = new commandProcessor();

        //Milliseconds between two reads of the log
        private int refreshDelay = 2000;

        //Byte offset of the first line not read yet
        private long logPosition = 0;

        //False until the log was read once. What the log held before monitoring started is skipped.
        private bool logStarted = false;

        /// <summary>
        /// Blocks the calling thread until running is set to false. The thread must have a Name,
        /// because it is used to build the log file name.
        /// </summary>
        public void runNow()
        {
            db.db_log = parserLog;
            db.getDBConnection();
            db.getServerDBConnection(serverID, false);
            cmd.db = db;
            cmd.cmd_log = parserLog;
            commands.db = db;
            commands.cmd = cmd;
            commands.log = parserLog;
            commands.serverID = serverID;
            commands.serverType = serverType;

            //Setup Logging, as status does
            string fullFilePath = Application.StartupPath + "\\logs\\" + Thread.CurrentThread.Name.Replace("\\", "-").Replace("/", "-") + ".log";
            Regex rem_invalid = new Regex(string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidPathChars()))));
            StreamWriter fileSW = new StreamWriter(rem_invalid.Replace(fullFilePath, ""), true);
            parserLog.sw = fileSW;

            //The server writes its log line by line and with timestamps in seconds
            cmd.activateLogSync();

            while (running == true)
            {
                try
                {
                    byte[] data = readLog();
                    //Only whole lines are used; a line still being written is read next turn
                    int end = Array.LastIndexOf(data, (byte)'\n') + 1;
                    if (logStarted)
                    {
                        foreach (string line in Encoding.Default.GetString(data, 0, end).Split('\n'))
                        {
                            processLine(line);
                        }
                    }
                    logPosition += end;
                    logStarted = true;
                    lastRunTime = DateTime.Now;
                }
                catch (Exception ex)
                {
                    reportError("Unable to read the game log: " + ex.Message);
                }

                //Sleep in short steps so a stop is noticed quickly
                for (int i = 0; i < refreshDelay && running; i += 100)
                {
                    Thread.Sleep(100);
                }
            }

            parserLog.writeEntry(4, "Log Parser Stopped");
            parserLog.closeLogging();
            db.closeConnection(true);
            db.closeConnection(false);
        }

        #region Log Reading

        /// <summary>
        /// Returns the bytes added to the log since logPosition. A log that got shorter is read
        /// again from the beginning.
        /// </summary>
        private byte[] readLog()
        {
            if (ftpLogs)
            {
                //The FTP row is read by position, as frmServer stores it: 1 host, 2 path, 3 username, 4 password
                DataRow ftp = db.getFTPInfo(serverID.ToString());
                string host = ftp[1].ToString();
                string path = ftp[2].ToString();
                using (FtpClient client = new FtpClient())
                {
                    client.Credentials = new NetworkCredential(ftp[3].ToString(), ftp[4].ToString());
                    //"host:2121" gives Host "host" and Port 2121
                    client.Host = host.Split(':')[0];
                    if (host.Contains(":"))
                    {
                        client.Port = Convert.ToInt32(host.Split(':')[1]);
                    }
                    client.Connect();
                    client.Execute("TYPE I");
                    long size = client.GetFileSize(path);
                    if (size < logPosition)
                    {
                        logPosition = 0;
                    }
                    if (size == logPosition)
                    {
                        return new byte[0];
                    }
                    using (Stream stream = client.OpenRead(path, logPosition))
                    {
                        return readAll(stream);
                    }
                }
            }
            else if (localDiscLogs)
            {
                using (FileStream stream = new FileStream(db.getDiscPath(serverID.ToString()), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    if (stream.Length < logPosition)
                    {
                        logPosition = 0;
                    }
                    stream.Seek(logPosition, SeekOrigin.Begin);
                    return readAll(stream);
                }
            }
            else
            {
                //A URL gives the whole log each time; only the part after logPosition is new
                using (MyClient client = new MyClient())
                {
                    byte[] whole = client.DownloadData(db.getLogURL(serverID));
                    if (whole.Length < logPosition)
                    {
                        logPosition = 0;
                    }
                    byte[] data = new byte[whole.Length - logPosition];
                    Array.Copy(whole, logPosition, data, 0, data.Length);
                    return data;
                }
            }
        }

        private byte[] readAll(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        #endregion Log Reading

        #region Line Processing

        /// <summary>
        /// One log line, such as "  0:03 J;guid;slot;name". The time before the first space is
        /// dropped. A line that fails is logged and skipped, so the lines after it still count.
        /// </summary>
        private void processLine(string line)
        {
            line = line.Trim();
            if (line.IndexOf(' ') < 0)
            {
                return;
            }
            string[] f = line.Substring(line.IndexOf(' ') + 1).Split(';');
            try
            {
                switch (f[0].Split(':')[0])
                {
                    case "J":
                        playerJoined(f[1], f[2], f[3]);
                        break;
                    case "Q":
                        db.updateLeaveTime(f[1]);
                        break;
                    case "K":
                        playerKilled(f);
                        break;
                    case "say":
                    case "sayteam":
                        //Chat text may itself hold ';'
                        handleChat(f[1], f[2], f[3], string.Join(";", f, 4, f.Length - 4));
                        break;
                    case "InitGame":
                        matchChanged(true);
                        break;
                    case "ShutdownGame":
                        matchChanged(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                reportError("Unable to process log line \"" + line + "\": " + ex.Message);
            }
        }

        //Logged, and kept with its time for the GUI's "More Info"
        private void reportError(string text)
        {
            parserLog.writeEntry(2, text);
            logParserError = DateTime.Now.ToString() + ": " + text;
        }

        private void playerJoined(string guid, string slot, string name)
        {
            string server = serverID.ToString();
            parserLog.writeEntry(5, "Player joined: " + name + " (" + guid + ")");

            //Global player and alias history
            if (db.isUserInGlobalDB(guid))
            {
                db.updateUser(name, guid, DateTime.Now.ToString());
            }
            else
            {
                db.addUserToGlobalDB(name, guid);
            }

            //Server player
            bool newPlayer = !db.isUserInDB(guid);
            if (newPlayer)
            {
                db.addUserToServer(guid);
            }
            db.insertPlayerLogRecord(guid);

            //Banned here, or banned everywhere through the global ban flag
            DataRow player = db.getPlayer(guid);
            if (db.userIsBanned(guid) || (player != null && player.ItemArray[3].ToString() == "1"))
            {
                cmd.kickUser(slot, db.getBannedReason(guid), server, true, name);
                return;
            }

            if (db.isNameLanguageFilterEnabled() && hasFilteredWord(name))
            {
                enforce(guid, slot, name, 99, "Language");
            }

            //%N is the server's name, as in "Welcome to %N"
            string welcome = db.getServerOption(newPlayer ? "welcome_message" : "welcome_back_message").Replace("%N", db.getServerName(server));
            switch (db.getCommandOutput("welcome"))
            {
                case 1: //PM
                    cmd.pmUser(slot, welcome, server);
                    break;
                case 2: //SAY
                    cmd.sayRCON(server, welcome);
                    break;
            }

            if (db.getServerOption("show_rank_message") == "1")
            {
                cmd.getRankInfo(slot, serverID, guid);
            }
            if (db.getServerOption("show_playtime_message") == "1")
            {
                cmd.getPlayTime(slot, serverID, guid);
            }
            if (db.getServerOption("show_playcount_message") == "1")
            {
                cmd.getPlayCount(slot, serverID, guid);
            }
        }

        /// <summary>
        /// f: K;vguid;vslot;vteam;vname;aguid;aslot;ateam;aname;weapon;damage;mod;hitloc. A death by
        /// the world (no attacker GUID) or by the victim himself counts only as a death.
        /// </summary>
        private void playerKilled(string[] f)
        {
            string attacker = f[5];
            string weapon = f[9];
            bool byPlayer = attacker != "" && attacker != f[1];

            //updateKills reads the stored value, so each kill is committed before the next
            db.updateDeaths(f[1]);
            if (byPlayer)
            {
                db.updateKills(attacker);
            }
            db.commitCommitQueries();
            db.updateKDR(f[1]);
            if (byPlayer)
            {
                db.updateKDR(attacker);
            }
            db.commitCommitQueries();

            if (!byPlayer)
            {
                return;
            }

            //Weapon stats
            string weaponName = db.getItemDisplayNameFromInGameName(weapon, serverType.ToString());
            if (weaponName != string.Empty)
            {
                Queue weaponQueue = new Queue();
                weaponQueue.Enqueue(weaponName);
                db.executeWeaponStatQueries(weaponQueue, serverID.ToString());
            }

            //Restricted items: the server's item ids, matched by their string_to_look_for
            foreach (string itemID in db.getBannedItems().Split(','))
            {
                string lookFor = db.getStringFromID(itemID.Trim());
                if (lookFor != "0" && weapon.Contains(lookFor))
                {
                    enforce(attacker, f[6], f[8], Convert.ToInt32(itemID.Trim()), db.getItemName(Convert.ToInt32(itemID.Trim())));
                    break;
                }
            }
        }

        /// <summary>
        /// Every say and sayteam line. It is stored in the chat log and then checked against the
        /// language filter. A line starting with "!" is an in-game command, handed to the
        /// command processor.
        /// </summary>
        private void handleChat(string guid, string slot, string name, string text)
        {
            db.addChatLogEntry(text, guid, name);
            db.commitCommitQueries();

            if (text.StartsWith("!"))
            {
                commands.processCommand(guid, slot, name, text);
                return;
            }

            if (db.isLanguageFilterEnabled() && hasFilteredWord(text))
            {
                enforce(guid, slot, name, 99, "Language");
            }
        }

        /// <summary>
        /// Start (InitGame) or end (ShutdownGame) of a match. Open player log rows are closed and
        /// warns expire when warning_expiration is "Match". When a match starts with the custom
        /// rotation on, the rotation moves to its next entry and sends it as frmMain does.
        /// </summary>
        private void matchChanged(bool starting)
        {
            string server = serverID.ToString();
            parserLog.writeEntry(4, starting ? "Match started" : "Match ended");

            db.updateLogTimestamps();
            if (db.getServerOption("warning_expiration") == "Match")
            {
                db.resetWarns();
            }

            if (!starting || db.getServerOption("auto_playlist_enabled") != "1")
            {
                return;
            }

            //The next entry, or the first one again after the last
            int index = 1;
            try
            {
                index = Convert.ToInt32(db.getServerOption("auto_playlist_current_index")) + 1;
            }
            catch (Exception)
            {
            }
            string row = db.getCustomPlaylistEntry(index.ToString());
            if (row == string.Empty)
            {
                index = 1;
                row = db.getCustomPlaylistEntry(index.ToString());
            }
            StringBuilder maps = new StringBuilder(db.getAllMapExclusionList("0,1,2,3"));
            if (maps.Length > 0 && row.Length > 0)
            {
                db.updateServerOption("auto_playlist_current_index", index.ToString());
                maps.Replace(row.Split(',')[0], string.Empty);
                maps.Replace("mp_", " mp_");
                cmd.activateMapPack(server, "2");
                cmd.activateMapPack(server, "3");
                cmd.activateMapPack(server, "4");
                cmd.setPlayList(server, row.Split(',')[1]);
                cmd.setMapExclusionList(server, maps.ToString().Trim());
                cmd.enablePlaylist(server);

                if (db.getServerOption("announce_next_map") == "1" && db.getCommandOutput("nextmap") != 3)
                {
                    cmd.sayRCON(server, "^5Next Map: ^1" + db.getMapDisplayName(row.Split(',')[0]));
                }
            }
        }

        #endregion Line Processing

        #region Enforcement

        private bool hasFilteredWord(string text)
        {
            foreach (string word in db.getLanguageFilterWords())
            {
                if (word.Trim() != string.Empty && text.ToLower().Contains(word.Trim().ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Warn, then kick, then the max kick action. Warns are stored under the item id (99 is
        /// the language filter, shown as "Language"). Once warning_count warns are active, each
        /// further offence is a kick; the kick that reaches kick_count becomes max_kick_action.
        /// </summary>
        private void enforce(string guid, string slot, string name, int itemID, string itemName)
        {
            string server = serverID.ToString();

            if (db.getWarnCount(guid, itemID.ToString()) < Convert.ToInt32(db.getServerOption("warning_count")))
            {
                parserLog.writeEntry(4, "Warning " + name + " for " + itemName);
                db.addWarnToDB(guid, itemID.ToString());
                if (itemID == 99)
                {
                    cmd.warnUser(slot, itemName, serverID, "0", name);
                }
                else
                {
                    cmd.warnUserForItem(name + "^5 used ^1" + itemName, server);
                }
                return;
            }

            string reason = "Restricted: " + itemName;
            if (db.isMaxKickCount(guid, itemID.ToString()))
            {
                parserLog.writeEntry(4, "Max kicks reached by " + name + ": " + db.getServerOption("max_kick_action"));
                switch (db.getServerOption("max_kick_action"))
                {
                    case "ban": //Melsalio's ban list
                        db.banUser(guid, reason);
                        cmd.kickUser(slot, reason, server, true, name);
                        break;
                    case "tempban":
                        cmd.tempbanUser(slot, reason, serverID);
                        break;
                    case "gsban": //The game server's own ban
                        cmd.banUser(slot, reason, server);
                        break;
                }
                db.removeAutoKickEntries(guid);
            }
            else
            {
                parserLog.writeEntry(4, "Kicking " + name + " for " + itemName);
                cmd.kickUser(slot, reason, server, true, name);
                //UTC unix seconds, as the kick window is counted in UTC
                db.addKickToLog(guid, itemID, ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            }
        }

        #endregion Enforcement
    }
}
