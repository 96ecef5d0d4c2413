// Recover the Melsalio executable after an application-triggered update.
//
// When the Melsalio application downloads a new version of itself it renames the executable
// file.  As a Windows restriction, it is not possible to overwrite the current executable with a
// new file, so we rename it.
//
// Now we start, being executed by the old instance, we wait until it is gone and delete the
// renamed old executable.  Then we start the new instance.
//
// We need a separate program to do the deletion, since one Melsalio process cannot start another
// one to do the deletion after it has exited.

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Recover
{
    class Program
    {
        static void Main(string[] args)
        {
            // Check that the program has been invoked with the correct, internal arguments.
            // These are that there is one argument and that it is a file that exists.
            if (args.Length != 1 || File.Exists (args [0]) == false) {
                Console.WriteLine ("To be used internally by Melsalio only!");
                return;
            }

            // Wait until the old instance has gone.
            while (File.Exists (args [0])) {
                try {
                    File.Delete (args [0]);
                } catch (Exception) {
                    // The new instance may not yet be ready to restart, or the file could be opened
                    // by an on-access scanner.  Just ignore any exception, since we will loop
                    // around and try again until the file goes away.
                }
            }

            // Wait a little longer to ensure that the normal restart routines have exited.
            Thread.Sleep (3500); // 3.5 seconds

            // Start a new instance of the application.
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.CreateNoWindow = false;
            psi.UseShellExecute = false;
            psi.FileName = Path.GetFullPath("Melsalio.exe");
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            // The quotes make the new instance receive exactly one argument, -start.
            psi.Arguments = "\"-start\"";
            // The working directory decides which file this starts, since FileName is resolved
            // against it; no path from the argument is used.
            Process.Start(psi);
        }
    }
}
