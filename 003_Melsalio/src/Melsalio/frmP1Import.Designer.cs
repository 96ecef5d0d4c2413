namespace Melsalio
{
    partial class frmP1Import
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmP1Import));
            this.fbdP1Location = new System.Windows.Forms.FolderBrowserDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lstServers = new System.Windows.Forms.ListBox();
            this.cmdImportSelectedServers = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblThreadStatus = new System.Windows.Forms.Label();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.pgbLoading = new System.Windows.Forms.ProgressBar();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lblPathStatus = new System.Windows.Forms.Label();
            this.lblErrors = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fbdP1Location
            // 
            this.fbdP1Location.SelectedPath = "C:\\Program Files (x86)\\RALTERO Gaming\\Melsalio";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(316, 20);
            this.textBox1.TabIndex = 0;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(334, 12);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowse.TabIndex = 1;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lstServers
            // 
            this.lstServers.Enabled = false;
            this.lstServers.FormattingEnabled = true;
            this.lstServers.Location = new System.Drawing.Point(12, 41);
            this.lstServers.Name = "lstServers";
            this.lstServers.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstServers.Size = new System.Drawing.Size(397, 251);
            this.lstServers.TabIndex = 2;
            // 
            // cmdImportSelectedServers
            // 
            this.cmdImportSelectedServers.Enabled = false;
            this.cmdImportSelectedServers.Location = new System.Drawing.Point(277, 314);
            this.cmdImportSelectedServers.Name = "cmdImportSelectedServers";
            this.cmdImportSelectedServers.Size = new System.Drawing.Size(132, 23);
            this.cmdImportSelectedServers.TabIndex = 3;
            this.cmdImportSelectedServers.Text = "Import Data";
            this.cmdImportSelectedServers.UseVisualStyleBackColor = true;
            this.cmdImportSelectedServers.Click += new System.EventHandler(this.cmdImportSelectedServers_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 341);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Status:";
            // 
            // lblThreadStatus
            // 
            this.lblThreadStatus.AutoSize = true;
            this.lblThreadStatus.Location = new System.Drawing.Point(49, 341);
            this.lblThreadStatus.Name = "lblThreadStatus";
            this.lblThreadStatus.Size = new System.Drawing.Size(82, 13);
            this.lblThreadStatus.TabIndex = 5;
            this.lblThreadStatus.Text = "Not Running.....";
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 50;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // pgbLoading
            // 
            this.pgbLoading.Location = new System.Drawing.Point(12, 357);
            this.pgbLoading.Name = "pgbLoading";
            this.pgbLoading.Size = new System.Drawing.Size(397, 20);
            this.pgbLoading.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbLoading.TabIndex = 6;
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(334, 383);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lblPathStatus
            // 
            this.lblPathStatus.AutoSize = true;
            this.lblPathStatus.Location = new System.Drawing.Point(12, 295);
            this.lblPathStatus.Name = "lblPathStatus";
            this.lblPathStatus.Size = new System.Drawing.Size(174, 13);
            this.lblPathStatus.TabIndex = 8;
            this.lblPathStatus.Text = "No Valid Data Location Selected....";
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.ForeColor = System.Drawing.Color.Red;
            this.lblErrors.Location = new System.Drawing.Point(12, 319);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(194, 13);
            this.lblErrors.TabIndex = 9;
            this.lblErrors.Text = "There were errors. Click here for details.";
            this.lblErrors.Visible = false;
            this.lblErrors.Click += new System.EventHandler(this.lblErrors_Click);
            // 
            // frmP1Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 409);
            this.Controls.Add(this.lblErrors);
            this.Controls.Add(this.lblPathStatus);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.pgbLoading);
            this.Controls.Add(this.lblThreadStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdImportSelectedServers);
            this.Controls.Add(this.lstServers);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmP1Import";
            this.Text = "P1 Importer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog fbdP1Location;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.ListBox lstServers;
        private System.Windows.Forms.Button cmdImportSelectedServers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblThreadStatus;
        private System.Windows.Forms.Timer tmrProgress;
        private System.Windows.Forms.ProgressBar pgbLoading;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label lblPathStatus;
        private System.Windows.Forms.Label lblErrors;
    }
}
