using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Net.FtpClient;
using System.Windows.Forms;
using System.Net;
using System.IO;


namespace Melsalio
{
    // This form handles all of the server configuration and editing. It's not the best example of UI design in the world.
    public partial class frmServer : Form
    {
        // Holds the name of the current server being edited.
        string currentServer;

        // Database access used by this form.
        public DatabaseAccess Database;

        public frmServer()
        {
            InitializeComponent();
        }

        // Form Loads
        private void frmServer_Load(object sender, EventArgs e)
        {
            // Database must be assigned before the form loads, because fillForm reads from it
            // immediately.
            fillForm();
        }

        // This is called anytime we need to refresh the list of servers or server types.
        private void fillForm()
        {
            // The list is rebuilt from the database each time, so it drops any selection and items
            // added directly to the list.
            lstServers.Items.Clear();

            // Grap all the servers and add them to the list view
            DataTable dtServers = Database.getServers(0);
            foreach (DataRow r in dtServers.Rows)
            {
                // Column 1 holds the server name. The list stores names only, and selection looks
                // servers up by that text.
                lstServers.Items.Add(r.ItemArray[1]);
            }

            // Grab all server types and fill the combo box
            cboServerTypes.Items.Clear();

            dtServers = Database.getServerTypes();
            // The placeholder takes index 0, which shifts every server type by one. The
            // engine-type numbering used when adding and editing depends on this.
            cboServerTypes.Items.Add("Select Server");
            cboServerTypes.SelectedIndex = 0;

            foreach (DataRow r in dtServers.Rows)
            {
                cboServerTypes.Items.Add(r.ItemArray[1]);
            }
        }

        // The user want's to add a server to the server list. This handles that.
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Make sure they selected a server type and a log method
            if (cboServerTypes.SelectedIndex > 0)
            {
                if (cboLogMethod.SelectedIndex != -1)
                {
                    // There is no default case, so an unrecognized method text does nothing.
                    switch (cboLogMethod.SelectedItem.ToString())
                    {
                        case "FTP":
                            addFTPServer();
                            break;
                        case "Disc":
                            addDiscServer();
                            break;
                        case "LogURL":
                            addLogURLServer();
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select a log type.");
                }
                
            }
            else
            {
                MessageBox.Show("Please select a server type.");
            }
        }

