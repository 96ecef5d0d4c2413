using System;
using System.IO;

namespace Melsalio
{
    /// <summary>
    /// Writes one timestamped line per entry to sw. Levels: 2 error, 3 warning, 4 info, 5 debug,
    /// 6 trace. Entries written while sw is unset, or after closeLogging, go nowhere.
    /// </summary>
    public class logger
    {
        public StreamWriter sw;

        private readonly object writeLock = new object();

        public void writeEntry(int level, string message)
        {
            lock (writeLock)
            {
                if (sw == null) return;
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + message);
                sw.Flush();
            }
        }

        public void closeLogging()
        {
            lock (writeLock)
            {
                if (sw == null) return;
                sw.Close();
                sw = null;
            }
        }
    }
}
