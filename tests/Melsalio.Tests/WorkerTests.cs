/*
 * Runs the background workers (status monitor, server info watcher, command manager and message
 * manager) on their own threads, against a local game server process or a bare UDP socket. It
 * checks the files, queue rows and RCON lines they produce. Each test prepares its databases
 * through TestData, starts a worker, and waits for a visible result. It then clears running and
 * joins the thread with a time limit. cmdCreator only adds rows to the command queue, and the
 * tests expect the command manager to send those rows and empty the queue.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace Melsalio.Tests
{
    public class WorkerTests
    {
        /// <summary>
        /// The thread name sets the log file name, which a test reads back as "logs/One Status
        /// Watcher.log".
        /// </summary>
        static status StartStatus(int port, int engine, int delay, out Thread thread)
        {
            var monitor = new status { ipaddress = "127.0.0.1", port = port, serverID = 1, engineType = engine, refreshDelay = delay, rconPassword = "secret" };
            thread = TestData.StartThread(monitor.RunMonitor, "One Status Watcher");
            return monitor;
        }

        static commandManager StartCommands(int port, int engine, out Thread thread)
        {
            // serverID 1 matches the first server that TestData.AddServer creates on a fresh
            // database.
            var commands = new commandManager { serverIP = "127.0.0.1", rconPort = port, serverID = 1, engineType = engine, refreshDelay = 400, rconPass = "secret" };
            thread = TestData.StartThread(commands.Run, "One Command Manager");
            return commands;
        }

        static void WaitForFile(string file, string text)
        {
            // Polls up to 100 times at 100 ms, about 10 s, and returns without failing. The
            // caller's asserts report a timeout.
            for (int i = 0; i < 100 && !(File.Exists(file) && File.ReadAllText(file).Contains(text)); i++) Thread.Sleep(100);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ThePlayerListOfTheServerIsWrittenAndParsed(int engine)
        {
            var db = TestData.NewGlobal();
            // Engine types 1 and 2 go through the same steps.
            TestData.AddServer(db, "One", 28971, engine.ToString());
            using (var server = new GameServerProcess(28971, engine))
            {
                server.Send("join 0123456789abcdef Alpha");
                server.Send("join fedcba9876543210 Bravo Two");
                Thread thread;
                var monitor = StartStatus(28971, engine, 200, out thread);
                string players = Path.Combine(TestData.Folder, "1.players");
                WaitForFile(players, "Bravo Two");
                // Runs once the players file holds both names. No command manager is running, so
                // the reply stays in the queue for the asserts.
                new cmdCreator { db = db }.showPlayerList(0, 0, 1);
                monitor.running = false;
                Assert.True(thread.Join(15000));
                string reply = db.getCommandQueue().Rows[0][1].ToString();
                // Each entry is a colour-coded slot number followed by the name. Alpha joined
                // first and holds slot 0, Bravo Two slot 1.
                Assert.Contains("^2[^1" + "0" + "^2]^5Alpha", reply);
                Assert.Contains("^2[^1" + "1" + "^2]^5Bravo Two", reply);
                Assert.True(File.ReadAllText(Path.Combine(TestData.Folder, "logs", "One Status Watcher.log")).Contains("Status Parser Stopped"));
            }
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void ServerInfoIsWrittenAndTheConnectionTestNeedsTheRightPassword()
        {
            var db = TestData.NewGlobal();
            using (var server = new GameServerProcess(28972, 2))
            {
                var watcher = new serverinfo { ipaddress = "127.0.0.1", port = 28972, serverID = 1, engineType = 2, refreshDelay = 200, rconPassword = "secret" };
                var thread = TestData.StartThread(watcher.run, "One Server Info Watcher");
                string info = Path.Combine(TestData.Folder, "1.server_info");
                WaitForFile(info, "sv_hostname");
                watcher.running = false;
                Assert.True(thread.Join(15000));

                // Called on the test thread, run returns after a single check. success must be
                // true with the right password, and false with a wrong one or with nothing on the
                // port.
                var probe = new serverinfo { ipaddress = "127.0.0.1", port = 28972, serverID = 99, engineType = 2, rconPassword = "secret" };
                probe.run();
                Assert.True(probe.success);
                var wrong = new serverinfo { ipaddress = "127.0.0.1", port = 28972, serverID = 99, engineType = 2, rconPassword = "wrong" };
                wrong.run();
                Assert.False(wrong.success);
            }
            var closed = new serverinfo { ipaddress = "127.0.0.1", port = 28979, serverID = 99, engineType = 2, rconPassword = "secret" };
            closed.run();
            Assert.False(closed.success);
            // A reply of two datagrams, then one of one datagram: the file holds only the new reply.
            using (var big = new System.Net.Sockets.UdpClient(28977))
            {
                big.Client.ReceiveTimeout = 5000;
                var from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                var watcher = new serverinfo { ipaddress = "127.0.0.1", port = 28977, serverID = 1, engineType = 2, refreshDelay = 200, rconPassword = "secret" };
                var thread = TestData.StartThread(watcher.run, "One Server Info Watcher");
                // Each answer is the four-byte prefix, "print", a newline, then the text.
                System.Action<string> answer = text => { byte[] packet = System.Text.Encoding.ASCII.GetBytes("????print\n" + text + "\n"); big.Send(packet, packet.Length, from); };
                // Receiving the watcher's first request gives its address. The reply to it exceeds
                // 1300 bytes, so it is split over two datagrams.
                big.Receive(ref from);
                answer("sv_hostname Big\ng_pad " + new string('x', 1300));
                answer("  g_second 1");
                // The next request gets a one-datagram reply. g_second, which was only in the old
                // reply, must not remain in the file.
                big.Receive(ref from);
                answer("sv_hostname Small");
                string info = Path.Combine(TestData.Folder, "1.server_info");
                WaitForFile(info, "Small");
                Assert.DoesNotContain("g_second", File.ReadAllText(info));
                watcher.running = false;
                Assert.True(thread.Join(15000));
            }
            db.closeConnection(true);
        }

        [Fact]
        public void QueuedCommandsReachTheServerInOrder()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", 28973, "2");
            using (var server = new GameServerProcess(28973, 2))
            {
                server.Send("join 0123456789abcdef Alpha");
                var cmd = new cmdCreator { db = db };
                // All three commands are queued before the command manager starts, so the order
                // sent must follow the queue.
                cmd.sayRCON("1", "Don't camp");
                cmd.pmUser("0", "It's a warning", "1");
                cmd.kickUser("0", "Camping", "1", true);
                Thread thread;
                var commands = StartCommands(28973, 2, out thread);
                // clientkick is the last of the three, so its arrival means all three were sent.
                Assert.True(server.WaitFor("RCON: clientkick"));
                var received = server.Lines("RCON: ");
                Assert.Equal("RCON: say \"Don't camp\"", received[0]);
                Assert.Equal("RCON: tell 0 ^1PM: ^7It's a warning", received[1]);
                Assert.StartsWith("RCON: clientkick 0", received[2]);
                // The kick must also make the server log a "Q;" line carrying the player's id.
                Assert.True(server.WaitFor("LOG: ") && server.Lines("LOG: ").Exists(l => l.Contains("Q;0123456789abcdef")));
                commands.running = false;
                Assert.True(thread.Join(5000));
                // Every command that was sent must be gone from the queue.
                Assert.Equal(0, db.getCommandQueue().Rows.Count);
            }
            // A server that answers after 600 ms gets the command once.
            using (var slow = new System.Net.Sockets.UdpClient(28976))
            {
                slow.Client.ReceiveTimeout = 5000;
                var from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                new cmdCreator { db = db }.sayRCON("1", "Late");
                Thread thread;
                var commands = StartCommands(28976, 2, out thread);
                // The manager's request is held for 600 ms. Nothing more arrives in that time,
                // which shows it did not send the command again before the late reply.
                slow.Receive(ref from);
                Thread.Sleep(600);
                Assert.Equal(0, slow.Available);
                slow.Send(new byte[] { 255, 255, 255, 255, 10 }, 5, from);
                commands.running = false;
                Assert.True(thread.Join(5000));
                Assert.Equal(0, db.getCommandQueue().Rows.Count);
            }
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void TimedMessagesAreSaidInTurn()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", 28974, "2");
            // The test queues three messages with a message_delay of 1. The fourth say must be
            // First again, which shows the list wraps around.
            db.updateServerOption("message_delay", "1");
            db.addMessage("First");
            db.addMessage("Second");
            db.addMessage("Third's");
            using (var server = new GameServerProcess(28974, 2))
            {
                Thread commandThread, messageThread;
                var commands = StartCommands(28974, 2, out commandThread);
                var messages = new msgManager { serverID = 1 };
                messageThread = TestData.StartThread(messages.run, "One Messenger");
                // Waits for four says, one more than there are messages.
                Assert.True(server.WaitFor("RCON: say", 4));
                messages.running = false;
                commands.running = false;
                Assert.True(messageThread.Join(3000));
                Assert.True(commandThread.Join(5000));
                var said = server.Lines("RCON: say");
                Assert.Equal(new[] { "RCON: say \"First\"", "RCON: say \"Second\"", "RCON: say \"Third's\"", "RCON: say \"First\"" }, said.GetRange(0, 4));
            }
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void APlayerWithTooHighAPingIsWarnedThenKicked()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", 28975, "2");
            // The player's ping of 450 exceeds max_ping 200, and ping_warning_max of 2 allows
            // warnings before the kick.
            db.updateServerOption("ping_kicker_enabled", "1");
            db.updateServerOption("max_ping", "200");
            db.updateServerOption("ping_warning_max", "2");
            using (var server = new GameServerProcess(28975, 2))
            {
                server.Send("join 0123456789abcdef Alpha");
                server.Send("ping 0 450");
                Thread statusThread, commandThread;
                var commands = StartCommands(28975, 2, out commandThread);
                var monitor = StartStatus(28975, 2, 50, out statusThread);
                // Allows up to 30 s, because the kick comes only after the warnings.
                Assert.True(server.WaitFor("RCON: clientkick", 1, 30));
                monitor.running = false;
                commands.running = false;
                Assert.True(statusThread.Join(15000));
                Assert.True(commandThread.Join(5000));
                // The warning names the player with an "s" appended, as "Alphas".
                Assert.Contains(server.Lines("RCON: say"), l => l.Contains("Alphas ping is too high."));
                Assert.Contains("Ping too high!", server.Lines("RCON: clientkick")[0]);
            }
            db.serverCon.Close();
            db.closeConnection(true);
        }
    }
}
