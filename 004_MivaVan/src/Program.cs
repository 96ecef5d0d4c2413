/*
 * Downloads an update file over HTTP into the folder named by the first argument, swaps it in as
 * Melsalio.exe while keeping the previous executable as Melsalio.old, and then starts the new
 * executable. Main first sends a HEAD request and only continues when Content-Length parses as an
 * int. ProgressChanged is subscribed to the client's progress event and draws a bar with the
 * percentage on the line below it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace MivaVan {
    class Program {

        /// <summary>
        /// Sizes every message to window width minus one. With width 80, a 100-character message
        /// becomes its first 76 characters plus "..." for 79; shorter text is padded with spaces so
        /// longer text left from earlier writes is blanked.
        /// </summary>
        public static void OverwriteConsoleMessage(string message) {

            Console.CursorLeft = 0;
            int maxLength = Console.WindowWidth - 1;
            if (message.Length > maxLength) {
                message = message.Substring(0, maxLength - 3) + "...";
            }
            message += new string(' ', maxLength - message.Length);

            Console.Write(message);
        } // End of OverwriteConsoleMessage Function
        public static void RenderConsoleProgress(int percentage) {
            RenderConsoleProgress(percentage, '▐', Console.ForegroundColor, "");
        } // End of RenderConsoleProgress Function
        public static void RenderConsoleProgress(int percentage, char progressBarCharacter, ConsoleColor color, string message) {

            Console.CursorVisible = false;
            // The caller's colour is saved here and restored at the end, so only the bar and its
            // caption change colour.
            ConsoleColor oldColor = Console.ForegroundColor;
            Console.ForegroundColor = color;

            Console.CursorLeft = 0;
            int maxLength = Console.WindowWidth - 1;

            // Example: with maxLength 79 at 50%, 39.5 truncates to 39 bar characters followed by
            // 40 spaces.
            int progressBarLength = (int)(maxLength * percentage / 100.0);
            string progressString = new string(progressBarCharacter, progressBarLength) +
                                    new string(' ', maxLength - progressBarLength);

            Console.Write(progressString);

            if (string.IsNullOrEmpty(message))
                message = "";

          
            // The caption is written one line below the bar, and the cursor then moves back up, so
            // each call redraws the same two lines.
            Console.CursorTop = Console.CursorTop + 1;
            OverwriteConsoleMessage(message);

            // Reset to original console location for next use
            Console.CursorTop = Console.CursorTop - 1;
            Console.ForegroundColor = oldColor;
            Console.CursorVisible = true;
        } // End of RenderConsoleProgress Function
        private static void ProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            RenderConsoleProgress(e.ProgressPercentage, '▒', ConsoleColor.Green, e.ProgressPercentage.ToString());

        }
        static void Main(string[] args) {
            // args[0] is the install folder; an optional second argument "start" is passed on as
            // "-start".
            if (args.Length == 2 || args.Length == 1) {
                try {
                    Console.WriteLine("Downloading Files");
                    Console.WriteLine("Getting update size");
                    WebRequest req = WebRequest.Create("http://updates.example/updates/Melsalio2.upd");
                    req.Method = "HEAD";
                    WebResponse resp = req.GetResponse();
                    int ContentLength;
                    // If the header is missing or unparseable, nothing more happens and the
                    // program ends.
                    if (int.TryParse(resp.Headers.Get("Content-Length"), out ContentLength)) {
                        resp.Close();
                        Console.WriteLine("FileSize: " + ContentLength);
                        WebClient web = new WebClient();
                        web.DownloadProgressChanged += ProgressChanged;
                        web.DownloadFile(new Uri("http://updates.example/updates/Melsalio2.upd"), args[0] + @"\Melsalio2.upd");

                        // Any old backup is deleted first, then the current executable is renamed
                        // before the download takes its name.
                        if (File.Exists(args[0] + @"\Melsalio.old")) {
                            File.Delete(args[0] + @"\Melsalio.old");
                        }
                        File.Move(args[0] + @"\Melsalio.exe", args[0] + @"\Melsalio.old");
                        File.Move(args[0] + @"\Melsalio2.upd", args[0] + @"\Melsalio.exe");
                        ProcessStartInfo pi = new ProcessStartInfo();
                        pi.CreateNoWindow = false;
                        pi.UseShellExecute = false;
                        // GetFullPath resolves the name against the current working directory, not
                        // args[0].
                        pi.FileName = Path.GetFullPath("Melsalio.exe");
                        pi.WindowStyle = ProcessWindowStyle.Hidden;
                        if (args.Length == 2) {
                            if (args[1] == "start") {
                                pi.Arguments = "\"-start\"";
                            }
                        }
                        Process.Start(pi);

                    }
                }
                catch (Exception e) {
                    // The key wait keeps the error visible until dismissed.
                    Console.WriteLine(e.Message);
                    Console.ReadKey();
                }
            } else {


                Console.WriteLine(args.Length.ToString());
                Console.WriteLine("To be used with Melsalio and not manually. Thanks!");
                Console.ReadKey();
            }
        }
    }
}
