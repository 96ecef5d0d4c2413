namespace Melsalio
{
    partial class frmServer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServer));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboEditLogMethod = new System.Windows.Forms.ComboBox();
            this.pnlLogURLEdit = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.txtEditLogURL = new System.Windows.Forms.TextBox();
            this.pnlLocalDiscEdit = new System.Windows.Forms.Panel();
            this.txtDiscPathEdit = new System.Windows.Forms.TextBox();
            this.cmdBrowseEdit = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.pnlFTPEdit = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.txtFTPLogPathEdit = new System.Windows.Forms.TextBox();
            this.txtFTPHostEdit = new System.Windows.Forms.TextBox();
            this.txtFTPPasswordEdit = new System.Windows.Forms.TextBox();
            this.txtFTPUsernameEdit = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtTypeEdit = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtEditID = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdUpdate = new System.Windows.Forms.Button();
            this.txtEditDescription = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEditRCON = new System.Windows.Forms.TextBox();
            this.txtEditPort = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEditIP = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtEditName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lstServers = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpLo = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboLogMethod = new System.Windows.Forms.ComboBox();
            this.pnlLocalDisc = new System.Windows.Forms.Panel();
            this.txtDiscPath = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlFTP = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.txtFTPLogPath = new System.Windows.Forms.TextBox();
            this.txtFTPHost = new System.Windows.Forms.TextBox();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.txtFTPUsername = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.pnlLogURL = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAddLogURL = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboServerTypes = new System.Windows.Forms.ComboBox();
            this.txtAddDescription = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdClear = new System.Windows.Forms.Button();
            this.chkAddPW = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAddRCON = new System.Windows.Forms.TextBox();
            this.txtAddPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddName = new System.Windows.Forms.TextBox();
            this.ofdLog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.pnlLogURLEdit.SuspendLayout();
            this.pnlLocalDiscEdit.SuspendLayout();
            this.pnlFTPEdit.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpLo.SuspendLayout();
            this.pnlLocalDisc.SuspendLayout();
            this.pnlFTP.SuspendLayout();
            this.pnlLogURL.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 475);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server Configuration";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.txtTypeEdit);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.txtEditID);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.cmdRemove);
            this.groupBox3.Controls.Add(this.cmdUpdate);
            this.groupBox3.Controls.Add(this.txtEditDescription);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtEditRCON);
            this.groupBox3.Controls.Add(this.txtEditPort);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtEditIP);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtEditName);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lstServers);
            this.groupBox3.Location = new System.Drawing.Point(6, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(396, 450);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Remove/Edit";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.cboEditLogMethod);
            this.groupBox4.Controls.Add(this.pnlLogURLEdit);
            this.groupBox4.Controls.Add(this.pnlLocalDiscEdit);
            this.groupBox4.Controls.Add(this.pnlFTPEdit);
            this.groupBox4.Location = new System.Drawing.Point(175, 261);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(213, 145);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Log Info";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Log Method:";
            // 
            // cboEditLogMethod
            // 
            this.cboEditLogMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEditLogMethod.Enabled = false;
            this.cboEditLogMethod.FormattingEnabled = true;
            this.cboEditLogMethod.Items.AddRange(new object[] {
            "FTP",
            "Disc",
            "LogURL"});
            this.cboEditLogMethod.Location = new System.Drawing.Point(75, 19);
            this.cboEditLogMethod.Name = "cboEditLogMethod";
            this.cboEditLogMethod.Size = new System.Drawing.Size(132, 21);
            this.cboEditLogMethod.TabIndex = 9;
            this.cboEditLogMethod.SelectedIndexChanged += new System.EventHandler(this.cboEditLogMethod_SelectedIndexChanged);
            // 
            // pnlLogURLEdit
            // 
            this.pnlLogURLEdit.Controls.Add(this.label27);
            this.pnlLogURLEdit.Controls.Add(this.txtEditLogURL);
            this.pnlLogURLEdit.Location = new System.Drawing.Point(7, 44);
            this.pnlLogURLEdit.Name = "pnlLogURLEdit";
            this.pnlLogURLEdit.Size = new System.Drawing.Size(200, 95);
            this.pnlLogURLEdit.TabIndex = 2;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "Log URL:";
            // 
            // txtEditLogURL
            // 
            this.txtEditLogURL.Location = new System.Drawing.Point(3, 29);
            this.txtEditLogURL.Multiline = true;
            this.txtEditLogURL.Name = "txtEditLogURL";
            this.txtEditLogURL.ReadOnly = true;
            this.txtEditLogURL.Size = new System.Drawing.Size(192, 51);
            this.txtEditLogURL.TabIndex = 7;
            // 
            // pnlLocalDiscEdit
            // 
            this.pnlLocalDiscEdit.Controls.Add(this.txtDiscPathEdit);
            this.pnlLocalDiscEdit.Controls.Add(this.cmdBrowseEdit);
            this.pnlLocalDiscEdit.Controls.Add(this.label28);
            this.pnlLocalDiscEdit.Location = new System.Drawing.Point(7, 45);
            this.pnlLocalDiscEdit.Name = "pnlLocalDiscEdit";
            this.pnlLocalDiscEdit.Size = new System.Drawing.Size(200, 95);
            this.pnlLocalDiscEdit.TabIndex = 1;
            // 
            // txtDiscPathEdit
            // 
            this.txtDiscPathEdit.Location = new System.Drawing.Point(8, 37);
            this.txtDiscPathEdit.Multiline = true;
            this.txtDiscPathEdit.Name = "txtDiscPathEdit";
            this.txtDiscPathEdit.Size = new System.Drawing.Size(183, 53);
            this.txtDiscPathEdit.TabIndex = 2;
            // 
            // cmdBrowseEdit
            // 
            this.cmdBrowseEdit.Location = new System.Drawing.Point(114, 8);
            this.cmdBrowseEdit.Name = "cmdBrowseEdit";
            this.cmdBrowseEdit.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowseEdit.TabIndex = 1;
            this.cmdBrowseEdit.Text = "Browse";
            this.cmdBrowseEdit.UseVisualStyleBackColor = true;
            this.cmdBrowseEdit.Click += new System.EventHandler(this.cmdBrowseEdit_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(7, 13);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Log Path:";
            // 
            // pnlFTPEdit
            // 
            this.pnlFTPEdit.Controls.Add(this.label23);
            this.pnlFTPEdit.Controls.Add(this.txtFTPLogPathEdit);
            this.pnlFTPEdit.Controls.Add(this.txtFTPHostEdit);
            this.pnlFTPEdit.Controls.Add(this.txtFTPPasswordEdit);
            this.pnlFTPEdit.Controls.Add(this.txtFTPUsernameEdit);
            this.pnlFTPEdit.Controls.Add(this.label24);
            this.pnlFTPEdit.Controls.Add(this.label25);
            this.pnlFTPEdit.Controls.Add(this.label26);
            this.pnlFTPEdit.Location = new System.Drawing.Point(7, 46);
            this.pnlFTPEdit.Name = "pnlFTPEdit";
            this.pnlFTPEdit.Size = new System.Drawing.Size(200, 95);
            this.pnlFTPEdit.TabIndex = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(2, 75);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "Path to Log:";
            // 
            // txtFTPLogPathEdit
            // 
            this.txtFTPLogPathEdit.Location = new System.Drawing.Point(69, 72);
            this.txtFTPLogPathEdit.Name = "txtFTPLogPathEdit";
            this.txtFTPLogPathEdit.ReadOnly = true;
            this.txtFTPLogPathEdit.Size = new System.Drawing.Size(120, 20);
            this.txtFTPLogPathEdit.TabIndex = 5;
            // 
            // txtFTPHostEdit
            // 
            this.txtFTPHostEdit.Location = new System.Drawing.Point(45, 7);
            this.txtFTPHostEdit.Name = "txtFTPHostEdit";
            this.txtFTPHostEdit.ReadOnly = true;
            this.txtFTPHostEdit.Size = new System.Drawing.Size(144, 20);
            this.txtFTPHostEdit.TabIndex = 6;
            // 
            // txtFTPPasswordEdit
            // 
            this.txtFTPPasswordEdit.Location = new System.Drawing.Point(69, 50);
            this.txtFTPPasswordEdit.Name = "txtFTPPasswordEdit";
            this.txtFTPPasswordEdit.PasswordChar = '*';
            this.txtFTPPasswordEdit.ReadOnly = true;
            this.txtFTPPasswordEdit.Size = new System.Drawing.Size(120, 20);
            this.txtFTPPasswordEdit.TabIndex = 3;
            // 
            // txtFTPUsernameEdit
            // 
            this.txtFTPUsernameEdit.Location = new System.Drawing.Point(69, 29);
            this.txtFTPUsernameEdit.Name = "txtFTPUsernameEdit";
            this.txtFTPUsernameEdit.ReadOnly = true;
            this.txtFTPUsernameEdit.Size = new System.Drawing.Size(120, 20);
            this.txtFTPUsernameEdit.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 53);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(56, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Password:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 31);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(58, 13);
            this.label25.TabIndex = 1;
            this.label25.Text = "Username:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 10);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(32, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Host:";
            // 
            // txtTypeEdit
            // 
            this.txtTypeEdit.Location = new System.Drawing.Point(231, 42);
            this.txtTypeEdit.Name = "txtTypeEdit";
            this.txtTypeEdit.ReadOnly = true;
            this.txtTypeEdit.Size = new System.Drawing.Size(151, 20);
            this.txtTypeEdit.TabIndex = 32;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(184, 45);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 31;
            this.label22.Text = "Type:";
            // 
            // txtEditID
            // 
            this.txtEditID.Location = new System.Drawing.Point(313, 16);
            this.txtEditID.Name = "txtEditID";
            this.txtEditID.ReadOnly = true;
            this.txtEditID.Size = new System.Drawing.Size(69, 20);
            this.txtEditID.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(286, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "ID:";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(268, 421);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(100, 23);
            this.cmdRemove.TabIndex = 18;
            this.cmdRemove.Text = "Remove Selected";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.Enabled = false;
            this.cmdUpdate.Location = new System.Drawing.Point(176, 421);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(86, 23);
            this.cmdUpdate.TabIndex = 17;
            this.cmdUpdate.Text = "Edit Server";
            this.cmdUpdate.UseVisualStyleBackColor = true;
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // txtEditDescription
            // 
            this.txtEditDescription.Location = new System.Drawing.Point(187, 107);
            this.txtEditDescription.Multiline = true;
            this.txtEditDescription.Name = "txtEditDescription";
            this.txtEditDescription.ReadOnly = true;
            this.txtEditDescription.Size = new System.Drawing.Size(194, 65);
            this.txtEditDescription.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(184, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "Description:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(185, 231);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "RCON Pass:";
            // 
            // txtEditRCON
            // 
            this.txtEditRCON.Location = new System.Drawing.Point(258, 228);
            this.txtEditRCON.Name = "txtEditRCON";
            this.txtEditRCON.PasswordChar = '*';
            this.txtEditRCON.ReadOnly = true;
            this.txtEditRCON.Size = new System.Drawing.Size(122, 20);
            this.txtEditRCON.TabIndex = 15;
            // 
            // txtEditPort
            // 
            this.txtEditPort.Location = new System.Drawing.Point(231, 203);
            this.txtEditPort.Name = "txtEditPort";
            this.txtEditPort.ReadOnly = true;
            this.txtEditPort.Size = new System.Drawing.Size(148, 20);
            this.txtEditPort.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(184, 206);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 13);
            this.label11.TabIndex = 19;
            this.label11.Text = "Port:";
            // 
            // txtEditIP
            // 
            this.txtEditIP.Location = new System.Drawing.Point(231, 180);
            this.txtEditIP.Name = "txtEditIP";
            this.txtEditIP.ReadOnly = true;
            this.txtEditIP.Size = new System.Drawing.Size(148, 20);
            this.txtEditIP.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(184, 183);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "IP:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(184, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "Name:";
            // 
            // txtEditName
            // 
            this.txtEditName.Location = new System.Drawing.Point(230, 68);
            this.txtEditName.Name = "txtEditName";
            this.txtEditName.ReadOnly = true;
            this.txtEditName.Size = new System.Drawing.Size(152, 20);
            this.txtEditName.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Current Servers:";
            // 
            // lstServers
            // 
            this.lstServers.FormattingEnabled = true;
            this.lstServers.Location = new System.Drawing.Point(9, 32);
            this.lstServers.Name = "lstServers";
            this.lstServers.Size = new System.Drawing.Size(162, 407);
            this.lstServers.TabIndex = 1;
            this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grpLo);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.cboServerTypes);
            this.groupBox2.Controls.Add(this.txtAddDescription);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmdAdd);
            this.groupBox2.Controls.Add(this.cmdClear);
            this.groupBox2.Controls.Add(this.chkAddPW);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtAddRCON);
            this.groupBox2.Controls.Add(this.txtAddPort);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtAddIP);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtAddName);
            this.groupBox2.Location = new System.Drawing.Point(408, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(226, 451);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Add";
            // 
            // grpLo
            // 
            this.grpLo.Controls.Add(this.label16);
            this.grpLo.Controls.Add(this.cboLogMethod);
            this.grpLo.Controls.Add(this.pnlLocalDisc);
            this.grpLo.Controls.Add(this.pnlFTP);
            this.grpLo.Controls.Add(this.pnlLogURL);
            this.grpLo.Location = new System.Drawing.Point(7, 271);
            this.grpLo.Name = "grpLo";
            this.grpLo.Size = new System.Drawing.Size(213, 145);
            this.grpLo.TabIndex = 16;
            this.grpLo.TabStop = false;
            this.grpLo.Text = "Log Info";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Log Method:";
            // 
            // cboLogMethod
            // 
            this.cboLogMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogMethod.Enabled = false;
            this.cboLogMethod.FormattingEnabled = true;
            this.cboLogMethod.Items.AddRange(new object[] {
            "FTP",
            "Disc",
            "LogURL"});
            this.cboLogMethod.Location = new System.Drawing.Point(75, 19);
            this.cboLogMethod.Name = "cboLogMethod";
            this.cboLogMethod.Size = new System.Drawing.Size(132, 21);
            this.cboLogMethod.TabIndex = 9;
            this.cboLogMethod.SelectedIndexChanged += new System.EventHandler(this.cboLogMethod_SelectedIndexChanged);
            // 
            // pnlLocalDisc
            // 
            this.pnlLocalDisc.Controls.Add(this.txtDiscPath);
            this.pnlLocalDisc.Controls.Add(this.cmdBrowse);
            this.pnlLocalDisc.Controls.Add(this.label21);
            this.pnlLocalDisc.Location = new System.Drawing.Point(7, 45);
            this.pnlLocalDisc.Name = "pnlLocalDisc";
            this.pnlLocalDisc.Size = new System.Drawing.Size(200, 95);
            this.pnlLocalDisc.TabIndex = 1;
            // 
            // txtDiscPath
            // 
            this.txtDiscPath.Location = new System.Drawing.Point(8, 37);
            this.txtDiscPath.Multiline = true;
            this.txtDiscPath.Name = "txtDiscPath";
            this.txtDiscPath.Size = new System.Drawing.Size(183, 53);
            this.txtDiscPath.TabIndex = 2;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(114, 8);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowse.TabIndex = 1;
            this.cmdBrowse.Text = "Browse";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(7, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Log Path:";
            // 
            // pnlFTP
            // 
            this.pnlFTP.Controls.Add(this.label20);
            this.pnlFTP.Controls.Add(this.txtFTPLogPath);
            this.pnlFTP.Controls.Add(this.txtFTPHost);
            this.pnlFTP.Controls.Add(this.txtFTPPassword);
            this.pnlFTP.Controls.Add(this.txtFTPUsername);
            this.pnlFTP.Controls.Add(this.label19);
            this.pnlFTP.Controls.Add(this.label18);
            this.pnlFTP.Controls.Add(this.label17);
            this.pnlFTP.Location = new System.Drawing.Point(7, 46);
            this.pnlFTP.Name = "pnlFTP";
            this.pnlFTP.Size = new System.Drawing.Size(200, 95);
            this.pnlFTP.TabIndex = 2;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(2, 75);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Path to Log:";
            // 
            // txtFTPLogPath
            // 
            this.txtFTPLogPath.Location = new System.Drawing.Point(69, 72);
            this.txtFTPLogPath.Name = "txtFTPLogPath";
            this.txtFTPLogPath.Size = new System.Drawing.Size(120, 20);
            this.txtFTPLogPath.TabIndex = 5;
            // 
            // txtFTPHost
            // 
            this.txtFTPHost.Location = new System.Drawing.Point(45, 7);
            this.txtFTPHost.Name = "txtFTPHost";
            this.txtFTPHost.Size = new System.Drawing.Size(144, 20);
            this.txtFTPHost.TabIndex = 6;
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Location = new System.Drawing.Point(69, 50);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.PasswordChar = '*';
            this.txtFTPPassword.Size = new System.Drawing.Size(120, 20);
            this.txtFTPPassword.TabIndex = 3;
            // 
            // txtFTPUsername
            // 
            this.txtFTPUsername.Location = new System.Drawing.Point(69, 29);
            this.txtFTPUsername.Name = "txtFTPUsername";
            this.txtFTPUsername.Size = new System.Drawing.Size(120, 20);
            this.txtFTPUsername.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 53);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Password:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 31);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Username:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(7, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Host:";
            // 
            // pnlLogURL
            // 
            this.pnlLogURL.Controls.Add(this.label4);
            this.pnlLogURL.Controls.Add(this.txtAddLogURL);
            this.pnlLogURL.Location = new System.Drawing.Point(7, 44);
            this.pnlLogURL.Name = "pnlLogURL";
            this.pnlLogURL.Size = new System.Drawing.Size(200, 95);
            this.pnlLogURL.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Log URL:";
            // 
            // txtAddLogURL
            // 
            this.txtAddLogURL.Enabled = false;
            this.txtAddLogURL.Location = new System.Drawing.Point(3, 29);
            this.txtAddLogURL.Multiline = true;
            this.txtAddLogURL.Name = "txtAddLogURL";
            this.txtAddLogURL.Size = new System.Drawing.Size(192, 51);
            this.txtAddLogURL.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "Type:";
            // 
            // cboServerTypes
            // 
            this.cboServerTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServerTypes.FormattingEnabled = true;
            this.cboServerTypes.Location = new System.Drawing.Point(55, 24);
            this.cboServerTypes.Name = "cboServerTypes";
            this.cboServerTypes.Size = new System.Drawing.Size(165, 21);
            this.cboServerTypes.TabIndex = 14;
            this.cboServerTypes.SelectedIndexChanged += new System.EventHandler(this.cboServerTypes_SelectedIndexChanged);
            // 
            // txtAddDescription
            // 
            this.txtAddDescription.Enabled = false;
            this.txtAddDescription.Location = new System.Drawing.Point(17, 97);
            this.txtAddDescription.Multiline = true;
            this.txtAddDescription.Name = "txtAddDescription";
            this.txtAddDescription.Size = new System.Drawing.Size(203, 75);
            this.txtAddDescription.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Description:";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Location = new System.Drawing.Point(12, 422);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 7;
            this.cmdAdd.Text = "Add Server";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.Enabled = false;
            this.cmdClear.Location = new System.Drawing.Point(121, 422);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(75, 23);
            this.cmdClear.TabIndex = 8;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // chkAddPW
            // 
            this.chkAddPW.AutoSize = true;
            this.chkAddPW.Enabled = false;
            this.chkAddPW.Location = new System.Drawing.Point(106, 255);
            this.chkAddPW.Name = "chkAddPW";
            this.chkAddPW.Size = new System.Drawing.Size(108, 17);
            this.chkAddPW.TabIndex = 6;
            this.chkAddPW.Text = "Show Password?";
            this.chkAddPW.UseVisualStyleBackColor = true;
            this.chkAddPW.CheckedChanged += new System.EventHandler(this.chkAddPW_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "RCON Pass:";
            // 
            // txtAddRCON
            // 
            this.txtAddRCON.Enabled = false;
            this.txtAddRCON.Location = new System.Drawing.Point(96, 229);
            this.txtAddRCON.Name = "txtAddRCON";
            this.txtAddRCON.PasswordChar = '*';
            this.txtAddRCON.Size = new System.Drawing.Size(100, 20);
            this.txtAddRCON.TabIndex = 5;
            // 
            // txtAddPort
            // 
            this.txtAddPort.Enabled = false;
            this.txtAddPort.Location = new System.Drawing.Point(62, 203);
            this.txtAddPort.Name = "txtAddPort";
            this.txtAddPort.Size = new System.Drawing.Size(158, 20);
            this.txtAddPort.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 205);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Port:";
            // 
            // txtAddIP
            // 
            this.txtAddIP.Enabled = false;
            this.txtAddIP.Location = new System.Drawing.Point(62, 177);
            this.txtAddIP.Name = "txtAddIP";
            this.txtAddIP.Size = new System.Drawing.Size(158, 20);
            this.txtAddIP.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IP:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name:";
            // 
            // txtAddName
            // 
            this.txtAddName.Enabled = false;
            this.txtAddName.Location = new System.Drawing.Point(55, 54);
            this.txtAddName.Name = "txtAddName";
            this.txtAddName.Size = new System.Drawing.Size(165, 20);
            this.txtAddName.TabIndex = 0;
            // 
            // ofdLog
            // 
            this.ofdLog.FileName = "openFileDialog1";
            // 
            // frmServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 492);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(680, 530);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 530);
            this.Name = "frmServer";
            this.Text = "Server Manager";
            this.Load += new System.EventHandler(this.frmServer_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.pnlLogURLEdit.ResumeLayout(false);
            this.pnlLogURLEdit.PerformLayout();
            this.pnlLocalDiscEdit.ResumeLayout(false);
            this.pnlLocalDiscEdit.PerformLayout();
            this.pnlFTPEdit.ResumeLayout(false);
            this.pnlFTPEdit.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpLo.ResumeLayout(false);
            this.grpLo.PerformLayout();
            this.pnlLocalDisc.ResumeLayout(false);
            this.pnlLocalDisc.PerformLayout();
            this.pnlFTP.ResumeLayout(false);
            this.pnlFTP.PerformLayout();
            this.pnlLogURL.ResumeLayout(false);
            this.pnlLogURL.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdUpdate;
        private System.Windows.Forms.TextBox txtEditDescription;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtEditRCON;
        private System.Windows.Forms.TextBox txtEditPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtEditIP;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtEditName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lstServers;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtAddDescription;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.CheckBox chkAddPW;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAddRCON;
        private System.Windows.Forms.TextBox txtAddPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAddIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAddName;
        private System.Windows.Forms.TextBox txtEditID;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboServerTypes;
        private System.Windows.Forms.GroupBox grpLo;
        private System.Windows.Forms.TextBox txtAddLogURL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboLogMethod;
        private System.Windows.Forms.Panel pnlLocalDisc;
        private System.Windows.Forms.Panel pnlLogURL;
        private System.Windows.Forms.Panel pnlFTP;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtFTPLogPath;
        private System.Windows.Forms.TextBox txtFTPHost;
        private System.Windows.Forms.TextBox txtFTPPassword;
        private System.Windows.Forms.TextBox txtFTPUsername;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.OpenFileDialog ofdLog;
        private System.Windows.Forms.TextBox txtDiscPath;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlFTPEdit;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtFTPLogPathEdit;
        private System.Windows.Forms.TextBox txtFTPHostEdit;
        private System.Windows.Forms.TextBox txtFTPPasswordEdit;
        private System.Windows.Forms.TextBox txtFTPUsernameEdit;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cboEditLogMethod;
        private System.Windows.Forms.Panel pnlLogURLEdit;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtEditLogURL;
        private System.Windows.Forms.Panel pnlLocalDiscEdit;
        private System.Windows.Forms.TextBox txtDiscPathEdit;
        private System.Windows.Forms.Button cmdBrowseEdit;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtTypeEdit;
        private System.Windows.Forms.Label label22;
    }
}
