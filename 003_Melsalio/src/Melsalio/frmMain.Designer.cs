namespace Melsalio
{
    partial class frmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllServers = new System.Windows.Forms.ToolStripMenuItem();
            this.importPlayerListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playerManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandCrossServerUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aPIManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateHostModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.forumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DonateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.pboNFOReferral = new System.Windows.Forms.PictureBox();
            this.pnlBackFlow = new System.Windows.Forms.Panel();
            this.pboBanner = new System.Windows.Forms.PictureBox();
            this.lnkUpdate = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.cmdServices = new System.Windows.Forms.Button();
            this.lblServices = new System.Windows.Forms.Label();
            this.grpServerInfo = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMap = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblGametype = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPlayers = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.lblAPIStatus = new System.Windows.Forms.Label();
            this.tabOverview = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvActivePlayers1 = new System.Windows.Forms.DataGridView();
            this.lnkRestart = new System.Windows.Forms.LinkLabel();
            this.tabServer = new System.Windows.Forms.TabPage();
            this.grpKickOptions = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMaxKicks = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxPing = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPingWarningMax = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtWarns = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboKickExpiration = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboWarningExpiration = new System.Windows.Forms.ComboBox();
            this.chkPingKicker = new System.Windows.Forms.CheckBox();
            this.chkKickUnknown = new System.Windows.Forms.CheckBox();
            this.chkItemSpecific = new System.Windows.Forms.CheckBox();
            this.grpMaxKickAction = new System.Windows.Forms.GroupBox();
            this.rdoBan = new System.Windows.Forms.RadioButton();
            this.rdoTempBan = new System.Windows.Forms.RadioButton();
            this.rdoGSBan = new System.Windows.Forms.RadioButton();
            this.cmdUpdateOptions = new System.Windows.Forms.Button();
            this.cmdResetStats = new System.Windows.Forms.Button();
            this.grpServerStats = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtServerKillCount = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtServerDeathCount = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtServerKDR = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPlayerCount = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtKickCount = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtWarnCount = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBanCount = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtChatCount = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dgvServerInfo = new System.Windows.Forms.DataGridView();
            this.label21 = new System.Windows.Forms.Label();
            this.dgvTopKDR = new System.Windows.Forms.DataGridView();
            this.label22 = new System.Windows.Forms.Label();
            this.dgvTopKills = new System.Windows.Forms.DataGridView();
            this.tabLogs = new System.Windows.Forms.TabPage();
            this.tcLogs = new System.Windows.Forms.TabControl();
            this.tabPlayerLog = new System.Windows.Forms.TabPage();
            this.dgvPlayerLog = new System.Windows.Forms.DataGridView();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.cmdClearPlayers = new System.Windows.Forms.Button();
            this.tabActionLog = new System.Windows.Forms.TabPage();
            this.dgvActions = new System.Windows.Forms.DataGridView();
            this.cmdRefreshActions = new System.Windows.Forms.Button();
            this.cmdResetActions = new System.Windows.Forms.Button();
            this.tabChat = new System.Windows.Forms.TabPage();
            this.rtbChatLog = new System.Windows.Forms.RichTextBox();
            this.cmdRefreshChatLog = new System.Windows.Forms.Button();
            this.chkAutoScroll = new System.Windows.Forms.CheckBox();
            this.cmdClearChat = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSay = new System.Windows.Forms.TextBox();
            this.cmdSay = new System.Windows.Forms.Button();
            this.cmdChatReports = new System.Windows.Forms.Button();
            this.cmdShowFull = new System.Windows.Forms.Button();
            this.tabReports = new System.Windows.Forms.TabPage();
            this.dgvReports = new System.Windows.Forms.DataGridView();
            this.cmdRefreshReports = new System.Windows.Forms.Button();
            this.cmdClearReports = new System.Windows.Forms.Button();
            this.tabRestrictions = new System.Windows.Forms.TabPage();
            this.tcRestrictions = new System.Windows.Forms.TabControl();
            this.tabLangFilter = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.lstLanguageWords = new System.Windows.Forms.ListBox();
            this.chkLanguageFilter = new System.Windows.Forms.CheckBox();
            this.chkNames = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtWordToAdd = new System.Windows.Forms.TextBox();
            this.cmdAddWordToLanguageFilter = new System.Windows.Forms.Button();
            this.cmdAddAll = new System.Windows.Forms.Button();
            this.cmdRemoveFilteredWord = new System.Windows.Forms.Button();
            this.cmdImportFilter = new System.Windows.Forms.Button();
            this.cmdImportFile = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.cboWordsImport = new System.Windows.Forms.ComboBox();
            this.cmdImportLanguage = new System.Windows.Forms.Button();
            this.tabWeapons = new System.Windows.Forms.TabPage();
            this.grpBoxes = new System.Windows.Forms.GroupBox();
            this.chkItems1 = new System.Windows.Forms.CheckBox();
            this.lstItems1 = new System.Windows.Forms.CheckedListBox();
            this.chkItems2 = new System.Windows.Forms.CheckBox();
            this.lstItems2 = new System.Windows.Forms.CheckedListBox();
            this.chkItems3 = new System.Windows.Forms.CheckBox();
            this.lstItems3 = new System.Windows.Forms.CheckedListBox();
            this.chkItems4 = new System.Windows.Forms.CheckBox();
            this.lstItems4 = new System.Windows.Forms.CheckedListBox();
            this.chkItems5 = new System.Windows.Forms.CheckBox();
            this.lstItems5 = new System.Windows.Forms.CheckedListBox();
            this.chkItems6 = new System.Windows.Forms.CheckBox();
            this.lstItems6 = new System.Windows.Forms.CheckedListBox();
            this.chkItems7 = new System.Windows.Forms.CheckBox();
            this.lstItems7 = new System.Windows.Forms.CheckedListBox();
            this.chkItems8 = new System.Windows.Forms.CheckBox();
            this.lstItems8 = new System.Windows.Forms.CheckedListBox();
            this.chkItems9 = new System.Windows.Forms.CheckBox();
            this.lstItems9 = new System.Windows.Forms.CheckedListBox();
            this.chkItems10 = new System.Windows.Forms.CheckBox();
            this.lstItems10 = new System.Windows.Forms.CheckedListBox();
            this.chkTWL = new System.Windows.Forms.CheckBox();
            this.chkCEVOESL = new System.Windows.Forms.CheckBox();
            this.txtAddPreset = new System.Windows.Forms.TextBox();
            this.cmdSavePreset = new System.Windows.Forms.Button();
            this.cboSelectPreset = new System.Windows.Forms.ComboBox();
            this.cmdLoadPreset = new System.Windows.Forms.Button();
            this.cboRemovePreset = new System.Windows.Forms.ComboBox();
            this.cmdRemovePreset = new System.Windows.Forms.Button();
            this.tabMap = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.clbManCounts = new System.Windows.Forms.CheckedListBox();
            this.clbGameModes = new System.Windows.Forms.CheckedListBox();
            this.clbGameTypes = new System.Windows.Forms.CheckedListBox();
            this.clbTTGameTypes = new System.Windows.Forms.CheckedListBox();
            this.label30 = new System.Windows.Forms.Label();
            this.lblPlaylistID = new System.Windows.Forms.Label();
            this.cmdActivateRotation = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.chkOriginalMaps = new System.Windows.Forms.CheckBox();
            this.chkFirstStrike = new System.Windows.Forms.CheckBox();
            this.chkEscalation = new System.Windows.Forms.CheckBox();
            this.chkAnnihilation = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.clbMapRotation = new System.Windows.Forms.CheckedListBox();
            this.cmdAddMapsToRotation = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.lstCustomPlaylist = new System.Windows.Forms.ListBox();
            this.chkMapAnnounce = new System.Windows.Forms.CheckBox();
            this.cmdRemovePlaylistItem = new System.Windows.Forms.Button();
            this.cmdRandomizePlaylist = new System.Windows.Forms.Button();
            this.chkEnableCustom = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtCurrentMap = new System.Windows.Forms.TextBox();
            this.tabMsgRotation = new System.Windows.Forms.TabPage();
            this.label35 = new System.Windows.Forms.Label();
            this.txtMessageEntry = new System.Windows.Forms.TextBox();
            this.cmdAddMessage = new System.Windows.Forms.Button();
            this.cmdAddMelsalioMessage = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.lstMessages = new System.Windows.Forms.ListBox();
            this.cmdEditOrder = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.cboMessages = new System.Windows.Forms.ComboBox();
            this.cmdRemoveMessage = new System.Windows.Forms.Button();
            this.cmdRemoveMessages = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.txtMessageTime = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cboMessageImport = new System.Windows.Forms.ComboBox();
            this.cmdImport = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.rtbPreview = new System.Windows.Forms.RichTextBox();
            this.grpWelcome = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtWelcome = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtWelcomeBack = new System.Windows.Forms.TextBox();
            this.chkRankMessage = new System.Windows.Forms.CheckBox();
            this.chkPTMessage = new System.Windows.Forms.CheckBox();
            this.chkPCMessage = new System.Windows.Forms.CheckBox();
            this.cmdSaveWelcomeMessages = new System.Windows.Forms.Button();
            this.tabRules = new System.Windows.Forms.TabPage();
            this.label43 = new System.Windows.Forms.Label();
            this.txtRuleText = new System.Windows.Forms.TextBox();
            this.cmdAddRule = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.cboRules = new System.Windows.Forms.ComboBox();
            this.cmdRemoveRule = new System.Windows.Forms.Button();
            this.cmdRemoveRules = new System.Windows.Forms.Button();
            this.rtbRules = new System.Windows.Forms.RichTextBox();
            this.tabGroups = new System.Windows.Forms.TabPage();
            this.label45 = new System.Windows.Forms.Label();
            this.cboGroupsUsersGroups = new System.Windows.Forms.ComboBox();
            this.chkIsVIPSafe = new System.Windows.Forms.CheckBox();
            this.dgvGroupUsers = new System.Windows.Forms.DataGridView();
            this.grpAddGroup = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtAddGroupName = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cboAddGroupGroups = new System.Windows.Forms.ComboBox();
            this.chkSafeFromVIP = new System.Windows.Forms.CheckBox();
            this.cmdAddGroup = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.lstRoleRanks = new System.Windows.Forms.ListBox();
            this.cmdEditRanks = new System.Windows.Forms.Button();
            this.cmdDeleteRole = new System.Windows.Forms.Button();
            this.tabCommands = new System.Windows.Forms.TabPage();
            this.tcCommands = new System.Windows.Forms.TabControl();
            this.tabCommandOutputs = new System.Windows.Forms.TabPage();
            this.dgvCommandOutputs = new System.Windows.Forms.DataGridView();
            this.colCommandOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PM = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Say = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.None = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabCommandReplies = new System.Windows.Forms.TabPage();
            this.dgvCommandReplyOptions = new System.Windows.Forms.DataGridView();
            this.colReplyCommand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequired = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colNotRequired = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabCustomCommands = new System.Windows.Forms.TabPage();
            this.grpShortcodes = new System.Windows.Forms.GroupBox();
            this.dgvShortcodes = new System.Windows.Forms.DataGridView();
            this.label49 = new System.Windows.Forms.Label();
            this.txtShortcode = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtShortcodeText = new System.Windows.Forms.TextBox();
            this.cmdAddShortCode = new System.Windows.Forms.Button();
            this.cmdRemoveShortcode = new System.Windows.Forms.Button();
            this.grpAliases = new System.Windows.Forms.GroupBox();
            this.dgvCommandAliases = new System.Windows.Forms.DataGridView();
            this.label51 = new System.Windows.Forms.Label();
            this.cboCommands = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtAliasCommand = new System.Windows.Forms.TextBox();
            this.cmdAddAlias = new System.Windows.Forms.Button();
            this.cmdRemoveAlias = new System.Windows.Forms.Button();
            this.grpCommandSettings = new System.Windows.Forms.GroupBox();
            this.chkCustomWithCMDLIST = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txtMinKillForKDR = new System.Windows.Forms.TextBox();
            this.cmdCommandSettingsSave = new System.Windows.Forms.Button();
            this.grpCustomCommands = new System.Windows.Forms.GroupBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtCustomCommand = new System.Windows.Forms.TextBox();
            this.rdoStatic = new System.Windows.Forms.RadioButton();
            this.rdoFetch = new System.Windows.Forms.RadioButton();
            this.lblReply = new System.Windows.Forms.Label();
            this.txtURLReply = new System.Windows.Forms.TextBox();
            this.cmdTestURL = new System.Windows.Forms.Button();
            this.cmdAddCustomCommand = new System.Windows.Forms.Button();
            this.lstCustomCommands = new System.Windows.Forms.ListBox();
            this.cmdDeleteCommand = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.txtCustomCommandID = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txtCustomCommandName = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtCustomCommandType = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtReplyURL = new System.Windows.Forms.TextBox();
            this.tabPermissions = new System.Windows.Forms.TabPage();
            this.label59 = new System.Windows.Forms.Label();
            this.clbCurrentGroups = new System.Windows.Forms.CheckedListBox();
            this.label60 = new System.Windows.Forms.Label();
            this.clbCommands = new System.Windows.Forms.CheckedListBox();
            this.label61 = new System.Windows.Forms.Label();
            this.clbCustomCommands = new System.Windows.Forms.CheckedListBox();
            this.tabBanList = new System.Windows.Forms.TabPage();
            this.dgvBannedUsers = new System.Windows.Forms.DataGridView();
            this.cmdRefreshBan = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.cboBanImport = new System.Windows.Forms.ComboBox();
            this.cmdImportBans = new System.Windows.Forms.Button();
            this.cmdExportBans = new System.Windows.Forms.Button();
            this.tabConsole = new System.Windows.Forms.TabPage();
            this.label63 = new System.Windows.Forms.Label();
            this.txtConsoleCommand = new System.Windows.Forms.TextBox();
            this.cmdSendCommand = new System.Windows.Forms.Button();
            this.grpConsoleOutput = new System.Windows.Forms.GroupBox();
            this.rtbConsoleResult = new System.Windows.Forms.RichTextBox();
            this.tabStarted = new System.Windows.Forms.TabPage();
            this.label64 = new System.Windows.Forms.Label();
            this.lnkServers = new System.Windows.Forms.LinkLabel();
            this.lnkGettingStarted = new System.Windows.Forms.LinkLabel();
            this.lnkP1Importer = new System.Windows.Forms.LinkLabel();
            this.lnkMelsalio = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.mnuNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlayerActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiWarn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTempBan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStats = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyContents = new System.Windows.Forms.ToolStripMenuItem();
            this.addAsCrossServerAdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRoleActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.banUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAsCrossServerAdminToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewStatsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.unbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKDRStats = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKDRStats = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKillsStats = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKillsStats = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrLive = new System.Windows.Forms.Timer(this.components);
            this.tmrChatLog = new System.Windows.Forms.Timer(this.components);
            this.tmrUpdateCheck = new System.Windows.Forms.Timer(this.components);
            this.tmrKillCheck = new System.Windows.Forms.Timer(this.components);
            this.tmrHome = new System.Windows.Forms.Timer(this.components);
            this.tmrDBBackup = new System.Windows.Forms.Timer(this.components);
            this.ofdLanguageFile = new System.Windows.Forms.OpenFileDialog();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboNFOReferral)).BeginInit();
            this.pnlBackFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboBanner)).BeginInit();
            this.grpServerInfo.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tabOverview.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivePlayers1)).BeginInit();
            this.tabServer.SuspendLayout();
            this.grpKickOptions.SuspendLayout();
            this.grpMaxKickAction.SuspendLayout();
            this.grpServerStats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopKDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopKills)).BeginInit();
            this.tabLogs.SuspendLayout();
            this.tcLogs.SuspendLayout();
            this.tabPlayerLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerLog)).BeginInit();
            this.tabActionLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).BeginInit();
            this.tabChat.SuspendLayout();
            this.tabReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports)).BeginInit();
            this.tabRestrictions.SuspendLayout();
            this.tcRestrictions.SuspendLayout();
            this.tabLangFilter.SuspendLayout();
            this.tabWeapons.SuspendLayout();
            this.grpBoxes.SuspendLayout();
            this.tabMap.SuspendLayout();
            this.tabMsgRotation.SuspendLayout();
            this.grpWelcome.SuspendLayout();
            this.tabRules.SuspendLayout();
            this.tabGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupUsers)).BeginInit();
            this.grpAddGroup.SuspendLayout();
            this.tabCommands.SuspendLayout();
            this.tcCommands.SuspendLayout();
            this.tabCommandOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandOutputs)).BeginInit();
            this.tabCommandReplies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandReplyOptions)).BeginInit();
            this.tabCustomCommands.SuspendLayout();
            this.grpShortcodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortcodes)).BeginInit();
            this.grpAliases.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandAliases)).BeginInit();
            this.grpCommandSettings.SuspendLayout();
            this.grpCustomCommands.SuspendLayout();
            this.tabPermissions.SuspendLayout();
            this.tabBanList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannedUsers)).BeginInit();
            this.tabConsole.SuspendLayout();
            this.grpConsoleOutput.SuspendLayout();
            this.tabStarted.SuspendLayout();
            this.mnuNotifyIcon.SuspendLayout();
            this.mnuPlayerActions.SuspendLayout();
            this.mnuRoleActions.SuspendLayout();
            this.mnuBan.SuspendLayout();
            this.mnuKDRStats.SuspendLayout();
            this.mnuKillsStats.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1000, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serverManagementToolStripMenuItem,
            this.tsmiAllServers,
            this.importPlayerListToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // serverManagementToolStripMenuItem
            // 
            this.serverManagementToolStripMenuItem.Name = "serverManagementToolStripMenuItem";
            this.serverManagementToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.serverManagementToolStripMenuItem.Text = "Server Management";
            this.serverManagementToolStripMenuItem.Click += new System.EventHandler(this.serverManagementToolStripMenuItem_Click);
            // 
            // tsmiAllServers
            // 
            this.tsmiAllServers.Name = "tsmiAllServers";
            this.tsmiAllServers.Size = new System.Drawing.Size(180, 22);
            this.tsmiAllServers.Text = "Start All Servers";
            this.tsmiAllServers.Click += new System.EventHandler(this.tsmiAllServers_Click);
            // 
            // importPlayerListToolStripMenuItem
            // 
            this.importPlayerListToolStripMenuItem.Name = "importPlayerListToolStripMenuItem";
            this.importPlayerListToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importPlayerListToolStripMenuItem.Text = "Import Player Database";
            this.importPlayerListToolStripMenuItem.Click += new System.EventHandler(this.importPlayerListToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playerManagerToolStripMenuItem,
            this.commandCrossServerUsersToolStripMenuItem,
            this.globalOptionsToolStripMenuItem,
            this.aPIManagementToolStripMenuItem,
            this.activateHostModeToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // playerManagerToolStripMenuItem
            // 
            this.playerManagerToolStripMenuItem.Name = "playerManagerToolStripMenuItem";
            this.playerManagerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.playerManagerToolStripMenuItem.Text = "Player Manager";
            this.playerManagerToolStripMenuItem.Click += new System.EventHandler(this.playerManagerToolStripMenuItem_Click);
            // 
            // commandCrossServerUsersToolStripMenuItem
            // 
            this.commandCrossServerUsersToolStripMenuItem.Name = "commandCrossServerUsersToolStripMenuItem";
            this.commandCrossServerUsersToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.commandCrossServerUsersToolStripMenuItem.Text = "Cross Server Admins";
            this.commandCrossServerUsersToolStripMenuItem.Click += new System.EventHandler(this.commandCrossServerUsersToolStripMenuItem_Click);
            // 
            // globalOptionsToolStripMenuItem
            // 
            this.globalOptionsToolStripMenuItem.Name = "globalOptionsToolStripMenuItem";
            this.globalOptionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.globalOptionsToolStripMenuItem.Text = "Global Options";
            this.globalOptionsToolStripMenuItem.Click += new System.EventHandler(this.globalOptionsToolStripMenuItem_Click);
            // 
            // aPIManagementToolStripMenuItem
            // 
            this.aPIManagementToolStripMenuItem.Name = "aPIManagementToolStripMenuItem";
            this.aPIManagementToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aPIManagementToolStripMenuItem.Text = "API Management";
            this.aPIManagementToolStripMenuItem.Click += new System.EventHandler(this.aPIManagementToolStripMenuItem_Click);
            // 
            // activateHostModeToolStripMenuItem
            // 
            this.activateHostModeToolStripMenuItem.Name = "activateHostModeToolStripMenuItem";
            this.activateHostModeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.activateHostModeToolStripMenuItem.Text = "Activate Host Mode";
            this.activateHostModeToolStripMenuItem.Click += new System.EventHandler(this.activateHostModeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.forumToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.DonateToolStripMenuItem,
            this.informationToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // forumToolStripMenuItem
            // 
            this.forumToolStripMenuItem.Name = "forumToolStripMenuItem";
            this.forumToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.forumToolStripMenuItem.Text = "Forum";
            this.forumToolStripMenuItem.Click += new System.EventHandler(this.forumToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // DonateToolStripMenuItem
            // 
            this.DonateToolStripMenuItem.Name = "DonateToolStripMenuItem";
            this.DonateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.DonateToolStripMenuItem.Text = "Donate";
            this.DonateToolStripMenuItem.Click += new System.EventHandler(this.DonateToolStripMenuItem_Click);
            // 
            // informationToolStripMenuItem
            // 
            this.informationToolStripMenuItem.Name = "informationToolStripMenuItem";
            this.informationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.informationToolStripMenuItem.Text = "About";
            this.informationToolStripMenuItem.Click += new System.EventHandler(this.informationToolStripMenuItem_Click);
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkWebsite.AutoSize = true;
            this.lnkWebsite.Location = new System.Drawing.Point(767, 32);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.TabIndex = 1;
            this.lnkWebsite.Text = "Visit the Melsalio website";
            this.lnkWebsite.Click += new System.EventHandler(this.lnkWebsite_Click);
            // 
            // pboNFOReferral
            // 
            this.pboNFOReferral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pboNFOReferral.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pboNFOReferral.Location = new System.Drawing.Point(880, 54);
            this.pboNFOReferral.Name = "pboNFOReferral";
            this.pboNFOReferral.Size = new System.Drawing.Size(120, 28);
            this.pboNFOReferral.TabIndex = 2;
            this.pboNFOReferral.Click += new System.EventHandler(this.pboNFOReferral_Click);
            // 
            // pnlBackFlow
            // 
            this.pnlBackFlow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlBackFlow.BackColor = System.Drawing.Color.DimGray;
            this.pnlBackFlow.Location = new System.Drawing.Point(0, 24);
            this.pnlBackFlow.Name = "pnlBackFlow";
            this.pnlBackFlow.Size = new System.Drawing.Size(1000, 60);
            this.pnlBackFlow.TabIndex = 3;
            // 
            // pboBanner
            // 
            this.pboBanner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pboBanner.Location = new System.Drawing.Point(0, 24);
            this.pboBanner.Name = "pboBanner";
            this.pboBanner.Size = new System.Drawing.Size(1000, 60);
            this.pboBanner.TabIndex = 4;
            // 
            // lnkUpdate
            // 
            this.lnkUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkUpdate.AutoSize = true;
            this.lnkUpdate.Location = new System.Drawing.Point(805, 32);
            this.lnkUpdate.Name = "lnkUpdate";
            this.lnkUpdate.TabIndex = 5;
            this.lnkUpdate.Text = "Update available! Click here to update.";
            this.lnkUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdate_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 96);
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            this.label2.Text = "Server:";
            // 
            // cboServers
            // 
            this.cboServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServers.Location = new System.Drawing.Point(60, 92);
            this.cboServers.Name = "cboServers";
            this.cboServers.Size = new System.Drawing.Size(250, 21);
            this.cboServers.TabIndex = 7;
            this.cboServers.SelectedIndexChanged += new System.EventHandler(this.cboServers_SelectedIndexChanged);
            // 
            // cmdServices
            // 
            this.cmdServices.Location = new System.Drawing.Point(320, 91);
            this.cmdServices.Name = "cmdServices";
            this.cmdServices.Size = new System.Drawing.Size(120, 23);
            this.cmdServices.TabIndex = 8;
            this.cmdServices.Text = "Start Monitoring";
            this.cmdServices.Click += new System.EventHandler(this.cmdServices_Click);
            // 
            // lblServices
            // 
            this.lblServices.AutoSize = true;
            this.lblServices.ForeColor = System.Drawing.Color.Red;
            this.lblServices.Location = new System.Drawing.Point(450, 96);
            this.lblServices.Name = "lblServices";
            this.lblServices.TabIndex = 9;
            this.lblServices.Text = "Not Monitoring";
            this.lblServices.Visible = false;
            // 
            // grpServerInfo
            // 
            this.grpServerInfo.Controls.Add(this.label3);
            this.grpServerInfo.Controls.Add(this.lblMap);
            this.grpServerInfo.Controls.Add(this.label4);
            this.grpServerInfo.Controls.Add(this.lblGametype);
            this.grpServerInfo.Controls.Add(this.label5);
            this.grpServerInfo.Controls.Add(this.lblPlayers);
            this.grpServerInfo.Location = new System.Drawing.Point(600, 84);
            this.grpServerInfo.Name = "grpServerInfo";
            this.grpServerInfo.Size = new System.Drawing.Size(392, 58);
            this.grpServerInfo.TabIndex = 10;
            this.grpServerInfo.Text = "Server Info";
            this.grpServerInfo.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 18);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "Map:";
            // 
            // lblMap
            // 
            this.lblMap.AutoSize = true;
            this.lblMap.Location = new System.Drawing.Point(70, 18);
            this.lblMap.Name = "lblMap";
            this.lblMap.TabIndex = 1;
            this.lblMap.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 36);
            this.label4.Name = "label4";
            this.label4.TabIndex = 2;
            this.label4.Text = "Gametype:";
            // 
            // lblGametype
            // 
            this.lblGametype.AutoSize = true;
            this.lblGametype.Location = new System.Drawing.Point(70, 36);
            this.lblGametype.Name = "lblGametype";
            this.lblGametype.TabIndex = 3;
            this.lblGametype.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(230, 18);
            this.label5.Name = "label5";
            this.label5.TabIndex = 4;
            this.label5.Text = "Players:";
            // 
            // lblPlayers
            // 
            this.lblPlayers.AutoSize = true;
            this.lblPlayers.Location = new System.Drawing.Point(290, 18);
            this.lblPlayers.Name = "lblPlayers";
            this.lblPlayers.TabIndex = 5;
            this.lblPlayers.Text = "-";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tabOverview);
            this.tcMain.Controls.Add(this.tabServer);
            this.tcMain.Controls.Add(this.tabLogs);
            this.tcMain.Controls.Add(this.tabRestrictions);
            this.tcMain.Controls.Add(this.tabMap);
            this.tcMain.Controls.Add(this.tabMsgRotation);
            this.tcMain.Controls.Add(this.tabRules);
            this.tcMain.Controls.Add(this.tabGroups);
            this.tcMain.Controls.Add(this.tabCommands);
            this.tcMain.Controls.Add(this.tabBanList);
            this.tcMain.Controls.Add(this.tabConsole);
            this.tcMain.Controls.Add(this.tabStarted);
            this.tcMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tcMain.Location = new System.Drawing.Point(4, 148);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(992, 546);
            this.tcMain.TabIndex = 11;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.getTabResults);
            // 
            // lblAPIStatus
            // 
            this.lblAPIStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblAPIStatus.AutoSize = true;
            this.lblAPIStatus.Location = new System.Drawing.Point(8, 700);
            this.lblAPIStatus.Name = "lblAPIStatus";
            this.lblAPIStatus.TabIndex = 12;
            this.lblAPIStatus.Text = "API Thread is not running! - Double Click to start.";
            this.lblAPIStatus.DoubleClick += new System.EventHandler(this.lblAPIStatus_DoubleClick);
            // 
            // tabOverview
            // 
            this.tabOverview.Controls.Add(this.groupBox1);
            this.tabOverview.Controls.Add(this.lnkRestart);
            this.tabOverview.Location = new System.Drawing.Point(4, 22);
            this.tabOverview.Name = "tabOverview";
            this.tabOverview.Padding = new System.Windows.Forms.Padding(3);
            this.tabOverview.Size = new System.Drawing.Size(984, 520);
            this.tabOverview.TabIndex = 0;
            this.tabOverview.Text = "Overview";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvActivePlayers1);
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(970, 470);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Active Player List";
            // 
            // dgvActivePlayers1
            // 
            this.dgvActivePlayers1.AllowUserToAddRows = false;
            this.dgvActivePlayers1.AllowUserToDeleteRows = false;
            this.dgvActivePlayers1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActivePlayers1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvActivePlayers1.MultiSelect = false;
            this.dgvActivePlayers1.Name = "dgvActivePlayers1";
            this.dgvActivePlayers1.ReadOnly = true;
            this.dgvActivePlayers1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActivePlayers1.TabIndex = 0;
            this.dgvActivePlayers1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.selectRow);
            // 
            // lnkRestart
            // 
            this.lnkRestart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkRestart.AutoSize = true;
            this.lnkRestart.Location = new System.Drawing.Point(6, 482);
            this.lnkRestart.Name = "lnkRestart";
            this.lnkRestart.TabIndex = 1;
            this.lnkRestart.Text = "";
            this.lnkRestart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestart_LinkClicked);
            // 
            // tabServer
            // 
            this.tabServer.Controls.Add(this.grpKickOptions);
            this.tabServer.Controls.Add(this.cmdResetStats);
            this.tabServer.Controls.Add(this.grpServerStats);
            this.tabServer.Controls.Add(this.label20);
            this.tabServer.Controls.Add(this.dgvServerInfo);
            this.tabServer.Controls.Add(this.label21);
            this.tabServer.Controls.Add(this.dgvTopKDR);
            this.tabServer.Controls.Add(this.label22);
            this.tabServer.Controls.Add(this.dgvTopKills);
            this.tabServer.Location = new System.Drawing.Point(4, 22);
            this.tabServer.Name = "tabServer";
            this.tabServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabServer.Size = new System.Drawing.Size(984, 520);
            this.tabServer.TabIndex = 1;
            this.tabServer.Text = "Server";
            // 
            // grpKickOptions
            // 
            this.grpKickOptions.Controls.Add(this.label6);
            this.grpKickOptions.Controls.Add(this.txtMaxKicks);
            this.grpKickOptions.Controls.Add(this.label7);
            this.grpKickOptions.Controls.Add(this.txtMaxPing);
            this.grpKickOptions.Controls.Add(this.label8);
            this.grpKickOptions.Controls.Add(this.txtPingWarningMax);
            this.grpKickOptions.Controls.Add(this.label9);
            this.grpKickOptions.Controls.Add(this.txtWarns);
            this.grpKickOptions.Controls.Add(this.label10);
            this.grpKickOptions.Controls.Add(this.cboKickExpiration);
            this.grpKickOptions.Controls.Add(this.label11);
            this.grpKickOptions.Controls.Add(this.cboWarningExpiration);
            this.grpKickOptions.Controls.Add(this.chkPingKicker);
            this.grpKickOptions.Controls.Add(this.chkKickUnknown);
            this.grpKickOptions.Controls.Add(this.chkItemSpecific);
            this.grpKickOptions.Controls.Add(this.grpMaxKickAction);
            this.grpKickOptions.Controls.Add(this.cmdUpdateOptions);
            this.grpKickOptions.Location = new System.Drawing.Point(6, 6);
            this.grpKickOptions.Name = "grpKickOptions";
            this.grpKickOptions.Size = new System.Drawing.Size(330, 330);
            this.grpKickOptions.TabIndex = 0;
            this.grpKickOptions.Text = "Kick / Warn Options";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 24);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            this.label6.Text = "Max Kicks:";
            // 
            // txtMaxKicks
            // 
            this.txtMaxKicks.Location = new System.Drawing.Point(170, 21);
            this.txtMaxKicks.Name = "txtMaxKicks";
            this.txtMaxKicks.Size = new System.Drawing.Size(60, 20);
            this.txtMaxKicks.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 50);
            this.label7.Name = "label7";
            this.label7.TabIndex = 2;
            this.label7.Text = "Max Ping:";
            // 
            // txtMaxPing
            // 
            this.txtMaxPing.Location = new System.Drawing.Point(170, 47);
            this.txtMaxPing.Name = "txtMaxPing";
            this.txtMaxPing.Size = new System.Drawing.Size(60, 20);
            this.txtMaxPing.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 76);
            this.label8.Name = "label8";
            this.label8.TabIndex = 4;
            this.label8.Text = "Ping Warnings Before Kick:";
            // 
            // txtPingWarningMax
            // 
            this.txtPingWarningMax.Location = new System.Drawing.Point(170, 73);
            this.txtPingWarningMax.Name = "txtPingWarningMax";
            this.txtPingWarningMax.Size = new System.Drawing.Size(60, 20);
            this.txtPingWarningMax.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 102);
            this.label9.Name = "label9";
            this.label9.TabIndex = 6;
            this.label9.Text = "Max Warnings:";
            // 
            // txtWarns
            // 
            this.txtWarns.Location = new System.Drawing.Point(170, 99);
            this.txtWarns.Name = "txtWarns";
            this.txtWarns.Size = new System.Drawing.Size(60, 20);
            this.txtWarns.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 128);
            this.label10.Name = "label10";
            this.label10.TabIndex = 8;
            this.label10.Text = "Kick Expiration:";
            // 
            // cboKickExpiration
            // 
            this.cboKickExpiration.Items.AddRange(new object[] {
            "Day",
            "Week",
            "Month",
            "Never"});
            this.cboKickExpiration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKickExpiration.Location = new System.Drawing.Point(170, 125);
            this.cboKickExpiration.Name = "cboKickExpiration";
            this.cboKickExpiration.Size = new System.Drawing.Size(100, 21);
            this.cboKickExpiration.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 154);
            this.label11.Name = "label11";
            this.label11.TabIndex = 10;
            this.label11.Text = "Warning Expiration:";
            // 
            // cboWarningExpiration
            // 
            this.cboWarningExpiration.Items.AddRange(new object[] {
            "Match",
            "Day",
            "Week",
            "Month",
            "Never"});
            this.cboWarningExpiration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWarningExpiration.Location = new System.Drawing.Point(170, 151);
            this.cboWarningExpiration.Name = "cboWarningExpiration";
            this.cboWarningExpiration.Size = new System.Drawing.Size(100, 21);
            this.cboWarningExpiration.TabIndex = 11;
            // 
            // chkPingKicker
            // 
            this.chkPingKicker.AutoSize = true;
            this.chkPingKicker.Location = new System.Drawing.Point(10, 180);
            this.chkPingKicker.Name = "chkPingKicker";
            this.chkPingKicker.Size = new System.Drawing.Size(157, 17);
            this.chkPingKicker.TabIndex = 12;
            this.chkPingKicker.Text = "Ping Kicker Enabled";
            // 
            // chkKickUnknown
            // 
            this.chkKickUnknown.AutoSize = true;
            this.chkKickUnknown.Location = new System.Drawing.Point(10, 203);
            this.chkKickUnknown.Name = "chkKickUnknown";
            this.chkKickUnknown.Size = new System.Drawing.Size(164, 17);
            this.chkKickUnknown.TabIndex = 13;
            this.chkKickUnknown.Text = "Kick Unknown Players";
            // 
            // chkItemSpecific
            // 
            this.chkItemSpecific.AutoSize = true;
            this.chkItemSpecific.Location = new System.Drawing.Point(10, 226);
            this.chkItemSpecific.Name = "chkItemSpecific";
            this.chkItemSpecific.Size = new System.Drawing.Size(164, 17);
            this.chkItemSpecific.TabIndex = 14;
            this.chkItemSpecific.Text = "Count Kicks Per Item";
            // 
            // grpMaxKickAction
            // 
            this.grpMaxKickAction.Controls.Add(this.rdoBan);
            this.grpMaxKickAction.Controls.Add(this.rdoTempBan);
            this.grpMaxKickAction.Controls.Add(this.rdoGSBan);
            this.grpMaxKickAction.Location = new System.Drawing.Point(10, 250);
            this.grpMaxKickAction.Name = "grpMaxKickAction";
            this.grpMaxKickAction.Size = new System.Drawing.Size(310, 45);
            this.grpMaxKickAction.TabIndex = 15;
            this.grpMaxKickAction.Text = "Action After Max Kicks";
            // 
            // rdoBan
            // 
            this.rdoBan.AutoSize = true;
            this.rdoBan.Location = new System.Drawing.Point(10, 18);
            this.rdoBan.Name = "rdoBan";
            this.rdoBan.Size = new System.Drawing.Size(45, 17);
            this.rdoBan.TabIndex = 0;
            this.rdoBan.Text = "Ban";
            // 
            // rdoTempBan
            // 
            this.rdoTempBan.AutoSize = true;
            this.rdoTempBan.Location = new System.Drawing.Point(70, 18);
            this.rdoTempBan.Name = "rdoTempBan";
            this.rdoTempBan.Size = new System.Drawing.Size(80, 17);
            this.rdoTempBan.TabIndex = 1;
            this.rdoTempBan.Text = "Temp Ban";
            // 
            // rdoGSBan
            // 
            this.rdoGSBan.AutoSize = true;
            this.rdoGSBan.Location = new System.Drawing.Point(160, 18);
            this.rdoGSBan.Name = "rdoGSBan";
            this.rdoGSBan.Size = new System.Drawing.Size(129, 17);
            this.rdoGSBan.TabIndex = 2;
            this.rdoGSBan.Text = "Game Server Ban";
            // 
            // cmdUpdateOptions
            // 
            this.cmdUpdateOptions.Location = new System.Drawing.Point(10, 300);
            this.cmdUpdateOptions.Name = "cmdUpdateOptions";
            this.cmdUpdateOptions.Size = new System.Drawing.Size(120, 23);
            this.cmdUpdateOptions.TabIndex = 16;
            this.cmdUpdateOptions.Text = "Save Options";
            this.cmdUpdateOptions.Click += new System.EventHandler(this.cmdUpdateOptions_Click);
            // 
            // cmdResetStats
            // 
            this.cmdResetStats.Location = new System.Drawing.Point(6, 342);
            this.cmdResetStats.Name = "cmdResetStats";
            this.cmdResetStats.Size = new System.Drawing.Size(150, 23);
            this.cmdResetStats.TabIndex = 1;
            this.cmdResetStats.Text = "Reset Player Stats";
            this.cmdResetStats.Click += new System.EventHandler(this.cmdResetStats_Click);
            // 
            // grpServerStats
            // 
            this.grpServerStats.Controls.Add(this.label12);
            this.grpServerStats.Controls.Add(this.txtServerKillCount);
            this.grpServerStats.Controls.Add(this.label13);
            this.grpServerStats.Controls.Add(this.txtServerDeathCount);
            this.grpServerStats.Controls.Add(this.label14);
            this.grpServerStats.Controls.Add(this.txtServerKDR);
            this.grpServerStats.Controls.Add(this.label15);
            this.grpServerStats.Controls.Add(this.txtPlayerCount);
            this.grpServerStats.Controls.Add(this.label16);
            this.grpServerStats.Controls.Add(this.txtKickCount);
            this.grpServerStats.Controls.Add(this.label17);
            this.grpServerStats.Controls.Add(this.txtWarnCount);
            this.grpServerStats.Controls.Add(this.label18);
            this.grpServerStats.Controls.Add(this.txtBanCount);
            this.grpServerStats.Controls.Add(this.label19);
            this.grpServerStats.Controls.Add(this.txtChatCount);
            this.grpServerStats.Location = new System.Drawing.Point(6, 372);
            this.grpServerStats.Name = "grpServerStats";
            this.grpServerStats.Size = new System.Drawing.Size(330, 130);
            this.grpServerStats.TabIndex = 2;
            this.grpServerStats.Text = "Server Statistics";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 23);
            this.label12.Name = "label12";
            this.label12.TabIndex = 0;
            this.label12.Text = "Kills:";
            // 
            // txtServerKillCount
            // 
            this.txtServerKillCount.Location = new System.Drawing.Point(90, 20);
            this.txtServerKillCount.Name = "txtServerKillCount";
            this.txtServerKillCount.ReadOnly = true;
            this.txtServerKillCount.Size = new System.Drawing.Size(65, 20);
            this.txtServerKillCount.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 49);
            this.label13.Name = "label13";
            this.label13.TabIndex = 2;
            this.label13.Text = "Deaths:";
            // 
            // txtServerDeathCount
            // 
            this.txtServerDeathCount.Location = new System.Drawing.Point(90, 46);
            this.txtServerDeathCount.Name = "txtServerDeathCount";
            this.txtServerDeathCount.ReadOnly = true;
            this.txtServerDeathCount.Size = new System.Drawing.Size(65, 20);
            this.txtServerDeathCount.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 75);
            this.label14.Name = "label14";
            this.label14.TabIndex = 4;
            this.label14.Text = "KDR:";
            // 
            // txtServerKDR
            // 
            this.txtServerKDR.Location = new System.Drawing.Point(90, 72);
            this.txtServerKDR.Name = "txtServerKDR";
            this.txtServerKDR.ReadOnly = true;
            this.txtServerKDR.Size = new System.Drawing.Size(65, 20);
            this.txtServerKDR.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 101);
            this.label15.Name = "label15";
            this.label15.TabIndex = 6;
            this.label15.Text = "Players:";
            // 
            // txtPlayerCount
            // 
            this.txtPlayerCount.Location = new System.Drawing.Point(90, 98);
            this.txtPlayerCount.Name = "txtPlayerCount";
            this.txtPlayerCount.ReadOnly = true;
            this.txtPlayerCount.Size = new System.Drawing.Size(65, 20);
            this.txtPlayerCount.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(170, 23);
            this.label16.Name = "label16";
            this.label16.TabIndex = 8;
            this.label16.Text = "Kicks:";
            // 
            // txtKickCount
            // 
            this.txtKickCount.Location = new System.Drawing.Point(250, 20);
            this.txtKickCount.Name = "txtKickCount";
            this.txtKickCount.ReadOnly = true;
            this.txtKickCount.Size = new System.Drawing.Size(65, 20);
            this.txtKickCount.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(170, 49);
            this.label17.Name = "label17";
            this.label17.TabIndex = 10;
            this.label17.Text = "Warns:";
            // 
            // txtWarnCount
            // 
            this.txtWarnCount.Location = new System.Drawing.Point(250, 46);
            this.txtWarnCount.Name = "txtWarnCount";
            this.txtWarnCount.ReadOnly = true;
            this.txtWarnCount.Size = new System.Drawing.Size(65, 20);
            this.txtWarnCount.TabIndex = 11;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(170, 75);
            this.label18.Name = "label18";
            this.label18.TabIndex = 12;
            this.label18.Text = "Bans:";
            // 
            // txtBanCount
            // 
            this.txtBanCount.Location = new System.Drawing.Point(250, 72);
            this.txtBanCount.Name = "txtBanCount";
            this.txtBanCount.ReadOnly = true;
            this.txtBanCount.Size = new System.Drawing.Size(65, 20);
            this.txtBanCount.TabIndex = 13;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(170, 101);
            this.label19.Name = "label19";
            this.label19.TabIndex = 14;
            this.label19.Text = "Chat Lines:";
            // 
            // txtChatCount
            // 
            this.txtChatCount.Location = new System.Drawing.Point(250, 98);
            this.txtChatCount.Name = "txtChatCount";
            this.txtChatCount.ReadOnly = true;
            this.txtChatCount.Size = new System.Drawing.Size(65, 20);
            this.txtChatCount.TabIndex = 15;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(345, 6);
            this.label20.Name = "label20";
            this.label20.TabIndex = 3;
            this.label20.Text = "Server Information";
            // 
            // dgvServerInfo
            // 
            this.dgvServerInfo.AllowUserToAddRows = false;
            this.dgvServerInfo.AllowUserToDeleteRows = false;
            this.dgvServerInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvServerInfo.Location = new System.Drawing.Point(345, 24);
            this.dgvServerInfo.MultiSelect = false;
            this.dgvServerInfo.Name = "dgvServerInfo";
            this.dgvServerInfo.ReadOnly = true;
            this.dgvServerInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvServerInfo.Size = new System.Drawing.Size(625, 200);
            this.dgvServerInfo.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(345, 232);
            this.label21.Name = "label21";
            this.label21.TabIndex = 5;
            this.label21.Text = "Top KDR";
            // 
            // dgvTopKDR
            // 
            this.dgvTopKDR.AllowUserToAddRows = false;
            this.dgvTopKDR.AllowUserToDeleteRows = false;
            this.dgvTopKDR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTopKDR.ContextMenuStrip = this.mnuKDRStats;
            this.dgvTopKDR.Location = new System.Drawing.Point(345, 250);
            this.dgvTopKDR.MultiSelect = false;
            this.dgvTopKDR.Name = "dgvTopKDR";
            this.dgvTopKDR.ReadOnly = true;
            this.dgvTopKDR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTopKDR.Size = new System.Drawing.Size(310, 250);
            this.dgvTopKDR.TabIndex = 6;
            this.dgvTopKDR.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTopKDR_CellMouseDown);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(660, 232);
            this.label22.Name = "label22";
            this.label22.TabIndex = 7;
            this.label22.Text = "Top Kills";
            // 
            // dgvTopKills
            // 
            this.dgvTopKills.AllowUserToAddRows = false;
            this.dgvTopKills.AllowUserToDeleteRows = false;
            this.dgvTopKills.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTopKills.ContextMenuStrip = this.mnuKillsStats;
            this.dgvTopKills.Location = new System.Drawing.Point(660, 250);
            this.dgvTopKills.MultiSelect = false;
            this.dgvTopKills.Name = "dgvTopKills";
            this.dgvTopKills.ReadOnly = true;
            this.dgvTopKills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTopKills.Size = new System.Drawing.Size(310, 250);
            this.dgvTopKills.TabIndex = 8;
            this.dgvTopKills.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTopKills_CellMouseDown);
            // 
            // tabLogs
            // 
            this.tabLogs.Controls.Add(this.tcLogs);
            this.tabLogs.Location = new System.Drawing.Point(4, 22);
            this.tabLogs.Name = "tabLogs";
            this.tabLogs.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogs.Size = new System.Drawing.Size(984, 520);
            this.tabLogs.TabIndex = 2;
            this.tabLogs.Text = "Logs";
            // 
            // tcLogs
            // 
            this.tcLogs.Controls.Add(this.tabPlayerLog);
            this.tcLogs.Controls.Add(this.tabActionLog);
            this.tcLogs.Controls.Add(this.tabChat);
            this.tcLogs.Controls.Add(this.tabReports);
            this.tcLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcLogs.Name = "tcLogs";
            this.tcLogs.SelectedIndex = 0;
            this.tcLogs.TabIndex = 0;
            this.tcLogs.SelectedIndexChanged += new System.EventHandler(this.tcLogs_SelectedIndexChanged);
            // 
            // tabPlayerLog
            // 
            this.tabPlayerLog.Controls.Add(this.dgvPlayerLog);
            this.tabPlayerLog.Controls.Add(this.cmdRefresh);
            this.tabPlayerLog.Controls.Add(this.cmdClearPlayers);
            this.tabPlayerLog.Location = new System.Drawing.Point(4, 22);
            this.tabPlayerLog.Name = "tabPlayerLog";
            this.tabPlayerLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlayerLog.Size = new System.Drawing.Size(970, 494);
            this.tabPlayerLog.TabIndex = 0;
            this.tabPlayerLog.Text = "Player Log";
            // 
            // dgvPlayerLog
            // 
            this.dgvPlayerLog.AllowUserToAddRows = false;
            this.dgvPlayerLog.AllowUserToDeleteRows = false;
            this.dgvPlayerLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvPlayerLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlayerLog.Location = new System.Drawing.Point(6, 6);
            this.dgvPlayerLog.MultiSelect = false;
            this.dgvPlayerLog.Name = "dgvPlayerLog";
            this.dgvPlayerLog.ReadOnly = true;
            this.dgvPlayerLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlayerLog.Size = new System.Drawing.Size(950, 420);
            this.dgvPlayerLog.TabIndex = 0;
            this.dgvPlayerLog.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.selectRowLog);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdRefresh.Location = new System.Drawing.Point(6, 432);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(100, 23);
            this.cmdRefresh.TabIndex = 1;
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdClearPlayers
            // 
            this.cmdClearPlayers.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdClearPlayers.Location = new System.Drawing.Point(856, 432);
            this.cmdClearPlayers.Name = "cmdClearPlayers";
            this.cmdClearPlayers.Size = new System.Drawing.Size(100, 23);
            this.cmdClearPlayers.TabIndex = 2;
            this.cmdClearPlayers.Text = "Clear Players";
            this.cmdClearPlayers.Click += new System.EventHandler(this.cmdClearPlayers_Click);
            // 
            // tabActionLog
            // 
            this.tabActionLog.Controls.Add(this.dgvActions);
            this.tabActionLog.Controls.Add(this.cmdRefreshActions);
            this.tabActionLog.Controls.Add(this.cmdResetActions);
            this.tabActionLog.Location = new System.Drawing.Point(4, 22);
            this.tabActionLog.Name = "tabActionLog";
            this.tabActionLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabActionLog.Size = new System.Drawing.Size(970, 494);
            this.tabActionLog.TabIndex = 1;
            this.tabActionLog.Text = "Action Log";
            // 
            // dgvActions
            // 
            this.dgvActions.AllowUserToAddRows = false;
            this.dgvActions.AllowUserToDeleteRows = false;
            this.dgvActions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvActions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActions.Location = new System.Drawing.Point(6, 6);
            this.dgvActions.MultiSelect = false;
            this.dgvActions.Name = "dgvActions";
            this.dgvActions.ReadOnly = true;
            this.dgvActions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActions.Size = new System.Drawing.Size(950, 420);
            this.dgvActions.TabIndex = 0;
            // 
            // cmdRefreshActions
            // 
            this.cmdRefreshActions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdRefreshActions.Location = new System.Drawing.Point(6, 432);
            this.cmdRefreshActions.Name = "cmdRefreshActions";
            this.cmdRefreshActions.Size = new System.Drawing.Size(100, 23);
            this.cmdRefreshActions.TabIndex = 1;
            this.cmdRefreshActions.Text = "Refresh";
            this.cmdRefreshActions.Click += new System.EventHandler(this.cmdRefreshActions_Click);
            // 
            // cmdResetActions
            // 
            this.cmdResetActions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdResetActions.Location = new System.Drawing.Point(856, 432);
            this.cmdResetActions.Name = "cmdResetActions";
            this.cmdResetActions.Size = new System.Drawing.Size(100, 23);
            this.cmdResetActions.TabIndex = 2;
            this.cmdResetActions.Text = "Reset Actions";
            this.cmdResetActions.Click += new System.EventHandler(this.cmdResetActions_Click);
            // 
            // tabChat
            // 
            this.tabChat.Controls.Add(this.rtbChatLog);
            this.tabChat.Controls.Add(this.cmdRefreshChatLog);
            this.tabChat.Controls.Add(this.chkAutoScroll);
            this.tabChat.Controls.Add(this.cmdClearChat);
            this.tabChat.Controls.Add(this.label1);
            this.tabChat.Controls.Add(this.txtSay);
            this.tabChat.Controls.Add(this.cmdSay);
            this.tabChat.Controls.Add(this.cmdChatReports);
            this.tabChat.Controls.Add(this.cmdShowFull);
            this.tabChat.Location = new System.Drawing.Point(4, 22);
            this.tabChat.Name = "tabChat";
            this.tabChat.Padding = new System.Windows.Forms.Padding(3);
            this.tabChat.Size = new System.Drawing.Size(970, 494);
            this.tabChat.TabIndex = 2;
            this.tabChat.Text = "Chat";
            // 
            // rtbChatLog
            // 
            this.rtbChatLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rtbChatLog.Location = new System.Drawing.Point(6, 6);
            this.rtbChatLog.Name = "rtbChatLog";
            this.rtbChatLog.ReadOnly = true;
            this.rtbChatLog.Size = new System.Drawing.Size(840, 420);
            this.rtbChatLog.TabIndex = 0;
            this.rtbChatLog.Text = "";
            // 
            // cmdRefreshChatLog
            // 
            this.cmdRefreshChatLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdRefreshChatLog.Location = new System.Drawing.Point(852, 6);
            this.cmdRefreshChatLog.Name = "cmdRefreshChatLog";
            this.cmdRefreshChatLog.Size = new System.Drawing.Size(100, 23);
            this.cmdRefreshChatLog.TabIndex = 1;
            this.cmdRefreshChatLog.Text = "Refresh";
            this.cmdRefreshChatLog.Click += new System.EventHandler(this.cmdRefreshChatLog_Click);
            // 
            // chkAutoScroll
            // 
            this.chkAutoScroll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkAutoScroll.AutoSize = true;
            this.chkAutoScroll.Location = new System.Drawing.Point(852, 35);
            this.chkAutoScroll.Name = "chkAutoScroll";
            this.chkAutoScroll.Size = new System.Drawing.Size(108, 17);
            this.chkAutoScroll.TabIndex = 2;
            this.chkAutoScroll.Text = "Auto Refresh";
            this.chkAutoScroll.CheckedChanged += new System.EventHandler(this.chkAutoScroll_CheckedChanged);
            // 
            // cmdClearChat
            // 
            this.cmdClearChat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdClearChat.Location = new System.Drawing.Point(852, 60);
            this.cmdClearChat.Name = "cmdClearChat";
            this.cmdClearChat.Size = new System.Drawing.Size(100, 23);
            this.cmdClearChat.TabIndex = 3;
            this.cmdClearChat.Text = "Clear Chat";
            this.cmdClearChat.Click += new System.EventHandler(this.cmdClearChat_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 437);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Say:";
            // 
            // txtSay
            // 
            this.txtSay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtSay.Location = new System.Drawing.Point(40, 434);
            this.txtSay.Name = "txtSay";
            this.txtSay.Size = new System.Drawing.Size(560, 20);
            this.txtSay.TabIndex = 5;
            this.txtSay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSay_KeyPress);
            // 
            // cmdSay
            // 
            this.cmdSay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdSay.Location = new System.Drawing.Point(606, 432);
            this.cmdSay.Name = "cmdSay";
            this.cmdSay.Size = new System.Drawing.Size(75, 23);
            this.cmdSay.TabIndex = 6;
            this.cmdSay.Text = "Say";
            this.cmdSay.Click += new System.EventHandler(this.cmdSay_Click);
            // 
            // cmdChatReports
            // 
            this.cmdChatReports.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdChatReports.Location = new System.Drawing.Point(746, 432);
            this.cmdChatReports.Name = "cmdChatReports";
            this.cmdChatReports.Size = new System.Drawing.Size(100, 23);
            this.cmdChatReports.TabIndex = 7;
            this.cmdChatReports.Text = "Chat Reports";
            this.cmdChatReports.Click += new System.EventHandler(this.cmdChatReports_Click);
            // 
            // cmdShowFull
            // 
            this.cmdShowFull.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdShowFull.Location = new System.Drawing.Point(852, 432);
            this.cmdShowFull.Name = "cmdShowFull";
            this.cmdShowFull.Size = new System.Drawing.Size(100, 23);
            this.cmdShowFull.TabIndex = 8;
            this.cmdShowFull.Text = "Show Full Log";
            this.cmdShowFull.Click += new System.EventHandler(this.cmdShowFull_Click);
            // 
            // tabReports
            // 
            this.tabReports.Controls.Add(this.dgvReports);
            this.tabReports.Controls.Add(this.cmdRefreshReports);
            this.tabReports.Controls.Add(this.cmdClearReports);
            this.tabReports.Location = new System.Drawing.Point(4, 22);
            this.tabReports.Name = "tabReports";
            this.tabReports.Padding = new System.Windows.Forms.Padding(3);
            this.tabReports.Size = new System.Drawing.Size(970, 494);
            this.tabReports.TabIndex = 3;
            this.tabReports.Text = "Reports";
            // 
            // dgvReports
            // 
            this.dgvReports.AllowUserToAddRows = false;
            this.dgvReports.AllowUserToDeleteRows = false;
            this.dgvReports.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvReports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReports.ContextMenuStrip = this.mnuRoleActions;
            this.dgvReports.Location = new System.Drawing.Point(6, 6);
            this.dgvReports.MultiSelect = false;
            this.dgvReports.Name = "dgvReports";
            this.dgvReports.ReadOnly = true;
            this.dgvReports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReports.Size = new System.Drawing.Size(950, 420);
            this.dgvReports.TabIndex = 0;
            // 
            // cmdRefreshReports
            // 
            this.cmdRefreshReports.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdRefreshReports.Location = new System.Drawing.Point(6, 432);
            this.cmdRefreshReports.Name = "cmdRefreshReports";
            this.cmdRefreshReports.Size = new System.Drawing.Size(100, 23);
            this.cmdRefreshReports.TabIndex = 1;
            this.cmdRefreshReports.Text = "Refresh";
            this.cmdRefreshReports.Click += new System.EventHandler(this.cmdRefreshReports_Click);
            // 
            // cmdClearReports
            // 
            this.cmdClearReports.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdClearReports.Location = new System.Drawing.Point(856, 432);
            this.cmdClearReports.Name = "cmdClearReports";
            this.cmdClearReports.Size = new System.Drawing.Size(100, 23);
            this.cmdClearReports.TabIndex = 2;
            this.cmdClearReports.Text = "Clear Reports";
            this.cmdClearReports.Click += new System.EventHandler(this.cmdClearReports_Click);
            // 
            // tabRestrictions
            // 
            this.tabRestrictions.Controls.Add(this.tcRestrictions);
            this.tabRestrictions.Location = new System.Drawing.Point(4, 22);
            this.tabRestrictions.Name = "tabRestrictions";
            this.tabRestrictions.Padding = new System.Windows.Forms.Padding(3);
            this.tabRestrictions.Size = new System.Drawing.Size(984, 520);
            this.tabRestrictions.TabIndex = 3;
            this.tabRestrictions.Text = "Restrictions";
            // 
            // tcRestrictions
            // 
            this.tcRestrictions.Controls.Add(this.tabLangFilter);
            this.tcRestrictions.Controls.Add(this.tabWeapons);
            this.tcRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcRestrictions.Name = "tcRestrictions";
            this.tcRestrictions.SelectedIndex = 0;
            this.tcRestrictions.TabIndex = 0;
            this.tcRestrictions.SelectedIndexChanged += new System.EventHandler(this.tcRestrictions_SelectedIndexChanged);
            // 
            // tabLangFilter
            // 
            this.tabLangFilter.Controls.Add(this.label23);
            this.tabLangFilter.Controls.Add(this.lstLanguageWords);
            this.tabLangFilter.Controls.Add(this.chkLanguageFilter);
            this.tabLangFilter.Controls.Add(this.chkNames);
            this.tabLangFilter.Controls.Add(this.label24);
            this.tabLangFilter.Controls.Add(this.txtWordToAdd);
            this.tabLangFilter.Controls.Add(this.cmdAddWordToLanguageFilter);
            this.tabLangFilter.Controls.Add(this.cmdAddAll);
            this.tabLangFilter.Controls.Add(this.cmdRemoveFilteredWord);
            this.tabLangFilter.Controls.Add(this.cmdImportFilter);
            this.tabLangFilter.Controls.Add(this.cmdImportFile);
            this.tabLangFilter.Controls.Add(this.label25);
            this.tabLangFilter.Controls.Add(this.cboWordsImport);
            this.tabLangFilter.Controls.Add(this.cmdImportLanguage);
            this.tabLangFilter.Location = new System.Drawing.Point(4, 22);
            this.tabLangFilter.Name = "tabLangFilter";
            this.tabLangFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabLangFilter.Size = new System.Drawing.Size(970, 494);
            this.tabLangFilter.TabIndex = 0;
            this.tabLangFilter.Text = "Language Filter";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 6);
            this.label23.Name = "label23";
            this.label23.TabIndex = 0;
            this.label23.Text = "Filtered Words";
            // 
            // lstLanguageWords
            // 
            this.lstLanguageWords.Location = new System.Drawing.Point(6, 24);
            this.lstLanguageWords.Name = "lstLanguageWords";
            this.lstLanguageWords.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstLanguageWords.Size = new System.Drawing.Size(300, 420);
            this.lstLanguageWords.TabIndex = 1;
            // 
            // chkLanguageFilter
            // 
            this.chkLanguageFilter.AutoSize = true;
            this.chkLanguageFilter.Location = new System.Drawing.Point(320, 24);
            this.chkLanguageFilter.Name = "chkLanguageFilter";
            this.chkLanguageFilter.Size = new System.Drawing.Size(185, 17);
            this.chkLanguageFilter.TabIndex = 2;
            this.chkLanguageFilter.Text = "Language Filter Enabled";
            this.chkLanguageFilter.CheckedChanged += new System.EventHandler(this.chkLanguageFilter_CheckedChanged);
            // 
            // chkNames
            // 
            this.chkNames.AutoSize = true;
            this.chkNames.Location = new System.Drawing.Point(320, 48);
            this.chkNames.Name = "chkNames";
            this.chkNames.Size = new System.Drawing.Size(157, 17);
            this.chkNames.TabIndex = 3;
            this.chkNames.Text = "Filter Player Names";
            this.chkNames.CheckedChanged += new System.EventHandler(this.chkNames_CheckedChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(320, 80);
            this.label24.Name = "label24";
            this.label24.TabIndex = 4;
            this.label24.Text = "Word:";
            // 
            // txtWordToAdd
            // 
            this.txtWordToAdd.Location = new System.Drawing.Point(320, 98);
            this.txtWordToAdd.Name = "txtWordToAdd";
            this.txtWordToAdd.Size = new System.Drawing.Size(200, 20);
            this.txtWordToAdd.TabIndex = 5;
            // 
            // cmdAddWordToLanguageFilter
            // 
            this.cmdAddWordToLanguageFilter.Location = new System.Drawing.Point(526, 96);
            this.cmdAddWordToLanguageFilter.Name = "cmdAddWordToLanguageFilter";
            this.cmdAddWordToLanguageFilter.Size = new System.Drawing.Size(80, 23);
            this.cmdAddWordToLanguageFilter.TabIndex = 6;
            this.cmdAddWordToLanguageFilter.Text = "Add";
            this.cmdAddWordToLanguageFilter.Click += new System.EventHandler(this.cmdAddWordToLanguageFilter_Click);
            // 
            // cmdAddAll
            // 
            this.cmdAddAll.Location = new System.Drawing.Point(612, 96);
            this.cmdAddAll.Name = "cmdAddAll";
            this.cmdAddAll.Size = new System.Drawing.Size(130, 23);
            this.cmdAddAll.TabIndex = 7;
            this.cmdAddAll.Text = "Add To All Servers";
            this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
            // 
            // cmdRemoveFilteredWord
            // 
            this.cmdRemoveFilteredWord.Location = new System.Drawing.Point(320, 128);
            this.cmdRemoveFilteredWord.Name = "cmdRemoveFilteredWord";
            this.cmdRemoveFilteredWord.Size = new System.Drawing.Size(160, 23);
            this.cmdRemoveFilteredWord.TabIndex = 8;
            this.cmdRemoveFilteredWord.Text = "Remove Selected Words";
            this.cmdRemoveFilteredWord.Click += new System.EventHandler(this.cmdRemoveFilteredWord_Click);
            // 
            // cmdImportFilter
            // 
            this.cmdImportFilter.Location = new System.Drawing.Point(320, 168);
            this.cmdImportFilter.Name = "cmdImportFilter";
            this.cmdImportFilter.Size = new System.Drawing.Size(160, 23);
            this.cmdImportFilter.TabIndex = 9;
            this.cmdImportFilter.Text = "Import BTM String";
            this.cmdImportFilter.Click += new System.EventHandler(this.cmdImportFilter_Click);
            // 
            // cmdImportFile
            // 
            this.cmdImportFile.Location = new System.Drawing.Point(486, 168);
            this.cmdImportFile.Name = "cmdImportFile";
            this.cmdImportFile.Size = new System.Drawing.Size(160, 23);
            this.cmdImportFile.TabIndex = 10;
            this.cmdImportFile.Text = "Import From File";
            this.cmdImportFile.Click += new System.EventHandler(this.cmdImportFile_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(320, 206);
            this.label25.Name = "label25";
            this.label25.TabIndex = 11;
            this.label25.Text = "Import from server:";
            // 
            // cboWordsImport
            // 
            this.cboWordsImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWordsImport.Location = new System.Drawing.Point(320, 224);
            this.cboWordsImport.Name = "cboWordsImport";
            this.cboWordsImport.Size = new System.Drawing.Size(200, 21);
            this.cboWordsImport.TabIndex = 12;
            // 
            // cmdImportLanguage
            // 
            this.cmdImportLanguage.Location = new System.Drawing.Point(526, 222);
            this.cmdImportLanguage.Name = "cmdImportLanguage";
            this.cmdImportLanguage.Size = new System.Drawing.Size(80, 23);
            this.cmdImportLanguage.TabIndex = 13;
            this.cmdImportLanguage.Text = "Import";
            this.cmdImportLanguage.Click += new System.EventHandler(this.cmdImportLanguage_Click);
            // 
            // tabWeapons
            // 
            this.tabWeapons.Controls.Add(this.grpBoxes);
            this.tabWeapons.Controls.Add(this.chkTWL);
            this.tabWeapons.Controls.Add(this.chkCEVOESL);
            this.tabWeapons.Controls.Add(this.txtAddPreset);
            this.tabWeapons.Controls.Add(this.cmdSavePreset);
            this.tabWeapons.Controls.Add(this.cboSelectPreset);
            this.tabWeapons.Controls.Add(this.cmdLoadPreset);
            this.tabWeapons.Controls.Add(this.cboRemovePreset);
            this.tabWeapons.Controls.Add(this.cmdRemovePreset);
            this.tabWeapons.Location = new System.Drawing.Point(4, 22);
            this.tabWeapons.Name = "tabWeapons";
            this.tabWeapons.Padding = new System.Windows.Forms.Padding(3);
            this.tabWeapons.Size = new System.Drawing.Size(970, 494);
            this.tabWeapons.TabIndex = 1;
            this.tabWeapons.Text = "Weapons";
            // 
            // grpBoxes
            // 
            this.grpBoxes.Controls.Add(this.chkItems1);
            this.grpBoxes.Controls.Add(this.lstItems1);
            this.grpBoxes.Controls.Add(this.chkItems2);
            this.grpBoxes.Controls.Add(this.lstItems2);
            this.grpBoxes.Controls.Add(this.chkItems3);
            this.grpBoxes.Controls.Add(this.lstItems3);
            this.grpBoxes.Controls.Add(this.chkItems4);
            this.grpBoxes.Controls.Add(this.lstItems4);
            this.grpBoxes.Controls.Add(this.chkItems5);
            this.grpBoxes.Controls.Add(this.lstItems5);
            this.grpBoxes.Controls.Add(this.chkItems6);
            this.grpBoxes.Controls.Add(this.lstItems6);
            this.grpBoxes.Controls.Add(this.chkItems7);
            this.grpBoxes.Controls.Add(this.lstItems7);
            this.grpBoxes.Controls.Add(this.chkItems8);
            this.grpBoxes.Controls.Add(this.lstItems8);
            this.grpBoxes.Controls.Add(this.chkItems9);
            this.grpBoxes.Controls.Add(this.lstItems9);
            this.grpBoxes.Controls.Add(this.chkItems10);
            this.grpBoxes.Controls.Add(this.lstItems10);
            this.grpBoxes.Location = new System.Drawing.Point(6, 6);
            this.grpBoxes.Name = "grpBoxes";
            this.grpBoxes.Size = new System.Drawing.Size(950, 390);
            this.grpBoxes.TabIndex = 0;
            this.grpBoxes.Text = "Restricted Items";
            // 
            // chkItems1
            // 
            this.chkItems1.AutoSize = true;
            this.chkItems1.Location = new System.Drawing.Point(8, 16);
            this.chkItems1.Name = "chkItems1";
            this.chkItems1.Size = new System.Drawing.Size(180, 17);
            this.chkItems1.TabIndex = 0;
            this.chkItems1.Text = "Type 1";
            // 
            // lstItems1
            // 
            this.lstItems1.CheckOnClick = true;
            this.lstItems1.Location = new System.Drawing.Point(8, 36);
            this.lstItems1.Name = "lstItems1";
            this.lstItems1.Size = new System.Drawing.Size(180, 145);
            this.lstItems1.TabIndex = 1;
            // 
            // chkItems2
            // 
            this.chkItems2.AutoSize = true;
            this.chkItems2.Location = new System.Drawing.Point(196, 16);
            this.chkItems2.Name = "chkItems2";
            this.chkItems2.Size = new System.Drawing.Size(180, 17);
            this.chkItems2.TabIndex = 2;
            this.chkItems2.Text = "Type 2";
            // 
            // lstItems2
            // 
            this.lstItems2.CheckOnClick = true;
            this.lstItems2.Location = new System.Drawing.Point(196, 36);
            this.lstItems2.Name = "lstItems2";
            this.lstItems2.Size = new System.Drawing.Size(180, 145);
            this.lstItems2.TabIndex = 3;
            // 
            // chkItems3
            // 
            this.chkItems3.AutoSize = true;
            this.chkItems3.Location = new System.Drawing.Point(384, 16);
            this.chkItems3.Name = "chkItems3";
            this.chkItems3.Size = new System.Drawing.Size(180, 17);
            this.chkItems3.TabIndex = 4;
            this.chkItems3.Text = "Type 3";
            // 
            // lstItems3
            // 
            this.lstItems3.CheckOnClick = true;
            this.lstItems3.Location = new System.Drawing.Point(384, 36);
            this.lstItems3.Name = "lstItems3";
            this.lstItems3.Size = new System.Drawing.Size(180, 145);
            this.lstItems3.TabIndex = 5;
            // 
            // chkItems4
            // 
            this.chkItems4.AutoSize = true;
            this.chkItems4.Location = new System.Drawing.Point(572, 16);
            this.chkItems4.Name = "chkItems4";
            this.chkItems4.Size = new System.Drawing.Size(180, 17);
            this.chkItems4.TabIndex = 6;
            this.chkItems4.Text = "Type 4";
            // 
            // lstItems4
            // 
            this.lstItems4.CheckOnClick = true;
            this.lstItems4.Location = new System.Drawing.Point(572, 36);
            this.lstItems4.Name = "lstItems4";
            this.lstItems4.Size = new System.Drawing.Size(180, 145);
            this.lstItems4.TabIndex = 7;
            // 
            // chkItems5
            // 
            this.chkItems5.AutoSize = true;
            this.chkItems5.Location = new System.Drawing.Point(760, 16);
            this.chkItems5.Name = "chkItems5";
            this.chkItems5.Size = new System.Drawing.Size(180, 17);
            this.chkItems5.TabIndex = 8;
            this.chkItems5.Text = "Type 5";
            // 
            // lstItems5
            // 
            this.lstItems5.CheckOnClick = true;
            this.lstItems5.Location = new System.Drawing.Point(760, 36);
            this.lstItems5.Name = "lstItems5";
            this.lstItems5.Size = new System.Drawing.Size(180, 145);
            this.lstItems5.TabIndex = 9;
            // 
            // chkItems6
            // 
            this.chkItems6.AutoSize = true;
            this.chkItems6.Location = new System.Drawing.Point(8, 188);
            this.chkItems6.Name = "chkItems6";
            this.chkItems6.Size = new System.Drawing.Size(180, 17);
            this.chkItems6.TabIndex = 10;
            this.chkItems6.Text = "Type 6";
            // 
            // lstItems6
            // 
            this.lstItems6.CheckOnClick = true;
            this.lstItems6.Location = new System.Drawing.Point(8, 208);
            this.lstItems6.Name = "lstItems6";
            this.lstItems6.Size = new System.Drawing.Size(180, 170);
            this.lstItems6.TabIndex = 11;
            // 
            // chkItems7
            // 
            this.chkItems7.AutoSize = true;
            this.chkItems7.Location = new System.Drawing.Point(196, 188);
            this.chkItems7.Name = "chkItems7";
            this.chkItems7.Size = new System.Drawing.Size(180, 17);
            this.chkItems7.TabIndex = 12;
            this.chkItems7.Text = "Type 7";
            // 
            // lstItems7
            // 
            this.lstItems7.CheckOnClick = true;
            this.lstItems7.Location = new System.Drawing.Point(196, 208);
            this.lstItems7.Name = "lstItems7";
            this.lstItems7.Size = new System.Drawing.Size(180, 170);
            this.lstItems7.TabIndex = 13;
            // 
            // chkItems8
            // 
            this.chkItems8.AutoSize = true;
            this.chkItems8.Location = new System.Drawing.Point(384, 188);
            this.chkItems8.Name = "chkItems8";
            this.chkItems8.Size = new System.Drawing.Size(180, 17);
            this.chkItems8.TabIndex = 14;
            this.chkItems8.Text = "Type 8";
            // 
            // lstItems8
            // 
            this.lstItems8.CheckOnClick = true;
            this.lstItems8.Location = new System.Drawing.Point(384, 208);
            this.lstItems8.Name = "lstItems8";
            this.lstItems8.Size = new System.Drawing.Size(180, 170);
            this.lstItems8.TabIndex = 15;
            // 
            // chkItems9
            // 
            this.chkItems9.AutoSize = true;
            this.chkItems9.Location = new System.Drawing.Point(572, 188);
            this.chkItems9.Name = "chkItems9";
            this.chkItems9.Size = new System.Drawing.Size(180, 17);
            this.chkItems9.TabIndex = 16;
            this.chkItems9.Text = "Type 9";
            // 
            // lstItems9
            // 
            this.lstItems9.CheckOnClick = true;
            this.lstItems9.Location = new System.Drawing.Point(572, 208);
            this.lstItems9.Name = "lstItems9";
            this.lstItems9.Size = new System.Drawing.Size(180, 170);
            this.lstItems9.TabIndex = 17;
            // 
            // chkItems10
            // 
            this.chkItems10.AutoSize = true;
            this.chkItems10.Location = new System.Drawing.Point(760, 188);
            this.chkItems10.Name = "chkItems10";
            this.chkItems10.Size = new System.Drawing.Size(180, 17);
            this.chkItems10.TabIndex = 18;
            this.chkItems10.Text = "Type 10";
            // 
            // lstItems10
            // 
            this.lstItems10.CheckOnClick = true;
            this.lstItems10.Location = new System.Drawing.Point(760, 208);
            this.lstItems10.Name = "lstItems10";
            this.lstItems10.Size = new System.Drawing.Size(180, 170);
            this.lstItems10.TabIndex = 19;
            // 
            // chkTWL
            // 
            this.chkTWL.AutoSize = true;
            this.chkTWL.Location = new System.Drawing.Point(6, 402);
            this.chkTWL.Name = "chkTWL";
            this.chkTWL.Size = new System.Drawing.Size(94, 17);
            this.chkTWL.TabIndex = 1;
            this.chkTWL.Text = "TWL Preset";
            this.chkTWL.CheckedChanged += new System.EventHandler(this.chkTWL_CheckedChanged);
            // 
            // chkCEVOESL
            // 
            this.chkCEVOESL.AutoSize = true;
            this.chkCEVOESL.Location = new System.Drawing.Point(110, 402);
            this.chkCEVOESL.Name = "chkCEVOESL";
            this.chkCEVOESL.Size = new System.Drawing.Size(129, 17);
            this.chkCEVOESL.TabIndex = 2;
            this.chkCEVOESL.Text = "CEVO/ESL Preset";
            this.chkCEVOESL.CheckedChanged += new System.EventHandler(this.chkCEVOESL_CheckedChanged);
            // 
            // txtAddPreset
            // 
            this.txtAddPreset.Location = new System.Drawing.Point(6, 428);
            this.txtAddPreset.Name = "txtAddPreset";
            this.txtAddPreset.Size = new System.Drawing.Size(140, 20);
            this.txtAddPreset.TabIndex = 3;
            // 
            // cmdSavePreset
            // 
            this.cmdSavePreset.Location = new System.Drawing.Point(152, 426);
            this.cmdSavePreset.Name = "cmdSavePreset";
            this.cmdSavePreset.Size = new System.Drawing.Size(90, 23);
            this.cmdSavePreset.TabIndex = 4;
            this.cmdSavePreset.Text = "Save Preset";
            this.cmdSavePreset.Click += new System.EventHandler(this.cmdSavePreset_Click);
            // 
            // cboSelectPreset
            // 
            this.cboSelectPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectPreset.Location = new System.Drawing.Point(260, 427);
            this.cboSelectPreset.Name = "cboSelectPreset";
            this.cboSelectPreset.Size = new System.Drawing.Size(150, 21);
            this.cboSelectPreset.TabIndex = 5;
            // 
            // cmdLoadPreset
            // 
            this.cmdLoadPreset.Location = new System.Drawing.Point(416, 426);
            this.cmdLoadPreset.Name = "cmdLoadPreset";
            this.cmdLoadPreset.Size = new System.Drawing.Size(90, 23);
            this.cmdLoadPreset.TabIndex = 6;
            this.cmdLoadPreset.Text = "Load Preset";
            this.cmdLoadPreset.Click += new System.EventHandler(this.cmdLoadPreset_Click);
            // 
            // cboRemovePreset
            // 
            this.cboRemovePreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRemovePreset.Location = new System.Drawing.Point(524, 427);
            this.cboRemovePreset.Name = "cboRemovePreset";
            this.cboRemovePreset.Size = new System.Drawing.Size(150, 21);
            this.cboRemovePreset.TabIndex = 7;
            // 
            // cmdRemovePreset
            // 
            this.cmdRemovePreset.Location = new System.Drawing.Point(680, 426);
            this.cmdRemovePreset.Name = "cmdRemovePreset";
            this.cmdRemovePreset.Size = new System.Drawing.Size(100, 23);
            this.cmdRemovePreset.TabIndex = 8;
            this.cmdRemovePreset.Text = "Remove Preset";
            this.cmdRemovePreset.Click += new System.EventHandler(this.cmdRemovePreset_Click);
            // 
            // tabMap
            // 
            this.tabMap.Controls.Add(this.label26);
            this.tabMap.Controls.Add(this.label27);
            this.tabMap.Controls.Add(this.label28);
            this.tabMap.Controls.Add(this.label29);
            this.tabMap.Controls.Add(this.clbManCounts);
            this.tabMap.Controls.Add(this.clbGameModes);
            this.tabMap.Controls.Add(this.clbGameTypes);
            this.tabMap.Controls.Add(this.clbTTGameTypes);
            this.tabMap.Controls.Add(this.label30);
            this.tabMap.Controls.Add(this.lblPlaylistID);
            this.tabMap.Controls.Add(this.cmdActivateRotation);
            this.tabMap.Controls.Add(this.label31);
            this.tabMap.Controls.Add(this.chkOriginalMaps);
            this.tabMap.Controls.Add(this.chkFirstStrike);
            this.tabMap.Controls.Add(this.chkEscalation);
            this.tabMap.Controls.Add(this.chkAnnihilation);
            this.tabMap.Controls.Add(this.label32);
            this.tabMap.Controls.Add(this.clbMapRotation);
            this.tabMap.Controls.Add(this.cmdAddMapsToRotation);
            this.tabMap.Controls.Add(this.label33);
            this.tabMap.Controls.Add(this.lstCustomPlaylist);
            this.tabMap.Controls.Add(this.chkMapAnnounce);
            this.tabMap.Controls.Add(this.cmdRemovePlaylistItem);
            this.tabMap.Controls.Add(this.cmdRandomizePlaylist);
            this.tabMap.Controls.Add(this.chkEnableCustom);
            this.tabMap.Controls.Add(this.label34);
            this.tabMap.Controls.Add(this.txtCurrentMap);
            this.tabMap.Location = new System.Drawing.Point(4, 22);
            this.tabMap.Name = "tabMap";
            this.tabMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabMap.Size = new System.Drawing.Size(984, 520);
            this.tabMap.TabIndex = 4;
            this.tabMap.Text = "Map";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 6);
            this.label26.Name = "label26";
            this.label26.TabIndex = 0;
            this.label26.Text = "Players";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(140, 6);
            this.label27.Name = "label27";
            this.label27.TabIndex = 1;
            this.label27.Text = "Game Mode";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(290, 6);
            this.label28.Name = "label28";
            this.label28.TabIndex = 2;
            this.label28.Text = "Game Type";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(470, 6);
            this.label29.Name = "label29";
            this.label29.TabIndex = 3;
            this.label29.Text = "Team Tactical Types";
            // 
            // clbManCounts
            // 
            this.clbManCounts.CheckOnClick = true;
            this.clbManCounts.Location = new System.Drawing.Point(6, 24);
            this.clbManCounts.Name = "clbManCounts";
            this.clbManCounts.Size = new System.Drawing.Size(125, 124);
            this.clbManCounts.TabIndex = 4;
            this.clbManCounts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.updatePlayList);
            // 
            // clbGameModes
            // 
            this.clbGameModes.CheckOnClick = true;
            this.clbGameModes.Location = new System.Drawing.Point(140, 24);
            this.clbGameModes.Name = "clbGameModes";
            this.clbGameModes.Size = new System.Drawing.Size(140, 124);
            this.clbGameModes.TabIndex = 5;
            this.clbGameModes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.updatePlayList);
            // 
            // clbGameTypes
            // 
            this.clbGameTypes.CheckOnClick = true;
            this.clbGameTypes.Location = new System.Drawing.Point(290, 24);
            this.clbGameTypes.Name = "clbGameTypes";
            this.clbGameTypes.Size = new System.Drawing.Size(170, 124);
            this.clbGameTypes.TabIndex = 6;
            this.clbGameTypes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.updatePlayList);
            // 
            // clbTTGameTypes
            // 
            this.clbTTGameTypes.CheckOnClick = true;
            this.clbTTGameTypes.Enabled = false;
            this.clbTTGameTypes.Location = new System.Drawing.Point(470, 24);
            this.clbTTGameTypes.Name = "clbTTGameTypes";
            this.clbTTGameTypes.Size = new System.Drawing.Size(170, 124);
            this.clbTTGameTypes.TabIndex = 7;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(650, 24);
            this.label30.Name = "label30";
            this.label30.TabIndex = 8;
            this.label30.Text = "Playlist ID:";
            // 
            // lblPlaylistID
            // 
            this.lblPlaylistID.AutoSize = true;
            this.lblPlaylistID.Location = new System.Drawing.Point(650, 42);
            this.lblPlaylistID.Name = "lblPlaylistID";
            this.lblPlaylistID.TabIndex = 9;
            this.lblPlaylistID.Text = "None/Many Selected!";
            // 
            // cmdActivateRotation
            // 
            this.cmdActivateRotation.Location = new System.Drawing.Point(650, 64);
            this.cmdActivateRotation.Name = "cmdActivateRotation";
            this.cmdActivateRotation.Size = new System.Drawing.Size(140, 23);
            this.cmdActivateRotation.TabIndex = 10;
            this.cmdActivateRotation.Text = "Activate Playlist";
            this.cmdActivateRotation.Click += new System.EventHandler(this.cmdActivateRotation_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 158);
            this.label31.Name = "label31";
            this.label31.TabIndex = 11;
            this.label31.Text = "Map Packs:";
            // 
            // chkOriginalMaps
            // 
            this.chkOriginalMaps.AutoSize = true;
            this.chkOriginalMaps.Location = new System.Drawing.Point(80, 156);
            this.chkOriginalMaps.Name = "chkOriginalMaps";
            this.chkOriginalMaps.Size = new System.Drawing.Size(115, 17);
            this.chkOriginalMaps.TabIndex = 12;
            this.chkOriginalMaps.Text = "Original Maps";
            this.chkOriginalMaps.CheckedChanged += new System.EventHandler(this.chkOriginalMaps_CheckedChanged);
            // 
            // chkFirstStrike
            // 
            this.chkFirstStrike.AutoSize = true;
            this.chkFirstStrike.Location = new System.Drawing.Point(200, 156);
            this.chkFirstStrike.Name = "chkFirstStrike";
            this.chkFirstStrike.Size = new System.Drawing.Size(108, 17);
            this.chkFirstStrike.TabIndex = 13;
            this.chkFirstStrike.Text = "First Strike";
            this.chkFirstStrike.CheckedChanged += new System.EventHandler(this.chkFirstStrike_CheckedChanged);
            // 
            // chkEscalation
            // 
            this.chkEscalation.AutoSize = true;
            this.chkEscalation.Location = new System.Drawing.Point(310, 156);
            this.chkEscalation.Name = "chkEscalation";
            this.chkEscalation.Size = new System.Drawing.Size(94, 17);
            this.chkEscalation.TabIndex = 14;
            this.chkEscalation.Text = "Escalation";
            this.chkEscalation.CheckedChanged += new System.EventHandler(this.chkEscalation_CheckedChanged);
            // 
            // chkAnnihilation
            // 
            this.chkAnnihilation.AutoSize = true;
            this.chkAnnihilation.Location = new System.Drawing.Point(420, 156);
            this.chkAnnihilation.Name = "chkAnnihilation";
            this.chkAnnihilation.Size = new System.Drawing.Size(108, 17);
            this.chkAnnihilation.TabIndex = 15;
            this.chkAnnihilation.Text = "Annihilation";
            this.chkAnnihilation.CheckedChanged += new System.EventHandler(this.chkAnnihilation_CheckedChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 182);
            this.label32.Name = "label32";
            this.label32.TabIndex = 16;
            this.label32.Text = "Maps";
            // 
            // clbMapRotation
            // 
            this.clbMapRotation.CheckOnClick = true;
            this.clbMapRotation.Location = new System.Drawing.Point(6, 200);
            this.clbMapRotation.Name = "clbMapRotation";
            this.clbMapRotation.Size = new System.Drawing.Size(300, 244);
            this.clbMapRotation.TabIndex = 17;
            // 
            // cmdAddMapsToRotation
            // 
            this.cmdAddMapsToRotation.Location = new System.Drawing.Point(312, 200);
            this.cmdAddMapsToRotation.Name = "cmdAddMapsToRotation";
            this.cmdAddMapsToRotation.Size = new System.Drawing.Size(150, 23);
            this.cmdAddMapsToRotation.TabIndex = 18;
            this.cmdAddMapsToRotation.Text = "Add To Custom Rotation";
            this.cmdAddMapsToRotation.Click += new System.EventHandler(this.cmdAddMapsToRotation_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(470, 182);
            this.label33.Name = "label33";
            this.label33.TabIndex = 19;
            this.label33.Text = "Custom Rotation";
            // 
            // lstCustomPlaylist
            // 
            this.lstCustomPlaylist.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstCustomPlaylist.Location = new System.Drawing.Point(470, 200);
            this.lstCustomPlaylist.Name = "lstCustomPlaylist";
            this.lstCustomPlaylist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCustomPlaylist.Size = new System.Drawing.Size(500, 244);
            this.lstCustomPlaylist.TabIndex = 20;
            this.lstCustomPlaylist.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawItemHandler);
            this.lstCustomPlaylist.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItemHandler);
            // 
            // chkMapAnnounce
            // 
            this.chkMapAnnounce.AutoSize = true;
            this.chkMapAnnounce.Location = new System.Drawing.Point(6, 453);
            this.chkMapAnnounce.Name = "chkMapAnnounce";
            this.chkMapAnnounce.Size = new System.Drawing.Size(143, 17);
            this.chkMapAnnounce.TabIndex = 21;
            this.chkMapAnnounce.Text = "Announce Next Map";
            this.chkMapAnnounce.CheckedChanged += new System.EventHandler(this.chkMapAnnounce_CheckedChanged);
            // 
            // cmdRemovePlaylistItem
            // 
            this.cmdRemovePlaylistItem.Location = new System.Drawing.Point(470, 450);
            this.cmdRemovePlaylistItem.Name = "cmdRemovePlaylistItem";
            this.cmdRemovePlaylistItem.Size = new System.Drawing.Size(120, 23);
            this.cmdRemovePlaylistItem.TabIndex = 22;
            this.cmdRemovePlaylistItem.Text = "Remove Selected";
            this.cmdRemovePlaylistItem.Click += new System.EventHandler(this.cmdRemovePlaylistItem_Click);
            // 
            // cmdRandomizePlaylist
            // 
            this.cmdRandomizePlaylist.Location = new System.Drawing.Point(596, 450);
            this.cmdRandomizePlaylist.Name = "cmdRandomizePlaylist";
            this.cmdRandomizePlaylist.Size = new System.Drawing.Size(100, 23);
            this.cmdRandomizePlaylist.TabIndex = 23;
            this.cmdRandomizePlaylist.Text = "Shuffle";
            this.cmdRandomizePlaylist.Click += new System.EventHandler(this.cmdRandomizePlaylist_Click);
            // 
            // chkEnableCustom
            // 
            this.chkEnableCustom.AutoSize = true;
            this.chkEnableCustom.Location = new System.Drawing.Point(706, 453);
            this.chkEnableCustom.Name = "chkEnableCustom";
            this.chkEnableCustom.Size = new System.Drawing.Size(178, 17);
            this.chkEnableCustom.TabIndex = 24;
            this.chkEnableCustom.Text = "Enable Custom Rotation";
            this.chkEnableCustom.CheckedChanged += new System.EventHandler(this.chkEnableCustom_CheckedChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 480);
            this.label34.Name = "label34";
            this.label34.TabIndex = 25;
            this.label34.Text = "Next Map:";
            // 
            // txtCurrentMap
            // 
            this.txtCurrentMap.Location = new System.Drawing.Point(70, 477);
            this.txtCurrentMap.Name = "txtCurrentMap";
            this.txtCurrentMap.ReadOnly = true;
            this.txtCurrentMap.Size = new System.Drawing.Size(600, 20);
            this.txtCurrentMap.TabIndex = 26;
            // 
            // tabMsgRotation
            // 
            this.tabMsgRotation.Controls.Add(this.label35);
            this.tabMsgRotation.Controls.Add(this.txtMessageEntry);
            this.tabMsgRotation.Controls.Add(this.cmdAddMessage);
            this.tabMsgRotation.Controls.Add(this.cmdAddMelsalioMessage);
            this.tabMsgRotation.Controls.Add(this.label36);
            this.tabMsgRotation.Controls.Add(this.lstMessages);
            this.tabMsgRotation.Controls.Add(this.cmdEditOrder);
            this.tabMsgRotation.Controls.Add(this.label37);
            this.tabMsgRotation.Controls.Add(this.cboMessages);
            this.tabMsgRotation.Controls.Add(this.cmdRemoveMessage);
            this.tabMsgRotation.Controls.Add(this.cmdRemoveMessages);
            this.tabMsgRotation.Controls.Add(this.label38);
            this.tabMsgRotation.Controls.Add(this.txtMessageTime);
            this.tabMsgRotation.Controls.Add(this.label39);
            this.tabMsgRotation.Controls.Add(this.cboMessageImport);
            this.tabMsgRotation.Controls.Add(this.cmdImport);
            this.tabMsgRotation.Controls.Add(this.label40);
            this.tabMsgRotation.Controls.Add(this.rtbPreview);
            this.tabMsgRotation.Controls.Add(this.grpWelcome);
            this.tabMsgRotation.Location = new System.Drawing.Point(4, 22);
            this.tabMsgRotation.Name = "tabMsgRotation";
            this.tabMsgRotation.Padding = new System.Windows.Forms.Padding(3);
            this.tabMsgRotation.Size = new System.Drawing.Size(984, 520);
            this.tabMsgRotation.TabIndex = 5;
            this.tabMsgRotation.Text = "Messages";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 6);
            this.label35.Name = "label35";
            this.label35.TabIndex = 0;
            this.label35.Text = "New Message:";
            // 
            // txtMessageEntry
            // 
            this.txtMessageEntry.Location = new System.Drawing.Point(6, 24);
            this.txtMessageEntry.Name = "txtMessageEntry";
            this.txtMessageEntry.Size = new System.Drawing.Size(500, 20);
            this.txtMessageEntry.TabIndex = 1;
            // 
            // cmdAddMessage
            // 
            this.cmdAddMessage.Location = new System.Drawing.Point(512, 22);
            this.cmdAddMessage.Name = "cmdAddMessage";
            this.cmdAddMessage.Size = new System.Drawing.Size(100, 23);
            this.cmdAddMessage.TabIndex = 2;
            this.cmdAddMessage.Text = "Add Message";
            this.cmdAddMessage.Click += new System.EventHandler(this.cmdAddMessage_Click);
            // 
            // cmdAddMelsalioMessage
            // 
            this.cmdAddMelsalioMessage.Location = new System.Drawing.Point(618, 22);
            this.cmdAddMelsalioMessage.Name = "cmdAddMelsalioMessage";
            this.cmdAddMelsalioMessage.Size = new System.Drawing.Size(160, 23);
            this.cmdAddMelsalioMessage.TabIndex = 3;
            this.cmdAddMelsalioMessage.Text = "Add Melsalio Message";
            this.cmdAddMelsalioMessage.Click += new System.EventHandler(this.cmdAddMelsalioMessage_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 52);
            this.label36.Name = "label36";
            this.label36.TabIndex = 4;
            this.label36.Text = "Message Rotation";
            // 
            // lstMessages
            // 
            this.lstMessages.BackColor = System.Drawing.Color.LightGray;
            this.lstMessages.Location = new System.Drawing.Point(6, 70);
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.Size = new System.Drawing.Size(500, 200);
            this.lstMessages.TabIndex = 5;
            this.lstMessages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstMessages_MouseDown);
            this.lstMessages.DragOver += new System.Windows.Forms.DragEventHandler(this.lstMessages_DragOver);
            this.lstMessages.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstMessages_DragDrop);
            // 
            // cmdEditOrder
            // 
            this.cmdEditOrder.Location = new System.Drawing.Point(512, 70);
            this.cmdEditOrder.Name = "cmdEditOrder";
            this.cmdEditOrder.Size = new System.Drawing.Size(100, 23);
            this.cmdEditOrder.TabIndex = 6;
            this.cmdEditOrder.Text = "Edit Order";
            this.cmdEditOrder.Click += new System.EventHandler(this.cmdEditOrder_Click);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(512, 100);
            this.label37.Name = "label37";
            this.label37.TabIndex = 7;
            this.label37.Text = "Message:";
            // 
            // cboMessages
            // 
            this.cboMessages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboMessages.Location = new System.Drawing.Point(512, 118);
            this.cboMessages.Name = "cboMessages";
            this.cboMessages.Size = new System.Drawing.Size(300, 21);
            this.cboMessages.TabIndex = 8;
            // 
            // cmdRemoveMessage
            // 
            this.cmdRemoveMessage.Location = new System.Drawing.Point(818, 117);
            this.cmdRemoveMessage.Name = "cmdRemoveMessage";
            this.cmdRemoveMessage.Size = new System.Drawing.Size(75, 23);
            this.cmdRemoveMessage.TabIndex = 9;
            this.cmdRemoveMessage.Text = "Remove";
            this.cmdRemoveMessage.Click += new System.EventHandler(this.cmdRemoveMessage_Click);
            // 
            // cmdRemoveMessages
            // 
            this.cmdRemoveMessages.Location = new System.Drawing.Point(512, 146);
            this.cmdRemoveMessages.Name = "cmdRemoveMessages";
            this.cmdRemoveMessages.Size = new System.Drawing.Size(120, 23);
            this.cmdRemoveMessages.TabIndex = 10;
            this.cmdRemoveMessages.Text = "Remove All";
            this.cmdRemoveMessages.Click += new System.EventHandler(this.cmdRemoveMessages_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(512, 182);
            this.label38.Name = "label38";
            this.label38.TabIndex = 11;
            this.label38.Text = "Message Delay (seconds):";
            // 
            // txtMessageTime
            // 
            this.txtMessageTime.Location = new System.Drawing.Point(660, 179);
            this.txtMessageTime.Name = "txtMessageTime";
            this.txtMessageTime.Size = new System.Drawing.Size(60, 20);
            this.txtMessageTime.TabIndex = 12;
            this.txtMessageTime.TextChanged += new System.EventHandler(this.txtMessageTime_TextChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(512, 210);
            this.label39.Name = "label39";
            this.label39.TabIndex = 13;
            this.label39.Text = "Import from server:";
            // 
            // cboMessageImport
            // 
            this.cboMessageImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMessageImport.Location = new System.Drawing.Point(512, 228);
            this.cboMessageImport.Name = "cboMessageImport";
            this.cboMessageImport.Size = new System.Drawing.Size(200, 21);
            this.cboMessageImport.TabIndex = 14;
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(718, 227);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(75, 23);
            this.cmdImport.TabIndex = 15;
            this.cmdImport.Text = "Import";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 276);
            this.label40.Name = "label40";
            this.label40.TabIndex = 16;
            this.label40.Text = "Preview:";
            // 
            // rtbPreview
            // 
            this.rtbPreview.Location = new System.Drawing.Point(6, 294);
            this.rtbPreview.Name = "rtbPreview";
            this.rtbPreview.ReadOnly = true;
            this.rtbPreview.Size = new System.Drawing.Size(500, 80);
            this.rtbPreview.TabIndex = 17;
            this.rtbPreview.Text = "";
            // 
            // grpWelcome
            // 
            this.grpWelcome.Controls.Add(this.label41);
            this.grpWelcome.Controls.Add(this.txtWelcome);
            this.grpWelcome.Controls.Add(this.label42);
            this.grpWelcome.Controls.Add(this.txtWelcomeBack);
            this.grpWelcome.Controls.Add(this.chkRankMessage);
            this.grpWelcome.Controls.Add(this.chkPTMessage);
            this.grpWelcome.Controls.Add(this.chkPCMessage);
            this.grpWelcome.Controls.Add(this.cmdSaveWelcomeMessages);
            this.grpWelcome.Location = new System.Drawing.Point(6, 380);
            this.grpWelcome.Name = "grpWelcome";
            this.grpWelcome.Size = new System.Drawing.Size(700, 120);
            this.grpWelcome.TabIndex = 18;
            this.grpWelcome.Text = "Welcome Messages";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 22);
            this.label41.Name = "label41";
            this.label41.TabIndex = 0;
            this.label41.Text = "Welcome:";
            // 
            // txtWelcome
            // 
            this.txtWelcome.Location = new System.Drawing.Point(110, 19);
            this.txtWelcome.Name = "txtWelcome";
            this.txtWelcome.Size = new System.Drawing.Size(580, 20);
            this.txtWelcome.TabIndex = 1;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(10, 48);
            this.label42.Name = "label42";
            this.label42.TabIndex = 2;
            this.label42.Text = "Welcome Back:";
            // 
            // txtWelcomeBack
            // 
            this.txtWelcomeBack.Location = new System.Drawing.Point(110, 45);
            this.txtWelcomeBack.Name = "txtWelcomeBack";
            this.txtWelcomeBack.Size = new System.Drawing.Size(580, 20);
            this.txtWelcomeBack.TabIndex = 3;
            // 
            // chkRankMessage
            // 
            this.chkRankMessage.AutoSize = true;
            this.chkRankMessage.Location = new System.Drawing.Point(10, 74);
            this.chkRankMessage.Name = "chkRankMessage";
            this.chkRankMessage.Size = new System.Drawing.Size(87, 17);
            this.chkRankMessage.TabIndex = 4;
            this.chkRankMessage.Text = "Show Rank";
            // 
            // chkPTMessage
            // 
            this.chkPTMessage.AutoSize = true;
            this.chkPTMessage.Location = new System.Drawing.Point(120, 74);
            this.chkPTMessage.Name = "chkPTMessage";
            this.chkPTMessage.Size = new System.Drawing.Size(122, 17);
            this.chkPTMessage.TabIndex = 5;
            this.chkPTMessage.Text = "Show Play Time";
            // 
            // chkPCMessage
            // 
            this.chkPCMessage.AutoSize = true;
            this.chkPCMessage.Location = new System.Drawing.Point(250, 74);
            this.chkPCMessage.Name = "chkPCMessage";
            this.chkPCMessage.Size = new System.Drawing.Size(129, 17);
            this.chkPCMessage.TabIndex = 6;
            this.chkPCMessage.Text = "Show Play Count";
            // 
            // cmdSaveWelcomeMessages
            // 
            this.cmdSaveWelcomeMessages.Location = new System.Drawing.Point(590, 72);
            this.cmdSaveWelcomeMessages.Name = "cmdSaveWelcomeMessages";
            this.cmdSaveWelcomeMessages.Size = new System.Drawing.Size(100, 23);
            this.cmdSaveWelcomeMessages.TabIndex = 7;
            this.cmdSaveWelcomeMessages.Text = "Save";
            this.cmdSaveWelcomeMessages.Click += new System.EventHandler(this.cmdSaveWelcomeMessages_Click);
            // 
            // tabRules
            // 
            this.tabRules.Controls.Add(this.label43);
            this.tabRules.Controls.Add(this.txtRuleText);
            this.tabRules.Controls.Add(this.cmdAddRule);
            this.tabRules.Controls.Add(this.label44);
            this.tabRules.Controls.Add(this.cboRules);
            this.tabRules.Controls.Add(this.cmdRemoveRule);
            this.tabRules.Controls.Add(this.cmdRemoveRules);
            this.tabRules.Controls.Add(this.rtbRules);
            this.tabRules.Location = new System.Drawing.Point(4, 22);
            this.tabRules.Name = "tabRules";
            this.tabRules.Padding = new System.Windows.Forms.Padding(3);
            this.tabRules.Size = new System.Drawing.Size(984, 520);
            this.tabRules.TabIndex = 6;
            this.tabRules.Text = "Rules";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 6);
            this.label43.Name = "label43";
            this.label43.TabIndex = 0;
            this.label43.Text = "New Rule:";
            // 
            // txtRuleText
            // 
            this.txtRuleText.Location = new System.Drawing.Point(6, 24);
            this.txtRuleText.Name = "txtRuleText";
            this.txtRuleText.Size = new System.Drawing.Size(500, 20);
            this.txtRuleText.TabIndex = 1;
            // 
            // cmdAddRule
            // 
            this.cmdAddRule.Location = new System.Drawing.Point(512, 22);
            this.cmdAddRule.Name = "cmdAddRule";
            this.cmdAddRule.Size = new System.Drawing.Size(100, 23);
            this.cmdAddRule.TabIndex = 2;
            this.cmdAddRule.Text = "Add Rule";
            this.cmdAddRule.Click += new System.EventHandler(this.cmdAddRule_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 52);
            this.label44.Name = "label44";
            this.label44.TabIndex = 3;
            this.label44.Text = "Rule:";
            // 
            // cboRules
            // 
            this.cboRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboRules.Location = new System.Drawing.Point(6, 70);
            this.cboRules.Name = "cboRules";
            this.cboRules.Size = new System.Drawing.Size(500, 21);
            this.cboRules.TabIndex = 4;
            // 
            // cmdRemoveRule
            // 
            this.cmdRemoveRule.Location = new System.Drawing.Point(512, 69);
            this.cmdRemoveRule.Name = "cmdRemoveRule";
            this.cmdRemoveRule.Size = new System.Drawing.Size(100, 23);
            this.cmdRemoveRule.TabIndex = 5;
            this.cmdRemoveRule.Text = "Remove Rule";
            this.cmdRemoveRule.Click += new System.EventHandler(this.cmdRemoveRule_Click);
            // 
            // cmdRemoveRules
            // 
            this.cmdRemoveRules.Location = new System.Drawing.Point(618, 69);
            this.cmdRemoveRules.Name = "cmdRemoveRules";
            this.cmdRemoveRules.Size = new System.Drawing.Size(120, 23);
            this.cmdRemoveRules.TabIndex = 6;
            this.cmdRemoveRules.Text = "Remove All Rules";
            this.cmdRemoveRules.Click += new System.EventHandler(this.cmdRemoveRules_Click);
            // 
            // rtbRules
            // 
            this.rtbRules.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rtbRules.Location = new System.Drawing.Point(6, 100);
            this.rtbRules.Name = "rtbRules";
            this.rtbRules.ReadOnly = true;
            this.rtbRules.Size = new System.Drawing.Size(960, 400);
            this.rtbRules.TabIndex = 7;
            this.rtbRules.Text = "";
            // 
            // tabGroups
            // 
            this.tabGroups.Controls.Add(this.label45);
            this.tabGroups.Controls.Add(this.cboGroupsUsersGroups);
            this.tabGroups.Controls.Add(this.chkIsVIPSafe);
            this.tabGroups.Controls.Add(this.dgvGroupUsers);
            this.tabGroups.Controls.Add(this.grpAddGroup);
            this.tabGroups.Controls.Add(this.label48);
            this.tabGroups.Controls.Add(this.lstRoleRanks);
            this.tabGroups.Controls.Add(this.cmdEditRanks);
            this.tabGroups.Controls.Add(this.cmdDeleteRole);
            this.tabGroups.Location = new System.Drawing.Point(4, 22);
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.Padding = new System.Windows.Forms.Padding(3);
            this.tabGroups.Size = new System.Drawing.Size(984, 520);
            this.tabGroups.TabIndex = 7;
            this.tabGroups.Text = "Groups";
            this.tabGroups.Click += new System.EventHandler(this.tabGroups_Click);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 9);
            this.label45.Name = "label45";
            this.label45.TabIndex = 0;
            this.label45.Text = "Group:";
            // 
            // cboGroupsUsersGroups
            // 
            this.cboGroupsUsersGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupsUsersGroups.Location = new System.Drawing.Point(60, 6);
            this.cboGroupsUsersGroups.Name = "cboGroupsUsersGroups";
            this.cboGroupsUsersGroups.Size = new System.Drawing.Size(200, 21);
            this.cboGroupsUsersGroups.TabIndex = 1;
            this.cboGroupsUsersGroups.SelectedIndexChanged += new System.EventHandler(this.cboGroupsUsersGroups_SelectedIndexChanged);
            // 
            // chkIsVIPSafe
            // 
            this.chkIsVIPSafe.AutoSize = true;
            this.chkIsVIPSafe.Location = new System.Drawing.Point(270, 8);
            this.chkIsVIPSafe.Name = "chkIsVIPSafe";
            this.chkIsVIPSafe.Size = new System.Drawing.Size(178, 17);
            this.chkIsVIPSafe.TabIndex = 2;
            this.chkIsVIPSafe.Text = "Safe From VIP Commands";
            this.chkIsVIPSafe.CheckedChanged += new System.EventHandler(this.chkIsVIPSafe_CheckedChanged);
            // 
            // dgvGroupUsers
            // 
            this.dgvGroupUsers.AllowUserToAddRows = false;
            this.dgvGroupUsers.AllowUserToDeleteRows = false;
            this.dgvGroupUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroupUsers.Location = new System.Drawing.Point(6, 34);
            this.dgvGroupUsers.MultiSelect = false;
            this.dgvGroupUsers.Name = "dgvGroupUsers";
            this.dgvGroupUsers.ReadOnly = true;
            this.dgvGroupUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupUsers.Size = new System.Drawing.Size(600, 466);
            this.dgvGroupUsers.TabIndex = 3;
            this.dgvGroupUsers.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupUsers_CellMouseDown);
            // 
            // grpAddGroup
            // 
            this.grpAddGroup.Controls.Add(this.label46);
            this.grpAddGroup.Controls.Add(this.txtAddGroupName);
            this.grpAddGroup.Controls.Add(this.label47);
            this.grpAddGroup.Controls.Add(this.cboAddGroupGroups);
            this.grpAddGroup.Controls.Add(this.chkSafeFromVIP);
            this.grpAddGroup.Controls.Add(this.cmdAddGroup);
            this.grpAddGroup.Location = new System.Drawing.Point(620, 6);
            this.grpAddGroup.Name = "grpAddGroup";
            this.grpAddGroup.Size = new System.Drawing.Size(350, 140);
            this.grpAddGroup.TabIndex = 4;
            this.grpAddGroup.Text = "Add Group";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(10, 24);
            this.label46.Name = "label46";
            this.label46.TabIndex = 0;
            this.label46.Text = "Name:";
            // 
            // txtAddGroupName
            // 
            this.txtAddGroupName.Location = new System.Drawing.Point(130, 21);
            this.txtAddGroupName.Name = "txtAddGroupName";
            this.txtAddGroupName.Size = new System.Drawing.Size(210, 20);
            this.txtAddGroupName.TabIndex = 1;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 50);
            this.label47.Name = "label47";
            this.label47.TabIndex = 2;
            this.label47.Text = "Copy Commands Of:";
            // 
            // cboAddGroupGroups
            // 
            this.cboAddGroupGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddGroupGroups.Location = new System.Drawing.Point(130, 47);
            this.cboAddGroupGroups.Name = "cboAddGroupGroups";
            this.cboAddGroupGroups.Size = new System.Drawing.Size(210, 21);
            this.cboAddGroupGroups.TabIndex = 3;
            // 
            // chkSafeFromVIP
            // 
            this.chkSafeFromVIP.AutoSize = true;
            this.chkSafeFromVIP.Location = new System.Drawing.Point(10, 76);
            this.chkSafeFromVIP.Name = "chkSafeFromVIP";
            this.chkSafeFromVIP.Size = new System.Drawing.Size(178, 17);
            this.chkSafeFromVIP.TabIndex = 4;
            this.chkSafeFromVIP.Text = "Safe From VIP Commands";
            // 
            // cmdAddGroup
            // 
            this.cmdAddGroup.Location = new System.Drawing.Point(240, 104);
            this.cmdAddGroup.Name = "cmdAddGroup";
            this.cmdAddGroup.Size = new System.Drawing.Size(100, 23);
            this.cmdAddGroup.TabIndex = 5;
            this.cmdAddGroup.Text = "Add Group";
            this.cmdAddGroup.Click += new System.EventHandler(this.cmdAddGroup_Click);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(620, 156);
            this.label48.Name = "label48";
            this.label48.TabIndex = 5;
            this.label48.Text = "Group Ranks";
            // 
            // lstRoleRanks
            // 
            this.lstRoleRanks.BackColor = System.Drawing.Color.LightGray;
            this.lstRoleRanks.Location = new System.Drawing.Point(620, 174);
            this.lstRoleRanks.Name = "lstRoleRanks";
            this.lstRoleRanks.Size = new System.Drawing.Size(250, 200);
            this.lstRoleRanks.TabIndex = 6;
            this.lstRoleRanks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstRoleRanks_MouseDown);
            this.lstRoleRanks.DragOver += new System.Windows.Forms.DragEventHandler(this.lstRoleRanks_DragOver);
            this.lstRoleRanks.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstRoleRanks_DragDrop);
            // 
            // cmdEditRanks
            // 
            this.cmdEditRanks.Location = new System.Drawing.Point(876, 174);
            this.cmdEditRanks.Name = "cmdEditRanks";
            this.cmdEditRanks.Size = new System.Drawing.Size(95, 23);
            this.cmdEditRanks.TabIndex = 7;
            this.cmdEditRanks.Text = "Edit Ranks";
            this.cmdEditRanks.Click += new System.EventHandler(this.cmdEditRanks_Click);
            // 
            // cmdDeleteRole
            // 
            this.cmdDeleteRole.Location = new System.Drawing.Point(876, 203);
            this.cmdDeleteRole.Name = "cmdDeleteRole";
            this.cmdDeleteRole.Size = new System.Drawing.Size(95, 23);
            this.cmdDeleteRole.TabIndex = 8;
            this.cmdDeleteRole.Text = "Delete Group";
            this.cmdDeleteRole.Click += new System.EventHandler(this.cmdDeleteRole_Click);
            // 
            // tabCommands
            // 
            this.tabCommands.Controls.Add(this.tcCommands);
            this.tabCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommands.Size = new System.Drawing.Size(984, 520);
            this.tabCommands.TabIndex = 8;
            this.tabCommands.Text = "Commands";
            // 
            // tcCommands
            // 
            this.tcCommands.Controls.Add(this.tabCommandOutputs);
            this.tcCommands.Controls.Add(this.tabCommandReplies);
            this.tcCommands.Controls.Add(this.tabCustomCommands);
            this.tcCommands.Controls.Add(this.tabPermissions);
            this.tcCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCommands.Name = "tcCommands";
            this.tcCommands.SelectedIndex = 0;
            this.tcCommands.TabIndex = 0;
            this.tcCommands.SelectedIndexChanged += new System.EventHandler(this.tcCommands_SelectedIndexChanged);
            // 
            // tabCommandOutputs
            // 
            this.tabCommandOutputs.Controls.Add(this.dgvCommandOutputs);
            this.tabCommandOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabCommandOutputs.Name = "tabCommandOutputs";
            this.tabCommandOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommandOutputs.Size = new System.Drawing.Size(970, 494);
            this.tabCommandOutputs.TabIndex = 0;
            this.tabCommandOutputs.Text = "Command Outputs";
            // 
            // dgvCommandOutputs
            // 
            this.dgvCommandOutputs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCommandOutput,
            this.PM,
            this.Say,
            this.None});
            this.dgvCommandOutputs.AllowUserToAddRows = false;
            this.dgvCommandOutputs.AllowUserToDeleteRows = false;
            this.dgvCommandOutputs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvCommandOutputs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommandOutputs.Location = new System.Drawing.Point(6, 6);
            this.dgvCommandOutputs.MultiSelect = false;
            this.dgvCommandOutputs.Name = "dgvCommandOutputs";
            this.dgvCommandOutputs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandOutputs.Size = new System.Drawing.Size(950, 450);
            this.dgvCommandOutputs.TabIndex = 0;
            this.dgvCommandOutputs.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCommandOutputs_CellValueChanged);
            this.dgvCommandOutputs.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvCommandOutputs_CurrentCellDirtyStateChanged);
            // 
            // colCommandOutput
            // 
            this.colCommandOutput.HeaderText = "Command";
            this.colCommandOutput.Name = "colCommandOutput";
            this.colCommandOutput.ReadOnly = true;
            // 
            // PM
            // 
            this.PM.HeaderText = "PM";
            this.PM.Name = "PM";
            // 
            // Say
            // 
            this.Say.HeaderText = "Say";
            this.Say.Name = "Say";
            // 
            // None
            // 
            this.None.HeaderText = "None";
            this.None.Name = "None";
            // 
            // tabCommandReplies
            // 
            this.tabCommandReplies.Controls.Add(this.dgvCommandReplyOptions);
            this.tabCommandReplies.Location = new System.Drawing.Point(4, 22);
            this.tabCommandReplies.Name = "tabCommandReplies";
            this.tabCommandReplies.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommandReplies.Size = new System.Drawing.Size(970, 494);
            this.tabCommandReplies.TabIndex = 1;
            this.tabCommandReplies.Text = "Command Replies";
            // 
            // dgvCommandReplyOptions
            // 
            this.dgvCommandReplyOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReplyCommand,
            this.colRequired,
            this.colNotRequired});
            this.dgvCommandReplyOptions.AllowUserToAddRows = false;
            this.dgvCommandReplyOptions.AllowUserToDeleteRows = false;
            this.dgvCommandReplyOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvCommandReplyOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommandReplyOptions.Location = new System.Drawing.Point(6, 6);
            this.dgvCommandReplyOptions.MultiSelect = false;
            this.dgvCommandReplyOptions.Name = "dgvCommandReplyOptions";
            this.dgvCommandReplyOptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandReplyOptions.Size = new System.Drawing.Size(950, 450);
            this.dgvCommandReplyOptions.TabIndex = 0;
            this.dgvCommandReplyOptions.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCommandReplyOptions_CellValueChanged);
            this.dgvCommandReplyOptions.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvCommandReplyOptions_CurrentCellDirtyStateChanged);
            // 
            // colReplyCommand
            // 
            this.colReplyCommand.HeaderText = "Command";
            this.colReplyCommand.Name = "colReplyCommand";
            this.colReplyCommand.ReadOnly = true;
            // 
            // colRequired
            // 
            this.colRequired.HeaderText = "Required";
            this.colRequired.Name = "colRequired";
            // 
            // colNotRequired
            // 
            this.colNotRequired.HeaderText = "Not Required";
            this.colNotRequired.Name = "colNotRequired";
            // 
            // tabCustomCommands
            // 
            this.tabCustomCommands.Controls.Add(this.grpShortcodes);
            this.tabCustomCommands.Controls.Add(this.grpAliases);
            this.tabCustomCommands.Controls.Add(this.grpCommandSettings);
            this.tabCustomCommands.Controls.Add(this.grpCustomCommands);
            this.tabCustomCommands.Location = new System.Drawing.Point(4, 22);
            this.tabCustomCommands.Name = "tabCustomCommands";
            this.tabCustomCommands.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustomCommands.Size = new System.Drawing.Size(970, 494);
            this.tabCustomCommands.TabIndex = 2;
            this.tabCustomCommands.Text = "Custom Commands";
            // 
            // grpShortcodes
            // 
            this.grpShortcodes.Controls.Add(this.dgvShortcodes);
            this.grpShortcodes.Controls.Add(this.label49);
            this.grpShortcodes.Controls.Add(this.txtShortcode);
            this.grpShortcodes.Controls.Add(this.label50);
            this.grpShortcodes.Controls.Add(this.txtShortcodeText);
            this.grpShortcodes.Controls.Add(this.cmdAddShortCode);
            this.grpShortcodes.Controls.Add(this.cmdRemoveShortcode);
            this.grpShortcodes.Location = new System.Drawing.Point(6, 6);
            this.grpShortcodes.Name = "grpShortcodes";
            this.grpShortcodes.Size = new System.Drawing.Size(310, 450);
            this.grpShortcodes.TabIndex = 0;
            this.grpShortcodes.Text = "Reason Shortcodes";
            // 
            // dgvShortcodes
            // 
            this.dgvShortcodes.AllowUserToAddRows = false;
            this.dgvShortcodes.AllowUserToDeleteRows = false;
            this.dgvShortcodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShortcodes.Location = new System.Drawing.Point(8, 20);
            this.dgvShortcodes.MultiSelect = false;
            this.dgvShortcodes.Name = "dgvShortcodes";
            this.dgvShortcodes.ReadOnly = true;
            this.dgvShortcodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShortcodes.Size = new System.Drawing.Size(294, 320);
            this.dgvShortcodes.TabIndex = 0;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(8, 350);
            this.label49.Name = "label49";
            this.label49.TabIndex = 1;
            this.label49.Text = "Shortcode:";
            // 
            // txtShortcode
            // 
            this.txtShortcode.Location = new System.Drawing.Point(90, 347);
            this.txtShortcode.Name = "txtShortcode";
            this.txtShortcode.Size = new System.Drawing.Size(212, 20);
            this.txtShortcode.TabIndex = 2;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(8, 376);
            this.label50.Name = "label50";
            this.label50.TabIndex = 3;
            this.label50.Text = "Text:";
            // 
            // txtShortcodeText
            // 
            this.txtShortcodeText.Location = new System.Drawing.Point(90, 373);
            this.txtShortcodeText.Name = "txtShortcodeText";
            this.txtShortcodeText.Size = new System.Drawing.Size(212, 20);
            this.txtShortcodeText.TabIndex = 4;
            // 
            // cmdAddShortCode
            // 
            this.cmdAddShortCode.Location = new System.Drawing.Point(8, 402);
            this.cmdAddShortCode.Name = "cmdAddShortCode";
            this.cmdAddShortCode.Size = new System.Drawing.Size(140, 23);
            this.cmdAddShortCode.TabIndex = 5;
            this.cmdAddShortCode.Text = "Add Shortcode";
            this.cmdAddShortCode.Click += new System.EventHandler(this.cmdAddShortCode_Click);
            // 
            // cmdRemoveShortcode
            // 
            this.cmdRemoveShortcode.Location = new System.Drawing.Point(162, 402);
            this.cmdRemoveShortcode.Name = "cmdRemoveShortcode";
            this.cmdRemoveShortcode.Size = new System.Drawing.Size(140, 23);
            this.cmdRemoveShortcode.TabIndex = 6;
            this.cmdRemoveShortcode.Text = "Remove Shortcode";
            this.cmdRemoveShortcode.Click += new System.EventHandler(this.cmdRemoveShortcode_Click);
            // 
            // grpAliases
            // 
            this.grpAliases.Controls.Add(this.dgvCommandAliases);
            this.grpAliases.Controls.Add(this.label51);
            this.grpAliases.Controls.Add(this.cboCommands);
            this.grpAliases.Controls.Add(this.label52);
            this.grpAliases.Controls.Add(this.txtAliasCommand);
            this.grpAliases.Controls.Add(this.cmdAddAlias);
            this.grpAliases.Controls.Add(this.cmdRemoveAlias);
            this.grpAliases.Location = new System.Drawing.Point(322, 6);
            this.grpAliases.Name = "grpAliases";
            this.grpAliases.Size = new System.Drawing.Size(310, 300);
            this.grpAliases.TabIndex = 1;
            this.grpAliases.Text = "Command Aliases";
            // 
            // dgvCommandAliases
            // 
            this.dgvCommandAliases.AllowUserToAddRows = false;
            this.dgvCommandAliases.AllowUserToDeleteRows = false;
            this.dgvCommandAliases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommandAliases.Location = new System.Drawing.Point(8, 20);
            this.dgvCommandAliases.MultiSelect = false;
            this.dgvCommandAliases.Name = "dgvCommandAliases";
            this.dgvCommandAliases.ReadOnly = true;
            this.dgvCommandAliases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandAliases.Size = new System.Drawing.Size(294, 180);
            this.dgvCommandAliases.TabIndex = 0;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 208);
            this.label51.Name = "label51";
            this.label51.TabIndex = 1;
            this.label51.Text = "Command:";
            // 
            // cboCommands
            // 
            this.cboCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommands.Location = new System.Drawing.Point(90, 205);
            this.cboCommands.Name = "cboCommands";
            this.cboCommands.Size = new System.Drawing.Size(212, 21);
            this.cboCommands.TabIndex = 2;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(8, 236);
            this.label52.Name = "label52";
            this.label52.TabIndex = 3;
            this.label52.Text = "Alias:";
            // 
            // txtAliasCommand
            // 
            this.txtAliasCommand.Location = new System.Drawing.Point(90, 233);
            this.txtAliasCommand.Name = "txtAliasCommand";
            this.txtAliasCommand.Size = new System.Drawing.Size(212, 20);
            this.txtAliasCommand.TabIndex = 4;
            // 
            // cmdAddAlias
            // 
            this.cmdAddAlias.Location = new System.Drawing.Point(8, 262);
            this.cmdAddAlias.Name = "cmdAddAlias";
            this.cmdAddAlias.Size = new System.Drawing.Size(140, 23);
            this.cmdAddAlias.TabIndex = 5;
            this.cmdAddAlias.Text = "Add Alias";
            this.cmdAddAlias.Click += new System.EventHandler(this.cmdAddAlias_Click);
            // 
            // cmdRemoveAlias
            // 
            this.cmdRemoveAlias.Location = new System.Drawing.Point(162, 262);
            this.cmdRemoveAlias.Name = "cmdRemoveAlias";
            this.cmdRemoveAlias.Size = new System.Drawing.Size(140, 23);
            this.cmdRemoveAlias.TabIndex = 6;
            this.cmdRemoveAlias.Text = "Remove Alias";
            this.cmdRemoveAlias.Click += new System.EventHandler(this.cmdRemoveAlias_Click);
            // 
            // grpCommandSettings
            // 
            this.grpCommandSettings.Controls.Add(this.chkCustomWithCMDLIST);
            this.grpCommandSettings.Controls.Add(this.label53);
            this.grpCommandSettings.Controls.Add(this.txtMinKillForKDR);
            this.grpCommandSettings.Controls.Add(this.cmdCommandSettingsSave);
            this.grpCommandSettings.Location = new System.Drawing.Point(322, 312);
            this.grpCommandSettings.Name = "grpCommandSettings";
            this.grpCommandSettings.Size = new System.Drawing.Size(310, 144);
            this.grpCommandSettings.TabIndex = 2;
            this.grpCommandSettings.Text = "Settings";
            // 
            // chkCustomWithCMDLIST
            // 
            this.chkCustomWithCMDLIST.AutoSize = true;
            this.chkCustomWithCMDLIST.Location = new System.Drawing.Point(8, 22);
            this.chkCustomWithCMDLIST.Name = "chkCustomWithCMDLIST";
            this.chkCustomWithCMDLIST.Size = new System.Drawing.Size(241, 17);
            this.chkCustomWithCMDLIST.TabIndex = 0;
            this.chkCustomWithCMDLIST.Text = "List Custom Commands In cmdlist";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(8, 50);
            this.label53.Name = "label53";
            this.label53.TabIndex = 1;
            this.label53.Text = "Min Kills For KDR Rank:";
            // 
            // txtMinKillForKDR
            // 
            this.txtMinKillForKDR.Location = new System.Drawing.Point(150, 47);
            this.txtMinKillForKDR.Name = "txtMinKillForKDR";
            this.txtMinKillForKDR.Size = new System.Drawing.Size(60, 20);
            this.txtMinKillForKDR.TabIndex = 2;
            // 
            // cmdCommandSettingsSave
            // 
            this.cmdCommandSettingsSave.Location = new System.Drawing.Point(8, 76);
            this.cmdCommandSettingsSave.Name = "cmdCommandSettingsSave";
            this.cmdCommandSettingsSave.Size = new System.Drawing.Size(120, 23);
            this.cmdCommandSettingsSave.TabIndex = 3;
            this.cmdCommandSettingsSave.Text = "Save Settings";
            this.cmdCommandSettingsSave.Click += new System.EventHandler(this.cmdCommandSettingsSave_Click);
            // 
            // grpCustomCommands
            // 
            this.grpCustomCommands.Controls.Add(this.label54);
            this.grpCustomCommands.Controls.Add(this.txtCustomCommand);
            this.grpCustomCommands.Controls.Add(this.rdoStatic);
            this.grpCustomCommands.Controls.Add(this.rdoFetch);
            this.grpCustomCommands.Controls.Add(this.lblReply);
            this.grpCustomCommands.Controls.Add(this.txtURLReply);
            this.grpCustomCommands.Controls.Add(this.cmdTestURL);
            this.grpCustomCommands.Controls.Add(this.cmdAddCustomCommand);
            this.grpCustomCommands.Controls.Add(this.lstCustomCommands);
            this.grpCustomCommands.Controls.Add(this.cmdDeleteCommand);
            this.grpCustomCommands.Controls.Add(this.label55);
            this.grpCustomCommands.Controls.Add(this.txtCustomCommandID);
            this.grpCustomCommands.Controls.Add(this.label56);
            this.grpCustomCommands.Controls.Add(this.txtCustomCommandName);
            this.grpCustomCommands.Controls.Add(this.label57);
            this.grpCustomCommands.Controls.Add(this.txtCustomCommandType);
            this.grpCustomCommands.Controls.Add(this.label58);
            this.grpCustomCommands.Controls.Add(this.txtReplyURL);
            this.grpCustomCommands.Location = new System.Drawing.Point(638, 6);
            this.grpCustomCommands.Name = "grpCustomCommands";
            this.grpCustomCommands.Size = new System.Drawing.Size(320, 450);
            this.grpCustomCommands.TabIndex = 3;
            this.grpCustomCommands.Text = "Custom Commands";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(8, 22);
            this.label54.Name = "label54";
            this.label54.TabIndex = 0;
            this.label54.Text = "Command:";
            // 
            // txtCustomCommand
            // 
            this.txtCustomCommand.Location = new System.Drawing.Point(80, 19);
            this.txtCustomCommand.Name = "txtCustomCommand";
            this.txtCustomCommand.Size = new System.Drawing.Size(232, 20);
            this.txtCustomCommand.TabIndex = 1;
            // 
            // rdoStatic
            // 
            this.rdoStatic.AutoSize = true;
            this.rdoStatic.Checked = true;
            this.rdoStatic.Location = new System.Drawing.Point(8, 46);
            this.rdoStatic.Name = "rdoStatic";
            this.rdoStatic.Size = new System.Drawing.Size(66, 17);
            this.rdoStatic.TabIndex = 2;
            this.rdoStatic.Text = "Static";
            this.rdoStatic.CheckedChanged += new System.EventHandler(this.rdoStatic_CheckedChanged);
            // 
            // rdoFetch
            // 
            this.rdoFetch.AutoSize = true;
            this.rdoFetch.Location = new System.Drawing.Point(80, 46);
            this.rdoFetch.Name = "rdoFetch";
            this.rdoFetch.Size = new System.Drawing.Size(87, 17);
            this.rdoFetch.TabIndex = 3;
            this.rdoFetch.Text = "Fetch URL";
            this.rdoFetch.CheckedChanged += new System.EventHandler(this.rdoFetch_CheckedChanged);
            // 
            // lblReply
            // 
            this.lblReply.AutoSize = true;
            this.lblReply.Location = new System.Drawing.Point(8, 72);
            this.lblReply.Name = "lblReply";
            this.lblReply.TabIndex = 4;
            this.lblReply.Text = "Reply:";
            // 
            // txtURLReply
            // 
            this.txtURLReply.Location = new System.Drawing.Point(80, 69);
            this.txtURLReply.Name = "txtURLReply";
            this.txtURLReply.Size = new System.Drawing.Size(232, 20);
            this.txtURLReply.TabIndex = 5;
            // 
            // cmdTestURL
            // 
            this.cmdTestURL.Enabled = false;
            this.cmdTestURL.Location = new System.Drawing.Point(8, 96);
            this.cmdTestURL.Name = "cmdTestURL";
            this.cmdTestURL.Size = new System.Drawing.Size(100, 23);
            this.cmdTestURL.TabIndex = 6;
            this.cmdTestURL.Text = "Test URL";
            this.cmdTestURL.Click += new System.EventHandler(this.cmdTestURL_Click);
            // 
            // cmdAddCustomCommand
            // 
            this.cmdAddCustomCommand.Location = new System.Drawing.Point(192, 96);
            this.cmdAddCustomCommand.Name = "cmdAddCustomCommand";
            this.cmdAddCustomCommand.Size = new System.Drawing.Size(120, 23);
            this.cmdAddCustomCommand.TabIndex = 7;
            this.cmdAddCustomCommand.Text = "Add Command";
            this.cmdAddCustomCommand.Click += new System.EventHandler(this.cmdAddCustomCommand_Click);
            // 
            // lstCustomCommands
            // 
            this.lstCustomCommands.Location = new System.Drawing.Point(8, 128);
            this.lstCustomCommands.Name = "lstCustomCommands";
            this.lstCustomCommands.Size = new System.Drawing.Size(304, 160);
            this.lstCustomCommands.TabIndex = 8;
            this.lstCustomCommands.SelectedIndexChanged += new System.EventHandler(this.lstCustomCommands_SelectedIndexChanged);
            // 
            // cmdDeleteCommand
            // 
            this.cmdDeleteCommand.Location = new System.Drawing.Point(8, 294);
            this.cmdDeleteCommand.Name = "cmdDeleteCommand";
            this.cmdDeleteCommand.Size = new System.Drawing.Size(140, 23);
            this.cmdDeleteCommand.TabIndex = 9;
            this.cmdDeleteCommand.Text = "Delete Command";
            this.cmdDeleteCommand.Click += new System.EventHandler(this.cmdDeleteCommand_Click);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(8, 329);
            this.label55.Name = "label55";
            this.label55.TabIndex = 10;
            this.label55.Text = "ID:";
            // 
            // txtCustomCommandID
            // 
            this.txtCustomCommandID.Location = new System.Drawing.Point(80, 326);
            this.txtCustomCommandID.Name = "txtCustomCommandID";
            this.txtCustomCommandID.ReadOnly = true;
            this.txtCustomCommandID.Size = new System.Drawing.Size(232, 20);
            this.txtCustomCommandID.TabIndex = 11;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(8, 355);
            this.label56.Name = "label56";
            this.label56.TabIndex = 12;
            this.label56.Text = "Name:";
            // 
            // txtCustomCommandName
            // 
            this.txtCustomCommandName.Location = new System.Drawing.Point(80, 352);
            this.txtCustomCommandName.Name = "txtCustomCommandName";
            this.txtCustomCommandName.ReadOnly = true;
            this.txtCustomCommandName.Size = new System.Drawing.Size(232, 20);
            this.txtCustomCommandName.TabIndex = 13;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(8, 381);
            this.label57.Name = "label57";
            this.label57.TabIndex = 14;
            this.label57.Text = "Type:";
            // 
            // txtCustomCommandType
            // 
            this.txtCustomCommandType.Location = new System.Drawing.Point(80, 378);
            this.txtCustomCommandType.Name = "txtCustomCommandType";
            this.txtCustomCommandType.ReadOnly = true;
            this.txtCustomCommandType.Size = new System.Drawing.Size(232, 20);
            this.txtCustomCommandType.TabIndex = 15;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(8, 407);
            this.label58.Name = "label58";
            this.label58.TabIndex = 16;
            this.label58.Text = "Reply/URL:";
            // 
            // txtReplyURL
            // 
            this.txtReplyURL.Location = new System.Drawing.Point(80, 404);
            this.txtReplyURL.Name = "txtReplyURL";
            this.txtReplyURL.ReadOnly = true;
            this.txtReplyURL.Size = new System.Drawing.Size(232, 20);
            this.txtReplyURL.TabIndex = 17;
            // 
            // tabPermissions
            // 
            this.tabPermissions.Controls.Add(this.label59);
            this.tabPermissions.Controls.Add(this.clbCurrentGroups);
            this.tabPermissions.Controls.Add(this.label60);
            this.tabPermissions.Controls.Add(this.clbCommands);
            this.tabPermissions.Controls.Add(this.label61);
            this.tabPermissions.Controls.Add(this.clbCustomCommands);
            this.tabPermissions.Location = new System.Drawing.Point(4, 22);
            this.tabPermissions.Name = "tabPermissions";
            this.tabPermissions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPermissions.Size = new System.Drawing.Size(970, 494);
            this.tabPermissions.TabIndex = 3;
            this.tabPermissions.Text = "Permissions";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 6);
            this.label59.Name = "label59";
            this.label59.TabIndex = 0;
            this.label59.Text = "Groups";
            // 
            // clbCurrentGroups
            // 
            this.clbCurrentGroups.CheckOnClick = true;
            this.clbCurrentGroups.Location = new System.Drawing.Point(6, 24);
            this.clbCurrentGroups.Name = "clbCurrentGroups";
            this.clbCurrentGroups.Size = new System.Drawing.Size(250, 424);
            this.clbCurrentGroups.TabIndex = 1;
            this.clbCurrentGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.preventMultiple);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(262, 6);
            this.label60.Name = "label60";
            this.label60.TabIndex = 2;
            this.label60.Text = "Commands";
            // 
            // clbCommands
            // 
            this.clbCommands.CheckOnClick = true;
            this.clbCommands.Location = new System.Drawing.Point(262, 24);
            this.clbCommands.Name = "clbCommands";
            this.clbCommands.Size = new System.Drawing.Size(350, 424);
            this.clbCommands.TabIndex = 3;
            this.clbCommands.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.processCmdListBoxClick);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(618, 6);
            this.label61.Name = "label61";
            this.label61.TabIndex = 4;
            this.label61.Text = "Custom Commands";
            // 
            // clbCustomCommands
            // 
            this.clbCustomCommands.CheckOnClick = true;
            this.clbCustomCommands.Location = new System.Drawing.Point(618, 24);
            this.clbCustomCommands.Name = "clbCustomCommands";
            this.clbCustomCommands.Size = new System.Drawing.Size(340, 424);
            this.clbCustomCommands.TabIndex = 5;
            this.clbCustomCommands.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.processCustomCmdListBoxClick);
            // 
            // tabBanList
            // 
            this.tabBanList.Controls.Add(this.dgvBannedUsers);
            this.tabBanList.Controls.Add(this.cmdRefreshBan);
            this.tabBanList.Controls.Add(this.label62);
            this.tabBanList.Controls.Add(this.cboBanImport);
            this.tabBanList.Controls.Add(this.cmdImportBans);
            this.tabBanList.Controls.Add(this.cmdExportBans);
            this.tabBanList.Location = new System.Drawing.Point(4, 22);
            this.tabBanList.Name = "tabBanList";
            this.tabBanList.Padding = new System.Windows.Forms.Padding(3);
            this.tabBanList.Size = new System.Drawing.Size(984, 520);
            this.tabBanList.TabIndex = 9;
            this.tabBanList.Text = "Ban List";
            // 
            // dgvBannedUsers
            // 
            this.dgvBannedUsers.AllowUserToAddRows = false;
            this.dgvBannedUsers.AllowUserToDeleteRows = false;
            this.dgvBannedUsers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvBannedUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBannedUsers.Location = new System.Drawing.Point(6, 6);
            this.dgvBannedUsers.MultiSelect = false;
            this.dgvBannedUsers.Name = "dgvBannedUsers";
            this.dgvBannedUsers.ReadOnly = true;
            this.dgvBannedUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBannedUsers.Size = new System.Drawing.Size(970, 440);
            this.dgvBannedUsers.TabIndex = 0;
            this.dgvBannedUsers.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBannedUsers_CellMouseDown);
            // 
            // cmdRefreshBan
            // 
            this.cmdRefreshBan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdRefreshBan.Location = new System.Drawing.Point(6, 452);
            this.cmdRefreshBan.Name = "cmdRefreshBan";
            this.cmdRefreshBan.Size = new System.Drawing.Size(100, 23);
            this.cmdRefreshBan.TabIndex = 1;
            this.cmdRefreshBan.Text = "Refresh";
            this.cmdRefreshBan.Click += new System.EventHandler(this.cmdRefreshBan_Click);
            // 
            // label62
            // 
            this.label62.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(120, 457);
            this.label62.Name = "label62";
            this.label62.TabIndex = 2;
            this.label62.Text = "Import from server:";
            // 
            // cboBanImport
            // 
            this.cboBanImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cboBanImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBanImport.Location = new System.Drawing.Point(230, 453);
            this.cboBanImport.Name = "cboBanImport";
            this.cboBanImport.Size = new System.Drawing.Size(200, 21);
            this.cboBanImport.TabIndex = 3;
            // 
            // cmdImportBans
            // 
            this.cmdImportBans.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdImportBans.Location = new System.Drawing.Point(436, 452);
            this.cmdImportBans.Name = "cmdImportBans";
            this.cmdImportBans.Size = new System.Drawing.Size(100, 23);
            this.cmdImportBans.TabIndex = 4;
            this.cmdImportBans.Text = "Import Bans";
            this.cmdImportBans.Click += new System.EventHandler(this.cmdImportBans_Click);
            // 
            // cmdExportBans
            // 
            this.cmdExportBans.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdExportBans.Location = new System.Drawing.Point(876, 452);
            this.cmdExportBans.Name = "cmdExportBans";
            this.cmdExportBans.Size = new System.Drawing.Size(100, 23);
            this.cmdExportBans.TabIndex = 5;
            this.cmdExportBans.Text = "Export Bans";
            this.cmdExportBans.Click += new System.EventHandler(this.cmdExportBans_Click);
            // 
            // tabConsole
            // 
            this.tabConsole.Controls.Add(this.label63);
            this.tabConsole.Controls.Add(this.txtConsoleCommand);
            this.tabConsole.Controls.Add(this.cmdSendCommand);
            this.tabConsole.Controls.Add(this.grpConsoleOutput);
            this.tabConsole.Location = new System.Drawing.Point(4, 22);
            this.tabConsole.Name = "tabConsole";
            this.tabConsole.Padding = new System.Windows.Forms.Padding(3);
            this.tabConsole.Size = new System.Drawing.Size(984, 520);
            this.tabConsole.TabIndex = 10;
            this.tabConsole.Text = "Console";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(6, 9);
            this.label63.Name = "label63";
            this.label63.TabIndex = 0;
            this.label63.Text = "Command:";
            // 
            // txtConsoleCommand
            // 
            this.txtConsoleCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtConsoleCommand.Location = new System.Drawing.Point(70, 6);
            this.txtConsoleCommand.Name = "txtConsoleCommand";
            this.txtConsoleCommand.Size = new System.Drawing.Size(800, 20);
            this.txtConsoleCommand.TabIndex = 1;
            // 
            // cmdSendCommand
            // 
            this.cmdSendCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdSendCommand.Location = new System.Drawing.Point(876, 4);
            this.cmdSendCommand.Name = "cmdSendCommand";
            this.cmdSendCommand.Size = new System.Drawing.Size(100, 23);
            this.cmdSendCommand.TabIndex = 2;
            this.cmdSendCommand.Text = "Send";
            this.cmdSendCommand.Click += new System.EventHandler(this.cmdSendCommand_Click);
            // 
            // grpConsoleOutput
            // 
            this.grpConsoleOutput.Controls.Add(this.rtbConsoleResult);
            this.grpConsoleOutput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpConsoleOutput.Location = new System.Drawing.Point(6, 34);
            this.grpConsoleOutput.Name = "grpConsoleOutput";
            this.grpConsoleOutput.Size = new System.Drawing.Size(970, 466);
            this.grpConsoleOutput.TabIndex = 3;
            this.grpConsoleOutput.Text = "Console Output";
            // 
            // rtbConsoleResult
            // 
            this.rtbConsoleResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbConsoleResult.Name = "rtbConsoleResult";
            this.rtbConsoleResult.ReadOnly = true;
            this.rtbConsoleResult.TabIndex = 0;
            this.rtbConsoleResult.Text = "";
            // 
            // tabStarted
            // 
            this.tabStarted.Controls.Add(this.label64);
            this.tabStarted.Controls.Add(this.lnkServers);
            this.tabStarted.Controls.Add(this.lnkGettingStarted);
            this.tabStarted.Controls.Add(this.lnkP1Importer);
            this.tabStarted.Controls.Add(this.lnkMelsalio);
            this.tabStarted.Controls.Add(this.button1);
            this.tabStarted.Location = new System.Drawing.Point(4, 22);
            this.tabStarted.Name = "tabStarted";
            this.tabStarted.Padding = new System.Windows.Forms.Padding(3);
            this.tabStarted.Size = new System.Drawing.Size(984, 520);
            this.tabStarted.TabIndex = 11;
            this.tabStarted.Text = "Getting Started";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(10, 10);
            this.label64.Name = "label64";
            this.label64.TabIndex = 0;
            this.label64.Text = "Welcome to Melsalio 2. No game server has been added yet: add one through Server Management to begin.";
            // 
            // lnkServers
            // 
            this.lnkServers.AutoSize = true;
            this.lnkServers.Location = new System.Drawing.Point(10, 40);
            this.lnkServers.Name = "lnkServers";
            this.lnkServers.TabIndex = 1;
            this.lnkServers.Text = "Add a server (Server Management)";
            this.lnkServers.Click += new System.EventHandler(this.lnkServers_Click);
            // 
            // lnkGettingStarted
            // 
            this.lnkGettingStarted.AutoSize = true;
            this.lnkGettingStarted.Location = new System.Drawing.Point(10, 64);
            this.lnkGettingStarted.Name = "lnkGettingStarted";
            this.lnkGettingStarted.TabIndex = 2;
            this.lnkGettingStarted.Text = "Getting started guide";
            this.lnkGettingStarted.Click += new System.EventHandler(this.lnkGettingStarted_Click);
            // 
            // lnkP1Importer
            // 
            this.lnkP1Importer.AutoSize = true;
            this.lnkP1Importer.Location = new System.Drawing.Point(10, 88);
            this.lnkP1Importer.Name = "lnkP1Importer";
            this.lnkP1Importer.TabIndex = 3;
            this.lnkP1Importer.Text = "Import from P1";
            this.lnkP1Importer.Click += new System.EventHandler(this.lnkP1Importer_Click);
            // 
            // lnkMelsalio
            // 
            this.lnkMelsalio.AutoSize = true;
            this.lnkMelsalio.Location = new System.Drawing.Point(10, 112);
            this.lnkMelsalio.Name = "lnkMelsalio";
            this.lnkMelsalio.TabIndex = 4;
            this.lnkMelsalio.Text = "Melsalio";
            this.lnkMelsalio.Click += new System.EventHandler(this.lnkMelsalio_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 140);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Make Language File";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // mnuNotifyIcon
            // 
            this.mnuNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.mnuNotifyIcon.Name = "mnuNotifyIcon";
            this.mnuNotifyIcon.Size = new System.Drawing.Size(200, 48);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // mnuPlayerActions
            // 
            this.mnuPlayerActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiWarn,
            this.tsmiKick,
            this.tsmiTempBan,
            this.tsmiBan,
            this.tsmiPM,
            this.tsmiStats,
            this.tsmiCopyContents,
            this.addAsCrossServerAdminToolStripMenuItem});
            this.mnuPlayerActions.Name = "mnuPlayerActions";
            this.mnuPlayerActions.Size = new System.Drawing.Size(200, 180);
            // 
            // tsmiWarn
            // 
            this.tsmiWarn.Name = "tsmiWarn";
            this.tsmiWarn.Size = new System.Drawing.Size(180, 22);
            this.tsmiWarn.Text = "Warn";
            this.tsmiWarn.Click += new System.EventHandler(this.tsmiWarn_Click);
            // 
            // tsmiKick
            // 
            this.tsmiKick.Name = "tsmiKick";
            this.tsmiKick.Size = new System.Drawing.Size(180, 22);
            this.tsmiKick.Text = "Kick";
            this.tsmiKick.Click += new System.EventHandler(this.tsmiKick_Click);
            // 
            // tsmiTempBan
            // 
            this.tsmiTempBan.Name = "tsmiTempBan";
            this.tsmiTempBan.Size = new System.Drawing.Size(180, 22);
            this.tsmiTempBan.Text = "Temp Ban";
            this.tsmiTempBan.Click += new System.EventHandler(this.tsmiTempBan_Click);
            // 
            // tsmiBan
            // 
            this.tsmiBan.Name = "tsmiBan";
            this.tsmiBan.Size = new System.Drawing.Size(180, 22);
            this.tsmiBan.Text = "Ban";
            this.tsmiBan.Click += new System.EventHandler(this.tsmiBan_Click);
            // 
            // tsmiPM
            // 
            this.tsmiPM.Name = "tsmiPM";
            this.tsmiPM.Size = new System.Drawing.Size(180, 22);
            this.tsmiPM.Text = "PM";
            this.tsmiPM.Click += new System.EventHandler(this.tsmiPM_Click);
            // 
            // tsmiStats
            // 
            this.tsmiStats.Name = "tsmiStats";
            this.tsmiStats.Size = new System.Drawing.Size(180, 22);
            this.tsmiStats.Text = "Stats";
            this.tsmiStats.Click += new System.EventHandler(this.tsmiStats_Click);
            // 
            // tsmiCopyContents
            // 
            this.tsmiCopyContents.Name = "tsmiCopyContents";
            this.tsmiCopyContents.Size = new System.Drawing.Size(180, 22);
            this.tsmiCopyContents.Text = "Copy";
            this.tsmiCopyContents.Click += new System.EventHandler(this.tsmiCopyContents_Click);
            // 
            // addAsCrossServerAdminToolStripMenuItem
            // 
            this.addAsCrossServerAdminToolStripMenuItem.Name = "addAsCrossServerAdminToolStripMenuItem";
            this.addAsCrossServerAdminToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addAsCrossServerAdminToolStripMenuItem.Text = "Add As Cross Server Admin";
            this.addAsCrossServerAdminToolStripMenuItem.Click += new System.EventHandler(this.addAsCrossServerAdminToolStripMenuItem_Click);
            // 
            // mnuRoleActions
            // 
            this.mnuRoleActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewStatsToolStripMenuItem,
            this.banUserToolStripMenuItem,
            this.addAsCrossServerAdminToolStripMenuItem1});
            this.mnuRoleActions.Name = "mnuRoleActions";
            this.mnuRoleActions.Size = new System.Drawing.Size(200, 70);
            // 
            // viewStatsToolStripMenuItem
            // 
            this.viewStatsToolStripMenuItem.Name = "viewStatsToolStripMenuItem";
            this.viewStatsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.viewStatsToolStripMenuItem.Text = "View Stats";
            this.viewStatsToolStripMenuItem.Click += new System.EventHandler(this.viewStatsToolStripMenuItem_Click);
            // 
            // banUserToolStripMenuItem
            // 
            this.banUserToolStripMenuItem.Name = "banUserToolStripMenuItem";
            this.banUserToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.banUserToolStripMenuItem.Text = "Ban User";
            this.banUserToolStripMenuItem.Click += new System.EventHandler(this.banUserToolStripMenuItem_Click);
            // 
            // addAsCrossServerAdminToolStripMenuItem1
            // 
            this.addAsCrossServerAdminToolStripMenuItem1.Name = "addAsCrossServerAdminToolStripMenuItem1";
            this.addAsCrossServerAdminToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.addAsCrossServerAdminToolStripMenuItem1.Text = "Add As Cross Server Admin";
            this.addAsCrossServerAdminToolStripMenuItem1.Click += new System.EventHandler(this.addAsCrossServerAdminToolStripMenuItem1_Click);
            // 
            // mnuBan
            // 
            this.mnuBan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewStatsToolStripMenuItem1,
            this.unbToolStripMenuItem});
            this.mnuBan.Name = "mnuBan";
            this.mnuBan.Size = new System.Drawing.Size(200, 48);
            // 
            // viewStatsToolStripMenuItem1
            // 
            this.viewStatsToolStripMenuItem1.Name = "viewStatsToolStripMenuItem1";
            this.viewStatsToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.viewStatsToolStripMenuItem1.Text = "View Stats";
            this.viewStatsToolStripMenuItem1.Click += new System.EventHandler(this.viewStatsToolStripMenuItem1_Click);
            // 
            // unbToolStripMenuItem
            // 
            this.unbToolStripMenuItem.Name = "unbToolStripMenuItem";
            this.unbToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.unbToolStripMenuItem.Text = "Unban";
            this.unbToolStripMenuItem.Click += new System.EventHandler(this.unbToolStripMenuItem_Click);
            // 
            // mnuKDRStats
            // 
            this.mnuKDRStats.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKDRStats});
            this.mnuKDRStats.Name = "mnuKDRStats";
            this.mnuKDRStats.Size = new System.Drawing.Size(200, 26);
            // 
            // tsmiKDRStats
            // 
            this.tsmiKDRStats.Name = "tsmiKDRStats";
            this.tsmiKDRStats.Size = new System.Drawing.Size(180, 22);
            this.tsmiKDRStats.Text = "View Stats";
            this.tsmiKDRStats.Click += new System.EventHandler(this.tsmiKDRStats_Click);
            // 
            // mnuKillsStats
            // 
            this.mnuKillsStats.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKillsStats});
            this.mnuKillsStats.Name = "mnuKillsStats";
            this.mnuKillsStats.Size = new System.Drawing.Size(200, 26);
            // 
            // tsmiKillsStats
            // 
            this.tsmiKillsStats.Name = "tsmiKillsStats";
            this.tsmiKillsStats.Size = new System.Drawing.Size(180, 22);
            this.tsmiKillsStats.Text = "View Stats";
            this.tsmiKillsStats.Click += new System.EventHandler(this.tsmiKillsStats_Click);
            // 
            // tmrLive
            // 
            this.tmrLive.Interval = 3000;
            this.tmrLive.Tick += new System.EventHandler(this.tmrLive_Tick);
            // 
            // tmrChatLog
            // 
            this.tmrChatLog.Interval = 5000;
            this.tmrChatLog.Tick += new System.EventHandler(this.tmrChatLog_Tick);
            // 
            // tmrUpdateCheck
            // 
            this.tmrUpdateCheck.Enabled = true;
            this.tmrUpdateCheck.Interval = 300000;
            this.tmrUpdateCheck.Tick += new System.EventHandler(this.tmrUpdateCheck_Tick);
            // 
            // tmrKillCheck
            // 
            this.tmrKillCheck.Enabled = true;
            this.tmrKillCheck.Interval = 5000;
            this.tmrKillCheck.Tick += new System.EventHandler(this.tmrKillCheck_Tick);
            // 
            // tmrHome
            // 
            this.tmrHome.Enabled = true;
            this.tmrHome.Interval = 3600000;
            this.tmrHome.Tick += new System.EventHandler(this.tmrHome_Tick);
            // 
            // tmrDBBackup
            // 
            this.tmrDBBackup.Enabled = true;
            this.tmrDBBackup.Interval = 3600000;
            this.tmrDBBackup.Tick += new System.EventHandler(this.tmrDBBackup_Tick);
            // 
            // ofdLanguageFile
            // 
            this.ofdLanguageFile.FileName = "";
            // 
            // frmMain
            // 
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.pboNFOReferral);
            this.Controls.Add(this.pnlBackFlow);
            this.Controls.Add(this.pboBanner);
            this.Controls.Add(this.lnkUpdate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboServers);
            this.Controls.Add(this.cmdServices);
            this.Controls.Add(this.lblServices);
            this.Controls.Add(this.grpServerInfo);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.lblAPIStatus);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.Text = "Melsalio 2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.mnuKillsStats.ResumeLayout(false);
            this.mnuKDRStats.ResumeLayout(false);
            this.mnuBan.ResumeLayout(false);
            this.mnuRoleActions.ResumeLayout(false);
            this.mnuPlayerActions.ResumeLayout(false);
            this.mnuNotifyIcon.ResumeLayout(false);
            this.tabStarted.ResumeLayout(false);
            this.tabStarted.PerformLayout();
            this.grpConsoleOutput.ResumeLayout(false);
            this.grpConsoleOutput.PerformLayout();
            this.tabConsole.ResumeLayout(false);
            this.tabConsole.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannedUsers)).EndInit();
            this.tabBanList.ResumeLayout(false);
            this.tabBanList.PerformLayout();
            this.tabPermissions.ResumeLayout(false);
            this.tabPermissions.PerformLayout();
            this.grpCustomCommands.ResumeLayout(false);
            this.grpCustomCommands.PerformLayout();
            this.grpCommandSettings.ResumeLayout(false);
            this.grpCommandSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandAliases)).EndInit();
            this.grpAliases.ResumeLayout(false);
            this.grpAliases.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortcodes)).EndInit();
            this.grpShortcodes.ResumeLayout(false);
            this.grpShortcodes.PerformLayout();
            this.tabCustomCommands.ResumeLayout(false);
            this.tabCustomCommands.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandReplyOptions)).EndInit();
            this.tabCommandReplies.ResumeLayout(false);
            this.tabCommandReplies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandOutputs)).EndInit();
            this.tabCommandOutputs.ResumeLayout(false);
            this.tabCommandOutputs.PerformLayout();
            this.tcCommands.ResumeLayout(false);
            this.tabCommands.ResumeLayout(false);
            this.tabCommands.PerformLayout();
            this.grpAddGroup.ResumeLayout(false);
            this.grpAddGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupUsers)).EndInit();
            this.tabGroups.ResumeLayout(false);
            this.tabGroups.PerformLayout();
            this.tabRules.ResumeLayout(false);
            this.tabRules.PerformLayout();
            this.grpWelcome.ResumeLayout(false);
            this.grpWelcome.PerformLayout();
            this.tabMsgRotation.ResumeLayout(false);
            this.tabMsgRotation.PerformLayout();
            this.tabMap.ResumeLayout(false);
            this.tabMap.PerformLayout();
            this.grpBoxes.ResumeLayout(false);
            this.grpBoxes.PerformLayout();
            this.tabWeapons.ResumeLayout(false);
            this.tabWeapons.PerformLayout();
            this.tabLangFilter.ResumeLayout(false);
            this.tabLangFilter.PerformLayout();
            this.tcRestrictions.ResumeLayout(false);
            this.tabRestrictions.ResumeLayout(false);
            this.tabRestrictions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports)).EndInit();
            this.tabReports.ResumeLayout(false);
            this.tabReports.PerformLayout();
            this.tabChat.ResumeLayout(false);
            this.tabChat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).EndInit();
            this.tabActionLog.ResumeLayout(false);
            this.tabActionLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayerLog)).EndInit();
            this.tabPlayerLog.ResumeLayout(false);
            this.tabPlayerLog.PerformLayout();
            this.tcLogs.ResumeLayout(false);
            this.tabLogs.ResumeLayout(false);
            this.tabLogs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopKills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTopKDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServerInfo)).EndInit();
            this.grpServerStats.ResumeLayout(false);
            this.grpServerStats.PerformLayout();
            this.grpMaxKickAction.ResumeLayout(false);
            this.grpMaxKickAction.PerformLayout();
            this.grpKickOptions.ResumeLayout(false);
            this.grpKickOptions.PerformLayout();
            this.tabServer.ResumeLayout(false);
            this.tabServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivePlayers1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabOverview.ResumeLayout(false);
            this.tabOverview.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.grpServerInfo.ResumeLayout(false);
            this.grpServerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboBanner)).EndInit();
            this.pnlBackFlow.ResumeLayout(false);
            this.pnlBackFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboNFOReferral)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiAllServers;
        private System.Windows.Forms.ToolStripMenuItem importPlayerListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playerManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandCrossServerUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem globalOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aPIManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateHostModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem forumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DonateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informationToolStripMenuItem;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        private System.Windows.Forms.PictureBox pboNFOReferral;
        private System.Windows.Forms.Panel pnlBackFlow;
        private System.Windows.Forms.PictureBox pboBanner;
        private System.Windows.Forms.LinkLabel lnkUpdate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboServers;
        private System.Windows.Forms.Button cmdServices;
        private System.Windows.Forms.Label lblServices;
        private System.Windows.Forms.GroupBox grpServerInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMap;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblGametype;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPlayers;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.Label lblAPIStatus;
        private System.Windows.Forms.TabPage tabOverview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvActivePlayers1;
        private System.Windows.Forms.LinkLabel lnkRestart;
        private System.Windows.Forms.TabPage tabServer;
        private System.Windows.Forms.GroupBox grpKickOptions;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMaxKicks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMaxPing;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPingWarningMax;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtWarns;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboKickExpiration;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboWarningExpiration;
        private System.Windows.Forms.CheckBox chkPingKicker;
        private System.Windows.Forms.CheckBox chkKickUnknown;
        private System.Windows.Forms.CheckBox chkItemSpecific;
        private System.Windows.Forms.GroupBox grpMaxKickAction;
        private System.Windows.Forms.RadioButton rdoBan;
        private System.Windows.Forms.RadioButton rdoTempBan;
        private System.Windows.Forms.RadioButton rdoGSBan;
        private System.Windows.Forms.Button cmdUpdateOptions;
        private System.Windows.Forms.Button cmdResetStats;
        private System.Windows.Forms.GroupBox grpServerStats;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtServerKillCount;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtServerDeathCount;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtServerKDR;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPlayerCount;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtKickCount;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtWarnCount;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtBanCount;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtChatCount;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DataGridView dgvServerInfo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DataGridView dgvTopKDR;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.DataGridView dgvTopKills;
        private System.Windows.Forms.TabPage tabLogs;
        private System.Windows.Forms.TabControl tcLogs;
        private System.Windows.Forms.TabPage tabPlayerLog;
        private System.Windows.Forms.DataGridView dgvPlayerLog;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Button cmdClearPlayers;
        private System.Windows.Forms.TabPage tabActionLog;
        private System.Windows.Forms.DataGridView dgvActions;
        private System.Windows.Forms.Button cmdRefreshActions;
        private System.Windows.Forms.Button cmdResetActions;
        private System.Windows.Forms.TabPage tabChat;
        private System.Windows.Forms.RichTextBox rtbChatLog;
        private System.Windows.Forms.Button cmdRefreshChatLog;
        private System.Windows.Forms.CheckBox chkAutoScroll;
        private System.Windows.Forms.Button cmdClearChat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSay;
        private System.Windows.Forms.Button cmdSay;
        private System.Windows.Forms.Button cmdChatReports;
        private System.Windows.Forms.Button cmdShowFull;
        private System.Windows.Forms.TabPage tabReports;
        private System.Windows.Forms.DataGridView dgvReports;
        private System.Windows.Forms.Button cmdRefreshReports;
        private System.Windows.Forms.Button cmdClearReports;
        private System.Windows.Forms.TabPage tabRestrictions;
        private System.Windows.Forms.TabControl tcRestrictions;
        private System.Windows.Forms.TabPage tabLangFilter;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ListBox lstLanguageWords;
        private System.Windows.Forms.CheckBox chkLanguageFilter;
        private System.Windows.Forms.CheckBox chkNames;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtWordToAdd;
        private System.Windows.Forms.Button cmdAddWordToLanguageFilter;
        private System.Windows.Forms.Button cmdAddAll;
        private System.Windows.Forms.Button cmdRemoveFilteredWord;
        private System.Windows.Forms.Button cmdImportFilter;
        private System.Windows.Forms.Button cmdImportFile;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cboWordsImport;
        private System.Windows.Forms.Button cmdImportLanguage;
        private System.Windows.Forms.TabPage tabWeapons;
        private System.Windows.Forms.GroupBox grpBoxes;
        private System.Windows.Forms.CheckBox chkItems1;
        private System.Windows.Forms.CheckedListBox lstItems1;
        private System.Windows.Forms.CheckBox chkItems2;
        private System.Windows.Forms.CheckedListBox lstItems2;
        private System.Windows.Forms.CheckBox chkItems3;
        private System.Windows.Forms.CheckedListBox lstItems3;
        private System.Windows.Forms.CheckBox chkItems4;
        private System.Windows.Forms.CheckedListBox lstItems4;
        private System.Windows.Forms.CheckBox chkItems5;
        private System.Windows.Forms.CheckedListBox lstItems5;
        private System.Windows.Forms.CheckBox chkItems6;
        private System.Windows.Forms.CheckedListBox lstItems6;
        private System.Windows.Forms.CheckBox chkItems7;
        private System.Windows.Forms.CheckedListBox lstItems7;
        private System.Windows.Forms.CheckBox chkItems8;
        private System.Windows.Forms.CheckedListBox lstItems8;
        private System.Windows.Forms.CheckBox chkItems9;
        private System.Windows.Forms.CheckedListBox lstItems9;
        private System.Windows.Forms.CheckBox chkItems10;
        private System.Windows.Forms.CheckedListBox lstItems10;
        private System.Windows.Forms.CheckBox chkTWL;
        private System.Windows.Forms.CheckBox chkCEVOESL;
        private System.Windows.Forms.TextBox txtAddPreset;
        private System.Windows.Forms.Button cmdSavePreset;
        private System.Windows.Forms.ComboBox cboSelectPreset;
        private System.Windows.Forms.Button cmdLoadPreset;
        private System.Windows.Forms.ComboBox cboRemovePreset;
        private System.Windows.Forms.Button cmdRemovePreset;
        private System.Windows.Forms.TabPage tabMap;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckedListBox clbManCounts;
        private System.Windows.Forms.CheckedListBox clbGameModes;
        private System.Windows.Forms.CheckedListBox clbGameTypes;
        private System.Windows.Forms.CheckedListBox clbTTGameTypes;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblPlaylistID;
        private System.Windows.Forms.Button cmdActivateRotation;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkOriginalMaps;
        private System.Windows.Forms.CheckBox chkFirstStrike;
        private System.Windows.Forms.CheckBox chkEscalation;
        private System.Windows.Forms.CheckBox chkAnnihilation;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckedListBox clbMapRotation;
        private System.Windows.Forms.Button cmdAddMapsToRotation;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ListBox lstCustomPlaylist;
        private System.Windows.Forms.CheckBox chkMapAnnounce;
        private System.Windows.Forms.Button cmdRemovePlaylistItem;
        private System.Windows.Forms.Button cmdRandomizePlaylist;
        private System.Windows.Forms.CheckBox chkEnableCustom;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtCurrentMap;
        private System.Windows.Forms.TabPage tabMsgRotation;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtMessageEntry;
        private System.Windows.Forms.Button cmdAddMessage;
        private System.Windows.Forms.Button cmdAddMelsalioMessage;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ListBox lstMessages;
        private System.Windows.Forms.Button cmdEditOrder;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cboMessages;
        private System.Windows.Forms.Button cmdRemoveMessage;
        private System.Windows.Forms.Button cmdRemoveMessages;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtMessageTime;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cboMessageImport;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.RichTextBox rtbPreview;
        private System.Windows.Forms.GroupBox grpWelcome;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtWelcome;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtWelcomeBack;
        private System.Windows.Forms.CheckBox chkRankMessage;
        private System.Windows.Forms.CheckBox chkPTMessage;
        private System.Windows.Forms.CheckBox chkPCMessage;
        private System.Windows.Forms.Button cmdSaveWelcomeMessages;
        private System.Windows.Forms.TabPage tabRules;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtRuleText;
        private System.Windows.Forms.Button cmdAddRule;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox cboRules;
        private System.Windows.Forms.Button cmdRemoveRule;
        private System.Windows.Forms.Button cmdRemoveRules;
        private System.Windows.Forms.RichTextBox rtbRules;
        private System.Windows.Forms.TabPage tabGroups;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox cboGroupsUsersGroups;
        private System.Windows.Forms.CheckBox chkIsVIPSafe;
        private System.Windows.Forms.DataGridView dgvGroupUsers;
        private System.Windows.Forms.GroupBox grpAddGroup;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtAddGroupName;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cboAddGroupGroups;
        private System.Windows.Forms.CheckBox chkSafeFromVIP;
        private System.Windows.Forms.Button cmdAddGroup;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ListBox lstRoleRanks;
        private System.Windows.Forms.Button cmdEditRanks;
        private System.Windows.Forms.Button cmdDeleteRole;
        private System.Windows.Forms.TabPage tabCommands;
        private System.Windows.Forms.TabControl tcCommands;
        private System.Windows.Forms.TabPage tabCommandOutputs;
        private System.Windows.Forms.DataGridView dgvCommandOutputs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommandOutput;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PM;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Say;
        private System.Windows.Forms.DataGridViewCheckBoxColumn None;
        private System.Windows.Forms.TabPage tabCommandReplies;
        private System.Windows.Forms.DataGridView dgvCommandReplyOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReplyCommand;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colRequired;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colNotRequired;
        private System.Windows.Forms.TabPage tabCustomCommands;
        private System.Windows.Forms.GroupBox grpShortcodes;
        private System.Windows.Forms.DataGridView dgvShortcodes;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtShortcode;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtShortcodeText;
        private System.Windows.Forms.Button cmdAddShortCode;
        private System.Windows.Forms.Button cmdRemoveShortcode;
        private System.Windows.Forms.GroupBox grpAliases;
        private System.Windows.Forms.DataGridView dgvCommandAliases;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cboCommands;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtAliasCommand;
        private System.Windows.Forms.Button cmdAddAlias;
        private System.Windows.Forms.Button cmdRemoveAlias;
        private System.Windows.Forms.GroupBox grpCommandSettings;
        private System.Windows.Forms.CheckBox chkCustomWithCMDLIST;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox txtMinKillForKDR;
        private System.Windows.Forms.Button cmdCommandSettingsSave;
        private System.Windows.Forms.GroupBox grpCustomCommands;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtCustomCommand;
        private System.Windows.Forms.RadioButton rdoStatic;
        private System.Windows.Forms.RadioButton rdoFetch;
        private System.Windows.Forms.Label lblReply;
        private System.Windows.Forms.TextBox txtURLReply;
        private System.Windows.Forms.Button cmdTestURL;
        private System.Windows.Forms.Button cmdAddCustomCommand;
        private System.Windows.Forms.ListBox lstCustomCommands;
        private System.Windows.Forms.Button cmdDeleteCommand;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtCustomCommandID;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox txtCustomCommandName;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtCustomCommandType;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtReplyURL;
        private System.Windows.Forms.TabPage tabPermissions;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.CheckedListBox clbCurrentGroups;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.CheckedListBox clbCommands;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.CheckedListBox clbCustomCommands;
        private System.Windows.Forms.TabPage tabBanList;
        private System.Windows.Forms.DataGridView dgvBannedUsers;
        private System.Windows.Forms.Button cmdRefreshBan;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.ComboBox cboBanImport;
        private System.Windows.Forms.Button cmdImportBans;
        private System.Windows.Forms.Button cmdExportBans;
        private System.Windows.Forms.TabPage tabConsole;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtConsoleCommand;
        private System.Windows.Forms.Button cmdSendCommand;
        private System.Windows.Forms.GroupBox grpConsoleOutput;
        private System.Windows.Forms.RichTextBox rtbConsoleResult;
        private System.Windows.Forms.TabPage tabStarted;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.LinkLabel lnkServers;
        private System.Windows.Forms.LinkLabel lnkGettingStarted;
        private System.Windows.Forms.LinkLabel lnkP1Importer;
        private System.Windows.Forms.LinkLabel lnkMelsalio;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip mnuNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip mnuPlayerActions;
        private System.Windows.Forms.ToolStripMenuItem tsmiWarn;
        private System.Windows.Forms.ToolStripMenuItem tsmiKick;
        private System.Windows.Forms.ToolStripMenuItem tsmiTempBan;
        private System.Windows.Forms.ToolStripMenuItem tsmiBan;
        private System.Windows.Forms.ToolStripMenuItem tsmiPM;
        private System.Windows.Forms.ToolStripMenuItem tsmiStats;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyContents;
        private System.Windows.Forms.ToolStripMenuItem addAsCrossServerAdminToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mnuRoleActions;
        private System.Windows.Forms.ToolStripMenuItem viewStatsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem banUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAsCrossServerAdminToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip mnuBan;
        private System.Windows.Forms.ToolStripMenuItem viewStatsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem unbToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mnuKDRStats;
        private System.Windows.Forms.ToolStripMenuItem tsmiKDRStats;
        private System.Windows.Forms.ContextMenuStrip mnuKillsStats;
        private System.Windows.Forms.ToolStripMenuItem tsmiKillsStats;
        private System.Windows.Forms.Timer tmrLive;
        private System.Windows.Forms.Timer tmrChatLog;
        private System.Windows.Forms.Timer tmrUpdateCheck;
        private System.Windows.Forms.Timer tmrKillCheck;
        private System.Windows.Forms.Timer tmrHome;
        private System.Windows.Forms.Timer tmrDBBackup;
        private System.Windows.Forms.OpenFileDialog ofdLanguageFile;
    }
}
