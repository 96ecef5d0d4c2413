/*
 * Shows a borderless, centered 300×100 window, hidden from the taskbar, filled by one large bold
 * "Melsalio 2" label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
        }

        #region "IDE Designer Code"
        protected override void Dispose(bool disposing)
        {
            // No container is ever assigned to components, so this branch never runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Melsalio 2";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melsalio 2";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblName;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
