/*
 * Imports a player list from an Access .mdb file into a chosen server in two stages: the external
 * Database Importer process runs first, then btmImporter runs on a background thread. The caller
 * must assign db before the form loads, because Load fills the server list from it and
 * cmdImport_Click maps the chosen name back to an ID through it. The UI thread blocks until the
 * external stage exits, and the thread stage starts only on exit code 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmImportDB : Form
    {
        /// <summary>
        /// Public so the opening form can supply it; it is never created here.
        /// </summary>
        public DatabaseAccess db;
        /// <summary>
        /// Its status is written by the worker thread and read by tmrProgress_Tick on the UI
        /// thread.
        /// </summary>
        private btmImporter importer;
        private Thread importerThread;

        public frmImportDB()
        {
            InitializeComponent();
        }

        private void frmImportDB_Load(object sender, EventArgs e)
        {
            // Each row's second column is the name shown; cmdImport_Click later turns that name
            // back into an ID with getServerID.
            foreach (DataRow server in db.getServers(0).Rows)
            {
                cboServers.Items.Add(server.ItemArray[1]);
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            if (ofdAccessFile.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = ofdAccessFile.FileName;
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            if (txtFile.Text == string.Empty || cboServers.SelectedIndex == -1)
            {
                MessageBox.Show("You need to select the Access file and the server to import into.");
                return;
            }
            // Both buttons stay disabled from here until the import fails or the worker thread
            // ends, so a second import cannot start over the first.
            int serverID = db.getServerID(cboServers.SelectedItem.ToString());
            cmdImport.Enabled = false;
            cmdBrowse.Enabled = false;
            lblStatus.Text = "Reading the player list...";
            // Refresh repaints now, since WaitForExit below blocks the UI thread and no paint
            // message would run.
            lblStatus.Refresh();

            // Database Importer reads guids.guid from the program's folder, which frmMain writes
            // before this window opens, and writes the two scripts there for btmImporter. It does
            // not read the third argument.
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.UseShellExecute = false;
            proc.FileName = Application.StartupPath + "\\Database Importer.exe";
            // The file, folder and rank text are quoted and the ID is not, e.g. "a.mdb" "C:\M" 3
            // "1=Admin".
            proc.Arguments = "\"" + txtFile.Text + "\" \"" + Application.StartupPath + "\" " + serverID + " \"" + txtRanks.Text + "\"";
            Process dbImporter = Process.Start(proc);
            dbImporter.WaitForExit();
            if (dbImporter.ExitCode != 0)
            {
                lblStatus.Text = "Database Importer could not read the file.";
                cmdImport.Enabled = true;
                cmdBrowse.Enabled = true;
                return;
            }

            // The scripts run on their own thread; tmrProgress shows its status until it ends.
            importer = new btmImporter();
            importer.serverID = serverID;
            importerThread = new Thread(importer.runImporter);
            importerThread.Name = "DB Importer";
            // A background thread does not keep the process alive if the form or program closes
            // mid-import.
            importerThread.IsBackground = true;
            importerThread.Start();
            tmrProgress.Start();
        }

        /// <summary>
        /// Runs every 50 ms. It copies the worker's latest status and, once the thread has ended,
        /// shows the completion text in its place.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            lblStatus.Text = importer.status;
            if (!importerThread.IsAlive)
            {
                tmrProgress.Stop();
                lblStatus.Text = "Import Completed Successfully!";
                cmdImport.Enabled = true;
                cmdBrowse.Enabled = true;
            }
        }

        #region "IDE Designer Code"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRanks = new System.Windows.Forms.TextBox();
            this.cmdImport = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ofdAccessFile = new System.Windows.Forms.OpenFileDialog();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Access file (table playerdb):";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(15, 25);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(280, 20);
            this.txtFile.TabIndex = 1;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(301, 23);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Import into server:";
            // 
            // cboServers
            // 
            this.cboServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServers.Location = new System.Drawing.Point(15, 69);
            this.cboServers.Name = "cboServers";
            this.cboServers.Size = new System.Drawing.Size(361, 21);
            this.cboServers.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Rank mapping (old rank=new group, comma separated):";
            // 
            // txtRanks
            // 
            this.txtRanks.Location = new System.Drawing.Point(15, 114);
            this.txtRanks.Name = "txtRanks";
            this.txtRanks.Size = new System.Drawing.Size(361, 20);
            this.txtRanks.TabIndex = 6;
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(301, 140);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(75, 23);
            this.cmdImport.TabIndex = 7;
            this.cmdImport.Text = "Import";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 170);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(364, 13);
            this.lblStatus.TabIndex = 8;
            // 
            // ofdAccessFile
            // 
            this.ofdAccessFile.Filter = "Access Database|*.mdb";
            this.ofdAccessFile.Title = "Select the player list...";
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 50;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // frmImportDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(388, 192);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.txtRanks);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboServers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportDB";
            this.Text = "Import Player List";
            this.Load += new System.EventHandler(this.frmImportDB_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboServers;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRanks;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.OpenFileDialog ofdAccessFile;
        private System.Windows.Forms.Timer tmrProgress;
        /// <summary>
        /// The timer is created with this container, so Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
