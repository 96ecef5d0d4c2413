/*
 * Runs the updater executable as a child process and checks both what it leaves in a scratch
 * folder and what it prints. It also runs a status monitor against a port where nothing listens,
 * and counts the outage mails it sends. RunUpdater is shared by the two updater tests. The first
 * test overwrites the published update file before the run and puts it back afterwards, so the
 * order copy, run, restore matters. The mail test counts polls in the worker's log file to decide
 * when to stop the worker.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Melsalio.Tests
{
    // Needs the stand-ins of stubs/start-services.sh: updates.example serves /tmp/melsalio-updates,
    // mail.example keeps what it receives in the maildir /tmp/melsalio-mail.
    public class UpdateTests
    {
        /// <summary>
        /// Starts the updater under mono with the given arguments, in the given working folder, and
        /// returns everything it wrote to standard output. The test fails if the process has not
        /// exited within 30 s.
        /// </summary>
        static string RunUpdater(string folder, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestData.Folder, "Melsalio Updater.exe") + "\" " + args)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            using (var p = Process.Start(psi))
            {
                // Standard input is closed at once, so any console read in the updater gets end of
                // input instead of blocking the test.
                p.StandardInput.Close();
                // Output is read to the end before WaitForExit, so a full output pipe cannot stall
                // the child while the test waits on it.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(30000));
                return output;
            }
        }

        [Fact]
        public void TheUpdaterDownloadsTheNewExeKeepsTheOldOneAndStartsTheNewOne()
        {
            // The published "new version" is Recover.exe: started without an argument it prints its message.
            // The file it replaces is published again when the test ends.
            string published = "/tmp/melsalio-updates/updates/Melsalio2.upd";
            // A null here records that nothing was published before, so the finally block deletes
            // the file instead of writing old bytes back.
            byte[] before = File.Exists(published) ? File.ReadAllBytes(published) : null;
            File.Copy(Path.Combine(TestData.Folder, "Recover.exe"), published, true);
            string folder = Path.Combine(Path.GetTempPath(), "updater-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Melsalio.exe"), "old");

            string output;
            try
            {
                // The folder is quoted so that a path with spaces stays one argument.
                output = RunUpdater(folder, "\"" + folder + "\"");
            }
            finally
            {
                if (before != null) File.WriteAllBytes(published, before); else File.Delete(published);
            }

            // After the update, the old exe must sit under the .old name and the downloaded file
            // in its place, and no .upd file may be left in the folder.
            Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "Melsalio.old")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(TestData.Folder, "Recover.exe")), File.ReadAllBytes(Path.Combine(folder, "Melsalio.exe")));
            Assert.False(File.Exists(Path.Combine(folder, "Melsalio2.upd")));
            Assert.Contains("To be used internally by Melsalio only!", output);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheUpdaterWithoutAnArgumentPrintsItsMessage()
        {
            string output = RunUpdater(Path.GetTempPath(), "");
            Assert.Contains("To be used with Melsalio and not manually. Thanks!", output);
        }

        [Fact]
        public void AServerThatStopsAnsweringSendsOneOutageMail()
        {
            string inbox = "/tmp/melsalio-mail/new";
            // The inbox is emptied first, so Assert.Single counts only the mails this test causes.
            foreach (string file in Directory.GetFiles(inbox)) File.Delete(file);
            var db = TestData.NewGlobal();
            int id = TestData.AddServer(db, "Down", 28990, "2");
            db.updateGlobalOption("notify_on_failure", "1");
            db.updateGlobalOption("admin_email", "admin@example.test");
            Directory.CreateDirectory(Path.Combine(TestData.Folder, "logs"));
            // Nothing listens on 28990: each poll times out after about 12 s; the 5th sends the mail.
            var monitor = new status { ipaddress = "127.0.0.1", port = 28990, serverID = id, engineType = 2, refreshDelay = 100, rconPassword = "secret" };
            var thread = new Thread(monitor.RunMonitor) { Name = "Down Status Watcher", IsBackground = true };
            thread.Start();
            string log = Path.Combine(TestData.Folder, "logs", "Down Status Watcher.log");
            // Stopped once its 6th poll has begun, the worker still ends that poll, which must not send a second mail.
            for (int i = 0; i < 900 && !(File.Exists(log) && File.ReadAllLines(log).Count(l => l.Contains("Sending command")) >= 6); i++) Thread.Sleep(100);
            // Clearing running stops the loop only between polls. Join allows 20 s, which leaves
            // time for a poll already in progress to time out.
            monitor.running = false;
            Assert.True(thread.Join(20000));

            string[] mails = Directory.GetFiles(inbox);
            Assert.Single(mails);
            string mail = File.ReadAllText(mails[0]);
            Assert.Contains("Subject: Possible Server Failure", mail);
            Assert.Contains("To: admin@example.test", mail);
            Assert.Contains("Server ID: " + id, mail);
            db.serverCon.Close();
            db.closeConnection(true);
        }
    }
}
