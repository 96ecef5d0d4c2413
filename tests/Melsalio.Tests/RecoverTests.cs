/*
 * Runs Recover.exe under mono in a fresh temporary folder that holds a shell script named
 * Melsalio.exe, which writes the arguments it was started with to started.txt beside itself. Each
 * test checks what Recover did to the file it was given and whether it started that script, and
 * with which arguments.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Melsalio.Tests
{
    public class RecoverTests
    {
        // Runs Recover.exe in a folder that holds a stand-in Melsalio.exe recording its arguments.
        static string RunRecover(string folder, params string[] args)
        {
            string recorder = Path.Combine(folder, "Melsalio.exe");
            // The script writes "$@" to started.txt in its own folder, which records whether
            // Melsalio was started and how.
            File.WriteAllText(recorder, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/started.txt\"\n");
            Process.Start("chmod", "+x \"" + recorder + "\"").WaitForExit();
            // Recover.exe comes from the test run's current directory; arguments are joined with
            // spaces and not quoted, so callers quote paths themselves.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Directory.GetCurrentDirectory(), "Recover.exe") + "\" " + string.Join(" ", args))
            {
                // Running in the folder puts the script at the relative path Melsalio.exe.
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot stall the
                // child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "recover-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void DeletesTheOldFileAndStartsMelsalioWithStart()
        {
            string folder = NewFolder();
            string old = Path.Combine(folder, "Melsalio.old");
            File.WriteAllText(old, "old");
            RunRecover(folder, "\"" + old + "\"");
            string started = Path.Combine(folder, "started.txt");
            // The script may run after Recover exits, so started.txt is polled for up to 50 × 100
            // ms.
            for (int i = 0; i < 50 && !File.Exists(started); i++) Thread.Sleep(100);
            Assert.False(File.Exists(old));
            Assert.Equal("-start", File.ReadAllText(started).Trim());
            Directory.Delete(folder, true);
        }

        [Theory]
        [InlineData("")]
        [InlineData("/no/such/file")]
        public void RefusesWithoutAnExistingFile(string arg)
        {
            string folder = NewFolder();
            // An empty argument leaves the command line ending after Recover.exe, so no argument
            // is passed at all.
            string output = RunRecover(folder, arg);
            // The pause gives a wrongly started script time to write started.txt before its
            // absence is checked.
            Thread.Sleep(500);
            Assert.Contains("To be used internally by Melsalio only!", output);
            Assert.False(File.Exists(Path.Combine(folder, "started.txt")));
            Directory.Delete(folder, true);
        }
    }
}
