using System;
using System.IO;
using System.Windows.Forms;

namespace Melsalio
{
    /// <summary>
    /// Records an exception in logs\errors.log of the program's folder. processException is run
    /// as a thread start, so the caller does not wait for it.
    /// </summary>
    public class errorManager
    {
        public Exception exception;

        private static readonly object fileLock = new object();

        public void processException()
        {
            if (exception == null) return;
            string path = Application.StartupPath + "\\logs\\";
            try
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(path);
                    File.AppendAllText(path + "errors.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + exception + Environment.NewLine);
                }
            }
            catch (IOException) { }
        }
    }
}
