/*
 * Defines an empty, non-resizable dialog titled "Activate Host Mode", laid out entirely by
 * InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmRegister : Form
    {
        public frmRegister()
        {
            InitializeComponent();
        }

        #region "IDE Designer Code"
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so it stays null and this check skips disposing
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 101);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegister";
            this.Text = "Activate Host Mode";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
