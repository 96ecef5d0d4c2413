/*
 * Edits the program-wide options kept in the database. Load copies each stored option into its
 * control, with check boxes stored as "1" or "0". Save checks the update interval and API port,
 * writes all ten options and closes, while Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmGlobals : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, as Load reads it at once and Save writes
        /// through it.
        /// </summary>
        public DatabaseAccess db;

        public frmGlobals()
        {
            InitializeComponent();
        }

        private void frmGlobals_Load(object sender, EventArgs e)
        {
            chkVacuum.Checked = db.getGlobalOption("vacuum_enabled") == "1";
            chkBackups.Checked = db.getGlobalOption("backups_enabled") == "1";
            // Matched against the four designer items Startup, Daily, Weekly and Monthly; Save
            // stores the chosen item's text back.
            cboBackupInterval.SelectedItem = db.getGlobalOption("backup_interval");
            txtUpdateFreq.Text = db.getGlobalOption("update_freq");
            chkAutoStart.Checked = db.getGlobalOption("auto_start") == "1";
            chkMinimizeToTray.Checked = db.getGlobalOption("minimize_to_tray") == "1";
            chkAPIEnabled.Checked = db.getGlobalOption("api_enabled") == "1";
            txtAPIPort.Text = db.getGlobalOption("api_port");
            txtAdminEmail.Text = db.getGlobalOption("admin_email");
            chkNotify.Checked = db.getGlobalOption("notify_on_failure") == "1";
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            int minutes, port;
            // Minutes must parse and be at least 1, and the port must parse and lie in 1 to 65535.
            // For example, an update value of 0 or a port of 70000 shows the warning, writes
            // nothing and leaves the form open.
            if (!int.TryParse(txtUpdateFreq.Text, out minutes) || minutes < 1 || !int.TryParse(txtAPIPort.Text, out port) || port < 1 || port > 65535)
            {
                MessageBox.Show("Please input a number of minutes greater than 0 and a port from 1 to 65535", "Format Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Writes start only after both checks pass, one option per call.
            db.updateGlobalOption("vacuum_enabled", chkVacuum.Checked ? "1" : "0");
            db.updateGlobalOption("backups_enabled", chkBackups.Checked ? "1" : "0");
            db.updateGlobalOption("backup_interval", cboBackupInterval.Text);
            // The parsed number is stored, not the raw text, so an entry of 05 is saved as 5.
            db.updateGlobalOption("update_freq", minutes.ToString());
            db.updateGlobalOption("auto_start", chkAutoStart.Checked ? "1" : "0");
            db.updateGlobalOption("minimize_to_tray", chkMinimizeToTray.Checked ? "1" : "0");
            db.updateGlobalOption("api_enabled", chkAPIEnabled.Checked ? "1" : "0");
            db.updateGlobalOption("api_port", port.ToString());
            // The e-mail address is saved as typed, with no format check.
            db.updateGlobalOption("admin_email", txtAdminEmail.Text);
            db.updateGlobalOption("notify_on_failure", chkNotify.Checked ? "1" : "0");
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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

        /// <summary>
        /// Besides laying out the controls, this makes Save the AcceptButton and Cancel the
        /// CancelButton, so Enter runs the checks in cmdSave_Click and Escape closes without
        /// saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkVacuum = new System.Windows.Forms.CheckBox();
            this.chkBackups = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboBackupInterval = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUpdateFreq = new System.Windows.Forms.TextBox();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.chkAPIEnabled = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAPIPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAdminEmail = new System.Windows.Forms.TextBox();
            this.chkNotify = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkVacuum
            // 
            this.chkVacuum.AutoSize = true;
            this.chkVacuum.Location = new System.Drawing.Point(12, 12);
            this.chkVacuum.Name = "chkVacuum";
            this.chkVacuum.TabIndex = 0;
            this.chkVacuum.Text = "Compact the databases at start";
            this.chkVacuum.UseVisualStyleBackColor = true;
            // 
            // chkBackups
            // 
            this.chkBackups.AutoSize = true;
            this.chkBackups.Location = new System.Drawing.Point(12, 38);
            this.chkBackups.Name = "chkBackups";
            this.chkBackups.TabIndex = 1;
            this.chkBackups.Text = "Back up the databases";
            this.chkBackups.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Text = "Backup interval:";
            // 
            // cboBackupInterval
            // 
            this.cboBackupInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBackupInterval.FormattingEnabled = true;
            this.cboBackupInterval.Items.AddRange(new object[] {
            "Startup",
            "Daily",
            "Weekly",
            "Monthly"});
            this.cboBackupInterval.Location = new System.Drawing.Point(160, 64);
            this.cboBackupInterval.Name = "cboBackupInterval";
            this.cboBackupInterval.Size = new System.Drawing.Size(120, 21);
            this.cboBackupInterval.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 95);
            this.label2.Name = "label2";
            this.label2.Text = "Update check (minutes):";
            // 
            // txtUpdateFreq
            // 
            this.txtUpdateFreq.Location = new System.Drawing.Point(160, 92);
            this.txtUpdateFreq.Name = "txtUpdateFreq";
            this.txtUpdateFreq.Size = new System.Drawing.Size(120, 20);
            this.txtUpdateFreq.TabIndex = 3;
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Location = new System.Drawing.Point(12, 120);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.TabIndex = 4;
            this.chkAutoStart.Text = "Start monitoring every server at start";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // chkMinimizeToTray
            // 
            this.chkMinimizeToTray.AutoSize = true;
            this.chkMinimizeToTray.Location = new System.Drawing.Point(12, 146);
            this.chkMinimizeToTray.Name = "chkMinimizeToTray";
            this.chkMinimizeToTray.TabIndex = 5;
            this.chkMinimizeToTray.Text = "Minimize to the system tray";
            this.chkMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // chkAPIEnabled
            // 
            this.chkAPIEnabled.AutoSize = true;
            this.chkAPIEnabled.Location = new System.Drawing.Point(12, 172);
            this.chkAPIEnabled.Name = "chkAPIEnabled";
            this.chkAPIEnabled.TabIndex = 6;
            this.chkAPIEnabled.Text = "Serve the HTTP API";
            this.chkAPIEnabled.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 201);
            this.label3.Name = "label3";
            this.label3.Text = "API port:";
            // 
            // txtAPIPort
            // 
            this.txtAPIPort.Location = new System.Drawing.Point(160, 198);
            this.txtAPIPort.Name = "txtAPIPort";
            this.txtAPIPort.Size = new System.Drawing.Size(120, 20);
            this.txtAPIPort.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 227);
            this.label4.Name = "label4";
            this.label4.Text = "Admin e-mail:";
            // 
            // txtAdminEmail
            // 
            this.txtAdminEmail.Location = new System.Drawing.Point(160, 224);
            this.txtAdminEmail.Name = "txtAdminEmail";
            this.txtAdminEmail.Size = new System.Drawing.Size(180, 20);
            this.txtAdminEmail.TabIndex = 8;
            // 
            // chkNotify
            // 
            this.chkNotify.AutoSize = true;
            this.chkNotify.Location = new System.Drawing.Point(12, 252);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.TabIndex = 9;
            this.chkNotify.Text = "Mail the admin when a server stops answering";
            this.chkNotify.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(184, 284);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 23);
            this.cmdSave.TabIndex = 10;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(265, 284);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmGlobals
            // 
            this.AcceptButton = this.cmdSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(352, 319);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.chkNotify);
            this.Controls.Add(this.txtAdminEmail);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAPIPort);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkAPIEnabled);
            this.Controls.Add(this.chkMinimizeToTray);
            this.Controls.Add(this.chkAutoStart);
            this.Controls.Add(this.txtUpdateFreq);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboBackupInterval);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkBackups);
            this.Controls.Add(this.chkVacuum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGlobals";
            this.Text = "Global Options";
            this.Load += new System.EventHandler(this.frmGlobals_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox chkVacuum;
        private System.Windows.Forms.CheckBox chkBackups;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBackupInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUpdateFreq;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkMinimizeToTray;
        private System.Windows.Forms.CheckBox chkAPIEnabled;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAPIPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtAdminEmail;
        private System.Windows.Forms.CheckBox chkNotify;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
