/*
 * Runs a logParser against a games_mp.log written by GameServerProcess, read from a local file,
 * over FTP through pyftpdlib, or over HTTP through python's http.server. A commandManager sends
 * the RCON commands the parser queues to GameServerProcess, whose received lines the tests check
 * along with the rows in the global and server databases. xUnit builds a new instance for each
 * test and calls Dispose after it, so Setup and Dispose bracket every test. Dispose clears the
 * running flags before joining, then stops the helper processes and closes the databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Melsalio.Tests
{
    // logParser (issue 5): the game server stand-in writes the game log, the parser reads it from a
    // local file, over FTP (pyftpdlib) or from a URL (http.server), and a commandManager sends what
    // the parser queued back to the stand-in.
    public class LogParserTests : IDisposable
    {
        /// <summary>
        /// A random folder per instance keeps tests from sharing or reading each other's logs.
        /// </summary>
        readonly string gameDir = Path.Combine(Path.GetTempPath(), "gamelog-" + Path.GetRandomFileName());
        readonly List<Process> helpers = new List<Process>();
        DatabaseAccess db;
        GameServerProcess server;
        logParser parser;
        commandManager commands;
        Thread parserThread, commandThread;

        /// <summary>
        /// GameServerProcess always writes this file, even when Setup points the parser at a
        /// different logName.
        /// </summary>
        string GameLog { get { return Path.Combine(gameDir, "games_mp.log"); } }

        // A new global and server database, the log source, the stand-in with a commandManager (or
        // an empty log written by hand) and a parser that has done its first turn.
        void Setup(string method, bool standIn = true, string logName = "games_mp.log", string ftpPassword = "p")
        {
            Directory.CreateDirectory(gameDir);
            db = TestData.NewGlobal();
            int id = TestData.AddServer(db, "Test Server", 28981, "1", method);
            if (method == "Disc") db.insertServerDiscInfo(id.ToString(), Path.Combine(gameDir, logName));
            // The FTP server is started with password "p", so passing any other ftpPassword makes
            // the parser's login fail.
            if (method == "FTP") db.insertServerFTPInfo(id.ToString(), "127.0.0.1:2121", logName, "u", ftpPassword);
            if (method == "FTP") Helper("-m pyftpdlib -i 127.0.0.1 -p 2121 -u u -P p -d " + gameDir, 2121);
            // For LogURL the log is fetched from the HTTP helper serving gameDir, so the file
            // GameServerProcess writes is what the parser downloads.
            if (method == "LogURL") db.updateServer("Test Server", "127.0.0.1", "28981", "http://127.0.0.1:8765/" + logName, "secret", "", id.ToString());
            if (method == "LogURL") Helper("-m http.server 8765 --bind 127.0.0.1 --directory " + gameDir, 8765);
            if (standIn)
            {
                server = new GameServerProcess(28981, 1, GameLog);
                commands = new commandManager { serverIP = "127.0.0.1", rconPort = 28981, serverID = id, engineType = 1, refreshDelay = 400, rconPass = "secret" };
                commandThread = TestData.StartThread(commands.Run, "Test Server Command Manager");
            }
            else
            {
                // Without GameServerProcess, the log must exist before the parser starts; tests
                // then append raw log lines themselves.
                File.WriteAllText(GameLog, "");
            }
            // LogURL is the case where neither flag is set.
            parser = new logParser { serverID = id, serverType = 1, ftpLogs = method == "FTP", localDiscLogs = method == "Disc" };
            parserThread = TestData.StartThread(parser.runNow, "Test Server Log Parser");
            TestData.Turns(parser, 1);
        }

        void Helper(string args, int port)
        {
            var p = Process.Start(new ProcessStartInfo("/usr/bin/python3", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            helpers.Add(p);
            // Draining both streams keeps the helper from blocking once a pipe buffer fills.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // Polls for up to 100 × 100 ms, about 10 s, until the port accepts a connection; if it
            // never does, the method returns anyway and the test fails later.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        void Game(params string[] lines)
        {
            foreach (string line in lines) server.Send(line);
        }

        public void Dispose()
        {
            // Both flags are cleared before either join so each loop can finish its turn; each
            // join waits at most 10 s.
            if (parser != null) parser.running = false;
            if (commands != null) commands.running = false;
            if (parser != null) parserThread.Join(10000);
            if (commands != null) commandThread.Join(10000);
            if (server != null) server.Dispose();
            foreach (Process p in helpers)
            {
                p.Kill();
                p.WaitForExit();
            }
            if (db != null)
            {
                // The server connection is closed separately before the global connection.
                db.serverCon.Close();
                db.closeConnection(true);
            }
            TestData.Clean();
            if (Directory.Exists(gameDir)) Directory.Delete(gameDir, true);
        }

        [Theory]
        [InlineData("Disc")]
        [InlineData("FTP")]
        [InlineData("LogURL")]
        public void ReadsTheSameGameThreeWaysEachLineOnce(string method)
        {
            Setup(method);
            Game("join aaaa1111 Alpha", "join bbbb2222 Bravo", "kill 0 1 mp5k_mp");
            // Reading again after more lines must not count earlier lines twice: kills stays 1,
            // one chat row, and g_logSync is sent only once.
            TestData.Turns(parser);
            Game("say 1 nice shot");
            TestData.Turns(parser);
            Assert.Equal("1", TestData.Value(db, "select kills from players where guid = 'aaaa1111'"));
            Assert.Equal("1", TestData.Value(db, "select count(*) from chat_log"));
            Assert.Single(server.Lines("RCON: setadmindvar g_logSync 1"));
        }

        [Fact]
        public void RecordsJoinKillsChatAndQuit()
        {
            Setup("Disc");
            Game("join aaaa1111 Alpha", "join bbbb2222 Bravo", "kill 0 1 mp5k_mp", "kill 0 1 mp5k_mp", "say 0 hello there", "quit 0");
            TestData.Turns(parser);
            Assert.Equal("Alpha", TestData.Value(db, "select username from players where guid = 'aaaa1111'", true));
            Assert.Equal("Bravo", TestData.Value(db, "select alias from alias_history where guid = 'bbbb2222'", true));
            // Two kills, no deaths gives kdr 2.00; Bravo's zero kills give kdr as negated deaths,
            // -2.00.
            Assert.Equal("2 0 2.00", TestData.Value(db, "select kills || ' ' || deaths || ' ' || kdr from players where guid = 'aaaa1111'"));
            Assert.Equal("0 2 -2.00", TestData.Value(db, "select kills || ' ' || deaths || ' ' || kdr from players where guid = 'bbbb2222'"));
            Assert.NotEqual("", TestData.Value(db, "select join_time from player_log where guid = 'aaaa1111'"));
            Assert.NotEqual("", TestData.Value(db, "select leave_time from player_log where guid = 'aaaa1111'"));
            // Bravo never quit, so his leave_time stays empty.
            Assert.Equal("", TestData.Value(db, "select leave_time from player_log where guid = 'bbbb2222'"));
            Assert.Equal("2", TestData.Value(db, "select kills from weapon_stats where weapon_name = 'MP5K'"));
            Assert.Equal("hello there", TestData.Value(db, "select chat_text from chat_log where guid = 'aaaa1111'"));
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7Welcome to Test Server. Have fun!"));
        }

        [Fact]
        public void RestrictedItemWarnsTwiceThenKicks()
        {
            Setup("Disc");
            db.addItemToBanList("AK47", 1);
            // Three restricted kills: the first two each warn (two active_warns rows), the third
            // kicks and is logged in auto_kick_log.
            Game("join aaaa1111 Alpha", "join bbbb2222 Bravo", "kill 0 1 ak47_mp", "kill 0 1 ak47_mp", "kill 0 1 ak47_mp");
            TestData.Turns(parser);
            Assert.True(server.WaitFor("RCON: clientkick 0 \"Restricted: AK47 \""));
            Assert.Equal(2, server.Lines("RCON: say \"^5Restricted Item Used!").Count);
            Assert.Equal("2", TestData.Value(db, "select count(*) from active_warns where guid = 'aaaa1111'"));
            Assert.Equal("1", TestData.Value(db, "select count(*) from auto_kick_log where guid = 'aaaa1111'"));
        }

        [Fact]
        public void BannedGuidIsKickedWithTheReason()
        {
            Setup("Disc");
            db.banUser("cccc3333", "Aimbot");
            Game("join cccc3333 Charlie");
            Assert.True(server.WaitFor("RCON: clientkick 0 \"Aimbot \""));
        }

        [Fact]
        public void FilteredWordInChatGivesAWarning()
        {
            Setup("Disc");
            db.updateServerOption("language_filter_enabled", "1");
            db.addLanguageFilterWord("darn");
            // The filter word is stored lowercase yet must match "DARN" in chat.
            Game("join aaaa1111 Alpha", "say 0 oh DARN it");
            Assert.True(server.WaitFor("RCON: tell 0 ^1PM: ^7^5You have been warned! Offense: Language"));
            // The warning is stored with item_name '99', the same value the end-of-match test
            // seeds by hand.
            Assert.Equal("99", TestData.Value(db, "select item_name from active_warns where guid = 'aaaa1111'"));
        }

        [Fact]
        public void ShutdownGameEndsTheWarnsOfTheMatch()
        {
            Setup("Disc");
            db.addWarnToDB("aaaa1111", "99");
            // "end" ends the match: active warns are cleared and joined players get a leave_time.
            Game("join aaaa1111 Alpha", "end");
            TestData.Turns(parser);
            Assert.Equal("0", TestData.Value(db, "select count(*) from active_warns"));
            Assert.NotEqual("", TestData.Value(db, "select leave_time from player_log where guid = 'aaaa1111'"));
        }

        [Theory]
        [InlineData("FTP", "games_mp.log", "wrong", "Authentication failed")]
        [InlineData("Disc", "missing.log", "p", "missing.log")]
        public void AFailingLogSourceIsReportedAndRetriedButNotCountedAsARun(string method, string logName, string ftpPassword, string why)
        {
            // Setup waits up to 10 s for a turn that reads the log; none comes, so the window shows errors.
            Setup(method, true, logName, ftpPassword);
            Assert.Contains(why, parser.logParserError);
            Assert.True(parserThread.IsAlive);
            // lastRunTime is expected not to advance on a failed read, so it is at least the 10 s
            // Setup waited.
            Assert.True((DateTime.Now - parser.lastRunTime).TotalSeconds >= 10);
        }

        [Fact]
        public void ALineStillBeingWrittenIsReadWhenWhole()
        {
            Setup("Disc", false);
            File.AppendAllText(GameLog, "  0:01 J;aaaa1111;0;Alpha\n  0:02 say;aaaa1111;0;Alpha;hel");
            TestData.Turns(parser);
            File.AppendAllText(GameLog, "lo\n");
            TestData.Turns(parser);
            Assert.Equal("hello", TestData.Value(db, "select chat_text from chat_log"));
        }

        [Fact]
        public void ALogThatGotShorterIsReadFromTheStart()
        {
            Setup("Disc", false);
            File.AppendAllText(GameLog, "  0:01 J;aaaa1111;0;Alpha\n  0:02 say;aaaa1111;0;Alpha;first map, a long line\n");
            TestData.Turns(parser);
            // The rewritten log is shorter than what was read, so it must be read again from the
            // start: one earlier chat row plus "new" gives 2.
            File.WriteAllText(GameLog, "  0:01 say;aaaa1111;0;Alpha;new\n");
            TestData.Turns(parser);
            Assert.Equal("2", TestData.Value(db, "select count(*) from chat_log"));
            Assert.Equal("new", TestData.Value(db, "select chat_text from chat_log order by rowid desc"));
        }
    }
}
