using System;
using System.Data;
using System.Threading;

namespace Melsalio
{
    /// <summary>
    /// Says the server's rotation messages one after the other, every message_delay seconds,
    /// through the command queue.
    /// </summary>
    public class msgManager
    {
        public int serverID;
        public bool running = true;

        public void run()
        {
            DatabaseAccess db = new DatabaseAccess();
            db.getDBConnection();
            db.getServerDBConnection(serverID, false);
            cmdCreator cmd = new cmdCreator();
            cmd.db = db;
            int nextMessage = 0;

            while (running)
            {
                int delay;
                if (!int.TryParse(db.getServerOption("message_delay"), out delay))
                {
                    delay = 45;
                }
                // Short sleeps, so a stop is noticed at once.
                for (int waited = 0; running && waited < delay * 1000; waited += 100)
                {
                    Thread.Sleep(100);
                }
                if (!running)
                {
                    break;
                }
                try
                {
                    DataTable messages = db.getMessages();
                    if (messages.Rows.Count > 0)
                    {
                        nextMessage = nextMessage % messages.Rows.Count;
                        // Messages are stored through clean(), which turns ' into &#39;.
                        cmd.sayRCON(serverID.ToString(), messages.Rows[nextMessage][1].ToString().Replace("&#39;", "'"));
                        nextMessage++;
                    }
                }
                catch (Exception)
                {
                    // A failing turn is tried again after the next delay.
                }
            }

            db.closeConnection(true);
            db.closeConnection(false);
        }
    }
}