        public void editLogURLServer()
        {
            bool passed;
            // Make sure the user typed in some text for the name
            if (txtEditName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtEditPort.Text.Length == 4 || txtEditPort.Text.Length == 5) && txtEditPort.Text.All(char.IsDigit))
                {
                    // txtTypeEdit holds the type name looked up when the server was selected.
                    // "Black Ops" servers must use a logs.gameservers.com URL.
                    if (txtTypeEdit.Text == "Black Ops")
                    {
                        // We need to use the logURL method
                        if (isLogValid(txtEditLogURL.Text, true) == true)
                        {
                            // Attempt to parse the IP address to make sure it's valid.
                            try
                            {
                                // The parsed address is used only to validate the text. The
                                // original text is what gets stored and probed.
                                IPAddress parsedIP = IPAddress.Parse(txtEditIP.Text);
                                // Make sure an RCON password was supplied
                                if (txtEditRCON.Text != string.Empty)
                                {
                                    passed = true;
                                }
                                else
                                {
                                    MessageBox.Show("No RCON Password Provided");
                                    passed = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Could not parse IP Address");
                                passed = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Log URL is not returning a 200 status or is not from logs.gameservers.com. Please check it an try again.");
                            passed = false;
                        }
                    }
                    else
                    {
                        // We need to use the logURL method
                        if (isLogValid(txtEditLogURL.Text, false) == true)
                        {
                            // Attempt to parse the IP address to make sure it's valid.
                            try
                            {
                                IPAddress parsedIP = IPAddress.Parse(txtEditIP.Text);
                                // Make sure an RCON password was supplied
                                if (txtEditRCON.Text != string.Empty)
                                {
                                    passed = true;
                                }
                                else
                                {
                                    MessageBox.Show("No RCON Password Provided");
                                    passed = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Could not parse IP Address");
                                passed = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Log URL is not returning a 200 HTTP response. Please check the URL and try again.");
                            passed = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                // Make sure the server has a unique name.
                if (currentServer != txtEditName.Text)
                {
                    int existingID = Database.getServerID(txtEditName.Text);
                    // getServerID returning 0 is treated as "no server with this name". Any other
                    // value means the name is taken.
                    if (existingID == 0)
                    {
                        // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                        serverinfo server = new serverinfo();
                        server.ipaddress = txtEditIP.Text;
                        server.port = Convert.ToInt32(txtEditPort.Text);
                        server.rconPassword = txtEditRCON.Text;
                        server.serverID = 99;
                        // The type name is looked up in the add-side combo so the engine type uses
                        // the same numbering as SelectedIndex when adding. Index 0 is the "Select
                        // Server" placeholder, so the first real type is 1. A name that is not in
                        // the list gives -1.
                        server.engineType = cboServerTypes.Items.IndexOf(txtTypeEdit.Text);
                        server.run();
                        if (server.success)
                        {
                            // The last argument is the ID text loaded with the selection. It
                            // identifies which row is overwritten, including when the name
                            // changes.
                            Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                            cmdUpdate.Text = "Edit Server";
                            txtEditName.ReadOnly = true;
                            txtEditIP.ReadOnly = true;
                            txtEditLogURL.ReadOnly = true;
                            txtEditPort.ReadOnly = true;
                            txtEditRCON.ReadOnly = true;
                            txtEditDescription.ReadOnly = true;

                            txtFTPHostEdit.ReadOnly = true;
                            txtFTPLogPathEdit.ReadOnly = true;
                            txtFTPUsernameEdit.ReadOnly = true;
                            txtFTPPasswordEdit.ReadOnly = true;

                            txtDiscPathEdit.ReadOnly = true;
                        }
                        else
                        {
                            MessageBox.Show("There was an error communicating with the server. Please verify your RCON password.");
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("Server name must be unique. A server with that name already exists.");
                    }
                }
                else
                {
                    Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                    cmdUpdate.Text = "Edit Server";
                    txtEditName.ReadOnly = true;
                    txtEditIP.ReadOnly = true;
                    txtEditLogURL.ReadOnly = true;
                    txtEditPort.ReadOnly = true;
                    txtEditRCON.ReadOnly = true;
                    txtEditDescription.ReadOnly = true;

                    txtFTPHostEdit.ReadOnly = true;
                    txtFTPLogPathEdit.ReadOnly = true;
                    txtFTPUsernameEdit.ReadOnly = true;
                    txtFTPPasswordEdit.ReadOnly = true;

                    txtDiscPathEdit.ReadOnly = true;
                }
            }
        }

        // We ran through the verification process and the user wants to add the server to the server list.
        public void addLogURLServer()
        {
            bool passed;
            // Make sure the user typed in some text for the name
            if (txtAddName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtAddPort.Text.Length == 4 || txtAddPort.Text.Length == 5) && txtAddPort.Text.All(char.IsDigit))
                {
                    // For "Black Ops" the log URL must point at logs.gameservers.com. Other types
                    // accept any URL that answers.
                    if (cboServerTypes.SelectedItem.ToString() == "Black Ops")
                    {
                        // We need to use the logURL method
                        if (isLogValid(txtAddLogURL.Text, true) == true)
                        {
                            // Attempt to parse the IP address to make sure it's valid.
                            try
                            {
                                IPAddress parsedIP = IPAddress.Parse(txtAddIP.Text);
                                // Make sure an RCON password was supplied
                                if (txtAddRCON.Text != string.Empty)
                                {
                                    passed = true;
                                }
                                else
                                {
                                    MessageBox.Show("No RCON Password Provided");
                                    passed = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Could not parse IP Address");
                                passed = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Log URL is not returning a 200 status or is not from logs.gameservers.com. Please check it an try again.");
                            passed = false;
                        }
                    }
                    else
                    {
                        // We need to use the logURL method
                        if (isLogValid(txtAddLogURL.Text, false) == true)
                        {
                            // Attempt to parse the IP address to make sure it's valid.
                            try
                            {
                                IPAddress parsedIP = IPAddress.Parse(txtAddIP.Text);
                                // Make sure an RCON password was supplied
                                if (txtAddRCON.Text != string.Empty)
                                {
                                    passed = true;
                                }
                                else
                                {
                                    MessageBox.Show("No RCON Password Provided");
                                    passed = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Could not parse IP Address");
                                passed = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Log URL is not returning a 200 HTTP response. Please check the URL and try again.");
                            passed = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                int existingID = Database.getServerID(txtAddName.Text);
                if (existingID == 0)
                {
                    // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                    serverinfo server = new serverinfo();
                    server.ipaddress = txtAddIP.Text;
                    server.port = Convert.ToInt32(txtAddPort.Text);
                    server.rconPassword = txtAddRCON.Text;
                    server.serverID = 99;
                    // SelectedIndex counts the placeholder at 0, so the stored engine type is the
                    // type's position in the combo. For example, the second type loaded from the
                    // database is stored as 2.
                    server.engineType = cboServerTypes.SelectedIndex;
                    server.run();
                    // The ranked flag from the probe is stored as the text "1" or "0".
                    string ranked;
                    if (server.ranked)
                    {
                        ranked = "1";
                    }
                    else
                    {
                        ranked = "0";
                    }
                    // Nothing is written to the database unless the live RCON probe succeeded.
                    if (server.success)
                    {
                        // The name is added to the list before the insert, so the list shows it
                        // even if the database call throws.
                        lstServers.Items.Add(txtAddName.Text);
                        // addServer returns the new ID as text. It is converted to a number to
                        // open that server's own database.
                        string serverID = Database.addServer(txtAddName.Text, txtAddIP.Text, txtAddPort.Text, txtAddLogURL.Text, txtAddRCON.Text, txtAddDescription.Text, ranked, cboServerTypes.SelectedIndex.ToString(), "LogURL");
                        // The server's own database is opened right after the insert and filled
                        // with an empty schema, then closed. The Database object is still left
                        // pointing at this closed connection.
                        SQLiteConnection serverCon = Database.getServerDBConnection(Convert.ToInt32(serverID), true);
                        Database.serverCon = serverCon;
                        Database.makeEmptyServerDB(serverCon, false);
                        serverCon.Close();
                        serverCon.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("There was an error communicating with the server. Please verify the RCON password is correct.");
                    }
                    
                }
                else
                {
                    MessageBox.Show("Server name must be unique. A server with that name already exists.");
                }
            }
        }

        public void addFTPServer()
        {
            bool passed;
            // Make sure the user typed in some text for the name
            if (txtAddName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtAddPort.Text.Length == 4 || txtAddPort.Text.Length == 5) && txtAddPort.Text.All(char.IsDigit))
                {
                    // The FTP check runs before the IP and RCON checks. It may connect out and
                    // rewrites the path box even when a later check fails.
                    if (isFTPLogValid(false) == true)
                    {
                        // Attempt to parse the IP address to make sure it's valid.
                        try
                        {
                            IPAddress parsedIP = IPAddress.Parse(txtAddIP.Text);
                            // Make sure an RCON password was supplied
                            if (txtAddRCON.Text != string.Empty)
                            {
                                passed = true;
                            }
                            else
                            {
                                MessageBox.Show("No RCON Password Provided");
                                passed = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Could not parse IP Address");
                            passed = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("FTP Server Error: " + ftpError);
                        passed = false;
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                int existingID = Database.getServerID(txtAddName.Text);
                if (existingID == 0)
                {
                    // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                    serverinfo server = new serverinfo();
                    server.ipaddress = txtAddIP.Text;
                    server.port = Convert.ToInt32(txtAddPort.Text);
                    server.rconPassword = txtAddRCON.Text;
                    server.serverID = 99;
                    server.engineType = cboServerTypes.SelectedIndex;
                    server.run();
                    string ranked;
                    if (server.ranked)
                    {
                        ranked = "1";
                    }
                    else
                    {
                        ranked = "0";
                    }
                    if (server.success)
                    {
                        lstServers.Items.Add(txtAddName.Text);
                        // The log URL box is saved even for FTP servers. The FTP details go into
                        // their own table keyed by the new ID.
                        string serverID = Database.addServer(txtAddName.Text, txtAddIP.Text, txtAddPort.Text, txtAddLogURL.Text, txtAddRCON.Text, txtAddDescription.Text, ranked, cboServerTypes.SelectedIndex.ToString(), "FTP");
                        // The FTP details must be inserted after addServer, because they need the
                        // ID it returns.
                        Database.insertServerFTPInfo(serverID, txtFTPHost.Text, txtFTPLogPath.Text, txtFTPUsername.Text, txtFTPPassword.Text);

                        SQLiteConnection serverCon = Database.getServerDBConnection(Convert.ToInt32(serverID), true);
                        Database.serverCon = serverCon;
                        Database.makeEmptyServerDB(serverCon, false);
                        serverCon.Close();
                        serverCon.Dispose();
                    }
                    else
                    { 
                        MessageBox.Show("There was an error communicating with the server: " + server.result1 + " " + server.result2);
                    }
                }
                else
                {
                    MessageBox.Show("Server name must be unique. A server with that name already exists.");
                }
            }
        }

        public void addDiscServer()
        {
            bool passed;
            // Make sure the user typed in some text for the name
            if (txtAddName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtAddPort.Text.Length == 4 || txtAddPort.Text.Length == 5) && txtAddPort.Text.All(char.IsDigit))
                {
                    // The file must exist at check time. Only the path is stored.
                    if (File.Exists(txtDiscPath.Text))
                    {
                        // Attempt to parse the IP address to make sure it's valid.
                        try
                        {
                            IPAddress parsedIP = IPAddress.Parse(txtAddIP.Text);
                            // Make sure an RCON password was supplied
                            if (txtAddRCON.Text != string.Empty)
                            {
                                passed = true;
                            }
                            else
                            {
                                MessageBox.Show("No RCON Password Provided");
                                passed = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Could not parse IP Address");
                            passed = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Log path is incorrect. Please check the path and try again.");
                        passed = false;
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                int existingID = Database.getServerID(txtAddName.Text);
                if (existingID == 0)
                {
                    // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                    serverinfo server = new serverinfo();
                    server.ipaddress = txtAddIP.Text;
                    server.port = Convert.ToInt32(txtAddPort.Text);
                    server.rconPassword = txtAddRCON.Text;
                    server.serverID = 99;
                    server.engineType = cboServerTypes.SelectedIndex;
                    server.run();
                    string ranked;
                    if (server.ranked)
                    {
                        ranked = "1";
                    }
                    else
                    {
                        ranked = "0";
                    }
                    if (server.success)
                    {
                        lstServers.Items.Add(txtAddName.Text);
                        string serverID = Database.addServer(txtAddName.Text, txtAddIP.Text, txtAddPort.Text, txtAddLogURL.Text, txtAddRCON.Text, txtAddDescription.Text, ranked, cboServerTypes.SelectedIndex.ToString(), "Disc");
                        // Stored against the ID returned by addServer, so it must follow that
                        // call.
                        Database.insertServerDiscInfo(serverID, txtDiscPath.Text);

                        SQLiteConnection serverCon = Database.getServerDBConnection(Convert.ToInt32(serverID), true);
                        Database.serverCon = serverCon;
                        Database.makeEmptyServerDB(serverCon, false);
                        serverCon.Close();
                        serverCon.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("There was an error communicating with the server. Please verify the RCON password is correct.");
                    }
                }
                else
                {
                    MessageBox.Show("Server name must be unique. A server with that name already exists.");
                }
            }
        }

        public void editDiscServer()
        {
            bool passed;

            // Make sure the user typed in some text for the name
            if (txtEditName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtEditPort.Text.Length == 4 || txtEditPort.Text.Length == 5) && txtEditPort.Text.All(char.IsDigit))
                {
                    if (File.Exists(txtDiscPathEdit.Text))
                    {
                        // Attempt to parse the IP address to make sure it's valid.
                        try
                        {
                            IPAddress parsedIP = IPAddress.Parse(txtEditIP.Text);
                            // Make sure an RCON password was supplied
                            if (txtEditRCON.Text != string.Empty)
                            {
                                passed = true;
                            }
                            else
                            {
                                MessageBox.Show("No RCON Password Provided");
                                passed = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Could not parse IP Address");
                            passed = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("File log path is not correct. Please ckech it and try again!.");
                        passed = false;
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                // Make sure the server has a unique name.
                if (currentServer != txtEditName.Text)
                {
                    int existingID = Database.getServerID(txtEditName.Text);
                    if (existingID == 0)
                    {
                        // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                        serverinfo server = new serverinfo();
                        server.ipaddress = txtEditIP.Text;
                        server.port = Convert.ToInt32(txtEditPort.Text);
                        server.rconPassword = txtEditRCON.Text;
                        server.engineType = cboServerTypes.Items.IndexOf(txtTypeEdit.Text);
                        server.serverID = 99;
                        server.run();
                        if (server.success)
                        {
                            Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                            Database.updateServerDiscInfo(txtEditID.Text, txtDiscPathEdit.Text);
                            cmdUpdate.Text = "Edit Server";
                            txtEditName.ReadOnly = true;
                            txtEditIP.ReadOnly = true;
                            txtEditLogURL.ReadOnly = true;
                            txtEditPort.ReadOnly = true;
                            txtEditRCON.ReadOnly = true;
                            txtEditDescription.ReadOnly = true;

                            txtFTPHostEdit.ReadOnly = true;
                            txtFTPLogPathEdit.ReadOnly = true;
                            txtFTPUsernameEdit.ReadOnly = true;
                            txtFTPPasswordEdit.ReadOnly = true;

                            txtDiscPathEdit.ReadOnly = true;
                        }
                        else
                        {
                            MessageBox.Show("There was an error communicating with the server. Please verify your RCON password.");
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("Server name must be unique. A server with that name already exists.");
                    }
                }
                else
                {
                    Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                    Database.updateServerDiscInfo(txtEditID.Text, txtDiscPathEdit.Text);
                    cmdUpdate.Text = "Edit Server";
                    txtEditName.ReadOnly = true;
                    txtEditIP.ReadOnly = true;
                    txtEditLogURL.ReadOnly = true;
                    txtEditPort.ReadOnly = true;
                    txtEditRCON.ReadOnly = true;
                    txtEditDescription.ReadOnly = true;

                    txtFTPHostEdit.ReadOnly = true;
                    txtFTPLogPathEdit.ReadOnly = true;
                    txtFTPUsernameEdit.ReadOnly = true;
                    txtFTPPasswordEdit.ReadOnly = true;

                    txtDiscPathEdit.ReadOnly = true;
                }
            }
        }

        public void editFTPServer()
        {
            bool passed;

            // Make sure the user typed in some text for the name
            if (txtEditName.Text.Length > 1)
            {
                // Make sure the Port is the right length and all digits
                if ((txtEditPort.Text.Length == 4 || txtEditPort.Text.Length == 5) && txtEditPort.Text.All(char.IsDigit))
                {
                    if (isFTPLogValid(true) == true)
                    {
                        // Attempt to parse the IP address to make sure it's valid.
                        try
                        {
                            IPAddress parsedIP = IPAddress.Parse(txtEditIP.Text);
                            // Make sure an RCON password was supplied
                            if (txtEditRCON.Text != string.Empty)
                            {
                                passed = true;
                            }
                            else
                            {
                                MessageBox.Show("No RCON Password Provided");
                                passed = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Could not parse IP Address");
                            passed = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("FTP Path/Host:Port combination is not correct. Please check it an try again.");
                        passed = false;
                    }
                }
                else
                {
                    MessageBox.Show("Port is incorrect. Should be 4 or 5 digits");
                    passed = false;
                }
            }
            else
            {
                MessageBox.Show("Name needs to be at least 2 characters long.");
                passed = false;
            }


            // If they passed, go ahead and add the server.
            if (passed)
            {
                // Make sure the server has a unique name.
                if (currentServer != txtEditName.Text)
                {
                    int existingID = Database.getServerID(txtEditName.Text);
                    if (existingID == 0)
                    {
                        // All good, so far. Let's try to connect to the server using RCON before saving it to the database.
                        serverinfo server = new serverinfo();
                        server.ipaddress = txtEditIP.Text;
                        server.port = Convert.ToInt32(txtEditPort.Text);
                        server.rconPassword = txtEditRCON.Text;
                        server.engineType = cboServerTypes.Items.IndexOf(txtTypeEdit.Text);
                        server.serverID = 99;
                        server.run();
                        if (server.success)
                        {
                            Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                            cmdUpdate.Text = "Edit Server";
                            txtEditName.ReadOnly = true;
                            txtEditIP.ReadOnly = true;
                            txtEditLogURL.ReadOnly = true;
                            txtEditPort.ReadOnly = true;
                            txtEditRCON.ReadOnly = true;
                            txtEditDescription.ReadOnly = true;

                            txtFTPHostEdit.ReadOnly = true;
                            txtFTPLogPathEdit.ReadOnly = true;
                            txtFTPUsernameEdit.ReadOnly = true;
                            txtFTPPasswordEdit.ReadOnly = true;

                            txtDiscPathEdit.ReadOnly = true;

                            // Written only after the RCON probe succeeds, so a failed probe leaves
                            // both the server row and the FTP details unchanged.
                            Database.updateServerFTPInfo(txtEditID.Text, txtFTPHostEdit.Text, txtFTPLogPathEdit.Text, txtFTPUsernameEdit.Text, txtFTPPasswordEdit.Text);
                        }
                        else
                        {
                            MessageBox.Show("There was an error communicating with the server. Please verify your RCON password.");
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("Server name must be unique. A server with that name already exists.");
                    }
                }
                else
                {
                    // We're updating an existing FTP Server
                    int currentServerID = Database.getServerID(currentServer);
                    // The FTP details are keyed by the ID looked up from the name loaded with the
                    // selection. They are written before the main row, whose name may change.
                    Database.updateServerFTPInfo(currentServerID.ToString(), txtFTPHostEdit.Text, txtFTPLogPathEdit.Text, txtFTPUsernameEdit.Text, txtFTPPasswordEdit.Text);

                    Database.updateServer(txtEditName.Text, txtEditIP.Text, txtEditPort.Text, txtEditLogURL.Text, txtEditRCON.Text, txtEditDescription.Text, txtEditID.Text);
                    cmdUpdate.Text = "Edit Server";
                    txtEditName.ReadOnly = true;
                    txtEditIP.ReadOnly = true;
                    txtEditLogURL.ReadOnly = true;
                    txtEditPort.ReadOnly = true;
                    txtEditRCON.ReadOnly = true;
                    txtEditDescription.ReadOnly = true;

                    txtFTPHostEdit.ReadOnly = true;
                    txtFTPLogPathEdit.ReadOnly = true;
                    txtFTPUsernameEdit.ReadOnly = true;
                    txtFTPPasswordEdit.ReadOnly = true;

                    txtDiscPathEdit.ReadOnly = true;
                }
            }
        }

        // Checks to make sure the logURL returns a 200 status
        public bool isLogValid(string URL, bool isBOServer)
        {
            // First, let's check to see if it's a valid BO Server
            if (isBOServer)
            {
                // We only want gameservers.com logURLS
                if (URL.ToLower().Contains("logs.gameservers.com"))
                {
                    using (var client = new MyClient())
                    {
                        // We aren't going to downloading anything so let's just not do that.
                        client.HeadOnly = true;

                        try
                        {

                            // The data is not used. A request that fails surfaces as an exception,
                            // which the catch below turns into false.
                            byte[] fileArray = client.DownloadData(URL);
                            string contentType = client.ResponseHeaders["content-type"];

                            // If we get this far, then everything worked. Let's return true
                            return true;

                        }
                        catch (Exception dEx)
                        {
                            MessageBox.Show("Error while testing logURL: " + dEx.Message);
                            return false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("LogURL does not appear to be from gameservers.com. Please check the URL and try again.");
                }
            }
            else
            {
                // This is a regular old MoW Server, so we don't need to check the URL.
                using (var client = new MyClient())
                {
                    // We aren't going to downloading anything so let's just not do that.
                    client.HeadOnly = true;

                    try
                    {

                        // Only whether the request throws matters here. The returned bytes and
                        // content type are not used.
                        byte[] fileArray = client.DownloadData(URL);
                        string contentType = client.ResponseHeaders["content-type"];

                        // If we get this far, then everything worked. Let's return true
                        return true;

                    }
                    catch (Exception dEx)
                    {
                        MessageBox.Show("Error while testing logURL: " + dEx.Message);
                        return false;
                    }
                }
            }
            // Reached only when a Black Ops URL does not contain the required host, after that
            // message has been shown.
            return false;
        }

        string ftpError;

        // Tests to make sure the FTP information supplied by the user is valid.
        private bool isFTPLogValid(bool edit)
        {
            // Check to see if the log exists on the server.

            FtpClient client = new FtpClient();
            try
            {
                // Remove the leading slash in the path.
                string logPath;
                if (edit)
                {
                    if (txtFTPLogPathEdit.Text.StartsWith("/"))
                    {
                        // Only one leading slash is removed, and the trimmed path is written back
                        // to the TextBox, so that is the value later saved. For example,
                        // "/logs/games.log" becomes "logs/games.log", and "//x" becomes "/x".
                        txtFTPLogPathEdit.Text = txtFTPLogPathEdit.Text.Substring(1);
                    }
                    // Set FTP info
                    client.Credentials = new NetworkCredential(txtFTPUsernameEdit.Text, txtFTPPasswordEdit.Text);

                    // Set Port. FtpClient can handle this, but we need to split the strings ourselves
                    if (txtFTPHostEdit.Text.Contains(':'))
                    {
                        // "host:2121" gives Host "host" and Port 2121. Anything after a second
                        // colon is ignored.
                        client.Host = txtFTPHostEdit.Text.Split(':')[0];
                        // A non-numeric port makes Convert.ToInt32 throw. The catch below turns
                        // that into a false result with ftpError set.
                        client.Port = Convert.ToInt32(txtFTPHostEdit.Text.Split(':')[1]);
                        // Otherwise just set the host string
                    }
                    else
                    {
                        client.Host = txtFTPHostEdit.Text;
                    }

                    // Get the remote path
                    logPath = txtFTPLogPathEdit.Text;
                }
                else
                {
                    if (txtFTPLogPath.Text.StartsWith("/"))
                    {
                        // Same single-slash trim as the edit path. The trimmed text is what
                        // insertServerFTPInfo later stores.
                        txtFTPLogPath.Text = txtFTPLogPath.Text.Substring(1);
                    }
                    // Set FTP info
                    client.Credentials = new NetworkCredential(txtFTPUsername.Text, txtFTPPassword.Text);

                    // Set Port. FtpClient can handle this, but we need to split the strings ourselves
                    if (txtFTPHost.Text.Contains(':'))
                    {
                        client.Host = txtFTPHost.Text.Split(':')[0];
                        // A non-numeric port after the colon throws here and is reported through
                        // ftpError, not as a crash.
                        client.Port = Convert.ToInt32(txtFTPHost.Text.Split(':')[1]);
                    // Otherwise just set the host string
                    }
                    else
                    {
                        client.Host = txtFTPHost.Text;
                    }

                    // Get the remote path
                    logPath = txtFTPLogPath.Text;
                }   

                // Connect to FTP
                client.Connect();
                client.Execute("TYPE I"); // Needed to get file size. Use ASCII for TXT files
                // The size itself is discarded. The check passes when connecting and asking for
                // the size both complete without throwing.
                long filesize = client.GetFileSize(logPath);
                client.Disconnect(); 
                // Disconnect from FTP

                // Success?
                return true;
            }
            catch (Exception e)
            {
                // addFTPServer reads this field for its message, so it has to be set before
                // returning false. It is never cleared, so it keeps the last failure text.
                ftpError = e.Message;
                return false;
            }
            finally
            {
                client.Dispose();
            }
        }

        private void lstServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get the items 
            int serverID = Database.getServerID(Convert.ToString(lstServers.SelectedItem));
            // Nothing is loaded when the selected text does not map to a server, including when
            // the selection is cleared.
            if (serverID != 0)
            {
                DataRow theServer;
                // Assumes getServer returns at least one row for an ID that getServerID just
                // found. An empty table would throw here.
                theServer = Database.getServer(serverID).Rows[0];

                txtEditID.Text = Convert.ToString(theServer.ItemArray[0]);
                txtEditName.Text = Convert.ToString(theServer.ItemArray[1]);

                // Need this for checking to see when updating if they changed the server name.
                currentServer = txtEditName.Text;

                txtEditIP.Text = Convert.ToString(theServer.ItemArray[2]);
                // Each bare "\n" becomes a backtick, then every backtick becomes
                // Environment.NewLine, so the multiline TextBox shows line breaks. For example,
                // "a\nb" becomes "a`b", then "a\r\nb". Backticks already in the description also
                // turn into line breaks.
                txtEditDescription.Text = Convert.ToString(theServer.ItemArray[5]).Replace('\n', '`').Replace("`", Environment.NewLine);

                txtEditLogURL.Text = Convert.ToString(theServer.ItemArray[4]);
                txtEditPort.Text = Convert.ToString(theServer.ItemArray[3]);
                txtEditRCON.Text = Convert.ToString(theServer.ItemArray[6]);

                // Look up the Server Type Name from the server's name
                txtTypeEdit.Text = Database.getServerTypeNameFromName(Convert.ToString(theServer.ItemArray[1]));
                // Setting the item fires cboEditLogMethod_SelectedIndexChanged, which brings the
                // matching panel to the front. The switch below does the same.
                cboEditLogMethod.SelectedItem = Convert.ToString(theServer.ItemArray[9]);

                // Column 9 holds the log-method text. Only these three exact strings load extra
                // details; any other value leaves the method panels as they were.
                switch(Convert.ToString(theServer.ItemArray[9]))
                {
                    case "FTP":
                        DataRow r;
                        // The FTP row is read by position: 1 host, 2 path, 3 username, 4 password.
                        r = Database.getFTPInfo(serverID.ToString());
                        pnlFTPEdit.BringToFront();
                        txtFTPHostEdit.Text = r[1].ToString();
                        txtFTPLogPathEdit.Text = r[2].ToString();
                        txtFTPPasswordEdit.Text = r[4].ToString();
                        txtFTPUsernameEdit.Text = r[3].ToString();
                    break;
                    case "Disc":
                        string discPath;
                        discPath = Database.getDiscPath(serverID.ToString());
                        pnlLocalDiscEdit.BringToFront();
                        txtDiscPathEdit.Text = discPath;
                    break;
                    case "LogURL":
                        txtEditLogURL.Text = Convert.ToString(theServer.ItemArray[4]);
                        pnlLogURLEdit.BringToFront();
                    break;
                }

                cmdUpdate.Enabled = true;
            }
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // If for some reason there's no ID, then don't try to delete anything
            if (txtEditID.Text != string.Empty)
            {
                // Ask user if they're sure
                if (MessageBox.Show("Are you sure you want to remove the server '" + Convert.ToString(lstServers.SelectedItem) + "' from the server list?", "Are You Sure?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The list entry is removed before the database delete, so a failing delete
                    // still leaves the entry hidden until the list is reloaded.
                    lstServers.Items.Remove(lstServers.SelectedItem);

                    // Remove and make sure they know about it
                    Database.removeServer(Convert.ToInt32(txtEditID.Text));

                    // Clear the fields so don't break silently. Or else suffer the wrath of people saying "Why doesn't anything work?"
                    txtEditDescription.Clear();
                    txtEditIP.Clear();
                    txtEditLogURL.Clear();
                    txtEditName.Clear();
                    txtEditPort.Clear();
                    txtEditRCON.Clear();
                    // Clearing the ID makes a second Remove click do nothing, because of the
                    // empty-ID check above.
                    txtEditID.Clear();
                }
            }
        }

        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            // The button's caption doubles as the edit-mode flag. These strings must match the
            // captions set in the edit methods and in the designer.
            if (cmdUpdate.Text == "Edit Server")
            {
                // The list is locked while editing so that changing the selection cannot reload
                // the fields under the user. It is unlocked again when the update is submitted.
                lstServers.Enabled = false;
                cmdUpdate.Text = "Update Server";
                txtEditName.ReadOnly = false;
                txtEditIP.ReadOnly = false;
                txtEditLogURL.ReadOnly = false;
                txtEditPort.ReadOnly = false;
                txtEditRCON.ReadOnly = false;
                txtEditDescription.ReadOnly = false;

                txtFTPHostEdit.ReadOnly = false;
                txtFTPLogPathEdit.ReadOnly = false;
                txtFTPUsernameEdit.ReadOnly = false;
                txtFTPPasswordEdit.ReadOnly = false;

                txtDiscPathEdit.ReadOnly = false;
            }
            else
            {
                // Without a chosen method, the form stays in edit mode with the list locked.
                if (cboEditLogMethod.SelectedIndex != -1)
                {
                    // Unlocked before the edit runs, so a validation failure also leaves the list
                    // usable.
                    lstServers.Enabled = true;
                    switch (cboEditLogMethod.SelectedItem.ToString())
                    {
                        case "FTP":
                            // Each edit method validates and saves on its own. The caller resets
                            // the form afterwards whatever the outcome.
                            editFTPServer();
                            break;
                        case "Disc":
                            editDiscServer();
                            break;
                        case "LogURL":
                            editLogURLServer();
                            break;
                    }
                    // The caption is reset and the form reloaded whatever the edit methods did. A
                    // failed validation still leaves edit mode, and fillForm clears the list
                    // selection.
                    cmdUpdate.Text = "Edit Server";
                    fillForm();
                }
                else
                {
                    MessageBox.Show("Select a log style!");
                }
                
            }
            
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            txtAddDescription.Clear();
            txtAddIP.Clear();
            txtAddLogURL.Clear();
            txtAddName.Clear();
            txtAddPort.Clear();
            txtAddRCON.Clear();
        }

        private void chkAddPW_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox theCheckBox = (CheckBox)sender;
            if (theCheckBox.Checked)
            {
                // A zero character turns off masking, so the password shows as plain text.
                txtAddRCON.PasswordChar = '\x0000';
            }
            else
            {
                txtAddRCON.PasswordChar = '*';
            }
        }

        private void cboServerTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Make sure the item selected isn't -1 (making sure at least one item was selected) and that it doesn't index 0 (the "Select a server" message)
            if (cboServerTypes.SelectedIndex != -1 && cboServerTypes.SelectedIndex != 0)
            {
                // They've selected something, so let's activate all of the input boxes.
                txtAddDescription.Enabled = true;
                txtAddIP.Enabled = true;
                txtAddLogURL.Enabled = true;
                txtAddName.Enabled = true;
                txtAddPort.Enabled = true;
                txtAddRCON.Enabled = true;
                chkAddPW.Enabled = true;
                // Black Ops servers can only use the log URL, so the method is forced and the
                // choice is locked.
                if (cboServerTypes.SelectedItem.ToString() == "Black Ops")
                {
                    // Setting the item fires cboLogMethod_SelectedIndexChanged, which shows the
                    // URL panel.
                    cboLogMethod.SelectedItem = "LogURL";
                    cboLogMethod.Enabled = false;
                }
                else
                {
                    cboLogMethod.Enabled = true;
                }
                // The Add button is enabled only after a real type is chosen, never for the
                // placeholder at index 0.
                cmdAdd.Enabled = true;
                cmdClear.Enabled = true;
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            ofdLog.ShowDialog();
            // The dialog result is not checked. After Cancel, the box gets whatever FileName
            // already holds, which starts as the designer's default text.
            txtDiscPath.Text = ofdLog.FileName;
        }

        private void cmdBrowseEdit_Click(object sender, EventArgs e)
        {
            ofdLog.ShowDialog();
            txtDiscPathEdit.Text = ofdLog.FileName;
        }

        private void cboLogMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem must be non-null here. The combo is a drop-down list, so an item is
            // always chosen when this fires.
            if (cboLogMethod.SelectedItem.ToString() == "FTP")
            {
                pnlFTP.BringToFront();
            }

            if (cboLogMethod.SelectedItem.ToString() == "Disc")
            {
                pnlLocalDisc.BringToFront();
            }

            if (cboLogMethod.SelectedItem.ToString() == "LogURL")
            {
                pnlLogURL.BringToFront();
            }
        }

        private void cboEditLogMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboEditLogMethod.SelectedItem.ToString() == "FTP")
            {
                pnlFTPEdit.BringToFront();
            }

            if (cboEditLogMethod.SelectedItem.ToString() == "Disc")
            {
                pnlLocalDiscEdit.BringToFront();
            }

            if (cboEditLogMethod.SelectedItem.ToString() == "LogURL")
            {
                pnlLogURLEdit.BringToFront();
            }
        }
    }
}
