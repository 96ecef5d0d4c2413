/*
 * Manages API user accounts and the commands each user may run, through a screen backed by
 * DatabaseAccess. On load it opens both database connections and fills a grid of users and a
 * checked list of every command. Double-clicking a grid row stores that user in shownUsername and
 * ticks the commands the database holds for them. From then on, each tick or untick in the list is
 * written straight to the database for that user. Adding or deleting a user refills both controls,
 * which clears shownUsername, so ticks change nothing until a user is picked again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Melsalio
{
    public class frmAPIManagement : Form
    {
        /// <summary>
        /// Created with the form, but its connections are opened only in the Load handler, so every
        /// database call here relies on Load having run.
        /// </summary>
        DatabaseAccess db = new DatabaseAccess();
        /// <summary>
        /// Username whose commands the list shows; null means no user is picked and ticks in the
        /// list are not saved.
        /// </summary>
        string shownUsername;
        public frmAPIManagement()
        {
            InitializeComponent();
        }

        private void cmdAddAPIUser_Click(object sender, EventArgs e)
        {
            // The password is trimmed and stored as an MD5 hex digest, while the name is used
            // untrimmed.
            if (db.usernameIsAvailable(txtAPIName.Text))
            {
                db.addAPIUser(txtAPIName.Text, MD5(txtAPIPassword.Text.Trim()));
                fillAPIUsers();
                fillAPIMethods();
                txtAPIName.Clear();
                txtAPIPassword.Clear();
            }
            else
            {
                MessageBox.Show("That username is already in use. Please try again!", "Invalid Username");
            }
        }

        /// <summary>
        /// Returns the lowercase hex MD5 digest of the string's UTF-8 bytes, or an empty string if
        /// hashing throws; "abc" gives 900150983cd24fb0d6963f7d28e17f72.
        /// </summary>
        public static string MD5(string toEncrypt)
        {
            string hash = String.Empty;

            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = 
                    new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hashBytes = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
                hashBytes = md5.ComputeHash(hashBytes);

                StringBuilder sb = new StringBuilder();

                foreach (byte b in hashBytes)
                {
                    // "x2" writes each byte as two digits with a leading zero, so byte 10 becomes
                    // "0a" and 16 bytes make 32 characters.
                    sb.Append(b.ToString("x2").ToLower());
                }

                hash = sb.ToString();
            }
            catch (Exception)
            {
            }

            return hash;
        }

        private void frmAPIManagement_Load(object sender, EventArgs e)
        {
            db.getDBConnection();
            // Both connections must be open before the fill calls below, since those query the
            // database.
            db.getAPIDBConnection(false);
            fillAPIUsers();
            fillAPIMethods();
        }

        private void fillAPIMethods()
        {
            clbCommands.Items.Clear();
            // Reset here so that processCmdListBoxClick stops saving until a grid row is
            // double-clicked again.
            shownUsername = null;

            DataTable dbCommandTable = db.getAllAPICommands();
            if (dbCommandTable != null)
            {
                foreach (DataRow c in dbCommandTable.Rows)
                {
                    // Only the first column of each command row is used, as the command's name.
                    clbCommands.Items.Add(c.ItemArray[0].ToString());
                }
            }
            else
            {
                MessageBox.Show("Error getting methods. Dataset returned null. Please submit a topic to the melsalio support forums if you continue to see the error.");
            }
        }

        private void fillAPIUsers()
        {
            dgvAPIUsers.DataSource = db.getAPIUsers();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so e.NewValue, not the item's current state,
        /// decides between granting and revoking.
        /// </summary>
        private void processCmdListBoxClick(object sender, ItemCheckEventArgs e)
        {
            try
            {
                CheckedListBox clb = (CheckedListBox)sender;
                if(clb.SelectedIndex != -1 && shownUsername != null)
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        db.addAPICommandToUser(clb.Items[e.Index].ToString(), shownUsername);                        
                    }
                    else
                    {
                        db.removeAPICommandFromUser(clb.Items[e.Index].ToString(), shownUsername);                        
                    }
                }
                // Clearing the selection puts SelectedIndex back to -1, so the next change is
                // saved only if its click selects an item again.
                clb.ClearSelected();
            }
            catch(Exception)
            {
                // The exception is swallowed here, so the tick still changes on screen even if the
                // database was not updated.
                MessageBox.Show("Error updating command options. Please report the issue to the Melsalio support forums.");
            }
        }

        private void dgvAPIUsers_DoubleClick(object sender, EventArgs e)
        {
            if (dgvAPIUsers.SelectedRows.Count == 1)
            {
                // The username is read from the second grid column, index 1, as is the one in
                // cmdDeleteUser_Click.
                string selectedUsername = dgvAPIUsers.SelectedRows[0].Cells[1].Value.ToString();
                string selectedUserCommands = db.getAPICommandsForUser(selectedUsername);
                DataTable dbCommandTable = db.getAllAPICommands();

                // Matching is exact with no trimming, so a stored "read, write" ticks read but not
                // write, whose part is " write".
                string[] commands = selectedUserCommands.Split(',');
                
                clbCommands.Items.Clear();
                bool found = false;

                foreach (DataRow comms in dbCommandTable.Rows)
                {
                    string nextCmd = comms.ItemArray[0].ToString();

                    foreach (string str in commands)
                    {
                        if (nextCmd == str)
                        {
                            found = true;
                        }
                    }
                    clbCommands.Items.Add(comms.ItemArray[0].ToString(), found);
                    // Reset for each command, or every command after the first match would also be
                    // ticked.
                    found = false;
                }
                // Set only after the list is rebuilt, so later ticks are saved against this user.
                shownUsername = selectedUsername;
            }
        }

        private void cmdDeleteUser_Click(object sender, EventArgs e)
        {
            if (dgvAPIUsers.SelectedRows.Count == 1)
            {
                string username = dgvAPIUsers.SelectedRows[0].Cells[1].Value.ToString();
                if (MessageBox.Show("Are you sure you want to remove " + username + " from the API users? Their settings WILL be erased.", "Remove User?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    db.deleteAPIUser(username);
                    fillAPIUsers();
                    // Refilling the command list clears shownUsername, so a deleted user's ticks
                    // can no longer be saved.
                    fillAPIMethods();
                }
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
        /// CheckOnClick on clbCommands makes one click toggle an item, and its ItemCheck event goes
        /// to processCmdListBoxClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAPIManagement));
            this.txtAPIName = new System.Windows.Forms.TextBox();
            this.txtAPIPassword = new System.Windows.Forms.TextBox();
            this.cmdAddAPIUser = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdDeleteUser = new System.Windows.Forms.Button();
            this.dgvAPIUsers = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.clbCommands = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAPIUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAPIName
            // 
            this.txtAPIName.Location = new System.Drawing.Point(76, 12);
            this.txtAPIName.Name = "txtAPIName";
            this.txtAPIName.Size = new System.Drawing.Size(203, 20);
            this.txtAPIName.TabIndex = 0;
            // 
            // txtAPIPassword
            // 
            this.txtAPIPassword.Location = new System.Drawing.Point(76, 38);
            this.txtAPIPassword.Name = "txtAPIPassword";
            this.txtAPIPassword.PasswordChar = '*';
            this.txtAPIPassword.Size = new System.Drawing.Size(203, 20);
            this.txtAPIPassword.TabIndex = 1;
            // 
            // cmdAddAPIUser
            // 
            this.cmdAddAPIUser.Location = new System.Drawing.Point(204, 64);
            this.cmdAddAPIUser.Name = "cmdAddAPIUser";
            this.cmdAddAPIUser.Size = new System.Drawing.Size(75, 23);
            this.cmdAddAPIUser.TabIndex = 2;
            this.cmdAddAPIUser.Text = "Add User";
            this.cmdAddAPIUser.UseVisualStyleBackColor = true;
            this.cmdAddAPIUser.Click += new System.EventHandler(this.cmdAddAPIUser_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdDeleteUser);
            this.groupBox1.Controls.Add(this.dgvAPIUsers);
            this.groupBox1.Location = new System.Drawing.Point(285, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 419);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "API Users (Double Click to update permissions)";
            // 
            // cmdDeleteUser
            // 
            this.cmdDeleteUser.Location = new System.Drawing.Point(280, 390);
            this.cmdDeleteUser.Name = "cmdDeleteUser";
            this.cmdDeleteUser.Size = new System.Drawing.Size(75, 23);
            this.cmdDeleteUser.TabIndex = 16;
            this.cmdDeleteUser.Text = "Delete User";
            this.cmdDeleteUser.UseVisualStyleBackColor = true;
            this.cmdDeleteUser.Click += new System.EventHandler(this.cmdDeleteUser_Click);
            // 
            // dgvAPIUsers
            // 
            this.dgvAPIUsers.AllowUserToAddRows = false;
            this.dgvAPIUsers.AllowUserToDeleteRows = false;
            this.dgvAPIUsers.AllowUserToResizeRows = false;
            this.dgvAPIUsers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAPIUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAPIUsers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAPIUsers.ReadOnly = true;
            this.dgvAPIUsers.Location = new System.Drawing.Point(6, 19);
            this.dgvAPIUsers.MultiSelect = false;
            this.dgvAPIUsers.Name = "dgvAPIUsers";
            this.dgvAPIUsers.RowHeadersVisible = false;
            this.dgvAPIUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAPIUsers.Size = new System.Drawing.Size(349, 365);
            this.dgvAPIUsers.TabIndex = 15;
            this.dgvAPIUsers.DoubleClick += new System.EventHandler(this.dgvAPIUsers_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Username:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Password:";
            // 
            // clbCommands
            // 
            this.clbCommands.CheckOnClick = true;
            this.clbCommands.ColumnWidth = 350;
            this.clbCommands.FormattingEnabled = true;
            this.clbCommands.Location = new System.Drawing.Point(10, 437);
            this.clbCommands.MultiColumn = true;
            this.clbCommands.Name = "clbCommands";
            this.clbCommands.Size = new System.Drawing.Size(630, 394);
            this.clbCommands.TabIndex = 13;
            this.clbCommands.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.processCmdListBoxClick);
            // 
            // frmAPIManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 843);
            this.Controls.Add(this.clbCommands);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdAddAPIUser);
            this.Controls.Add(this.txtAPIPassword);
            this.Controls.Add(this.txtAPIName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(669, 882);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(669, 882);
            this.Name = "frmAPIManagement";
            this.Text = "API Management";
            this.Load += new System.EventHandler(this.frmAPIManagement_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAPIUsers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtAPIName;
        private System.Windows.Forms.TextBox txtAPIPassword;
        private System.Windows.Forms.Button cmdAddAPIUser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvAPIUsers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox clbCommands;
        private System.Windows.Forms.Button cmdDeleteUser;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
