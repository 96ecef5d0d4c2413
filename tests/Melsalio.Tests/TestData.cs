using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio.Tests
{
    // Tests share the runner's folder (Application.StartupPath): each starts from an empty one.
    static class TestData
    {
        // With no handler here, Mono prints an exception thrown in any window's message handler and
        // closes every open form (Application.Exit). The tests run many windows in one process, and a
        // paint that reaches a window of an ended test after its X window is gone fails in libgdiplus:
        // that one failure is passed over, so it can't close the window of the test running then.
        static TestData()
        {
            Application.ThreadException += (sender, e) =>
            {
                System.Console.WriteLine(e.Exception);
                if (!(e.Exception.Message.Contains("GDI+ status") && e.Exception.StackTrace.Contains("Control.WmPaint"))) Application.Exit();
            };
        }

        public static string Folder { get { return Application.StartupPath; } }

        public static void Clean()
        {
            foreach (string dir in new[] { "data", "logs", "backups" })
                if (Directory.Exists(Path.Combine(Folder, dir))) Directory.Delete(Path.Combine(Folder, dir), true);
            foreach (string pattern in new[] { "*.players", "*.server_info" })
                foreach (string file in Directory.GetFiles(Folder, pattern)) File.Delete(file);
        }

        // A fresh global database, as frmMain opens it at start.
        public static DatabaseAccess NewGlobal()
        {
            Clean();
            var db = new DatabaseAccess();
            db.getDBConnection();
            db.checkDB();
            return db;
        }

        // Adds a server row and its new server database, as frmServer does; db then works on it.
        public static int AddServer(DatabaseAccess db, string name, int port = 28960, string type = "2", string method = "Disc")
        {
            int id = System.Convert.ToInt32(db.addServer(name, "127.0.0.1", port.ToString(), "", "secret", "", "1", type, method));
            db.serverCon = db.getServerDBConnection(id, true);
            db.makeEmptyServerDB(db.serverCon);
            return id;
        }

        // A worker thread, named as frmMain names it (the name gives its log file).
        public static Thread StartThread(ThreadStart work, string name)
        {
            Directory.CreateDirectory(Path.Combine(Folder, "logs"));
            var thread = new Thread(work) { Name = name, IsBackground = true };
            thread.Start();
            return thread;
        }

        // Waits for n whole turns of a log parser.
        public static void Turns(logParser parser, int n = 2)
        {
            for (int i = 0; i < n; i++)
            {
                System.DateTime last = parser.lastRunTime;
                for (int j = 0; j < 100 && parser.lastRunTime == last; j++) Thread.Sleep(100);
            }
        }

        // The first value of a query on the server (or global) database, "" when there is no row.
        public static string Value(DatabaseAccess db, string sql, bool global = false)
        {
            DataTable dt = db.getResults(global ? db.globalCon : db.serverCon, sql);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }
    }
}
