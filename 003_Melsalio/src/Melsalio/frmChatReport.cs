/*
 * Exports one day's chat log to a text file the user picks. cmdFetch_Click turns the picked date
 * into a span of seconds since 1970-01-01, from midnight to 23:59:59, and asks DatabaseAccess for
 * the rows in that span. It formats one line per row and, if there are any, writes them through
 * writeFile after a save dialog and an overwrite prompt. The form hides while exporting and closes
 * at the end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmChatReport : Form
    {
        /// <summary>
        /// Set by the caller before Fetch is clicked; the form never creates it.
        /// </summary>
        public DatabaseAccess Access;

        public frmChatReport()
        {
            InitializeComponent();
        }

        private void cmdFetch_Click(object sender, EventArgs e)
        {

            int totalChat = 0;

            StringBuilder chatToWriteToDisk = new StringBuilder();

            DateTime startDate = dtpSelectedDate.Value.Date;
            // For any picked day the end is 86399 seconds after the start.
            DateTime endDate = startDate.AddHours(23);
            endDate = endDate.AddMinutes(59);
            endDate = endDate.AddSeconds(59);

            // Subtracting DateTime values ignores their Kind, so the picked local time is counted
            // as if it were UTC.
            double startStamp = getTimeStamp(startDate);
            double endStamp = getTimeStamp(endDate);

            // The casts to int drop fractions, which whole-second times do not have.
            DataTable chatLog = Access.getChatLogByDay((int)startStamp, (int)endStamp);
            this.Hide();

            foreach (DataRow line in chatLog.Rows)
            {
                totalChat++;
                // Each line is the second space-separated part of column 1, then " || ", column 2,
                // ": " and column 0; a column 1 value with no space throws here.
                chatToWriteToDisk.Append(line.ItemArray[1].ToString().Split(' ')[1] + " || " + line.ItemArray[2].ToString() + ": " + line.ItemArray[0].ToString() + Environment.NewLine);
            }       

            if (totalChat > 0)
            {
                MessageBox.Show("This report generated " + totalChat.ToString() + " lines of chat. Please select where to save the file.");

                // Cancelling the dialog closes the form without writing anything.
                if (sfdSaveChat.ShowDialog() != DialogResult.OK)
                {
                    this.Close();
                    return;
                }

                string enteredDownloadPath = sfdSaveChat.FileName;

                if (File.Exists(enteredDownloadPath))
                {
                  
                    if (MessageBox.Show("Would you like to overwrite the file? This cannot be undone. ", "File already exists!",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        writeFile(enteredDownloadPath, chatToWriteToDisk.ToString());
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    writeFile(enteredDownloadPath, chatToWriteToDisk.ToString());
                }
            }
            else
            {
                MessageBox.Show("This report generated " + totalChat.ToString() + " lines of chat. No file to save.");
            }
            this.Close();
        }

        /// <summary>
        /// Returns the seconds from 1970-01-01 00:00 to dateTime, so midnight on 1970-01-02 gives
        /// 86400.
        /// </summary>
        private double getTimeStamp(DateTime dateTime)
        {
            TimeSpan epoch = (dateTime - new DateTime(1970, 1, 1));
            return epoch.TotalSeconds;

        }

        private void frmChatReport_Load(object sender, EventArgs e)
        {
            // The save dialog opens in the application's startup folder.
            sfdSaveChat.InitialDirectory = Application.StartupPath;
        }

        private void writeFile(string pathToWrite, string contentToWrite)
        {
            // StreamWriter(path) creates or overwrites the file and writes UTF-8; Close releases
            // the file handle.
            StreamWriter writer = new StreamWriter(pathToWrite);
            writer.Write(contentToWrite);
            writer.Flush();
            writer.Close();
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
            this.dtpSelectedDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdFetch = new System.Windows.Forms.Button();
            this.sfdSaveChat = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // dtpSelectedDate
            // 
            this.dtpSelectedDate.Location = new System.Drawing.Point(30, 26);
            this.dtpSelectedDate.Name = "dtpSelectedDate";
            this.dtpSelectedDate.Size = new System.Drawing.Size(200, 20);
            this.dtpSelectedDate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select date to generate:";
            // 
            // cmdFetch
            // 
            this.cmdFetch.Location = new System.Drawing.Point(131, 52);
            this.cmdFetch.Name = "cmdFetch";
            this.cmdFetch.Size = new System.Drawing.Size(99, 23);
            this.cmdFetch.TabIndex = 2;
            this.cmdFetch.Text = "Fetch";
            this.cmdFetch.UseVisualStyleBackColor = true;
            this.cmdFetch.Click += new System.EventHandler(this.cmdFetch_Click);
            // 
            // sfdSaveChat
            // 
            this.sfdSaveChat.DefaultExt = "txt";
            this.sfdSaveChat.FileName = "P2 Chatlog";
            this.sfdSaveChat.Filter = "Text File|*.txt";
            this.sfdSaveChat.Title = "Save chat log...";
            // 
            // frmChatReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(261, 85);
            this.Controls.Add(this.cmdFetch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpSelectedDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(267, 113);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(267, 113);
            this.Name = "frmChatReport";
            this.Text = "frmChatReport";
            this.Load += new System.EventHandler(this.frmChatReport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DateTimePicker dtpSelectedDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdFetch;
        private System.Windows.Forms.SaveFileDialog sfdSaveChat;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
