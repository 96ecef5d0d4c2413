// A plain stand-in for a Call of Duty dedicated server, for running and testing Melsalio.
//
// Usage: mono GameServer.exe --port N --password P --engine 1..5 [--log games_mp.log]
// It answers RCON over UDP on 127.0.0.1:port, framed as Melsalio's consoleCommand/status/serverinfo
// send it for that engine type, and writes a games_mp.log style game log. Players are driven by
// lines on standard input (join, quit, say, sayteam, kill, damage, ping, map, end).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    class Player
    {
        public int Slot, Score, Ping = 50;
        public string Guid, Name;
        public string Address => "127.0.1." + (Slot + 1) + ":28960";
    }

    static class Program
    {
        const int MaxDatagram = 1200;
        static readonly object gate = new object();
        static int port = 28960, engine = 1;
        static string password = "";
        static StreamWriter log;
        static readonly Stopwatch mapClock = new Stopwatch();
        static bool gameRunning;
        static readonly SortedDictionary<int, Player> players = new SortedDictionary<int, Player>();
        static readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly List<string> settingOrder = new List<string>();
        static readonly Dictionary<string, DateTime> bans = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        static readonly string[] rotation = { "mp_array", "mp_cracked", "mp_crisis", "mp_firingrange", "mp_duga", "mp_hanoi",
            "mp_cairo", "mp_havoc", "mp_cosmodrome", "mp_nuked", "mp_radiation", "mp_mountain", "mp_villa", "mp_russianbase" };

        static int Main(string[] args)
        {
            string logPath = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string next = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException("missing value for " + args[i]);
                    switch (args[i])
                    {
                        case "--port": port = int.Parse(next); i++; break;
                        case "--password": password = next; i++; break;
                        case "--engine": engine = int.Parse(next); i++; break;
                        case "--log": logPath = next; i++; break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
                if (engine < 1 || engine > 5) throw new ArgumentException("--engine must be 1..5");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: GameServer.exe --port N --password P --engine 1..5 [--log <file>]");
                return 2;
            }

            if (logPath != null)
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(logPath));
                Directory.CreateDirectory(dir);
                var fs = new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                log = new StreamWriter(fs, new UTF8Encoding(false));
            }
            foreach (var kv in new[] { "sv_hostname=Test Server", "sv_maxclients=18", "mapname=mp_array", "g_gametype=tdm",
                                       "playlist=1", "sv_ranked=1", "sv_voice=1" })
                Set(kv.Substring(0, kv.IndexOf('=')), kv.Substring(kv.IndexOf('=') + 1));

            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            lock (gate) StartGame(false);
            Out("LISTENING 127.0.0.1:" + port + " engine " + engine);
            new Thread(ReadStdin) { IsBackground = true }.Start();

            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try { data = udp.Receive(ref from); }
                catch (SocketException) { continue; }
                string reply;
                try { reply = HandlePacket(data); }
                catch (Exception ex) { reply = "Error: " + ex.Message + "\n"; }
                if (reply == null) continue;
                byte[] text = Encoding.ASCII.GetBytes("print\n" + Fit(reply, MaxDatagram - 10));
                byte[] packet = new byte[4 + text.Length];
                for (int i = 0; i < 4; i++) packet[i] = 0xFF;
                Buffer.BlockCopy(text, 0, packet, 4, text.Length);
                try { udp.Send(packet, packet.Length, from); } catch (SocketException) { }
            }
        }

        static void Out(string line) { Console.Out.WriteLine(line); Console.Out.Flush(); }

        static void Log(string line)
        {
            var t = mapClock.Elapsed;
            string stamped = string.Format("{0,3}:{1:00} {2}", (int)t.TotalMinutes, t.Seconds, line);
            Out("LOG: " + stamped);
            if (log == null) return;
            log.WriteLine(stamped);
            log.Flush();
        }

        static void Set(string key, string value)
        {
            if (!settings.ContainsKey(key)) settingOrder.Add(key);
            settings[key] = value;
        }

        static string Fit(string text, int max)
        {
            // Keeps whole lines: the reply must stay one datagram of at most 1200 bytes.
            if (text.Length <= max) return text;
            int cut = text.LastIndexOf('\n', max - 1);
            return cut > 0 ? text.Substring(0, cut + 1) : text.Substring(0, max);
        }

        // ---- RCON ----

        static string HandlePacket(byte[] d)
        {
            if (d.Length < 5 || d[0] != 0xFF || d[1] != 0xFF || d[2] != 0xFF || d[3] != 0xFF) return Ignore(d);
            int start;
            bool rconWord = engine != 1;
            if (engine == 1) { if (d[4] != 0) return Ignore(d); start = 5; }
            else if (engine == 3) start = 4;
            else { if (d[4] != 2) return Ignore(d); start = 5; }
            string text = Encoding.ASCII.GetString(d, start, d.Length - start).TrimEnd('\0', '\n', '\r', ' ');
            if (rconWord)
            {
                if (!text.StartsWith("rcon ", StringComparison.Ordinal)) return Ignore(d);
                text = text.Substring(5);
            }
            int sp = text.IndexOf(' ');
            string pass = sp < 0 ? text : text.Substring(0, sp);
            string cmd = sp < 0 ? "" : text.Substring(sp + 1).Trim();
            if (pass != password)
            {
                Out("RCON (bad password): " + cmd);
                return "Invalid password.\n";
            }
            lastIgnored = null;
            Out("RCON: " + cmd);
            lock (gate) return Rcon(cmd);
        }

        static string lastIgnored;

        static string Ignore(byte[] d)
        {
            // The client resends every 200 ms for ~12 s: print a run of identical packets once.
            string msg = "IGNORED: packet not framed for engine " + engine + ": " + BitConverter.ToString(d, 0, Math.Min(d.Length, 8));
            if (msg != lastIgnored) Out(msg);
            lastIgnored = msg;
            return null;
        }

        static string Word(string s, out string rest)
        {
            s = s.Trim();
            int sp = s.IndexOf(' ');
            rest = sp < 0 ? "" : s.Substring(sp + 1).Trim();
            return sp < 0 ? s : s.Substring(0, sp);
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

        static Player FindSlot(string token)
        {
            return int.TryParse(token, out int slot) && players.TryGetValue(slot, out Player p) ? p : null;
        }

        static string Rcon(string cmd)
        {
            string verb = Word(cmd, out string rest);
            switch (verb.ToLowerInvariant())
            {
                case "": return "";
                case "status": return StatusTable(false);
                case "teamstatus": return StatusTable(true);
                case "serverinfo":
                    var sb = new StringBuilder("Server info settings:\n");
                    foreach (string key in settingOrder) sb.Append(key.PadRight(20)).Append(settings[key]).Append('\n');
                    return sb.ToString();
                // Gives an empty reply and shows the text to no one, while a real server prints it
                // to every player.
                case "say": return "";
                case "tell":
                    // Only the slot is checked, and the message goes nowhere, while a real server
                    // shows it to that player.
                    return FindSlot(Word(rest, out _)) == null ? "Bad client slot: " + Word(rest, out _) + "\n" : "";
                case "clientkick":
                case "tempbanclient":
                case "banclient":
                    {
                        string slot = Word(rest, out _);
                        Player p = FindSlot(slot);
                        if (p == null) return "Bad client slot: " + slot + "\n";
                        if (verb != "clientkick") bans[p.Guid] = verb == "banclient" ? DateTime.MaxValue : DateTime.Now.AddMinutes(5);
                        Drop(p);
                        return p.Name + "^7 was " + (verb == "clientkick" ? "kicked" : "banned") + "\n";
                    }
                case "map":
                    if (rest == "") return "map <mapname>\n";
                    NewMap(Unquote(rest), null);
                    return "";
                case "map_rotate":
                    int at = Array.IndexOf(rotation, settings["mapname"]);
                    NewMap(rotation[(at + 1) % rotation.Length], null);
                    return "";
                case "fast_restart":
                case "map_restart":
                    StartGame(true);
                    return "";
                case "ui_gamemode":
                    Set("g_gametype", Unquote(rest));
                    return "";
                case "setadmindvar":
                    {
                        string dvar = Word(rest, out string value);
                        if (dvar == "") return "setadmindvar <dvar> <value>\n";
                        Set(dvar, Unquote(value));
                        return "";
                    }
                default:
                    if (settings.ContainsKey(verb))
                    {
                        if (rest == "") return "\"" + verb + "\" is:\"" + settings[verb] + "^7\"\n";
                        Set(verb, Unquote(rest));
                        return "";
                    }
                    return "Unknown command \"" + verb + "\"\n";
            }
        }

        static string StatusTable(bool withTeam)
        {
            // The real server's layout: "name^7" then padding, so the parsers can split at "^7 ".
            // engine 1's teamstatus has a team column before lastmsg, so the address is token [2]
            // after "^7 " (token [1] in the plain status table).
            for (int compact = 0; compact < 2; compact++)
            {
                int gw = compact == 1 ? 0 : Math.Max(4, players.Values.Select(p => p.Guid.Length).DefaultIfEmpty(0).Max());
                int nw = compact == 1 ? 0 : 15;
                Func<string, int, string> padL = (s, w) => s.PadLeft(w), padR = (s, w) => s.PadRight(w);
                if (compact == 1) { padL = (s, w) => s; padR = (s, w) => s; }
                var sb = new StringBuilder();
                sb.Append("map: ").Append(settings["mapname"]).Append('\n');
                sb.Append("num score ping ").Append(padR("guid", gw)).Append(' ').Append(padR("name", nw))
                  .Append(withTeam ? " team" : "").Append(" lastmsg ").Append(padR("address", 21)).Append(" qport rate\n");
                sb.Append("--- ----- ---- ").Append(new string('-', Math.Max(gw, 4))).Append(' ').Append(new string('-', Math.Max(nw, 4)))
                  .Append(withTeam ? " ------" : "").Append(" ------- ").Append(new string('-', compact == 1 ? 7 : 21)).Append(" ----- -----\n");
                int shown = 0;
                foreach (Player p in players.Values)
                {
                    string team = Team(p.Slot);
                    // The lastmsg, qport and rate columns are made up: 0, 1000 plus the slot, and
                    // 25000. The address is 127.0.1.x, with x being the slot plus one. A real
                    // server lists each client's own values here.
                    string row = padL(p.Slot.ToString(), 3) + " " + padL(p.Score.ToString(), 5) + " " + padL(p.Ping.ToString(), 4) + " "
                        + padR(p.Guid, gw) + " " + padR(p.Name + "^7", nw + 2) + " "
                        + (withTeam ? padR(team == "" ? "none" : team, 6) + " " : "")
                        + padL("0", 7) + " " + padR(p.Address, 21) + " " + padL((1000 + p.Slot).ToString(), 5) + " " + padL("25000", 5) + "\n";
                    if (sb.Length + row.Length > MaxDatagram - 10)
                    {
                        if (compact == 0) break;
                        Out("WARNING: status reply cut to " + shown + " of " + players.Count + " players (1200-byte limit)");
                        return sb.ToString();
                    }
                    sb.Append(row);
                    shown++;
                }
                if (shown == players.Count) return sb.ToString();
            }
            return "";
        }

        // ---- game state and log ----

        static string Team(int slot)
        {
            string gt = settings["g_gametype"];
            return gt == "dm" || gt == "ffa" || gt == "oic" || gt == "gun" || gt == "shrp" || gt == "hlnd" ? "" : slot % 2 == 0 ? "allies" : "axis";
        }

        static void StartGame(bool rejoin)
        {
            mapClock.Restart();
            gameRunning = true;
            Log("InitGame: \\g_gametype\\" + settings["g_gametype"] + "\\mapname\\" + settings["mapname"] + "\\sv_hostname\\" + settings["sv_hostname"]);
            foreach (Player p in players.Values)
            {
                p.Score = 0;
                if (rejoin) Log("J;" + p.Guid + ";" + p.Slot + ";" + p.Name);
            }
        }

        static void NewMap(string map, string gametype)
        {
            if (gameRunning) Log("ShutdownGame:");
            Set("mapname", map);
            if (!string.IsNullOrEmpty(gametype)) Set("g_gametype", gametype);
            StartGame(true);
        }

        static void Drop(Player p)
        {
            players.Remove(p.Slot);
            Log("Q;" + p.Guid + ";" + p.Slot + ";" + p.Name);
        }

        static string Who(Player p) => p.Guid + ";" + p.Slot + ";" + Team(p.Slot) + ";" + p.Name;

        static void Hit(string kind, Player attacker, Player victim, string weapon, int damage)
        {
            string w = weapon.ToLowerInvariant();
            string mod = attacker == null ? "MOD_FALLING"
                : w.Contains("knife") ? "MOD_MELEE"
                : w.Contains("grenade") ? "MOD_GRENADE_SPLASH"
                : w.Contains("rpg") || w.Contains("law") || w.Contains("launcher") ? "MOD_PROJECTILE_SPLASH"
                : "MOD_RIFLE_BULLET";
            string hitloc = mod == "MOD_RIFLE_BULLET" ? "torso_upper" : "none";
            string a = attacker == null ? ";-1;world;" : Who(attacker);
            Log(kind + ";" + Who(victim) + ";" + a + ";" + weapon + ";" + damage + ";" + mod + ";" + hitloc);
        }

        static void ReadStdin()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Trim() == "") continue;
                try { lock (gate) Out(Stdin(line)); }
                catch (Exception ex) { Out("ERROR: " + ex.Message); }
            }
            Out("STDIN closed; still serving RCON until killed");
        }

        static string Stdin(string line)
        {
            string verb = Word(line, out string rest);
            string[] a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Player p, v;
            switch (verb)
            {
                case "join":
                    {
                        string guid = Word(rest, out string name);
                        if (guid == "" || name == "") return "ERROR: join <guid> <name>";
                        if (bans.TryGetValue(guid, out DateTime until) && until > DateTime.Now) return "REJECTED: " + guid + " is banned";
                        if (players.Values.Any(x => x.Guid == guid)) return "ERROR: " + guid + " is already on the server";
                        int max = int.TryParse(settings["sv_maxclients"], out int m) ? m : 18, slot = 0;
                        while (players.ContainsKey(slot)) slot++;
                        if (slot >= max) return "REJECTED: server is full";
                        p = new Player { Slot = slot, Guid = guid, Name = name };
                        players[slot] = p;
                        Log("J;" + guid + ";" + slot + ";" + name);
                        return "JOINED: " + slot + " " + guid + " " + name;
                    }
                case "quit":
                    if ((p = FindSlot(rest)) == null) return "ERROR: no player in slot " + rest;
                    Drop(p);
                    return "QUIT: " + p.Slot;
                case "say":
                case "sayteam":
                    {
                        string text = "", slot = Word(rest, out text);
                        if ((p = FindSlot(slot)) == null) return "ERROR: no player in slot " + slot;
                        Log(verb + ";" + p.Guid + ";" + p.Slot + ";" + p.Name + ";" + text);
                        return "OK";
                    }
                case "kill":
                case "damage":
                    {
                        if (a.Length < (verb == "kill" ? 3 : 4)) return "ERROR: " + verb + " <attackerSlot> <victimSlot> <weapon>" + (verb == "kill" ? "" : " <n>");
                        p = a[0] == "-1" ? null : FindSlot(a[0]);
                        if (p == null && a[0] != "-1") return "ERROR: no player in slot " + a[0];
                        if ((v = FindSlot(a[1])) == null) return "ERROR: no player in slot " + a[1];
                        int damage = verb == "kill" ? 100 : int.Parse(a[3]);
                        Hit(verb == "kill" ? "K" : "D", p, v, a[2], damage);
                        if (verb == "kill" && p != null && p != v) p.Score++;
                        return "OK";
                    }
                case "ping":
                    if (a.Length < 2 || (p = FindSlot(a[0])) == null) return "ERROR: ping <slot> <ms>";
                    // Ping is whatever standard input sets, 50 from the Player field at join,
                    // while a real server measures it.
                    p.Ping = int.Parse(a[1]);
                    return "OK";
                case "map":
                    if (a.Length < 1) return "ERROR: map <mapname> [gametype]";
                    NewMap(a[0], a.Length > 1 ? a[1] : null);
                    return "OK";
                case "end":
                    if (gameRunning) Log("ShutdownGame:");
                    gameRunning = false;
                    return "OK";
                default:
                    return "ERROR: unknown command " + verb;
            }
        }
    }
}
