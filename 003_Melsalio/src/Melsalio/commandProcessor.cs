using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Melsalio
{
    /// <summary>
    /// Runs the in-game "!command" chat lines of one server: checks the player's permission, finds
    /// the target player, and queues the reply or action through cmdCreator.
    /// </summary>
    public class commandProcessor
    {
        //Public variables set by the logParser
        public DatabaseAccess db;
        public cmdCreator cmd;
        public logger log;
        public int serverID;
        public int serverType;

        /// <summary>
        /// text is the whole chat line, such as "!kick Bob spam". A command the player may not use,
        /// or an unknown one, only writes a log line.
        /// </summary>
        public void processCommand(string guid, string slot, string name, string text)
        {
            string[] words = text.Substring(1).Trim().Split(new char[] { ' ' }, 2);
            string command = words[0].ToLower();
            string args = words.Length > 1 ? words[1].Trim() : string.Empty;

            //"!<slot>" answers this player's open question: 0 id, 2 type (the command), 3 options (slots), 4 reason
            DataTable question = db.getQuestionAwaitingReplyForUser(guid, true);
            if (question.Rows.Count > 0 && Array.IndexOf(question.Rows[0][3].ToString().Split(','), command) >= 0)
            {
                db.updateQuestion(question.Rows[0][0].ToString(), command);
                runCommand(guid, slot, question.Rows[0][2].ToString(), (command + " " + question.Rows[0][4].ToString().Replace("&#39;", "'")).Trim());
                return;
            }

            //Custom commands, allowed by the ids in the role's custom_commands_allowed: 1 name, 2 type (1 url), 3 url, 4 text
            DataRow custom = db.getCustomCommand(command);
            if (custom != null && Array.IndexOf(db.getPlayerCustomCommands(guid).Split(','), custom[0].ToString()) >= 0)
            {
                string answer = custom[2].ToString() == "1" ? fetchURL(custom[3].ToString()) : custom[4].ToString();
                foreach (string line in answer.Split('|'))
                {
                    reply(command, slot, line);
                }
                return;
            }

            //An alias runs the command it stands for
            if (!db.isValidCommand(command) && db.getAliasForCommand(command) != "unkown command")
            {
                command = db.getCommandFromID(db.getAliasForCommand(command));
            }

            string id = db.getCommandID(command);
            bool allowed = Array.IndexOf(db.getPlayerCommands(guid).Split(','), id) >= 0
                || (db.isCrossServerAdmin(guid) && Array.IndexOf(db.getCSACommands(guid).Split(','), id) >= 0 && Array.IndexOf(db.getCSAServers(guid).Split(','), serverID.ToString()) >= 0);
            if (id == " " || !allowed)
            {
                log.writeEntry(4, "Command not run for " + name + " (" + guid + "): " + text);
                return;
            }

            //"update" takes a group before its reason
            int needed = command == "update" ? 3 : 2;
            if (db.isReplyRequired(command) && args.Split(new char[] { ' ' }, needed, StringSplitOptions.RemoveEmptyEntries).Length < needed)
            {
                cmd.pmUser(slot, db.getCommandHelp(command), serverID.ToString(), guid);
                return;
            }

            runCommand(guid, slot, command, args);
        }

        /// <summary>
        /// A permitted command with its arguments. Commands on a player take a slot or part of a
        /// name first; a name that fits several players asks the caller to answer with "!slot".
        /// </summary>
        private void runCommand(string guid, string slot, string command, string args)
        {
            string server = serverID.ToString();
            log.writeEntry(4, "Running command: " + command + " " + args);
            switch (command)
            {
                case "rules": cmd.showRules(slot, serverID, guid); return;
                case "self": cmd.getSelfInfo(slot, serverID, guid); return;
                case "rank": cmd.getRankInfo(slot, serverID, guid); return;
                case "kdrrank": cmd.getKDRRankInfo(slot, serverID, guid); return;
                case "stats": cmd.getStatsInfo(slot, serverID, guid); return;
                case "topkills": cmd.showTopKills(guid, server, slot); return;
                case "topkdr": cmd.showTopKDR(guid, server, slot); return;
                case "closekills": cmd.getCloseKills(guid, server, slot); return;
                case "playtime": cmd.getPlayTime(slot, serverID, guid); return;
                case "playcount": cmd.getPlayCount(slot, serverID, guid); return;
                case "players": cmd.showPlayerList(Convert.ToInt32(slot), serverID, serverID, guid); return;
                case "cmdlist": cmd.showCommandList(slot, serverID, guid, guid); return;
                case "groups": cmd.showGroupList(slot, serverID, guid); return;
                case "servers": cmd.showServerList(slot, serverID, guid); return;
                case "items": cmd.showBannedItems(slot, string.Empty, server, guid); return;
                case "messages": cmd.showMessages(slot, serverID, guid); return;
                case "banlist": cmd.showBannedUsers(slot, args, server, serverID, guid); return;
                case "finditem": cmd.showItems(slot, args, server, serverType, guid); return;
                case "nextmap": reply(command, slot, nextMap()); return;
                case "say": cmd.sayRCON(server, args, guid); break;
                case "map": cmd.setMap(args, guid); break;
                case "gametype": cmd.setGameMode(args, guid); break;
                case "fastrestart": cmd.fastRestart(server, guid); break;
                case "maprotate": cmd.mapRotate(server, guid); break;
                case "playlist": cmd.setPlayList(server, args); break;
                case "additem": db.addItemToBanList(args.Split(' ')[0], serverType); break;
                case "removeitem": db.RemoveItemFromBanList(args.Split(' ')[0]); break;
                case "addword": db.addLanguageFilterWord(args); break;
                case "removeword": db.removeLanguageFilterWord(args); break;
                default:
                    if (!runOnPlayer(guid, slot, command, args))
                    {
                        return;
                    }
                    break;
            }
            db.insertActionLogEntry((command + " " + args).Trim().Replace("'", "''"), guid);
        }

        /// <summary>
        /// The commands on a player. False when nothing was done (no single player found, or an
        /// information command).
        /// </summary>
        private bool runOnPlayer(string guid, string slot, string command, string args)
        {
            string server = serverID.ToString();
            string[] words = args.Split(new char[] { ' ' }, 2);
            string reason = words.Length > 1 ? words[1].Trim() : string.Empty;
            List<string[]> found = findPlayers(words[0]);

            //Without a name these two show the caller himself
            if (words[0] == string.Empty && (command == "aliaslist" || command == "groupcheck"))
            {
                found.Add(new string[] { slot, guid, string.Empty });
            }
            if (found.Count == 0)
            {
                cmd.pmUser(slot, db.getCommandHelp(command), server, guid);
                return false;
            }
            if (found.Count > 1)
            {
                string slots = string.Empty;
                foreach (string[] player in found)
                {
                    cmd.pmUser(slot, "^2[^1" + player[0] + "^2]^5" + player[2], server, guid);
                    slots += (slots == string.Empty ? "" : ",") + player[0];
                }
                cmd.pmUser(slot, "Several players match. Answer with !<slot>", server, guid);
                db.insertQuestion(command, new string[] { slots }, guid, reason);
                return false;
            }

            string targetSlot = found[0][0], targetGUID = found[0][1], targetName = found[0][2];
            if (db.shortCodeExists(reason))
            {
                reason = db.getShortCodeValue(reason);
            }
            switch (command)
            {
                case "aliaslist": cmd.showLastFiveAliases(slot, targetGUID, serverID, guid); return false;
                case "groupcheck": cmd.getGroupForUser(slot, targetGUID, serverID, guid); return false;
                case "guid": cmd.showPlayerGUID(Convert.ToInt32(slot), serverID, serverID, Convert.ToInt32(targetSlot), guid); return false;
                case "report": db.addReport(targetGUID, guid, reason); break;
                case "warn": cmd.warnUser(targetSlot, reason, serverID, guid, targetName); break;
                //Types 1 and 4 send the kick reason, as the GUI's kick does
                case "kick": cmd.kickUser(targetSlot, reason, server, serverType == 1 || serverType == 4, targetName, guid); break;
                case "tempban": cmd.tempbanUser(targetSlot, reason, serverID, guid); break;
                //Melsalio's own ban list, then a kick
                case "ban":
                    db.banUser(targetGUID, reason, 0, guid);
                    cmd.kickUser(targetSlot, reason, server, true, targetName, guid);
                    break;
                //The game server's own ban
                case "gsban": cmd.banUser(targetSlot, reason, server, guid); break;
                case "pm": cmd.pmUser(targetSlot, reason, server, guid); break;
                case "promote": db.promoteUser(targetGUID); break;
                case "demote": db.demoteUser(targetGUID); break;
                case "update":
                    cmd.setGroupForUser(targetGUID, serverID, db.getGroupIDFromGroupName(reason.Split(' ')[0]).ToString(), guid);
                    break;
                case "clearwarns": db.removeWarns(targetGUID); break;
                default: return false;
            }
            db.insertPlayerActionHistory(targetGUID, reason, command, guid);
            return true;
        }

        /// <summary>
        /// The players in the server's status file whose slot is target (a number), or whose name
        /// holds it. Each is { slot, guid, name }.
        /// </summary>
        private List<string[]> findPlayers(string target)
        {
            List<string[]> found = new List<string[]>();
            int number;
            bool bySlot = int.TryParse(target, out number);
            if (target == string.Empty)
            {
                return found;
            }
            foreach (string s in File.ReadAllText(Application.StartupPath + "\\" + serverID.ToString() + ".players").Split('\n'))
            {
                //The lines the status parser skips, as cmdCreator.showPlayerList does
                if (s.Trim() == "" || s.Contains("qport") || s.Contains("lastmsg") || s.Contains("????") || s.Contains("print") || s.Contains("--- ----- ----") || s.Contains("map: ") || s.Contains("democlient^7"))
                {
                    continue;
                }
                //slot score ping guid name^7 ...
                string[] left = s.Trim().Split(new string[] { "^7 " }, 2, StringSplitOptions.None)[0].Split(new char[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
                if (bySlot ? left[0] == target : left[4].ToLower().Contains(target.ToLower()))
                {
                    found.Add(new string[] { left[0], left[3], left[4] });
                }
            }
            return found;
        }

        /// <summary>
        /// A reply by the output setting of the command (1 PM, 2 say, 3 hidden).
        /// </summary>
        private void reply(string command, string slot, string text)
        {
            switch (db.getCommandOutput(command))
            {
                case 1:
                    cmd.pmUser(slot, text, serverID.ToString());
                    break;
                case 2:
                    cmd.sayRCON(serverID.ToString(), text);
                    break;
            }
        }

        /// <summary>
        /// The body of a custom command's URL, fetched as frmMain's checkURL does; empty on failure.
        /// </summary>
        private string fetchURL(string url)
        {
            using (MyClient client = new MyClient())
            {
                try
                {
                    return Encoding.Default.GetString(client.DownloadData(url));
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// The entry of the custom rotation after the current one, as the logParser moves to it
        /// when the next match starts.
        /// </summary>
        private string nextMap()
        {
            if (db.getServerOption("auto_playlist_enabled") != "1")
            {
                return "Default list in use. Next is default!";
            }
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
                row = db.getCustomPlaylistEntry("1");
            }
            return "^5Next Map: ^1" + db.getMapDisplayName(row.Split(',')[0]);
        }
    }
}
