/*
 * Forwards one server's queued commands to its game server over RCON until running is cleared. Run
 * is a thread body: the caller sets the public fields and names the thread, then Run opens both
 * database connections and a log file. It then loops through sleep, read, send and delete, and
 * closes everything once the loop ends.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio
{
    /// <summary>
    /// Sends the server's queued commands (command_queue) to the game server over RCON, in order,
    /// every refreshDelay ms, and deletes each row once sent.
    /// </summary>
    public class commandManager
    {
        public string serverIP, rconPass;
        public int serverID, rconPort, engineType, refreshDelay;
        /// <summary>
        /// Checked once per pass, so clearing it stops Run only after the current sleep and sends
        /// finish.
        /// </summary>
        public bool running = true;

        logger commandLog = new logger();

        public void Run()
        {
            DatabaseAccess db = new DatabaseAccess();
            db.db_log = commandLog;
            db.getDBConnection();
            db.getServerDBConnection(serverID, false);
            Directory.CreateDirectory(Application.StartupPath + "\\logs");
            // The thread name must be set. Its / and \ become -, so a thread named cmd/3 logs to
            // logs\cmd-3.log, and each run appends to that file.
            commandLog.sw = new StreamWriter(Application.StartupPath + "\\logs\\" + Thread.CurrentThread.Name.Replace("\\", "-").Replace("/", "-") + ".log", true);

            consoleCommand console = new consoleCommand();
            console.ipAddress = serverIP;
            console.port = rconPort;
            console.rconPassword = rconPass;
            console.engineType = engineType;

            while (running)
            {
                // Sleeping first means even the first batch waits refreshDelay ms.
                Thread.Sleep(refreshDelay);
                try
                {
                    foreach (DataRow row in db.getCommandQueue().Rows)
                    {
                        string commandID = row[0].ToString();
                        try
                        {
                            // The queue stores commands through clean(), which turns ' into &#39;.
                            string command = row[1].ToString().Replace("&#39;", "'");
                            commandLog.writeEntry(5, "Sending: " + command);
                            console.sendCommand(command);
                            db.deleteCommand(commandID);
                        }
                        catch (Exception ex)
                        {
                            commandLog.writeEntry(2, "Error sending command " + commandID + ": " + ex.Message);
                            // A failed send goes to deleteBadCommand instead of deleteCommand, and
                            // the remaining rows are still tried.
                            db.deleteBadCommand(commandID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only this pass is lost; the next pass reads the queue again.
                    commandLog.writeEntry(2, "Error reading the command queue: " + ex.Message);
                }
            }

            commandLog.writeEntry(4, "Command Manager Stopped");
            commandLog.closeLogging();
            db.closeConnection(true);
            db.closeConnection(false);
        }
    }
}
