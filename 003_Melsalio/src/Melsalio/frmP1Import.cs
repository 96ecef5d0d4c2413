/*
 * Lets the user pick a data folder containing globals.pnc, lists the servers recorded there, and
 * runs a P1DBImporter on a background thread while a timer polls its status. Browsing opens a
 * SQLite connection to globals.pnc, fills the list from its servers table and enables the import
 * button. Importing locks the controls and hands the chosen path to a fresh importer on its own
 * thread. The timer then copies the importer's threadStatus into the status label until the
 * completion text appears. Errors the importer queued can afterwards be listed by clicking the
 * error label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace Melsalio
{
    public partial class frmP1Import : Form
    {
        private SQLiteConnection globalCon;
        private SQLiteConnection serverCon;
        private Thread importerThread;
        /// <summary>
        /// Set by the browse handler and always ends in a backslash, so file names can be appended
        /// directly.
        /// </summary>
        private string inputPath;
        /// <summary>
        /// Replaced on every import click; the timer and the error label read whichever instance is
        /// current.
        /// </summary>
        private P1DBImporter importer = new P1DBImporter();

        #region Utility Functions

        public frmP1Import()
        {
            InitializeComponent();
        }

        private void getGlobalCon(string path)
        {
            if(File.Exists(path))
            {
                // Compression, synchronous level and WAL journal mode are passed as
                // connection-string settings.
                globalCon = new SQLiteConnection("Data Source=" + path + ";Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                globalCon.SetExtendedResultCodes(true);

            }
            else
            {
                lblPathStatus.Text = "Error connecting to globals.pnc. Please ensure we have read access to that directory. ";
                lblPathStatus.ForeColor = Color.Red;
            }
            try
            {
                globalCon.Open();
            }
            catch (Exception)
            {
                globalCon.Open();
            }
        }

        /// <summary>
        /// Builds the file name by appending to path, so path must end in a separator: "C:\data\"
        /// with id "3" gives "C:\data\server3.pnc". An already open server connection is closed
        /// before a new one is created.
        /// </summary>
        private void getServerCon(string path, string serverID)
        {
            if(serverCon != null && serverCon.State == ConnectionState.Open)
            {
                serverCon.Close();
            }            
            if (File.Exists(path + "server" + serverID + ".pnc"))
            {
            serverCon = new SQLiteConnection("Data Source=" + path + "server" + serverID + ".pnc;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            serverCon.SetExtendedResultCodes(true);
            }
            else
            {
                lblPathStatus.Text = "Error connecting to server" + serverID + ".pnc. Please ensure we have read access to that directory. ";
                lblPathStatus.ForeColor = Color.Red;
                return;
            }
            try
            {
                serverCon.Open();
            }
            catch (Exception)
            {
                serverCon.Open();
            }
        }

        private DataTable getAllServers()
        {
            DataTable tbl = getResults(globalCon, "select * from servers;");

            return tbl;
        }

        /// <summary>
        /// Returns only the first result table, or an empty table on any error.
        /// </summary>
        public DataTable getResults(SQLiteConnection conToUse, string query)
        {
            // Fills a DataSet and keeps its first table; if the query produces no table, indexing
            // Tables[0] throws and the catch returns an empty DataTable instead.
            try
            {
                SQLiteCommand cmd;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter();
                DataTable tbl = new DataTable();
                DataSet ds = new DataSet();
                cmd = conToUse.CreateCommand();
                adapter = new SQLiteDataAdapter(query, conToUse);
                ds.Reset();
                adapter.Fill(ds);
                tbl = ds.Tables[0];

                ds.Dispose();
                adapter.Dispose();
                return tbl;
            }
            catch(Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Returns true when ExecuteNonQuery completes and false if creating or running the command
        /// throws.
        /// </summary>
        public Boolean executeUpdateInsert(SQLiteConnection conToUse, string statement, Boolean throwError=true)
        {
            try
            {
                DateTime before = DateTime.Now;
                TimeSpan after = new TimeSpan();

                SQLiteCommand cmd = conToUse.CreateCommand();
                cmd.CommandText = statement;
                cmd.ExecuteNonQuery();

                after = DateTime.Now.Subtract(before);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        private void cmdImportSelectedServers_Click(object sender, EventArgs e)
        {
            // Browse, Close, the list and the import button are all disabled while the thread
            // runs; only Close is re-enabled by the timer.
            cmdImportSelectedServers.Enabled = false;
            lstServers.Enabled = false;
            cmdClose.Enabled = false;
            cmdBrowse.Enabled = false;
            importer = new P1DBImporter();
            importer.importPath = inputPath;
            // This is the total number of listed servers, regardless of which items are selected.
            importer.serverCount = lstServers.Items.Count;
            importerThread = new Thread(importer.runImporter);
            importerThread.Name = "P1 Importer";
            // As a background thread it will not keep the process alive if the form's application
            // exits.
            importerThread.IsBackground = true;
            importerThread.Start();
            tmrProgress.Start();
            // Marquee shows activity without a measured percentage while the import runs.
            pgbLoading.Style = ProgressBarStyle.Marquee;
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                if (importer != null)
                {
                    lblThreadStatus.Text = importer.threadStatus;

                    // Only this exact status text counts as finished; any other text leaves the
                    // controls locked.
                    if (lblThreadStatus.Text == "Import Completed Successfully!")
                    {
                        cmdClose.Enabled = true;
                        pgbLoading.Style = ProgressBarStyle.Blocks;
                        pgbLoading.Value = 0;
                        if (importer.errors.Count > 0)
                        {
                            lblErrors.Visible = true;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            fbdP1Location.ShowDialog();
            // The backslash is appended before checking the folder, and the dialog's result is not
            // checked, so cancelling reuses the previous SelectedPath.
            inputPath = fbdP1Location.SelectedPath + "\\";
            textBox1.Text = inputPath;
            if (Directory.Exists(inputPath))
            {
                if (File.Exists(inputPath + "globals.pnc"))
                {
                    DataTable servers = new DataTable();
                    getGlobalCon(inputPath + "globals.pnc");
                    // getAllServers yields an empty table if the query fails, since getResults
                    // swallows the exception.
                    servers = getAllServers();
                    lstServers.Items.Clear();
                    foreach (DataRow row in servers.Rows)
                    {
                        // Shows the first two columns as "(id) name", e.g. a row of 1 and "Alpha"
                        // becomes "(1) Alpha".
                        lstServers.Items.Add("(" + row[0].ToString() + ") " + row[1].ToString());
                    }

                    if(lstServers.Items.Count>0)
                    {
                        lblPathStatus.Text = "Valid Melsalio Installation Located. Import Allowed";
                        lblPathStatus.ForeColor = Color.Green;
                    }
                    else
                    {
                        lblPathStatus.Text = "Valid Melsalio Installation Located. No Servers Located";
                        lblPathStatus.ForeColor = Color.Yellow;
                    }

                    // Import is enabled whenever globals.pnc exists, even when no servers were
                    // listed.
                    cmdImportSelectedServers.Enabled = true;
                }
                else
                {
                    lblPathStatus.Text = "Not a valid P1 Install Path. Please select the data directory and try again!";
                    lblPathStatus.ForeColor = Color.Red;
                    cmdImportSelectedServers.Enabled = false;
                }
            }
        }

        private void lblErrors_Click(object sender, EventArgs e)
        {
            if (importer != null)
            {
                if (importer.errors.Count > 0)
                {
                    // Queue is a reference type, so dequeuing from temp drains the importer's own
                    // queue; a second click finds it empty and shows nothing.
                    Queue<string> temp = importer.errors;
                    string formattedErrors = string.Empty;
                    int position = 0;
                    while (temp.Count > 0)
                    {
                        string error = temp.Dequeue();
                        // Numbers entries from 1, one per line, e.g. "1.) first error".
                        formattedErrors += ++position + ".) " + error + Environment.NewLine;
                    }
                    
                    MessageBox.Show(formattedErrors);

                }
            }
        }
    }
}
