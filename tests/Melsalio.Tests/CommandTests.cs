/*
 * Runs the chat command path end to end against a real GameServerProcess. Setup builds a global
 * database with one server reading a local log, starts that server process writing the log, and
 * runs the command manager, status monitor and log parser on their own threads. Each test types
 * chat lines with Say, waits for the RCON replies with WaitFor, counts them with Lines, and checks
 * the database tables. Dispose clears each worker's running flag, joins its thread, then removes
 * the processes, connections and files.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Melsalio.Tests
{
    // In-game commands (issue 6): players type "!command" through the game server stand-in, which
    // writes the chat line into its log; the logParser reads it, its commandProcessor queues the
    // answer, and a commandManager sends it back. A status worker keeps "<id>.players" up to date.
    public class CommandTests : IDisposable
    {
        /// <summary>
        /// The same port goes to the server process, the command manager and the status monitor, so
        /// all three talk to one server.
        /// </summary>
        const int Port = 28991;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random log folder.
        /// </summary>
        readonly string gameDir = Path.Combine(Path.GetTempPath(), "cmdlog-" + Path.GetRandomFileName());
        DatabaseAccess db;
        GameServerProcess server;
        logParser parser;
        commandManager commands;
        status monitor;
        Process web;
        Thread parserThread, commandThread, statusThread;

        // Server 1 (Black Ops) with a local log, and the players joined in slot order 0, 1, ...;
        // each player's GUID is "guid" + name.
        void Setup(params string[] names)
        {
            // The log folder must exist before the server process writes into it; the alias test
            // creates it earlier too, and a second create does nothing.
            Directory.CreateDirectory(gameDir);
            db = TestData.NewGlobal();
            // The id returned here is the serverID given to all three workers.
            int id = TestData.AddServer(db, "Test Server", Port, "1", "Disc");
            // This path must match the one given to GameServerProcess, or the parser reads a log
            // that never grows.
            db.insertServerDiscInfo(id.ToString(), Path.Combine(gameDir, "games_mp.log"));
            // Rule number 1 is the text expected in every "!rules" answer, as "^2[^11^2]^5No
            // camping".
            db.addRule("No camping");
            server = new GameServerProcess(Port, 1, Path.Combine(gameDir, "games_mp.log"));
            commands = new commandManager { serverIP = "127.0.0.1", rconPort = Port, serverID = id, engineType = 1, refreshDelay = 400, rconPass = "secret" };
            commandThread = TestData.StartThread(commands.Run, "Test Server Command Manager");
            monitor = new status { ipaddress = "127.0.0.1", port = Port, serverID = id, engineType = 1, refreshDelay = 200, rconPassword = "secret" };
            statusThread = TestData.StartThread(monitor.RunMonitor, "Test Server Status Watcher");
            parser = new logParser { serverID = id, serverType = 1, localDiscLogs = true };
            parserThread = TestData.StartThread(parser.runNow, "Test Server Log Parser");
            TestData.Turns(parser, 1);
            // Players join in argument order, so Setup("Chief", "Alice") puts guidChief in slot 0
            // and guidAlice in slot 1.
            foreach (string name in names) server.Send("join guid" + name + " " + name);
            // The last name joined is awaited in "1.players", so that file has caught up with all
            // the joins. A timeout here does not fail; the asserts that follow do.
            Until(() => TestData.Value(db, "select count(*) from players where guid like 'guid%'") == names.Length.ToString() && File.Exists(Path.Combine(TestData.Folder, "1.players"))
                && File.ReadAllText(Path.Combine(TestData.Folder, "1.players")).Contains(names[names.Length - 1]));
        }

        /// <summary>
        /// Each line becomes "say &lt;slot&gt; &lt;text&gt;", so the slot picks which player
        /// speaks.
        /// </summary>
        void Say(int slot, params string[] lines)
        {
            foreach (string line in lines) server.Send("say " + slot + " " + line);
        }

        /// <summary>
        /// Polls every 100 ms and gives up silently after 300 tries, about 30 seconds; it never
        /// throws.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++) Thread.Sleep(100);
        }

        /// <summary>
        /// The flags are cleared before the joins, so each loop can end within its bounded wait.
        /// The folder is deleted only after the server process that writes the log is disposed.
        /// </summary>
        public void Dispose()
        {
            parser.running = false;
            commands.running = false;
            monitor.running = false;
            parserThread.Join(10000);
            commandThread.Join(10000);
            statusThread.Join(15000);
            server.Dispose();
            // Only the alias test starts the web process.
            if (web != null)
            {
                web.Kill();
                web.WaitForExit();
            }
            db.serverCon.Close();
            db.closeConnection(true);
            TestData.Clean();
            Directory.Delete(gameDir, true);
        }

        [Fact]
        public void AUsersInfoCommandsAnswerAsTheirOutputSettingSays()
        {
            Setup("Alice");
            Say(0, "!rules", "!rank", "!stats", "!cmdlist", "!playtime");
            // Only the !playtime answer is awaited, so the Single checks below expect every other
            // answer to have come by then.
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7You have played here a total time of: ", 1, 30));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7^2[^11^2]^5No camping"));
            Assert.Single(server.Lines("RCON: say \"^3Alice ^7is ranked ^31^5/^31^7 with ^30 ^7kills\""));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7Alice^7Kills:^1 0"));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7^1!^5rules^3, ^1!^5self"));

            // With output setting 2, "!rules" answers through a public say instead of a private
            // tell.
            db.updateCommandOutput("rules", 2);
            Say(0, "!rules");
            Assert.True(server.WaitFor("RCON: say \"^2[^11^2]^5No camping\"", 1, 30));
        }

        [Fact]
        public void KickNeedsTheRightAUniquePlayerAndAReason()
        {
            Setup("Chief", "Alice", "Bob", "Bobby");
            // Chief gets role 1. Bob, in slot 2, keeps the default role, so his "!kick 1" must not
            // kick; the single clientkick is Chief's.
            db.updateUserRoleByGuid("guidChief", "1", "1");
            Say(2, "!kick 1 spam");
            Say(0, "!kick Ali spam");
            // The kick reason is sent with a trailing space.
            Assert.True(server.WaitFor("RCON: clientkick 1 \"spam \"", 1, 30));
            TestData.Turns(parser);
            Assert.Single(server.Lines("RCON: clientkick"));

            // "Bo" matches Bob and Bobby. The server lists them numbered by slot, 2 and 3, and the
            // reply "!2" answers that question and kicks slot 2. The questions_asked row records
            // "kick 2,3 spam 2".
            Say(0, "!kick Bo spam", "!2");
            Assert.True(server.WaitFor("RCON: clientkick 2 \"spam \"", 1, 30));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7^2[^12^2]^5Bob"));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7^2[^13^2]^5Bobby"));
            Assert.Equal("kick 2,3 spam 2", TestData.Value(db, "select question_type || ' ' || question_options || ' ' || question_reason || ' ' || question_answer from questions_asked"));

            // Without a reason, only the usage text comes back and the kick count stays at 2.
            Say(0, "!kick Bobby");
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7!kick [playerName] [reason]", 1, 30));
            TestData.Turns(parser);
            Assert.Equal(2, server.Lines("RCON: clientkick").Count);
        }

        [Fact]
        public void AdminActionsAreDoneAndRecorded()
        {
            Setup("Chief", "Alice", "Bob", "Carl", "Dave");
            db.updateUserRoleByGuid("guidChief", "1", "1");
            db.updateUserRoleByGuid("guidDave", "2", "1");
            db.addItemToBanList("MP5K", 1);
            db.addWarnToDB("guidCarl", "99");
            // Slots are Chief 0, Alice 1, Bob 2, Carl 3, Dave 4. "!map" is said last and awaited,
            // so the answers to the earlier commands are checked after it.
            Say(0, "!warn Carl spam", "!pm Carl hello there", "!say hello all", "!additem AK47 spam", "!removeitem MP5K spam",
                "!addword darn", "!promote Carl spam", "!demote Dave spam", "!clearwarns Carl spam", "!report Carl he's camping",
                "!tempban Bob spam", "!ban Alice spam", "!map mp_nuked");
            Assert.True(server.WaitFor("RCON: map mp_nuked", 1, 30));
            Assert.Single(server.Lines("RCON: tell 3 ^1PM: ^7^5You have been warned! Offense: spam"));
            Assert.Single(server.Lines("RCON: tell 3 ^1PM: ^7hello there"));
            Assert.Single(server.Lines("RCON: say \"hello all\""));
            Assert.Single(server.Lines("RCON: tempbanclient 2 \"spam\""));
            Assert.Single(server.Lines("RCON: clientkick 1 \"spam \""));
            // MP5K is removed and AK47 added, so the list holds only AK47's id.
            Assert.Equal(db.getItemID("AK47", 1).ToString(), db.getBannedItems());
            Assert.Equal("darn", TestData.Value(db, "select value from language_filter_words"));
            // Promote lowers Carl's role id from the default to 2, and demote raises Dave's from 2
            // to 3. Clearwarns also removes the warn seeded above.
            Assert.Equal("2", TestData.Value(db, "select role_id from players where guid = 'guidCarl'"));
            Assert.Equal("3", TestData.Value(db, "select role_id from players where guid = 'guidDave'"));
            Assert.Equal("0", TestData.Value(db, "select count(*) from active_warns"));
            Assert.Equal("guidCarl guidChief he's camping", TestData.Value(db, "select guid || ' ' || reporter_guid || ' ' || reason_text from reports"));
            Assert.Equal("guidChief spam", TestData.Value(db, "select banned_by_guid || ' ' || reason from banned_users where guid = 'guidAlice'"));

            // Thirteen commands were said, one action_log row each. Only the eight aimed at a
            // player reach player_action_history, in the order they were said.
            Assert.Equal("13", TestData.Value(db, "select count(*) from action_log where guid = 'guidChief'"));
            Assert.Equal("additem AK47 spam", TestData.Value(db, "select command_values from action_log where command_values like 'additem%'"));
            Assert.Equal("warn,pm,promote,demote,clearwarns,report,tempban,ban",
                TestData.Value(db, "select group_concat(action) from (select action from player_action_history where guid_by = 'guidChief' order by rowid)"));
        }

        [Fact]
        public void AnAliasAndCustomCommandsAnswer()
        {
            Directory.CreateDirectory(gameDir);
            File.WriteAllText(Path.Combine(gameDir, "motd.txt"), "Fetched text");
            web = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m http.server 8791 --bind 127.0.0.1 --directory " + gameDir) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            Setup("Alice");
            db.insertAliasCommand("r", Convert.ToInt32(db.getCommandID("rules")));
            // A "|" in static text splits the answer into two private tells.
            db.insertCustomCommand("discord", "Join us|at discord", "static");
            db.insertCustomCommand("motd", "http://127.0.0.1:8791/motd.txt", "url");
            db.addCustomCommandToRole("discord", "User", "1");
            db.addCustomCommandToRole("motd", "User", "1");
            db.updateServerOption("custom_commands_in_cmdlist", "True");
            Say(0, "!r", "!discord", "!cmdlist", "!motd");
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7Fetched text", 1, 30));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7^2[^11^2]^5No camping"));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7Join us"));
            Assert.Single(server.Lines("RCON: tell 0 ^1PM: ^7at discord"));
            // The cmdlist tells are joined so that Contains checks all of them at once.
            string cmdlist = string.Join(" ", server.Lines("RCON: tell 0 ^1PM: ^7^1!^5"));
            Assert.Contains("^1!^5discord", cmdlist);
            Assert.Contains("^1!^5motd", cmdlist);
        }

        [Fact]
        public void ACrossServerAdminKicksOnlyOnHisServers()
        {
            Setup("Chief", "Alice", "Bob");
            db.addCrossServerAdmin("guidChief", "1");
            // A last argument of "1", matching this server's id, lets Chief kick here; "2" at 181
            // does not.
            db.updateCSA("guidChief", db.getCommandID("kick"), "", "0", "1");
            Say(0, "!kick Alice spam");
            Assert.True(server.WaitFor("RCON: clientkick 1 \"spam \"", 1, 30));

            db.updateCSA("guidChief", db.getCommandID("kick"), "", "0", "2");
            Say(0, "!kick Bob spam", "!rules");
            // The !rules answer marks that Bob's kick was processed, and the single clientkick
            // shows it was refused.
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7^2[^11^2]^5No camping", 1, 30));
            TestData.Turns(parser);
            Assert.Single(server.Lines("RCON: clientkick"));
        }
    }
}
