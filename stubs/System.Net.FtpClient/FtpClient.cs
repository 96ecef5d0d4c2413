// Stand-in for the System.Net.FtpClient package, which no registry here serves: the members
// Melsalio calls, handing each one on to FluentFTP.
using System.IO;

namespace System.Net.FtpClient
{
    public class FtpClient : IDisposable
    {
        private readonly FluentFTP.FtpClient client = new FluentFTP.FtpClient();

        public string Host { get { return client.Host; } set { client.Host = value; } }

        public int Port { get { return client.Port; } set { client.Port = value; } }

        public NetworkCredential Credentials { get { return client.Credentials; } set { client.Credentials = value; } }

        public void Connect() { client.Connect(); }

        public void Execute(string command) { client.Execute(command); }

        // Throws when the server gives no size, so a missing file counts as a failure.
        public long GetFileSize(string path)
        {
            long size = client.GetFileSize(path);
            if (size < 0) throw new FileNotFoundException("The FTP server gives no size for " + path, path);
            return size;
        }

        // Opens the file for reading in binary mode from the given byte offset.
        public Stream OpenRead(string path, long restart)
        {
            return client.OpenRead(path, FluentFTP.FtpDataType.Binary, restart);
        }

        public void Disconnect() { client.Disconnect(); }

        public void Dispose() { client.Dispose(); }
    }
}
