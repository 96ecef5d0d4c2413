/*
 * Edits cross-server admins: a list of admins, and for the selected one their GUID, name, e-mail,
 * notify flag, allowed commands and allowed servers. Selecting an admin loads their row from
 * getCSAInfo and ticks each command and server whose ID appears in that row's comma-separated
 * lists. Save joins the ticked IDs back into such lists and writes them with updateCSA. List
 * entries are "ID - text" strings, and each handler gets the ID back from the text before the
 * first hyphen, so IDs must not contain a hyphen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmCrossServerAdmins : Form
    {
        /// <summary>
        /// Must be set before the form loads, since Load queries it at once.
        /// </summary>
        public DatabaseAccess Access;

        public frmCrossServerAdmins()
        {
            InitializeComponent();
        }

        private void frmCrossServerAdmins_Load(object sender, EventArgs e)
        {
            refreshAdmins();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            
            if (lstCSAs.SelectedIndex != -1)
            {
                string adminGUID = lstCSAs.SelectedItem.ToString().Split('-')[0].Trim();
                // Only the text between the first and second hyphens is taken, so a name
                // containing a hyphen is cut short in the prompt.
                string adminName = lstCSAs.SelectedItem.ToString().Split('-')[1].Trim();
                DialogResult result = MessageBox.Show("Are you sure you want to remove " + adminName + " from being a cross-server admin?",
                               "Are you sure?", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    Access.removeCrossServerAdmin(adminGUID);
                    refreshAdmins();
                }        
            }
        }

        /// <summary>
        /// The detail fields are cleared first, so after a removal none of the removed admin's data
        /// stays on screen.
        /// </summary>
        private void refreshAdmins()
        {
            txtEmail.Clear();
            chklstCommands.Items.Clear();
            chklstServers.Items.Clear();

            txtUserGUID.Clear();
            txtUsername.Clear();

            DataTable admins = Access.getCrossServerAdmins();
            lstCSAs.Items.Clear();

            foreach (DataRow row in admins.Rows)
            {
                // Each row needs one more database call to look up the name shown after the ID.
                lstCSAs.Items.Add(row.ItemArray[0].ToString() + " - " + 
                    Access.getPlayerNameFromGUID(row.ItemArray[0].ToString()));
            }
        }

        private void lstCSAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCSAs.SelectedIndex != -1)
            {
                // Row 0 feeds the detail fields: column 1 the GUID box, 2 the command IDs, 3 the
                // e-mail, 4 the notify flag, 5 the server IDs; an empty result throws at Rows[0].
                DataTable csaInfo = Access.getCSAInfo(lstCSAs.SelectedItem.ToString().Split('-')[0].Trim());

                txtUserGUID.Text = csaInfo.Rows[0].ItemArray[1].ToString();
                txtUsername.Text = lstCSAs.SelectedItem.ToString().Split('-')[1].Trim();
                txtEmail.Text = csaInfo.Rows[0].ItemArray[3].ToString();
                // The flag is compared as text, and only exactly "1" ticks the box.
                if (csaInfo.Rows[0].ItemArray[4].ToString() == "1")
                {
                    chkNotify.Checked = true;
                }
                else
                {
                    chkNotify.Checked = false;
                }

                chklstCommands.Items.Clear();

                // RemoveEmptyEntries drops blank parts, so ",3,,5" yields just 3 and 5; a single "
                // " is kept and matches no command.
                string[] currCsaCommands = csaInfo.Rows[0].ItemArray[2].ToString().Split(new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
                string serverCsaCommands = Access.getAllCSACommands();
                string[] allCsaCommands = serverCsaCommands.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string c in allCsaCommands)
                {
                    bool found = false;

                    foreach (string ac in currCsaCommands)
                    {
                        // Exact, case-sensitive match; found starts false for each command, so one
                        // match does not carry over.
                        if (ac == c)
                            found = true;
                    }
                    // Each entry shows the command ID and the text getCommandFromID returns for
                    // it.
                    chklstCommands.Items.Add(c + " - " + Access.getCommandFromID(c), found);
                }

                chklstServers.Items.Clear();

                string[] currCsaServers = csaInfo.Rows[0].ItemArray[5].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                DataTable allServers = Access.getServers(0);

                foreach (DataRow s in allServers.Rows)
                {
                    bool found = false;

                    foreach (string cs in currCsaServers)
                    {
                        // Column 0 of each server row is the ID matched against the admin's list;
                        // column 1 is only shown.
                        if (cs == s.ItemArray[0].ToString())
                            found = true;
                    }
                    chklstServers.Items.Add(s.ItemArray[0].ToString() + " - " + s.ItemArray[1].ToString(), found);
                }
                // Under Mono, ticks added while a click changes the admin are not drawn until the lists repaint.
                chklstCommands.Refresh();
                chklstServers.Refresh();
           }

        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdSaveCSA_Click(object sender, EventArgs e)
        {
            // Each ticked ID is added after a comma and Substring(1) strips the first one, so
            // ticking 3 and 7 gives ",3,7" and then "3,7".
            string selectedCommands = string.Empty;
            string selectedServers = string.Empty;
            string selectedEmail;
            string sendEmail;

            foreach (string s in chklstCommands.CheckedItems)
            {
                selectedCommands = selectedCommands + "," + s.Split('-')[0].Trim();
            }

            foreach (string s in chklstServers.CheckedItems)
            {
                selectedServers = selectedServers + "," + s.Split('-')[0].Trim();
            }

            // An invalid address does not stop the save: the stored e-mail is read back and kept,
            // while commands, servers and notify are still written.
            if (txtEmail.Text != string.Empty)
            {
                if (checkEmail(txtEmail.Text))
                {
                    selectedEmail = txtEmail.Text;
                }
                else
                {
                    MessageBox.Show("Invalid E-Mail address. Please check it and try again. All other options saved.");
                    // txtUserGUID holds column 1 of the admin's row and is the key used here and
                    // in updateCSA.
                    selectedEmail = Access.getCSAInfo(txtUserGUID.Text).Rows[0].ItemArray[3].ToString();
                }
            }
            else
            {
                selectedEmail = string.Empty;
            }

            sendEmail = "0";
            if (chkNotify.Checked)
            {
                sendEmail = "1";
            }

            // An empty list becomes one space, so Substring(1) yields "" instead of throwing on an
            // empty string.
            if (selectedCommands.Length == 0)
                selectedCommands = " ";
            if (selectedServers.Length == 0)
                selectedServers = " ";
            
            // With no admin selected, txtUserGUID is empty and the update is sent with an empty
            // key.
            Access.updateCSA(txtUserGUID.Text, selectedCommands.Substring(1), selectedEmail, 
                         sendEmail, selectedServers.Substring(1));
        }

        public bool checkEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);
            if (re.IsMatch(inputEmail))
            {
                return true;
            }
            else
            {
                return false;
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


        /// <summary>
        /// The two checked lists use CheckOnClick but have no check handler, so ticks reach the
        /// database only through Save.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossServerAdmins));
            this.cmdRemove = new System.Windows.Forms.Button();
            this.chklstServers = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdSaveCSA = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.chkNotify = new System.Windows.Forms.CheckBox();
            this.chklstCommands = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtUserGUID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstCSAs = new System.Windows.Forms.ListBox();
            this.cmdExit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(9, 452);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(100, 23);
            this.cmdRemove.TabIndex = 1;
            this.cmdRemove.Text = "Remove Selected";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // chklstServers
            // 
            this.chklstServers.CheckOnClick = true;
            this.chklstServers.FormattingEnabled = true;
            this.chklstServers.Location = new System.Drawing.Point(9, 86);
            this.chklstServers.Name = "chklstServers";
            this.chklstServers.Size = new System.Drawing.Size(203, 124);
            this.chklstServers.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdSaveCSA);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmdRemove);
            this.groupBox1.Controls.Add(this.chkNotify);
            this.groupBox1.Controls.Add(this.chklstCommands);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtEmail);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtUsername);
            this.groupBox1.Controls.Add(this.txtUserGUID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chklstServers);
            this.groupBox1.Location = new System.Drawing.Point(236, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(218, 485);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CSA User Settings";
            // 
            // cmdSaveCSA
            // 
            this.cmdSaveCSA.Location = new System.Drawing.Point(137, 452);
            this.cmdSaveCSA.Name = "cmdSaveCSA";
            this.cmdSaveCSA.Size = new System.Drawing.Size(75, 23);
            this.cmdSaveCSA.TabIndex = 13;
            this.cmdSaveCSA.Text = "Save";
            this.cmdSaveCSA.UseVisualStyleBackColor = true;
            this.cmdSaveCSA.Click += new System.EventHandler(this.cmdSaveCSA_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 219);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Select Commands:";
            // 
            // chkNotify
            // 
            this.chkNotify.AutoSize = true;
            this.chkNotify.Location = new System.Drawing.Point(9, 395);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.Size = new System.Drawing.Size(59, 17);
            this.chkNotify.TabIndex = 11;
            this.chkNotify.Text = "Notify?";
            this.chkNotify.UseVisualStyleBackColor = true;
            // 
            // chklstCommands
            // 
            this.chklstCommands.CheckOnClick = true;
            this.chklstCommands.FormattingEnabled = true;
            this.chklstCommands.Location = new System.Drawing.Point(9, 235);
            this.chklstCommands.Name = "chklstCommands";
            this.chklstCommands.Size = new System.Drawing.Size(203, 154);
            this.chklstCommands.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 415);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "CSA E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(9, 431);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(203, 20);
            this.txtEmail.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "User Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "User GUID:";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(66, 45);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.ReadOnly = true;
            this.txtUsername.Size = new System.Drawing.Size(146, 20);
            this.txtUsername.TabIndex = 5;
            // 
            // txtUserGUID
            // 
            this.txtUserGUID.Location = new System.Drawing.Point(66, 19);
            this.txtUserGUID.Name = "txtUserGUID";
            this.txtUserGUID.ReadOnly = true;
            this.txtUserGUID.Size = new System.Drawing.Size(146, 20);
            this.txtUserGUID.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select Servers:";
            // 
            // lstCSAs
            // 
            this.lstCSAs.FormattingEnabled = true;
            this.lstCSAs.Location = new System.Drawing.Point(12, 12);
            this.lstCSAs.Name = "lstCSAs";
            this.lstCSAs.Size = new System.Drawing.Size(218, 485);
            this.lstCSAs.TabIndex = 4;
            this.lstCSAs.SelectedIndexChanged += new System.EventHandler(this.lstCSAs_SelectedIndexChanged);
            // 
            // cmdExit
            // 
            this.cmdExit.Location = new System.Drawing.Point(379, 503);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(75, 23);
            this.cmdExit.TabIndex = 5;
            this.cmdExit.Text = "Close";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // frmCrossServerAdmins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 535);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.lstCSAs);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCrossServerAdmins";
            this.Text = "Cross Server Administrators";
            this.Load += new System.EventHandler(this.frmCrossServerAdmins_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.CheckedListBox chklstServers;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdSaveCSA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkNotify;
        private System.Windows.Forms.CheckedListBox chklstCommands;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtUserGUID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstCSAs;
        private System.Windows.Forms.Button cmdExit;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
