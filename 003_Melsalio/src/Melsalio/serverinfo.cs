/*
 * Queries a game server's status over UDP by sending a remote-console serverinfo command and
 * reading the text reply. run has two modes chosen by serverID: 99 makes a single query and sets
 * success and ranked from it, while any other value polls every refreshDelay milliseconds until
 * running is false. In polling mode, each reply overwrites the same .server_info file, and that
 * file is deleted on exit. runCommand builds the datagram for engineType, resends it until a reply
 * is waiting, receives one or two datagrams, and returns the reply lines that contain a space. The
 * hasresult field carries timeouts and socket errors between runCommand and the poll loop.
 */
namespace Melsalio
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    public class serverinfo
    {
        public int engineType;
        public string ipaddress;
        public string rconPassword;
        public int port;
        public int refreshDelay;
        public int serverID;

        /// <summary>
        /// Raw reply datagrams, held between receiving and decoding in runCommand.
        /// </summary>
        private byte[] bufferRec;
        private byte[] bufferRec2;

        public bool success;

        public void run()
        {
            //Make sure we have a connection to the local database
            this.db.getDBConnection();

            // serverID 99 selects the one-shot check: no log file, no polling loop and no
            // .server_info file.
            if (this.serverID != 99)
            {
                string loggingPath = Application.StartupPath + "\\logs\\";
                // The thread must have a name; slashes in it become dashes so that it yields a
                // single file name under logs.
                string logFile = Thread.CurrentThread.Name.Replace(@"\", "-").Replace("/", "-") + ".log";
                string fullLoggingPath = loggingPath + logFile;
                var invalids = new string(Path.GetInvalidPathChars());
                var regex = new Regex(String.Format("[{0}]", Regex.Escape(invalids)));
                // Only characters from the invalid-path set are stripped; backslash is not in that
                // set, so the folder separators survive.
                fullLoggingPath = regex.Replace(fullLoggingPath, "");

                // Opened in append mode, so each run adds to the same thread's log.
                StreamWriter sw = new StreamWriter(fullLoggingPath, true);
                this.serverinfoLog.sw = sw;

                while (this.running)
                {
                    // The delay comes before each poll, so the first reply is written only after
                    // refreshDelay ms. running is checked only between cycles, so stopping can
                    // take a full delay plus a timed-out query.
                    Thread.Sleep(this.refreshDelay);
                    this.serverinfoLog.writeEntry(5, "Getting server info");
                    string returnStr = this.runCommand(this.rconPassword, this.command);
                    this.writeToFile(returnStr);
                    // Reset after each poll because runCommand clears hasresult on a timeout or
                    // socket error and nothing else sets it back.
                    this.hasresult = true;
                }

                this.serverinfoLog.closeLogging();
                sw.Close();
                // Same path as writeToFile, so no status file is left behind after polling stops.
                File.Delete(Application.StartupPath + "\\" + Convert.ToString(this.serverID) + ".server_info");
            }
            else
            {
                string returnStr = this.runCommand(this.rconPassword, this.command);
                // Success requires a kept reply line that contains sv_hostname; the empty string
                // returned after a timeout fails the check.
                if (returnStr.Contains("sv_hostname"))
                {
                    this.success = true;
                }
                else
                {
                    this.success = false;
                }
            }
        }

        private string runCommand(string password, string command)
        {
            //Build UDP Packet to Send
            IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(this.ipaddress), this.port);
            UdpClient rcon = new UdpClient();

            int spotInByteArray = 0;
            string commandToBuild = string.Empty;

            // Type 1 sends the password and command without the rcon prefix. Any value outside 1
            // to 5 leaves the header length at 0 and the text empty, so an empty datagram is sent.
            switch (this.engineType)
            {
                case 1:
                    spotInByteArray = 5;
                    commandToBuild = this.rconPassword + " " + command;
                    break;
                case 2:
                    spotInByteArray = 5;
                    commandToBuild = "rcon " + this.rconPassword + " " + command;
                    break;
                case 3:
                    spotInByteArray = 4;
                    commandToBuild = "rcon " + this.rconPassword + " " + command;
                    break;
                case 4:
                    spotInByteArray = 5;
                    commandToBuild = "rcon " + this.rconPassword + " " + command;
                    break;
                case 5:
                    spotInByteArray = 5;
                    commandToBuild = "rcon " + this.rconPassword + " " + command;
                    break;
            }
       
            byte[] commandByteArray = Encoding.ASCII.GetBytes(commandToBuild);
            byte[] udpArray = new byte[commandByteArray.Length + spotInByteArray];
            bool isLargeResult = false;
            bool done = false;


            // The header fills the first spotInByteArray bytes: four 255 bytes for every type,
            // plus a fifth byte for every type except 3. The command text follows directly after
            // it.
            if (this.engineType == 1)
            {
                udpArray[0] = byte.Parse("255");
                udpArray[1] = byte.Parse("255");
                udpArray[2] = byte.Parse("255");
                udpArray[3] = byte.Parse("255");
                udpArray[4] = byte.Parse("00");
            }
            else if (this.engineType == 2)
            {
                udpArray[0] = byte.Parse("255");
                udpArray[1] = byte.Parse("255");
                udpArray[2] = byte.Parse("255");
                udpArray[3] = byte.Parse("255");
                udpArray[4] = byte.Parse("02");
            }
            else if (this.engineType == 3)
            {
                udpArray[0] = byte.Parse("255");
                udpArray[1] = byte.Parse("255");
                udpArray[2] = byte.Parse("255");
                udpArray[3] = byte.Parse("255");
            }
            else if (this.engineType == 4)
            {
                udpArray[0] = byte.Parse("255");
                udpArray[1] = byte.Parse("255");
                udpArray[2] = byte.Parse("255");
                udpArray[3] = byte.Parse("255");
                udpArray[4] = byte.Parse("02");
            }
            else if (this.engineType == 5)
            {
                udpArray[0] = byte.Parse("255");
                udpArray[1] = byte.Parse("255");
                udpArray[2] = byte.Parse("255");
                udpArray[3] = byte.Parse("255");
                udpArray[4] = byte.Parse("02");
            }

            for (int commandArrayCount = 0; commandArrayCount < commandByteArray.Length; commandArrayCount++)
            {
                udpArray[commandArrayCount + spotInByteArray] = commandByteArray[commandArrayCount];
            }
            
            //Send UDP packet to server
            int reSent;

            //Listen for Response
            reSent = 0;

            while (!done)
            {
                try
                {
                    reSent++;

                    // reSent reaches 60 on the sixtieth pass, so at most 59 sends happen; with the
                    // 200 ms wait after each successful send, that is about 11.8 s before giving
                    // up.
                    if (reSent == 60)
                    {
                        this.serverinfoLog.writeEntry(3, "Status Timeout");
                        this.hasresult = false;
                        break;
                    }
                    // The same datagram is resent on every pass until bytes are waiting, so a slow
                    // server may receive the command several times.
                    rcon.Send(udpArray, udpArray.Length, endpoint);
                    Thread.Sleep(200);

                    if (rcon.Available > 0)
                    {
                        done = true;

                        //if avail > 1200, its large enough to take two reads
                        if (rcon.Available > 1200)
                        {
                            isLargeResult = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A send error is logged and still counts as an attempt; no sleep follows it,
                    // so repeated failures reach the limit quickly.
                    this.serverinfoLog.writeEntry(2, "Error Sending Packets: " + ex.Message);
                }
            }

            try
            {
                // After a timeout nothing is received, and isLargeResult is still false, so the
                // method returns an empty string.
                if (this.hasresult)
                {
                    this.bufferRec = rcon.Receive(ref endpoint);
                }

                this.result2 = string.Empty;
                if (isLargeResult)
                {
                    this.bufferRec2 = rcon.Receive(ref endpoint);
                    this.result2 = Encoding.ASCII.GetString(this.bufferRec2);
                    if (this.result2.Contains("\n\n"))
                    {
                        this.result2 = this.result2.Remove(this.result2.IndexOf("\n\n"));
                    }
                    // Substring(12) skips a fixed-length header on the second datagram and throws
                    // if that datagram is shorter than 12 bytes.
                    this.result2 = this.result2.Substring(12).Replace("????", string.Empty).Replace("print", string.Empty).Trim();
                }

                rcon.Close();
            }
            catch (Exception ex)
            {
                this.serverinfoLog.writeEntry(2, "Socket Error: " + ex.Message);
                rcon.Close();
                this.hasresult = false;
            }

            string returnString = string.Empty;
            if (this.hasresult)
            {
                try
                {
                    // ASCII decoding turns each byte above 127 into '?', which is why the 255
                    // header bytes appear as ???? and are removed here along with the word print.
                    this.result1 = Encoding.ASCII.GetString(this.bufferRec).Replace("????", string.Empty).Replace("print", string.Empty).Trim();
                    string finalResult = this.result1 + this.result2;
                    // A single Replace only halves runs of spaces (four spaces become two), so it
                    // loops until no double space remains; this also leaves exactly one space
                    // between name and value for the Split below.
                    while (finalResult.Contains("  "))
                    {
                        finalResult = finalResult.Replace("  ", " ");
                    }

                    string[] finalResultArray = finalResult.Split('\n');

                    foreach (string line in finalResultArray)
                    {
                        // Lines without a space are dropped, empty ones included.
                        if (line.Contains(" "))
                        {
                            if( this.serverID == 99)
                            {
                                if(line.Contains("sv_ranked"))
                                {
                                    // Only the token after the first space is compared: "sv_ranked
                                    // 3" sets ranked to false, and any other value sets it to
                                    // true.
                                    if(line.Split(' ')[1] == "3")
                                    {
                                        this.ranked = false;
                                    }
                                    else
                                    {
                                        this.ranked = true;
                                    }
                                }
                            }

                            returnString = returnString + line + Environment.NewLine;
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.serverinfoLog.writeEntry(3, "Error parsing serverinfo: " + ex.Message);
                }
            }
            else
            {
                endpoint = new IPEndPoint(IPAddress.Parse(this.ipaddress), this.port);
            }

            return returnString;
        }

        public void writeToFile(string line)
        {
            try
            {
                // No append flag, so each call replaces the file and it holds only the latest
                // reply; a failure is logged and polling continues.
                StreamWriter fileWriter = new StreamWriter(Application.StartupPath + "\\" + Convert.ToString(this.serverID) + ".server_info");
                fileWriter.WriteLine(line);
                fileWriter.Close();
                fileWriter.Dispose();
            }
            catch (Exception ex)
            {
                this.serverinfoLog.writeEntry(3, "Error writing serverinfo to file: " + ex.Message);
            }
        }

        logger serverinfoLog = new logger();
        /// <summary>
        /// Checked by run's loop once per cycle; setting it to false ends polling after the current
        /// cycle.
        /// </summary>
        public bool running = true;
        DatabaseAccess db = new DatabaseAccess();

        private string command = "serverinfo";
        public string result1 = string.Empty;
        public string result2 = string.Empty;
        public bool ranked = false;

        /// <summary>
        /// Starts true, is cleared by runCommand on a timeout or socket error, and is set back by
        /// the poll loop after each cycle.
        /// </summary>
        private bool hasresult = true;
    }
}
