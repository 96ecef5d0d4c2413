/*
 * Runs two SQL script files from the application's startup folder, one line per query, and then
 * deletes both files. runImporter opens the database connections first. It counts each file's
 * lines so that status can report "n of total". It runs every global line with no connection
 * passed and every server line against the connection for serverID, and it closes both readers
 * before the deletes.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Melsalio
{
    class btmImporter
    {
        public DatabaseAccess DbAccess;
        private logger importLog = new logger();
        public int serverID;
        /// <summary>
        /// Rewritten before each line runs, e.g. "Server 3:: Global Importing :: 2 of 40" for the
        /// second of 40 global lines.
        /// </summary>
        public string status;


        public void runImporter()
        {
            DbAccess = new DatabaseAccess();
            DbAccess.db_log = importLog;
            DbAccess.getDBConnection();

            // A 1-based line counter used only in status, reset to 1 between the two scripts.
            int iStat = 1;
            SQLiteConnection DBConnection = DbAccess.getServerDBConnection(serverID, true);


            StreamReader sqlFileR = new StreamReader(Application.StartupPath + @"\importDBserver.sql");
            StreamReader sqlFileRGlobal = new StreamReader(Application.StartupPath + @"\importDBglobal.sql");

            //Do global first.
            int numLinesG = File.ReadLines(Application.StartupPath + @"\importDBglobal.sql").Count();
            int numLinesS = File.ReadLines(Application.StartupPath + @"\importDBserver.sql").Count();

            string sqlLine;
            string sqlLineG;
            while (!sqlFileRGlobal.EndOfStream)
            {
                status = "Server " + serverID + ":: Global Importing :: " + iStat + " of " + numLinesG;
                sqlLineG = sqlFileRGlobal.ReadLine();
                DbAccess.runImportQuery(sqlLineG, null);
                iStat++;
            }


            //Then server specific
            iStat = 1;
            while (!sqlFileR.EndOfStream)
            {
                status = "Server " + serverID + ":: Server Importing :: " + iStat + " of " + numLinesS;
                sqlLine = sqlFileR.ReadLine();
                DbAccess.runImportQuery(sqlLine, DBConnection);
                iStat++;
            }


            sqlFileR.Close();
            sqlFileR.Dispose();
            sqlFileRGlobal.Close();
            sqlFileRGlobal.Dispose();

            // The files are deleted only after both readers are closed, so a second run without
            // freshly written files throws at the StreamReader constructors.
            File.Delete(Application.StartupPath + @"\importDBserver.sql");
            File.Delete(Application.StartupPath + @"\importDBglobal.sql");
        }

    }
}
