/*
 * Sends one console command to a game server over UDP and returns the first datagram it answers
 * with, as ASCII text. sendCommand builds the packet from a per-engine byte prefix followed by the
 * password and the command. It sends the packet once, then polls the socket every 200 ms until
 * data arrives or the try limit is reached. All connection settings come from the public fields,
 * which must be set before the call.
 */
using System.Net;
using System.Net.Sockets;

namespace Melsalio
{
    class consoleCommand
    {
        /// <summary>
        /// ipAddress must be a literal IP address, because IPAddress.Parse does no name lookup and
        /// throws otherwise.
        /// </summary>
        public string rconPassword,
                       ipAddress;

        /// <summary>
        /// engineType selects the packet layout in sendCommand, and port is the server's UDP port.
        /// </summary>
        public int engineType,
                   port;

        public string sendCommand(string command)
        {
            UdpClient connection = null;
            try
            {
                IPEndPoint server = new IPEndPoint(IPAddress.Parse(ipAddress), port);

                connection = new UdpClient();

                string returnString = string.Empty;


                bool responseReturned = false;

                int commandPrefixSize = 0;

                string fullConsoleCommand = string.Empty;

                // Types 2, 4 and 5 build identical packets, type 1 leaves out the "rcon " word,
                // and type 3 uses a 4-byte prefix. Any other value leaves the prefix size at 0 and
                // the command text empty, so an empty datagram is sent.
                switch (engineType)
                {

                    case 1:
                        commandPrefixSize = 5;
                        fullConsoleCommand = rconPassword + " " + command;
                        break;

                    case 2:
                        commandPrefixSize = 5;
                        fullConsoleCommand = "rcon " + rconPassword + " " + command;
                        break;

                    case 3:
                        commandPrefixSize = 4;
                        fullConsoleCommand = "rcon " + rconPassword + " " + command;
                        break;

                    case 4:
                        commandPrefixSize = 5;
                        fullConsoleCommand = "rcon " + rconPassword + " " + command;
                        break;

                    case 5:
                        commandPrefixSize = 5;
                        fullConsoleCommand = "rcon " + rconPassword + " " + command;
                        break;
                }

                byte[] commandSend = System.Text.Encoding.ASCII.GetBytes(fullConsoleCommand);

                // The buffer holds the prefix plus the text. For engineType 2, password "pw" and
                // command "status", the text "rcon pw status" is 14 bytes, which makes a 19-byte
                // packet.
                byte[] consoleCommand = new byte[commandSend.Length + commandPrefixSize];

                if (engineType == 1)
                {
                    consoleCommand[0] = byte.Parse(("255"));
                    consoleCommand[1] = byte.Parse(("255"));
                    consoleCommand[2] = byte.Parse(("255"));
                    consoleCommand[3] = byte.Parse(("255"));
                    consoleCommand[4] = byte.Parse(("00"));
                }
                else if (engineType == 2)
                {
                    consoleCommand[0] = byte.Parse(("255"));
                    consoleCommand[1] = byte.Parse(("255"));
                    consoleCommand[2] = byte.Parse(("255"));
                    consoleCommand[3] = byte.Parse(("255"));
                    consoleCommand[4] = byte.Parse(("02"));
                }
                else if (engineType == 3)
                {
                    consoleCommand[0] = byte.Parse(("255"));
                    consoleCommand[1] = byte.Parse(("255"));
                    consoleCommand[2] = byte.Parse(("255"));
                    consoleCommand[3] = byte.Parse(("255"));
                }
                else if (engineType == 4)
                {
                    consoleCommand[0] = byte.Parse(("255"));
                    consoleCommand[1] = byte.Parse(("255"));
                    consoleCommand[2] = byte.Parse(("255"));
                    consoleCommand[3] = byte.Parse(("255"));
                    consoleCommand[4] = byte.Parse(("02"));
                }
                else if (engineType == 5)
                {
                    consoleCommand[0] = byte.Parse(("255"));
                    consoleCommand[1] = byte.Parse(("255"));
                    consoleCommand[2] = byte.Parse(("255"));
                    consoleCommand[3] = byte.Parse(("255"));
                    consoleCommand[4] = byte.Parse(("02"));
                }

                // Copies the text in after the prefix bytes, which were filled above.
                for (int i = 0; i < commandSend.Length; i++)
                {
                    consoleCommand[i + commandPrefixSize] = commandSend[i];
                }



                //Create a var to handle try counter
                int triedTimes = 0;
                // The check for 75 comes before the sleep, so at most 74 waits of 200 ms, about
                // 14.8 seconds, pass before the loop gives up.
                while (responseReturned == false)
                {
                    triedTimes++;
                    if (triedTimes == 75)
                    {
                        break;
                    }
                    // The command is sent once; the later turns only wait for its reply.
                    if (triedTimes == 1)
                    {
                        connection.Send(consoleCommand, consoleCommand.Length, server);
                    }
                    System.Threading.Thread.Sleep(200);
                    // Available only shows that some datagram has arrived.
                    if (connection.Available > 0)
                    {
                        responseReturned = true;
                    }
                }
                if (responseReturned)
                {
                    byte[] result;
                    // Only one datagram is read, so a reply spread over several datagrams returns
                    // just the first, and its leading bytes stay in the returned string.
                    result = connection.Receive(ref server);
                    returnString = System.Text.Encoding.ASCII.GetString(result);
                }
                else
                {
                    // An empty string means that no reply arrived within the wait.
                    returnString = string.Empty;
                }
                connection.Close();
                return returnString;
            }

            catch (System.Exception ex)
            {
                // Any exception, such as an unparsable ipAddress, comes back as its message in the
                // same string a reply would use, so callers cannot tell the two apart by type.
                if (connection != null)
                {
                    connection.Close();
                }
                return ex.Message;
            }
        }
    }
}
