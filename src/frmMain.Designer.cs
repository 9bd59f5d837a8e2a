namespace SupHandBook
{
	partial class frmMain
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteCurrentPolicyManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.publishedHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StepEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.expandList = new System.Windows.Forms.ToolStripMenuItem();
			this.collapseList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.reloadPolicyFromOriginalTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StepEditInserts = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.nextInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StepViewPublish = new System.Windows.Forms.ToolStripMenuItem();
			this.zoom100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoom200ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pageWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.pageSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.publishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setDefaultTitlePageLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontChangeUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.updateOldPoliciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForPolicyUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.showPopupHintsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.automaticUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.policyList = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.enterProductKeyCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.popMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.createNewPolicy = new System.Windows.Forms.ToolStripMenuItem();
			this.renamePolicy = new System.Windows.Forms.ToolStripMenuItem();
			this.deletePolicy = new System.Windows.Forms.ToolStripMenuItem();
			this.assignCategoriestoPolicy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.createCategories = new System.Windows.Forms.ToolStripMenuItem();
			this.renameCategories = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteCategories = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.reloadPolicyFromOrig = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListSteps = new System.Windows.Forms.ImageList(this.components);
			this.imageListPolicies = new System.Windows.Forms.ImageList(this.components);
			this.imageListParameters = new System.Windows.Forms.ImageList(this.components);
			this.panelSteps = new System.Windows.Forms.TableLayoutPanel();
			this.btnStep1 = new System.Windows.Forms.Button();
			this.btnStep2 = new System.Windows.Forms.Button();
			this.btnStep3 = new System.Windows.Forms.Button();
			this.btnStep4 = new System.Windows.Forms.Button();
			this.panelNavigation = new System.Windows.Forms.Panel();
			this.lblBookNameCaption = new System.Windows.Forms.Label();
			this.lblBookName = new System.Windows.Forms.Label();
			this.lblStatusCaption = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.panelLanguage = new System.Windows.Forms.Panel();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.btnPreviousStep = new System.Windows.Forms.Button();
			this.btnNextStep = new System.Windows.Forms.Button();
			this.pcWizard = new System.Windows.Forms.TabControl();
			this.tsStep1 = new System.Windows.Forms.TabPage();
			this.panelStep1 = new System.Windows.Forms.Panel();
			this.panelStep1Profile = new System.Windows.Forms.Panel();
			this.lblEmpCount = new System.Windows.Forms.Label();
			this.comboEmpCountID = new System.Windows.Forms.ComboBox();
			this.lblState = new System.Windows.Forms.Label();
			this.comboStateID = new System.Windows.Forms.ComboBox();
			this.lblIndustry = new System.Windows.Forms.Label();
			this.comboIndustry = new System.Windows.Forms.ComboBox();
			this.groupGovernment = new System.Windows.Forms.GroupBox();
			this.rgGovernmentYes = new System.Windows.Forms.RadioButton();
			this.rgGovernmentNo = new System.Windows.Forms.RadioButton();
			this.groupManualLabor = new System.Windows.Forms.GroupBox();
			this.rgCompanyYes = new System.Windows.Forms.RadioButton();
			this.rgCompanyNo = new System.Windows.Forms.RadioButton();
			this.panelStep1Company = new System.Windows.Forms.Panel();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.edtCompanyName = new System.Windows.Forms.TextBox();
			this.lblESCompanyName = new System.Windows.Forms.Label();
			this.edtESCompanyName = new System.Windows.Forms.TextBox();
			this.panelStep1Book = new System.Windows.Forms.Panel();
			this.lblBookNameEdit = new System.Windows.Forms.Label();
			this.edtBookName = new System.Windows.Forms.TextBox();
			this.panelStep1Title = new System.Windows.Forms.Panel();
			this.lblStep1Title = new System.Windows.Forms.Label();
			this.tsStep2 = new System.Windows.Forms.TabPage();
			this.panelStep2Edit = new System.Windows.Forms.Panel();
			this.panelPolicyText = new System.Windows.Forms.Panel();
			this.policyEditDisplay = new TX_Text_Control_Words.TXPolicyControl();
			this.panelPolicyButtons = new System.Windows.Forms.Panel();
			this.btnEditPolicyStep3 = new System.Windows.Forms.Button();
			this.splitter5 = new System.Windows.Forms.Splitter();
			this.panelStep2Bottom = new System.Windows.Forms.Panel();
			this.panelEmpPolicy = new System.Windows.Forms.Panel();
			this.empPolicyDisplay = new TX_Text_Control_Words.TXPolicyControl();
			this.panelEmpButtons = new System.Windows.Forms.Panel();
			this.btnEditEmpPolicy = new System.Windows.Forms.Button();
			this.lblEmpPolicy = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panelNotes = new System.Windows.Forms.Panel();
			this.CommentDisplay = new TXTextControl.TextControl();
			this.lblNotes = new System.Windows.Forms.Label();
			this.panelPolicyHeader = new System.Windows.Forms.Panel();
			this.panelName = new System.Windows.Forms.Panel();
			this.lblPolicyNameDisplay = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelStep2Tree = new System.Windows.Forms.Panel();
			this.treeViewEditPolicies = new System.Windows.Forms.TreeView();
			this.chkShowEditOnlySelected = new System.Windows.Forms.CheckBox();
			this.panelStep2Header = new System.Windows.Forms.Panel();
			this.groupLanguage = new System.Windows.Forms.GroupBox();
			this.radioEnglish = new System.Windows.Forms.RadioButton();
			this.radioSpanish = new System.Windows.Forms.RadioButton();
			this.tsStep3 = new System.Windows.Forms.TabPage();
			this.pnlEditParameters = new System.Windows.Forms.Panel();
			this.txPolicyControlParameterPolicy = new TX_Text_Control_Words.TXPolicyControl();
			this.panelParamValue = new System.Windows.Forms.Panel();
			this.lblParamValue = new System.Windows.Forms.Label();
			this.txPolicyControlParameterValue = new TX_Text_Control_Words.TXPolicyControl();
			this.btnParamPrevious = new System.Windows.Forms.Button();
			this.btnParamNext = new System.Windows.Forms.Button();
			this.btnEditInserts = new System.Windows.Forms.Button();
			this.lblParamNotes = new System.Windows.Forms.Label();
			this.txPolicyControlParameterNotes = new TX_Text_Control_Words.TXPolicyControl();
			this.panelParamCaption = new System.Windows.Forms.Panel();
			this.pnlPolicy = new System.Windows.Forms.Panel();
			this.lblPolicyCaption = new System.Windows.Forms.Label();
			this.ParametersDoneMessage = new TXTextControl.TextControl();
			this.splitterStep3 = new System.Windows.Forms.Splitter();
			this.pnlParamTree = new System.Windows.Forms.Panel();
			this.TreeViewParameters = new System.Windows.Forms.TreeView();
			this.panelStep3Top = new System.Windows.Forms.Panel();
			this.chkShowAllParameters = new System.Windows.Forms.CheckBox();
			this.panelStep3Header = new System.Windows.Forms.Panel();
			this.groupStep3Language = new System.Windows.Forms.GroupBox();
			this.radioStep3English = new System.Windows.Forms.RadioButton();
			this.radioStep3Spanish = new System.Windows.Forms.RadioButton();
			this.tsStep4 = new System.Windows.Forms.TabPage();
			this.lblBuild = new System.Windows.Forms.Label();
			this.lblWait = new System.Windows.Forms.Label();
			this.WPRTPublish = new TX_Text_Control_Words.TXPolicyControl();
			this.rulerBarVertical = new TXTextControl.RulerBar();
			this.rulerBarParallel = new TXTextControl.RulerBar();
			this.panelStep4Top = new System.Windows.Forms.Panel();
			this.groupStep4Language = new System.Windows.Forms.GroupBox();
			this.radioStep4English = new System.Windows.Forms.RadioButton();
			this.radioStep4Spanish = new System.Windows.Forms.RadioButton();
			this.tabHints = new System.Windows.Forms.TabPage();
			this.textControlTemp1 = new TXTextControl.TextControl();
			this.textControlTemp2 = new TXTextControl.TextControl();
			this.RichEditScratch = new TXTextControl.TextControl();
			this.WPRTPublishTemp = new TXTextControl.TextControl();
			this.richEditScratch2 = new TXTextControl.TextControl();
			this.richEditScratch3 = new TXTextControl.TextControl();
			this.txPolicyControlParameterValueTemp = new TX_Text_Control_Words.TXPolicyControl();
			this.menuStrip1.SuspendLayout();
			this.popMenu.SuspendLayout();
			this.panelSteps.SuspendLayout();
			this.panelNavigation.SuspendLayout();
			this.panelLanguage.SuspendLayout();
			this.pcWizard.SuspendLayout();
			this.tsStep1.SuspendLayout();
			this.panelStep1.SuspendLayout();
			this.panelStep1Profile.SuspendLayout();
			this.groupGovernment.SuspendLayout();
			this.groupManualLabor.SuspendLayout();
			this.panelStep1Company.SuspendLayout();
			this.panelStep1Book.SuspendLayout();
			this.panelStep1Title.SuspendLayout();
			this.tsStep2.SuspendLayout();
			this.panelStep2Edit.SuspendLayout();
			this.panelPolicyText.SuspendLayout();
			this.panelPolicyButtons.SuspendLayout();
			this.panelStep2Bottom.SuspendLayout();
			this.panelEmpPolicy.SuspendLayout();
			this.panelEmpButtons.SuspendLayout();
			this.panelNotes.SuspendLayout();
			this.panelPolicyHeader.SuspendLayout();
			this.panelName.SuspendLayout();
			this.panelStep2Tree.SuspendLayout();
			this.panelStep2Header.SuspendLayout();
			this.groupLanguage.SuspendLayout();
			this.tsStep3.SuspendLayout();
			this.pnlEditParameters.SuspendLayout();
			this.panelParamValue.SuspendLayout();
			this.panelParamCaption.SuspendLayout();
			this.pnlPolicy.SuspendLayout();
			this.pnlParamTree.SuspendLayout();
			this.panelStep3Top.SuspendLayout();
			this.panelStep3Header.SuspendLayout();
			this.groupStep3Language.SuspendLayout();
			this.tsStep4.SuspendLayout();
			this.panelStep4Top.SuspendLayout();
			this.groupStep4Language.SuspendLayout();
			this.tabHints.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.StepEdit,
			this.StepEditInserts,
			this.StepViewPublish,
			this.toolsToolStripMenuItem,
			this.reportsToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripMenuItem,
			this.selectToolStripMenuItem,
			this.saveToolStripMenuItem,
			this.saveAsToolStripMenuItem,
			this.toolStripSeparator1,
			this.deleteCurrentPolicyManualToolStripMenuItem,
			this.publishedHistoryToolStripMenuItem,
			this.toolStripSeparator2,
			this.printToolStripMenuItem,
			this.printToPDFToolStripMenuItem,
			this.printToRTFToolStripMenuItem,
			this.toolStripSeparator3,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Text = "&New";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// selectToolStripMenuItem
			// 
			this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			this.selectToolStripMenuItem.Text = "Se&lect Policy Manual...";
			this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Text = "Save &As...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// deleteCurrentPolicyManualToolStripMenuItem
			// 
			this.deleteCurrentPolicyManualToolStripMenuItem.Name = "deleteCurrentPolicyManualToolStripMenuItem";
			this.deleteCurrentPolicyManualToolStripMenuItem.Text = "&Delete Current Policy Manual...";
			this.deleteCurrentPolicyManualToolStripMenuItem.Click += new System.EventHandler(this.deleteCurrentPolicyManualToolStripMenuItem_Click);
			// 
			// publishedHistoryToolStripMenuItem
			// 
			this.publishedHistoryToolStripMenuItem.Name = "publishedHistoryToolStripMenuItem";
			this.publishedHistoryToolStripMenuItem.Text = "Published &History...";
			this.publishedHistoryToolStripMenuItem.Click += new System.EventHandler(this.publishedHistoryToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Text = "&Print...";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// printToPDFToolStripMenuItem
			// 
			this.printToPDFToolStripMenuItem.Name = "printToPDFToolStripMenuItem";
			this.printToPDFToolStripMenuItem.Text = "Print to P&DF...";
			this.printToPDFToolStripMenuItem.Click += new System.EventHandler(this.printToPDFToolStripMenuItem_Click);
			// 
			// printToRTFToolStripMenuItem
			// 
			this.printToRTFToolStripMenuItem.Name = "printToRTFToolStripMenuItem";
			this.printToRTFToolStripMenuItem.Text = "Print to &RTF...";
			this.printToRTFToolStripMenuItem.Click += new System.EventHandler(this.printToRTFToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// StepEdit
			// 
			this.StepEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.expandList,
			this.collapseList,
			this.toolStripSeparator4,
			this.reloadPolicyFromOriginalTemplateToolStripMenuItem});
			this.StepEdit.Name = "StepEdit";
			this.StepEdit.Text = "&Edit";
			this.StepEdit.Visible = false;
			// 
			// expandList
			// 
			this.expandList.Name = "expandList";
			this.expandList.Text = "&Expand All";
			this.expandList.Click += new System.EventHandler(this.expandList_Click);
			// 
			// collapseList
			// 
			this.collapseList.Name = "collapseList";
			this.collapseList.Text = "&Collapse All";
			this.collapseList.Click += new System.EventHandler(this.collapseList_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// reloadPolicyFromOriginalTemplateToolStripMenuItem
			// 
			this.reloadPolicyFromOriginalTemplateToolStripMenuItem.Name = "reloadPolicyFromOriginalTemplateToolStripMenuItem";
			this.reloadPolicyFromOriginalTemplateToolStripMenuItem.Text = "&Reload Policy from Original Template";
			this.reloadPolicyFromOriginalTemplateToolStripMenuItem.Click += new System.EventHandler(this.reloadPolicyFromOriginalTemplateToolStripMenuItem_Click);
			// 
			// StepEditInserts
			// 
			this.StepEditInserts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.editToolStripMenuItem,
			this.toolStripMenuItem1,
			this.nextInsertToolStripMenuItem});
			this.StepEditInserts.Name = "StepEditInserts";
			this.StepEditInserts.Text = "&Inserts";
			this.StepEditInserts.Visible = false;
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Text = "&Edit Insert...";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Text = "&Previous Insert";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// nextInsertToolStripMenuItem
			// 
			this.nextInsertToolStripMenuItem.Name = "nextInsertToolStripMenuItem";
			this.nextInsertToolStripMenuItem.Text = "&Next Insert";
			this.nextInsertToolStripMenuItem.Click += new System.EventHandler(this.nextInsertToolStripMenuItem_Click);
			// 
			// StepViewPublish
			// 
			this.StepViewPublish.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.zoom100ToolStripMenuItem,
			this.zoom200ToolStripMenuItem,
			this.pageWidthToolStripMenuItem,
			this.toolStripSeparator5,
			this.pageSettingToolStripMenuItem,
			this.publishToolStripMenuItem});
			this.StepViewPublish.Name = "StepViewPublish";
			this.StepViewPublish.Text = "&View / Publish";
			this.StepViewPublish.Visible = false;
			// 
			// zoom100ToolStripMenuItem
			// 
			this.zoom100ToolStripMenuItem.Checked = true;
			this.zoom100ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.zoom100ToolStripMenuItem.Name = "zoom100ToolStripMenuItem";
			this.zoom100ToolStripMenuItem.Text = "&100%";
			this.zoom100ToolStripMenuItem.Click += new System.EventHandler(this.zoom100ToolStripMenuItem_Click);
			// 
			// zoom200ToolStripMenuItem
			// 
			this.zoom200ToolStripMenuItem.Name = "zoom200ToolStripMenuItem";
			this.zoom200ToolStripMenuItem.Text = "&200%";
			this.zoom200ToolStripMenuItem.Click += new System.EventHandler(this.zoom200ToolStripMenuItem_Click);
			// 
			// pageWidthToolStripMenuItem
			// 
			this.pageWidthToolStripMenuItem.Name = "pageWidthToolStripMenuItem";
			this.pageWidthToolStripMenuItem.Text = "Page &Width";
			this.pageWidthToolStripMenuItem.Click += new System.EventHandler(this.pageWidthToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// pageSettingToolStripMenuItem
			// 
			this.pageSettingToolStripMenuItem.Name = "pageSettingToolStripMenuItem";
			this.pageSettingToolStripMenuItem.Text = "Page &Settings...";
			this.pageSettingToolStripMenuItem.Click += new System.EventHandler(this.pageSettingToolStripMenuItem_Click);
			// 
			// publishToolStripMenuItem
			// 
			this.publishToolStripMenuItem.Name = "publishToolStripMenuItem";
			this.publishToolStripMenuItem.Text = "&Publish...";
			this.publishToolStripMenuItem.Click += new System.EventHandler(this.publishToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.setPasswordToolStripMenuItem,
			this.setDefaultTitlePageLogoToolStripMenuItem,
			this.fontChangeUtilityToolStripMenuItem,
			this.toolStripSeparator6,
			this.updateOldPoliciesToolStripMenuItem,
			this.checkForPolicyUpdatesToolStripMenuItem,
			this.toolStripSeparator7,
			this.showPopupHintsToolStripMenuItem,
			this.automaticUpdatesToolStripMenuItem,
			this.viewDataToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// setPasswordToolStripMenuItem
			// 
			this.setPasswordToolStripMenuItem.Name = "setPasswordToolStripMenuItem";
			this.setPasswordToolStripMenuItem.Text = "Set &Password...";
			this.setPasswordToolStripMenuItem.Click += new System.EventHandler(this.setPasswordToolStripMenuItem_Click);
			// 
			// setDefaultTitlePageLogoToolStripMenuItem
			// 
			this.setDefaultTitlePageLogoToolStripMenuItem.Name = "setDefaultTitlePageLogoToolStripMenuItem";
			this.setDefaultTitlePageLogoToolStripMenuItem.Text = "Set Default &Title Page Logo...";
			this.setDefaultTitlePageLogoToolStripMenuItem.Click += new System.EventHandler(this.setDefaultTitlePageLogoToolStripMenuItem_Click);
			// 
			// fontChangeUtilityToolStripMenuItem
			// 
			this.fontChangeUtilityToolStripMenuItem.Name = "fontChangeUtilityToolStripMenuItem";
			this.fontChangeUtilityToolStripMenuItem.Text = "&Font Change Utility...";
			this.fontChangeUtilityToolStripMenuItem.Click += new System.EventHandler(this.fontChangeUtilityToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// updateOldPoliciesToolStripMenuItem
			// 
			this.updateOldPoliciesToolStripMenuItem.Name = "updateOldPoliciesToolStripMenuItem";
			this.updateOldPoliciesToolStripMenuItem.Text = "&Update Old Policies...";
			this.updateOldPoliciesToolStripMenuItem.Click += new System.EventHandler(this.updateOldPoliciesToolStripMenuItem_Click);
			// 
			// checkForPolicyUpdatesToolStripMenuItem
			// 
			this.checkForPolicyUpdatesToolStripMenuItem.Name = "checkForPolicyUpdatesToolStripMenuItem";
			this.checkForPolicyUpdatesToolStripMenuItem.Text = "Check for P&olicy Updates...";
			this.checkForPolicyUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForPolicyUpdatesToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// showPopupHintsToolStripMenuItem
			// 
			this.showPopupHintsToolStripMenuItem.Name = "showPopupHintsToolStripMenuItem";
			this.showPopupHintsToolStripMenuItem.Text = "&Show Popup Hints Again";
			this.showPopupHintsToolStripMenuItem.Click += new System.EventHandler(this.showPopupHintsToolStripMenuItem_Click);
			// 
			// automaticUpdatesToolStripMenuItem
			// 
			this.automaticUpdatesToolStripMenuItem.Name = "automaticUpdatesToolStripMenuItem";
			this.automaticUpdatesToolStripMenuItem.Text = "&Automatic Updates";
			this.automaticUpdatesToolStripMenuItem.Click += new System.EventHandler(this.automaticUpdatesToolStripMenuItem_Click);
			// 
			// viewDataToolStripMenuItem
			// 
			this.viewDataToolStripMenuItem.Name = "viewDataToolStripMenuItem";
			this.viewDataToolStripMenuItem.Text = "&View Data...";
			this.viewDataToolStripMenuItem.Visible = false;
			this.viewDataToolStripMenuItem.Click += new System.EventHandler(this.viewDataToolStripMenuItem_Click);
			// 
			// reportsToolStripMenuItem
			// 
			this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.policyList});
			this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
			this.reportsToolStripMenuItem.Text = "&Reports";
			// 
			// policyList
			// 
			this.policyList.Name = "policyList";
			this.policyList.Tag = "1";
			this.policyList.Text = "&Policy List...";
			this.policyList.Click += new System.EventHandler(this.policyList_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contentsToolStripMenuItem,
			this.toolStripSeparator8,
			this.enterProductKeyCodeToolStripMenuItem,
			this.checkForUpdatesToolStripMenuItem,
			this.toolStripSeparator9,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Text = "&Contents";
			this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// enterProductKeyCodeToolStripMenuItem
			// 
			this.enterProductKeyCodeToolStripMenuItem.Name = "enterProductKeyCodeToolStripMenuItem";
			this.enterProductKeyCodeToolStripMenuItem.Text = "Enter Product &Key Code...";
			this.enterProductKeyCodeToolStripMenuItem.Click += new System.EventHandler(this.enterProductKeyCodeToolStripMenuItem_Click);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Text = "Check for &Updates...";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "&About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// popMenu
			// 
			this.popMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.createNewPolicy,
			this.renamePolicy,
			this.deletePolicy,
			this.assignCategoriestoPolicy,
			this.toolStripSeparator10,
			this.createCategories,
			this.renameCategories,
			this.deleteCategories,
			this.toolStripSeparator11,
			this.reloadPolicyFromOrig});
			this.popMenu.Name = "popMenu";
			this.popMenu.Size = new System.Drawing.Size(290, 192);
			this.popMenu.Opening += new System.ComponentModel.CancelEventHandler(this.popMenu_Opening);
			// 
			// createNewPolicy
			// 
			this.createNewPolicy.Name = "createNewPolicy";
			this.createNewPolicy.Text = "&New Policy...";
			this.createNewPolicy.Click += new System.EventHandler(this.createNewPolicy_Click);
			// 
			// renamePolicy
			// 
			this.renamePolicy.Name = "renamePolicy";
			this.renamePolicy.Text = "&Rename Policy...";
			this.renamePolicy.Click += new System.EventHandler(this.renamePolicy_Click);
			// 
			// deletePolicy
			// 
			this.deletePolicy.Name = "deletePolicy";
			this.deletePolicy.Text = "&Delete Policy";
			this.deletePolicy.Click += new System.EventHandler(this.deletePolicy_Click);
			// 
			// assignCategoriestoPolicy
			// 
			this.assignCategoriestoPolicy.Name = "assignCategoriestoPolicy";
			this.assignCategoriestoPolicy.Text = "&Assign Policy to Category...";
			this.assignCategoriestoPolicy.Click += new System.EventHandler(this.assignCategoriestoPolicy_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// createCategories
			// 
			this.createCategories.Name = "createCategories";
			this.createCategories.Text = "New &Category...";
			this.createCategories.Click += new System.EventHandler(this.createCategories_Click);
			// 
			// renameCategories
			// 
			this.renameCategories.Name = "renameCategories";
			this.renameCategories.Text = "R&ename Category...";
			this.renameCategories.Click += new System.EventHandler(this.renameCategories_Click);
			// 
			// deleteCategories
			// 
			this.deleteCategories.Name = "deleteCategories";
			this.deleteCategories.Text = "Dele&te Category";
			this.deleteCategories.Click += new System.EventHandler(this.deleteCategories_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			// 
			// reloadPolicyFromOrig
			// 
			this.reloadPolicyFromOrig.Name = "reloadPolicyFromOrig";
			this.reloadPolicyFromOrig.Text = "Re&load Policy from Original Template";
			this.reloadPolicyFromOrig.Click += new System.EventHandler(this.reloadPolicyFromOrig_Click);
			// 
			// imageListSteps
			// 
			this.imageListSteps.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListSteps.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListSteps.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSteps.Images.Add("Step1", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step1Down", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step2", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step2Down", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step3", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step3Down", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step4", new System.Drawing.Bitmap(32, 32));
			this.imageListSteps.Images.Add("Step4Down", new System.Drawing.Bitmap(32, 32));
			// 
			// imageListPolicies
			// 
			this.imageListPolicies.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListPolicies.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListPolicies.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListPolicies.Images.Add("Policy", new System.Drawing.Bitmap(16, 16));
			this.imageListPolicies.Images.Add("PolicyViewed", new System.Drawing.Bitmap(16, 16));
			this.imageListPolicies.Images.Add("CategoryViewed", new System.Drawing.Bitmap(16, 16));
			// 
			// imageListParameters
			// 
			this.imageListParameters.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListParameters.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListParameters.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListParameters.Images.Add("OpenRed", new System.Drawing.Bitmap(16, 16));
			this.imageListParameters.Images.Add("OpenGreen", new System.Drawing.Bitmap(16, 16));
			// 
			// panelSteps
			// 
			this.panelSteps.ColumnCount = 4;
			this.panelSteps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.panelSteps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.panelSteps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.panelSteps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.panelSteps.Controls.Add(this.btnStep1, 0, 0);
			this.panelSteps.Controls.Add(this.btnStep2, 1, 0);
			this.panelSteps.Controls.Add(this.btnStep3, 2, 0);
			this.panelSteps.Controls.Add(this.btnStep4, 3, 0);
			this.panelSteps.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSteps.Name = "panelSteps";
			this.panelSteps.Padding = new System.Windows.Forms.Padding(4);
			this.panelSteps.RowCount = 1;
			this.panelSteps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.panelSteps.Size = new System.Drawing.Size(1000, 56);
			this.panelSteps.TabIndex = 1;
			// 
			// btnStep1
			// 
			this.btnStep1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStep1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStep1.ImageKey = "Step1Down";
			this.btnStep1.ImageList = this.imageListSteps;
			this.btnStep1.Name = "btnStep1";
			this.btnStep1.Size = new System.Drawing.Size(242, 42);
			this.btnStep1.TabIndex = 0;
			this.btnStep1.Text = "Step 1\r\nSet up Policy Manual";
			this.btnStep1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStep1.Click += new System.EventHandler(this.btnStep1_Click);
			// 
			// btnStep2
			// 
			this.btnStep2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStep2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStep2.ImageKey = "Step2";
			this.btnStep2.ImageList = this.imageListSteps;
			this.btnStep2.Name = "btnStep2";
			this.btnStep2.Size = new System.Drawing.Size(242, 42);
			this.btnStep2.TabIndex = 1;
			this.btnStep2.Text = "Step 2\r\nEdit Policies";
			this.btnStep2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStep2.Click += new System.EventHandler(this.btnStep2_Click);
			// 
			// btnStep3
			// 
			this.btnStep3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStep3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStep3.ImageKey = "Step3";
			this.btnStep3.ImageList = this.imageListSteps;
			this.btnStep3.Name = "btnStep3";
			this.btnStep3.Size = new System.Drawing.Size(242, 42);
			this.btnStep3.TabIndex = 2;
			this.btnStep3.Text = "Step 3\r\nEdit Inserts";
			this.btnStep3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStep3.Click += new System.EventHandler(this.btnStep3_Click);
			// 
			// btnStep4
			// 
			this.btnStep4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStep4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStep4.ImageKey = "Step4";
			this.btnStep4.ImageList = this.imageListSteps;
			this.btnStep4.Name = "btnStep4";
			this.btnStep4.Size = new System.Drawing.Size(242, 42);
			this.btnStep4.TabIndex = 3;
			this.btnStep4.Text = "Step 4\r\nView / Publish";
			this.btnStep4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStep4.Click += new System.EventHandler(this.btnStep4_Click);
			// 
			// panelNavigation
			// 
			this.panelNavigation.Controls.Add(this.lblBookNameCaption);
			this.panelNavigation.Controls.Add(this.lblBookName);
			this.panelNavigation.Controls.Add(this.lblStatusCaption);
			this.panelNavigation.Controls.Add(this.lblStatus);
			this.panelNavigation.Controls.Add(this.panelLanguage);
			this.panelNavigation.Controls.Add(this.btnPreviousStep);
			this.panelNavigation.Controls.Add(this.btnNextStep);
			this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelNavigation.Name = "panelNavigation";
			this.panelNavigation.Size = new System.Drawing.Size(1000, 40);
			this.panelNavigation.TabIndex = 3;
			// 
			// lblBookNameCaption
			// 
			this.lblBookNameCaption.AutoSize = true;
			this.lblBookNameCaption.Location = new System.Drawing.Point(8, 13);
			this.lblBookNameCaption.Name = "lblBookNameCaption";
			this.lblBookNameCaption.Size = new System.Drawing.Size(76, 13);
			this.lblBookNameCaption.TabIndex = 0;
			this.lblBookNameCaption.Text = "Policy manual:";
			// 
			// lblBookName
			// 
			this.lblBookName.AutoEllipsis = true;
			this.lblBookName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblBookName.Location = new System.Drawing.Point(92, 13);
			this.lblBookName.Name = "lblBookName";
			this.lblBookName.Size = new System.Drawing.Size(280, 16);
			this.lblBookName.TabIndex = 1;
			// 
			// lblStatusCaption
			// 
			this.lblStatusCaption.AutoSize = true;
			this.lblStatusCaption.Location = new System.Drawing.Point(380, 13);
			this.lblStatusCaption.Name = "lblStatusCaption";
			this.lblStatusCaption.Size = new System.Drawing.Size(40, 13);
			this.lblStatusCaption.TabIndex = 2;
			this.lblStatusCaption.Text = "Status:";
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblStatus.Location = new System.Drawing.Point(426, 13);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(100, 16);
			this.lblStatus.TabIndex = 3;
			// 
			// panelLanguage
			// 
			this.panelLanguage.Controls.Add(this.lblLanguage);
			this.panelLanguage.Location = new System.Drawing.Point(532, 6);
			this.panelLanguage.Name = "panelLanguage";
			this.panelLanguage.Size = new System.Drawing.Size(230, 28);
			this.panelLanguage.TabIndex = 4;
			this.panelLanguage.Visible = false;
			// 
			// lblLanguage
			// 
			this.lblLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(230, 28);
			this.lblLanguage.TabIndex = 0;
			this.lblLanguage.Text = "Bilingual manual: choose English or Spanish on Steps 2 to 4.";
			this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnPreviousStep
			// 
			this.btnPreviousStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreviousStep.Location = new System.Drawing.Point(776, 7);
			this.btnPreviousStep.Name = "btnPreviousStep";
			this.btnPreviousStep.Size = new System.Drawing.Size(100, 26);
			this.btnPreviousStep.TabIndex = 5;
			this.btnPreviousStep.Text = "< &Previous";
			this.btnPreviousStep.Visible = false;
			this.btnPreviousStep.Click += new System.EventHandler(this.btnPreviousStep_Click);
			// 
			// btnNextStep
			// 
			this.btnNextStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNextStep.Location = new System.Drawing.Point(884, 7);
			this.btnNextStep.Name = "btnNextStep";
			this.btnNextStep.Size = new System.Drawing.Size(100, 26);
			this.btnNextStep.TabIndex = 6;
			this.btnNextStep.Text = "&Next >";
			this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
			// 
			// pcWizard
			// 
			this.pcWizard.Controls.Add(this.tsStep1);
			this.pcWizard.Controls.Add(this.tsStep2);
			this.pcWizard.Controls.Add(this.tsStep3);
			this.pcWizard.Controls.Add(this.tsStep4);
			this.pcWizard.Controls.Add(this.tabHints);
			this.pcWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pcWizard.Name = "pcWizard";
			this.pcWizard.SelectedIndex = 0;
			this.pcWizard.Size = new System.Drawing.Size(1000, 580);
			this.pcWizard.TabIndex = 2;
			this.pcWizard.SelectedIndexChanged += new System.EventHandler(this.pcWizard_SelectedIndexChanged);
			// 
			// tsStep1
			// 
			this.tsStep1.Controls.Add(this.panelStep1);
			this.tsStep1.Location = new System.Drawing.Point(4, 22);
			this.tsStep1.Name = "tsStep1";
			this.tsStep1.Size = new System.Drawing.Size(992, 554);
			this.tsStep1.TabIndex = 0;
			this.tsStep1.Text = "Step 1";
			// 
			// panelStep1
			// 
			this.panelStep1.AutoScroll = true;
			this.panelStep1.Controls.Add(this.panelStep1Profile);
			this.panelStep1.Controls.Add(this.panelStep1Company);
			this.panelStep1.Controls.Add(this.panelStep1Book);
			this.panelStep1.Controls.Add(this.panelStep1Title);
			this.panelStep1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelStep1.Name = "panelStep1";
			this.panelStep1.Size = new System.Drawing.Size(992, 554);
			this.panelStep1.TabIndex = 0;
			// 
			// panelStep1Profile
			// 
			this.panelStep1Profile.Controls.Add(this.lblEmpCount);
			this.panelStep1Profile.Controls.Add(this.comboEmpCountID);
			this.panelStep1Profile.Controls.Add(this.lblState);
			this.panelStep1Profile.Controls.Add(this.comboStateID);
			this.panelStep1Profile.Controls.Add(this.lblIndustry);
			this.panelStep1Profile.Controls.Add(this.comboIndustry);
			this.panelStep1Profile.Controls.Add(this.groupGovernment);
			this.panelStep1Profile.Controls.Add(this.groupManualLabor);
			this.panelStep1Profile.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep1Profile.Name = "panelStep1Profile";
			this.panelStep1Profile.Size = new System.Drawing.Size(992, 240);
			this.panelStep1Profile.TabIndex = 3;
			// 
			// lblEmpCount
			// 
			this.lblEmpCount.AutoSize = true;
			this.lblEmpCount.Location = new System.Drawing.Point(16, 11);
			this.lblEmpCount.Name = "lblEmpCount";
			this.lblEmpCount.Size = new System.Drawing.Size(110, 13);
			this.lblEmpCount.TabIndex = 0;
			this.lblEmpCount.Text = "Number of employees:";
			// 
			// comboEmpCountID
			// 
			this.comboEmpCountID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEmpCountID.Location = new System.Drawing.Point(200, 8);
			this.comboEmpCountID.Name = "comboEmpCountID";
			this.comboEmpCountID.Size = new System.Drawing.Size(240, 21);
			this.comboEmpCountID.TabIndex = 1;
			this.comboEmpCountID.SelectedIndexChanged += new System.EventHandler(this.comboEmpCountID_SelectedIndexChanged);
			this.comboEmpCountID.SelectionChangeCommitted += new System.EventHandler(this.comboEmpCountID_SelectionChangeCommitted);
			this.comboEmpCountID.Enter += new System.EventHandler(this.comboEmpCountID_Enter);
			this.comboEmpCountID.Leave += new System.EventHandler(this.comboEmpCountID_Leave);
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(16, 43);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(35, 13);
			this.lblState.TabIndex = 2;
			this.lblState.Text = "State:";
			// 
			// comboStateID
			// 
			this.comboStateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStateID.Location = new System.Drawing.Point(200, 40);
			this.comboStateID.Name = "comboStateID";
			this.comboStateID.Size = new System.Drawing.Size(240, 21);
			this.comboStateID.TabIndex = 3;
			this.comboStateID.SelectionChangeCommitted += new System.EventHandler(this.comboStateID_SelectionChangeCommitted);
			this.comboStateID.Enter += new System.EventHandler(this.comboStateID_Enter);
			this.comboStateID.Leave += new System.EventHandler(this.comboStateID_Leave);
			// 
			// lblIndustry
			// 
			this.lblIndustry.AutoSize = true;
			this.lblIndustry.Location = new System.Drawing.Point(16, 75);
			this.lblIndustry.Name = "lblIndustry";
			this.lblIndustry.Size = new System.Drawing.Size(47, 13);
			this.lblIndustry.TabIndex = 4;
			this.lblIndustry.Text = "Industry:";
			// 
			// comboIndustry
			// 
			this.comboIndustry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboIndustry.Location = new System.Drawing.Point(200, 72);
			this.comboIndustry.Name = "comboIndustry";
			this.comboIndustry.Size = new System.Drawing.Size(240, 21);
			this.comboIndustry.TabIndex = 5;
			this.comboIndustry.SelectionChangeCommitted += new System.EventHandler(this.comboIndustry_SelectionChangeCommitted);
			this.comboIndustry.Enter += new System.EventHandler(this.comboIndustry_Enter);
			this.comboIndustry.Leave += new System.EventHandler(this.comboIndustry_Leave);
			// 
			// groupGovernment
			// 
			this.groupGovernment.Controls.Add(this.rgGovernmentYes);
			this.groupGovernment.Controls.Add(this.rgGovernmentNo);
			this.groupGovernment.Location = new System.Drawing.Point(16, 108);
			this.groupGovernment.Name = "groupGovernment";
			this.groupGovernment.Size = new System.Drawing.Size(424, 52);
			this.groupGovernment.TabIndex = 6;
			this.groupGovernment.TabStop = false;
			this.groupGovernment.Text = "Is the company a government employer?";
			// 
			// rgGovernmentYes
			// 
			this.rgGovernmentYes.AutoSize = true;
			this.rgGovernmentYes.Location = new System.Drawing.Point(24, 22);
			this.rgGovernmentYes.Name = "rgGovernmentYes";
			this.rgGovernmentYes.Size = new System.Drawing.Size(43, 17);
			this.rgGovernmentYes.TabIndex = 0;
			this.rgGovernmentYes.Text = "Yes";
			this.rgGovernmentYes.CheckedChanged += new System.EventHandler(this.rgGovernmentYes_CheckedChanged);
			// 
			// rgGovernmentNo
			// 
			this.rgGovernmentNo.AutoSize = true;
			this.rgGovernmentNo.Location = new System.Drawing.Point(100, 22);
			this.rgGovernmentNo.Name = "rgGovernmentNo";
			this.rgGovernmentNo.Size = new System.Drawing.Size(39, 17);
			this.rgGovernmentNo.TabIndex = 1;
			this.rgGovernmentNo.Text = "No";
			this.rgGovernmentNo.CheckedChanged += new System.EventHandler(this.rgGovernmentNo_CheckedChanged);
			// 
			// groupManualLabor
			// 
			this.groupManualLabor.Controls.Add(this.rgCompanyYes);
			this.groupManualLabor.Controls.Add(this.rgCompanyNo);
			this.groupManualLabor.Location = new System.Drawing.Point(16, 170);
			this.groupManualLabor.Name = "groupManualLabor";
			this.groupManualLabor.Size = new System.Drawing.Size(424, 52);
			this.groupManualLabor.TabIndex = 7;
			this.groupManualLabor.TabStop = false;
			this.groupManualLabor.Text = "Do employees perform manual labor?";
			// 
			// rgCompanyYes
			// 
			this.rgCompanyYes.AutoSize = true;
			this.rgCompanyYes.Location = new System.Drawing.Point(24, 22);
			this.rgCompanyYes.Name = "rgCompanyYes";
			this.rgCompanyYes.Size = new System.Drawing.Size(43, 17);
			this.rgCompanyYes.TabIndex = 0;
			this.rgCompanyYes.Text = "Yes";
			this.rgCompanyYes.CheckedChanged += new System.EventHandler(this.rgCompanyYes_CheckedChanged);
			// 
			// rgCompanyNo
			// 
			this.rgCompanyNo.AutoSize = true;
			this.rgCompanyNo.Location = new System.Drawing.Point(100, 22);
			this.rgCompanyNo.Name = "rgCompanyNo";
			this.rgCompanyNo.Size = new System.Drawing.Size(39, 17);
			this.rgCompanyNo.TabIndex = 1;
			this.rgCompanyNo.Text = "No";
			this.rgCompanyNo.CheckedChanged += new System.EventHandler(this.rgCompanyNo_CheckedChanged);
			// 
			// panelStep1Company
			// 
			this.panelStep1Company.Controls.Add(this.lblCompanyName);
			this.panelStep1Company.Controls.Add(this.edtCompanyName);
			this.panelStep1Company.Controls.Add(this.lblESCompanyName);
			this.panelStep1Company.Controls.Add(this.edtESCompanyName);
			this.panelStep1Company.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep1Company.Name = "panelStep1Company";
			this.panelStep1Company.Size = new System.Drawing.Size(992, 88);
			this.panelStep1Company.TabIndex = 2;
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.AutoSize = true;
			this.lblCompanyName.Location = new System.Drawing.Point(16, 11);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size(83, 13);
			this.lblCompanyName.TabIndex = 0;
			this.lblCompanyName.Text = "Company name:";
			// 
			// edtCompanyName
			// 
			this.edtCompanyName.Location = new System.Drawing.Point(200, 8);
			this.edtCompanyName.Name = "edtCompanyName";
			this.edtCompanyName.Size = new System.Drawing.Size(400, 20);
			this.edtCompanyName.TabIndex = 1;
			this.edtCompanyName.TextChanged += new System.EventHandler(this.edtCompanyName_TextChanged);
			this.edtCompanyName.Enter += new System.EventHandler(this.edtCompanyName_Enter);
			this.edtCompanyName.Leave += new System.EventHandler(this.edtCompanyName_Leave);
			this.edtCompanyName.Validated += new System.EventHandler(this.edtCompanyName_Validated);
			// 
			// lblESCompanyName
			// 
			this.lblESCompanyName.AutoSize = true;
			this.lblESCompanyName.Location = new System.Drawing.Point(16, 95);
			this.lblESCompanyName.Name = "lblESCompanyName";
			this.lblESCompanyName.Size = new System.Drawing.Size(125, 13);
			this.lblESCompanyName.TabIndex = 3;
			this.lblESCompanyName.Text = "Company name (Spanish):";
			// 
			// edtESCompanyName
			// 
			this.edtESCompanyName.Location = new System.Drawing.Point(200, 92);
			this.edtESCompanyName.Name = "edtESCompanyName";
			this.edtESCompanyName.Size = new System.Drawing.Size(400, 20);
			this.edtESCompanyName.TabIndex = 4;
			this.edtESCompanyName.TextChanged += new System.EventHandler(this.edtESCompanyName_TextChanged);
			this.edtESCompanyName.Enter += new System.EventHandler(this.edtESCompanyName_Enter);
			this.edtESCompanyName.Leave += new System.EventHandler(this.edtESCompanyName_Leave);
			this.edtESCompanyName.Validated += new System.EventHandler(this.edtESCompanyName_Validated);
			// 
			// panelStep1Book
			// 
			this.panelStep1Book.Controls.Add(this.lblBookNameEdit);
			this.panelStep1Book.Controls.Add(this.edtBookName);
			this.panelStep1Book.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep1Book.Name = "panelStep1Book";
			this.panelStep1Book.Size = new System.Drawing.Size(992, 40);
			this.panelStep1Book.TabIndex = 1;
			// 
			// lblBookNameEdit
			// 
			this.lblBookNameEdit.AutoSize = true;
			this.lblBookNameEdit.Location = new System.Drawing.Point(16, 15);
			this.lblBookNameEdit.Name = "lblBookNameEdit";
			this.lblBookNameEdit.Size = new System.Drawing.Size(102, 13);
			this.lblBookNameEdit.TabIndex = 0;
			this.lblBookNameEdit.Text = "Policy manual name:";
			// 
			// edtBookName
			// 
			this.edtBookName.Location = new System.Drawing.Point(200, 12);
			this.edtBookName.Name = "edtBookName";
			this.edtBookName.Size = new System.Drawing.Size(400, 20);
			this.edtBookName.TabIndex = 1;
			this.edtBookName.TextChanged += new System.EventHandler(this.edtBookName_TextChanged);
			this.edtBookName.Enter += new System.EventHandler(this.edtBookName_Enter);
			this.edtBookName.Leave += new System.EventHandler(this.edtBookName_Leave);
			this.edtBookName.Validated += new System.EventHandler(this.edtBookName_Validated);
			// 
			// panelStep1Title
			// 
			this.panelStep1Title.Controls.Add(this.lblStep1Title);
			this.panelStep1Title.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep1Title.Name = "panelStep1Title";
			this.panelStep1Title.Size = new System.Drawing.Size(992, 60);
			this.panelStep1Title.TabIndex = 0;
			// 
			// lblStep1Title
			// 
			this.lblStep1Title.AutoSize = true;
			this.lblStep1Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblStep1Title.Location = new System.Drawing.Point(12, 8);
			this.lblStep1Title.Name = "lblStep1Title";
			this.lblStep1Title.Size = new System.Drawing.Size(250, 20);
			this.lblStep1Title.TabIndex = 0;
			this.lblStep1Title.Text = "Step 1 - Set up Policy Manual";
			// 
			// tsStep2
			// 
			this.tsStep2.Controls.Add(this.panelStep2Edit);
			this.tsStep2.Controls.Add(this.splitter1);
			this.tsStep2.Controls.Add(this.panelStep2Tree);
			this.tsStep2.Controls.Add(this.panelStep2Header);
			this.tsStep2.Location = new System.Drawing.Point(4, 22);
			this.tsStep2.Name = "tsStep2";
			this.tsStep2.Size = new System.Drawing.Size(992, 554);
			this.tsStep2.TabIndex = 1;
			this.tsStep2.Text = "Step 2";
			// 
			// panelStep2Edit
			// 
			this.panelStep2Edit.Controls.Add(this.panelPolicyText);
			this.panelStep2Edit.Controls.Add(this.splitter5);
			this.panelStep2Edit.Controls.Add(this.panelStep2Bottom);
			this.panelStep2Edit.Controls.Add(this.panelPolicyHeader);
			this.panelStep2Edit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelStep2Edit.Name = "panelStep2Edit";
			this.panelStep2Edit.Size = new System.Drawing.Size(668, 529);
			this.panelStep2Edit.TabIndex = 3;
			// 
			// panelPolicyText
			// 
			this.panelPolicyText.Controls.Add(this.policyEditDisplay);
			this.panelPolicyText.Controls.Add(this.panelPolicyButtons);
			this.panelPolicyText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPolicyText.Name = "panelPolicyText";
			this.panelPolicyText.Size = new System.Drawing.Size(668, 315);
			this.panelPolicyText.TabIndex = 1;
			// 
			// policyEditDisplay
			// 
			this.policyEditDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.policyEditDisplay.Name = "policyEditDisplay";
			this.policyEditDisplay.Size = new System.Drawing.Size(668, 281);
			this.policyEditDisplay.TabIndex = 0;
			this.policyEditDisplay.Click += new System.EventHandler(this.policyEditDisplay_Click);
			this.policyEditDisplay.DoubleClick += new System.EventHandler(this.policyEditDisplay_DoubleClick);
			this.policyEditDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.policyEditDisplay_KeyDown);
			this.policyEditDisplay.Leave += new System.EventHandler(this.policyEditDisplay_Leave);
			this.policyEditDisplay.MouseEnter += new System.EventHandler(this.policyEditDisplay_MouseEnter);
			// 
			// panelPolicyButtons
			// 
			this.panelPolicyButtons.Controls.Add(this.btnEditPolicyStep3);
			this.panelPolicyButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelPolicyButtons.Name = "panelPolicyButtons";
			this.panelPolicyButtons.Size = new System.Drawing.Size(668, 34);
			this.panelPolicyButtons.TabIndex = 1;
			// 
			// btnEditPolicyStep3
			// 
			this.btnEditPolicyStep3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditPolicyStep3.Location = new System.Drawing.Point(512, 4);
			this.btnEditPolicyStep3.Name = "btnEditPolicyStep3";
			this.btnEditPolicyStep3.Size = new System.Drawing.Size(150, 26);
			this.btnEditPolicyStep3.TabIndex = 1;
			this.btnEditPolicyStep3.Text = "Save &Policy";
			this.btnEditPolicyStep3.Click += new System.EventHandler(this.btnEditPolicyStep3_Click);
			// 
			// splitter5
			// 
			this.splitter5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter5.Name = "splitter5";
			this.splitter5.Size = new System.Drawing.Size(668, 4);
			this.splitter5.TabIndex = 2;
			this.splitter5.TabStop = false;
			this.splitter5.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter5_SplitterMoved);
			// 
			// panelStep2Bottom
			// 
			this.panelStep2Bottom.Controls.Add(this.panelEmpPolicy);
			this.panelStep2Bottom.Controls.Add(this.splitter2);
			this.panelStep2Bottom.Controls.Add(this.panelNotes);
			this.panelStep2Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelStep2Bottom.Name = "panelStep2Bottom";
			this.panelStep2Bottom.Size = new System.Drawing.Size(668, 184);
			this.panelStep2Bottom.TabIndex = 3;
			// 
			// panelEmpPolicy
			// 
			this.panelEmpPolicy.Controls.Add(this.empPolicyDisplay);
			this.panelEmpPolicy.Controls.Add(this.panelEmpButtons);
			this.panelEmpPolicy.Controls.Add(this.lblEmpPolicy);
			this.panelEmpPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEmpPolicy.Name = "panelEmpPolicy";
			this.panelEmpPolicy.Size = new System.Drawing.Size(404, 184);
			this.panelEmpPolicy.TabIndex = 0;
			// 
			// empPolicyDisplay
			// 
			this.empPolicyDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.empPolicyDisplay.Name = "empPolicyDisplay";
			this.empPolicyDisplay.Size = new System.Drawing.Size(404, 130);
			this.empPolicyDisplay.TabIndex = 1;
			this.empPolicyDisplay.Click += new System.EventHandler(this.empPolicyDisplay_Click);
			this.empPolicyDisplay.Leave += new System.EventHandler(this.empPolicyDisplay_Leave);
			// 
			// panelEmpButtons
			// 
			this.panelEmpButtons.Controls.Add(this.btnEditEmpPolicy);
			this.panelEmpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelEmpButtons.Name = "panelEmpButtons";
			this.panelEmpButtons.Size = new System.Drawing.Size(404, 34);
			this.panelEmpButtons.TabIndex = 2;
			// 
			// btnEditEmpPolicy
			// 
			this.btnEditEmpPolicy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditEmpPolicy.Location = new System.Drawing.Point(248, 4);
			this.btnEditEmpPolicy.Name = "btnEditEmpPolicy";
			this.btnEditEmpPolicy.Size = new System.Drawing.Size(150, 26);
			this.btnEditEmpPolicy.TabIndex = 0;
			this.btnEditEmpPolicy.Text = "Save &Employee Version";
			this.btnEditEmpPolicy.Click += new System.EventHandler(this.btnEditEmpPolicy_Click);
			// 
			// lblEmpPolicy
			// 
			this.lblEmpPolicy.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblEmpPolicy.Name = "lblEmpPolicy";
			this.lblEmpPolicy.Size = new System.Drawing.Size(404, 20);
			this.lblEmpPolicy.TabIndex = 0;
			this.lblEmpPolicy.Text = "Employee version of the policy:";
			this.lblEmpPolicy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(4, 184);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panelNotes
			// 
			this.panelNotes.Controls.Add(this.CommentDisplay);
			this.panelNotes.Controls.Add(this.lblNotes);
			this.panelNotes.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelNotes.Name = "panelNotes";
			this.panelNotes.Size = new System.Drawing.Size(260, 184);
			this.panelNotes.TabIndex = 2;
			// 
			// CommentDisplay
			// 
			this.CommentDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CommentDisplay.Name = "CommentDisplay";
			this.CommentDisplay.Size = new System.Drawing.Size(260, 164);
			this.CommentDisplay.TabIndex = 1;
			this.CommentDisplay.Enter += new System.EventHandler(this.CommentDisplay_Enter);
			this.CommentDisplay.Leave += new System.EventHandler(this.CommentDisplay_Leave);
			// 
			// lblNotes
			// 
			this.lblNotes.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(260, 20);
			this.lblNotes.TabIndex = 0;
			this.lblNotes.Text = "Notes:";
			this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPolicyHeader
			// 
			this.panelPolicyHeader.Controls.Add(this.panelName);
			this.panelPolicyHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPolicyHeader.Name = "panelPolicyHeader";
			this.panelPolicyHeader.Size = new System.Drawing.Size(668, 26);
			this.panelPolicyHeader.TabIndex = 0;
			// 
			// panelName
			// 
			this.panelName.BackColor = System.Drawing.Color.SteelBlue;
			this.panelName.Controls.Add(this.lblPolicyNameDisplay);
			this.panelName.Location = new System.Drawing.Point(0, 0);
			this.panelName.Name = "panelName";
			this.panelName.Size = new System.Drawing.Size(10, 26);
			this.panelName.TabIndex = 0;
			// 
			// lblPolicyNameDisplay
			// 
			this.lblPolicyNameDisplay.AutoSize = true;
			this.lblPolicyNameDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblPolicyNameDisplay.ForeColor = System.Drawing.Color.White;
			this.lblPolicyNameDisplay.Location = new System.Drawing.Point(5, 5);
			this.lblPolicyNameDisplay.Name = "lblPolicyNameDisplay";
			this.lblPolicyNameDisplay.Size = new System.Drawing.Size(0, 16);
			this.lblPolicyNameDisplay.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 529);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// panelStep2Tree
			// 
			this.panelStep2Tree.Controls.Add(this.treeViewEditPolicies);
			this.panelStep2Tree.Controls.Add(this.chkShowEditOnlySelected);
			this.panelStep2Tree.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelStep2Tree.Name = "panelStep2Tree";
			this.panelStep2Tree.Size = new System.Drawing.Size(320, 529);
			this.panelStep2Tree.TabIndex = 1;
			// 
			// treeViewEditPolicies
			// 
			this.treeViewEditPolicies.AllowDrop = true;
			this.treeViewEditPolicies.CheckBoxes = true;
			this.treeViewEditPolicies.ContextMenuStrip = this.popMenu;
			this.treeViewEditPolicies.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewEditPolicies.HideSelection = false;
			this.treeViewEditPolicies.ImageIndex = 0;
			this.treeViewEditPolicies.ImageList = this.imageListPolicies;
			this.treeViewEditPolicies.Name = "treeViewEditPolicies";
			this.treeViewEditPolicies.SelectedImageIndex = 0;
			this.treeViewEditPolicies.Size = new System.Drawing.Size(320, 505);
			this.treeViewEditPolicies.TabIndex = 1;
			this.treeViewEditPolicies.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewEditPolicies_AfterCheck);
			this.treeViewEditPolicies.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewEditPolicies_ItemDrag);
			this.treeViewEditPolicies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewEditPolicies_AfterSelect);
			this.treeViewEditPolicies.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewEditPolicies_NodeMouseClick);
			this.treeViewEditPolicies.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewEditPolicies_NodeMouseDoubleClick);
			this.treeViewEditPolicies.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewEditPolicies_DragDrop);
			this.treeViewEditPolicies.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewEditPolicies_DragEnter);
			this.treeViewEditPolicies.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewEditPolicies_DragOver);
			this.treeViewEditPolicies.DoubleClick += new System.EventHandler(this.treeViewEditPolicies_DoubleClick);
			this.treeViewEditPolicies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewEditPolicies_KeyDown);
			this.treeViewEditPolicies.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewEditPolicies_MouseDown);
			// 
			// chkShowEditOnlySelected
			// 
			this.chkShowEditOnlySelected.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkShowEditOnlySelected.Name = "chkShowEditOnlySelected";
			this.chkShowEditOnlySelected.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.chkShowEditOnlySelected.Size = new System.Drawing.Size(320, 24);
			this.chkShowEditOnlySelected.TabIndex = 0;
			this.chkShowEditOnlySelected.Text = "Show only the selected policies";
			this.chkShowEditOnlySelected.CheckedChanged += new System.EventHandler(this.chkShowEditOnlySelected_CheckedChanged);
			// 
			// panelStep2Header
			// 
			this.panelStep2Header.Controls.Add(this.groupLanguage);
			this.panelStep2Header.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep2Header.Name = "panelStep2Header";
			this.panelStep2Header.Size = new System.Drawing.Size(992, 25);
			this.panelStep2Header.TabIndex = 0;
			// 
			// groupLanguage
			// 
			this.groupLanguage.Controls.Add(this.radioEnglish);
			this.groupLanguage.Controls.Add(this.radioSpanish);
			this.groupLanguage.Location = new System.Drawing.Point(6, 24);
			this.groupLanguage.Name = "groupLanguage";
			this.groupLanguage.Size = new System.Drawing.Size(240, 38);
			this.groupLanguage.TabIndex = 1;
			this.groupLanguage.TabStop = false;
			this.groupLanguage.Text = "Language";
			this.groupLanguage.Visible = false;
			// 
			// radioEnglish
			// 
			this.radioEnglish.AutoSize = true;
			this.radioEnglish.Checked = true;
			this.radioEnglish.Location = new System.Drawing.Point(16, 15);
			this.radioEnglish.Name = "radioEnglish";
			this.radioEnglish.Size = new System.Drawing.Size(59, 17);
			this.radioEnglish.TabIndex = 0;
			this.radioEnglish.TabStop = true;
			this.radioEnglish.Text = "English";
			this.radioEnglish.Click += new System.EventHandler(this.radioEnglish_Click);
			// 
			// radioSpanish
			// 
			this.radioSpanish.AutoSize = true;
			this.radioSpanish.Location = new System.Drawing.Point(120, 15);
			this.radioSpanish.Name = "radioSpanish";
			this.radioSpanish.Size = new System.Drawing.Size(63, 17);
			this.radioSpanish.TabIndex = 1;
			this.radioSpanish.Text = "Spanish";
			this.radioSpanish.Click += new System.EventHandler(this.radioSpanish_Click);
			// 
			// tsStep3
			// 
			this.tsStep3.Controls.Add(this.pnlEditParameters);
			this.tsStep3.Controls.Add(this.ParametersDoneMessage);
			this.tsStep3.Controls.Add(this.splitterStep3);
			this.tsStep3.Controls.Add(this.pnlParamTree);
			this.tsStep3.Controls.Add(this.panelStep3Top);
			this.tsStep3.Controls.Add(this.panelStep3Header);
			this.tsStep3.Location = new System.Drawing.Point(4, 22);
			this.tsStep3.Name = "tsStep3";
			this.tsStep3.Size = new System.Drawing.Size(992, 554);
			this.tsStep3.TabIndex = 2;
			this.tsStep3.Text = "Step 3";
			// 
			// pnlEditParameters
			// 
			this.pnlEditParameters.Controls.Add(this.txPolicyControlParameterPolicy);
			this.pnlEditParameters.Controls.Add(this.panelParamValue);
			this.pnlEditParameters.Controls.Add(this.panelParamCaption);
			this.pnlEditParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditParameters.Name = "pnlEditParameters";
			this.pnlEditParameters.Size = new System.Drawing.Size(688, 478);
			this.pnlEditParameters.TabIndex = 5;
			// 
			// txPolicyControlParameterPolicy
			// 
			this.txPolicyControlParameterPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txPolicyControlParameterPolicy.Name = "txPolicyControlParameterPolicy";
			this.txPolicyControlParameterPolicy.Size = new System.Drawing.Size(688, 252);
			this.txPolicyControlParameterPolicy.TabIndex = 1;
			this.txPolicyControlParameterPolicy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txPolicyControlParameterPolicy_KeyDown);
			this.txPolicyControlParameterPolicy.Validated += new System.EventHandler(this.txPolicyControlParameterPolicy_Validated);
			// 
			// panelParamValue
			// 
			this.panelParamValue.Controls.Add(this.lblParamValue);
			this.panelParamValue.Controls.Add(this.txPolicyControlParameterValue);
			this.panelParamValue.Controls.Add(this.btnParamPrevious);
			this.panelParamValue.Controls.Add(this.btnParamNext);
			this.panelParamValue.Controls.Add(this.btnEditInserts);
			this.panelParamValue.Controls.Add(this.lblParamNotes);
			this.panelParamValue.Controls.Add(this.txPolicyControlParameterNotes);
			this.panelParamValue.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelParamValue.Name = "panelParamValue";
			this.panelParamValue.Size = new System.Drawing.Size(688, 200);
			this.panelParamValue.TabIndex = 2;
			// 
			// lblParamValue
			// 
			this.lblParamValue.AutoSize = true;
			this.lblParamValue.Location = new System.Drawing.Point(4, 6);
			this.lblParamValue.Name = "lblParamValue";
			this.lblParamValue.Size = new System.Drawing.Size(300, 13);
			this.lblParamValue.TabIndex = 0;
			this.lblParamValue.Text = "Enter the text for this insert (Enter = next insert, Up/Down = previous/next):";
			// 
			// txPolicyControlParameterValue
			// 
			this.txPolicyControlParameterValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txPolicyControlParameterValue.Enabled = false;
			this.txPolicyControlParameterValue.Location = new System.Drawing.Point(4, 24);
			this.txPolicyControlParameterValue.Name = "txPolicyControlParameterValue";
			this.txPolicyControlParameterValue.Size = new System.Drawing.Size(680, 56);
			this.txPolicyControlParameterValue.TabIndex = 1;
			this.txPolicyControlParameterValue.Changed += new System.EventHandler(this.txPolicyControlParameterValue_Changed);
			this.txPolicyControlParameterValue.Click += new System.EventHandler(this.txPolicyControlParameterValue_Click);
			this.txPolicyControlParameterValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txPolicyControlParameterValue_KeyDown);
			this.txPolicyControlParameterValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txPolicyControlParameterValue_KeyPress);
			this.txPolicyControlParameterValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txPolicyControlParameterValue_KeyUp);
			this.txPolicyControlParameterValue.Validated += new System.EventHandler(this.txPolicyControlParameterValue_Validated);
			// 
			// btnParamPrevious
			// 
			this.btnParamPrevious.Location = new System.Drawing.Point(4, 86);
			this.btnParamPrevious.Name = "btnParamPrevious";
			this.btnParamPrevious.Size = new System.Drawing.Size(120, 26);
			this.btnParamPrevious.TabIndex = 2;
			this.btnParamPrevious.Text = "< P&revious Insert";
			this.btnParamPrevious.Click += new System.EventHandler(this.btnParamPrevious_Click);
			// 
			// btnParamNext
			// 
			this.btnParamNext.Location = new System.Drawing.Point(130, 86);
			this.btnParamNext.Name = "btnParamNext";
			this.btnParamNext.Size = new System.Drawing.Size(120, 26);
			this.btnParamNext.TabIndex = 3;
			this.btnParamNext.Text = "Ne&xt Insert >";
			this.btnParamNext.Click += new System.EventHandler(this.btnParamNext_Click);
			// 
			// btnEditInserts
			// 
			this.btnEditInserts.Location = new System.Drawing.Point(256, 86);
			this.btnEditInserts.Name = "btnEditInserts";
			this.btnEditInserts.Size = new System.Drawing.Size(120, 26);
			this.btnEditInserts.TabIndex = 4;
			this.btnEditInserts.Text = "&Edit Insert...";
			this.btnEditInserts.Click += new System.EventHandler(this.btnEditInserts_Click);
			// 
			// lblParamNotes
			// 
			this.lblParamNotes.AutoSize = true;
			this.lblParamNotes.Location = new System.Drawing.Point(4, 120);
			this.lblParamNotes.Name = "lblParamNotes";
			this.lblParamNotes.Size = new System.Drawing.Size(96, 13);
			this.lblParamNotes.TabIndex = 5;
			this.lblParamNotes.Text = "Notes on this policy:";
			// 
			// txPolicyControlParameterNotes
			// 
			this.txPolicyControlParameterNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txPolicyControlParameterNotes.Location = new System.Drawing.Point(4, 138);
			this.txPolicyControlParameterNotes.Name = "txPolicyControlParameterNotes";
			this.txPolicyControlParameterNotes.Size = new System.Drawing.Size(680, 58);
			this.txPolicyControlParameterNotes.TabIndex = 6;
			this.txPolicyControlParameterNotes.Validated += new System.EventHandler(this.txPolicyControlParameterNotes_Validated);
			// 
			// panelParamCaption
			// 
			this.panelParamCaption.Controls.Add(this.pnlPolicy);
			this.panelParamCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelParamCaption.Name = "panelParamCaption";
			this.panelParamCaption.Size = new System.Drawing.Size(688, 26);
			this.panelParamCaption.TabIndex = 0;
			// 
			// pnlPolicy
			// 
			this.pnlPolicy.BackColor = System.Drawing.Color.SteelBlue;
			this.pnlPolicy.Controls.Add(this.lblPolicyCaption);
			this.pnlPolicy.Location = new System.Drawing.Point(0, 0);
			this.pnlPolicy.Name = "pnlPolicy";
			this.pnlPolicy.Size = new System.Drawing.Size(10, 26);
			this.pnlPolicy.TabIndex = 0;
			// 
			// lblPolicyCaption
			// 
			this.lblPolicyCaption.AutoSize = true;
			this.lblPolicyCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblPolicyCaption.ForeColor = System.Drawing.Color.White;
			this.lblPolicyCaption.Location = new System.Drawing.Point(5, 5);
			this.lblPolicyCaption.Name = "lblPolicyCaption";
			this.lblPolicyCaption.Size = new System.Drawing.Size(0, 16);
			this.lblPolicyCaption.TabIndex = 0;
			// 
			// ParametersDoneMessage
			// 
			this.ParametersDoneMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ParametersDoneMessage.Name = "ParametersDoneMessage";
			this.ParametersDoneMessage.Size = new System.Drawing.Size(688, 478);
			this.ParametersDoneMessage.TabIndex = 4;
			this.ParametersDoneMessage.Text = "There are no inserts left to enter. Tick \"Show all inserts\" to review them, or click Next to view the manual.";
			this.ParametersDoneMessage.Visible = false;
			// 
			// splitterStep3
			// 
			this.splitterStep3.Name = "splitterStep3";
			this.splitterStep3.Size = new System.Drawing.Size(4, 478);
			this.splitterStep3.TabIndex = 3;
			this.splitterStep3.TabStop = false;
			// 
			// pnlParamTree
			// 
			this.pnlParamTree.Controls.Add(this.TreeViewParameters);
			this.pnlParamTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlParamTree.Name = "pnlParamTree";
			this.pnlParamTree.Size = new System.Drawing.Size(300, 478);
			this.pnlParamTree.TabIndex = 2;
			// 
			// TreeViewParameters
			// 
			this.TreeViewParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeViewParameters.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.TreeViewParameters.HideSelection = false;
			this.TreeViewParameters.ImageIndex = 0;
			this.TreeViewParameters.ImageList = this.imageListParameters;
			this.TreeViewParameters.Name = "TreeViewParameters";
			this.TreeViewParameters.SelectedImageIndex = 0;
			this.TreeViewParameters.Size = new System.Drawing.Size(300, 478);
			this.TreeViewParameters.TabIndex = 0;
			this.TreeViewParameters.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewParameters_DrawNode);
			this.TreeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewParameters_AfterSelect);
			this.TreeViewParameters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeViewParameters_KeyDown);
			this.TreeViewParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeViewParameters_MouseDown);
			// 
			// panelStep3Top
			// 
			this.panelStep3Top.Controls.Add(this.chkShowAllParameters);
			this.panelStep3Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep3Top.Name = "panelStep3Top";
			this.panelStep3Top.Size = new System.Drawing.Size(992, 30);
			this.panelStep3Top.TabIndex = 1;
			// 
			// chkShowAllParameters
			// 
			this.chkShowAllParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkShowAllParameters.AutoSize = true;
			this.chkShowAllParameters.Location = new System.Drawing.Point(840, 6);
			this.chkShowAllParameters.Name = "chkShowAllParameters";
			this.chkShowAllParameters.Size = new System.Drawing.Size(106, 17);
			this.chkShowAllParameters.TabIndex = 1;
			this.chkShowAllParameters.Text = "Show all inserts";
			this.chkShowAllParameters.CheckedChanged += new System.EventHandler(this.chkShowAllParameters_CheckedChanged);
			this.chkShowAllParameters.Click += new System.EventHandler(this.chkShowAllParameters_Click);
			// 
			// panelStep3Header
			// 
			this.panelStep3Header.Controls.Add(this.groupStep3Language);
			this.panelStep3Header.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep3Header.Name = "panelStep3Header";
			this.panelStep3Header.Size = new System.Drawing.Size(992, 46);
			this.panelStep3Header.TabIndex = 0;
			// 
			// groupStep3Language
			// 
			this.groupStep3Language.Controls.Add(this.radioStep3English);
			this.groupStep3Language.Controls.Add(this.radioStep3Spanish);
			this.groupStep3Language.Location = new System.Drawing.Point(6, 4);
			this.groupStep3Language.Name = "groupStep3Language";
			this.groupStep3Language.Size = new System.Drawing.Size(240, 38);
			this.groupStep3Language.TabIndex = 0;
			this.groupStep3Language.TabStop = false;
			this.groupStep3Language.Text = "Language";
			this.groupStep3Language.Visible = false;
			// 
			// radioStep3English
			// 
			this.radioStep3English.AutoSize = true;
			this.radioStep3English.Checked = true;
			this.radioStep3English.Location = new System.Drawing.Point(16, 15);
			this.radioStep3English.Name = "radioStep3English";
			this.radioStep3English.Size = new System.Drawing.Size(59, 17);
			this.radioStep3English.TabIndex = 0;
			this.radioStep3English.TabStop = true;
			this.radioStep3English.Text = "English";
			this.radioStep3English.Click += new System.EventHandler(this.radioStep3English_Click);
			// 
			// radioStep3Spanish
			// 
			this.radioStep3Spanish.AutoSize = true;
			this.radioStep3Spanish.Location = new System.Drawing.Point(120, 15);
			this.radioStep3Spanish.Name = "radioStep3Spanish";
			this.radioStep3Spanish.Size = new System.Drawing.Size(63, 17);
			this.radioStep3Spanish.TabIndex = 1;
			this.radioStep3Spanish.Text = "Spanish";
			this.radioStep3Spanish.Click += new System.EventHandler(this.radioStep3Spanish_Click);
			// 
			// tsStep4
			// 
			this.tsStep4.Controls.Add(this.lblBuild);
			this.tsStep4.Controls.Add(this.lblWait);
			this.tsStep4.Controls.Add(this.WPRTPublish);
			this.tsStep4.Controls.Add(this.rulerBarVertical);
			this.tsStep4.Controls.Add(this.rulerBarParallel);
			this.tsStep4.Controls.Add(this.panelStep4Top);
			this.tsStep4.Location = new System.Drawing.Point(4, 22);
			this.tsStep4.Name = "tsStep4";
			this.tsStep4.Size = new System.Drawing.Size(992, 554);
			this.tsStep4.TabIndex = 3;
			this.tsStep4.Text = "Step 4";
			// 
			// lblBuild
			// 
			this.lblBuild.AutoSize = true;
			this.lblBuild.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.lblBuild.Location = new System.Drawing.Point(330, 180);
			this.lblBuild.Name = "lblBuild";
			this.lblBuild.Size = new System.Drawing.Size(340, 24);
			this.lblBuild.TabIndex = 4;
			this.lblBuild.Text = "Building your Policy Manual...";
			this.lblBuild.Visible = false;
			// 
			// lblWait
			// 
			this.lblWait.AutoSize = true;
			this.lblWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblWait.Location = new System.Drawing.Point(440, 220);
			this.lblWait.Name = "lblWait";
			this.lblWait.Size = new System.Drawing.Size(110, 20);
			this.lblWait.TabIndex = 5;
			this.lblWait.Text = "Please wait";
			this.lblWait.Visible = false;
			// 
			// WPRTPublish
			// 
			this.WPRTPublish.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WPRTPublish.Name = "WPRTPublish";
			this.WPRTPublish.Size = new System.Drawing.Size(967, 481);
			this.WPRTPublish.TabIndex = 3;
			this.WPRTPublish.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WPRTPublish_KeyDown);
			this.WPRTPublish.Resize += new System.EventHandler(this.WPRTPublish_Resize);
			// 
			// rulerBarVertical
			// 
			this.rulerBarVertical.Dock = System.Windows.Forms.DockStyle.Left;
			this.rulerBarVertical.Name = "rulerBarVertical";
			this.rulerBarVertical.Size = new System.Drawing.Size(25, 481);
			this.rulerBarVertical.TabIndex = 2;
			// 
			// rulerBarParallel
			// 
			this.rulerBarParallel.Dock = System.Windows.Forms.DockStyle.Top;
			this.rulerBarParallel.Name = "rulerBarParallel";
			this.rulerBarParallel.Size = new System.Drawing.Size(992, 25);
			this.rulerBarParallel.TabIndex = 1;
			// 
			// panelStep4Top
			// 
			this.panelStep4Top.Controls.Add(this.groupStep4Language);
			this.panelStep4Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStep4Top.Name = "panelStep4Top";
			this.panelStep4Top.Size = new System.Drawing.Size(992, 48);
			this.panelStep4Top.TabIndex = 0;
			// 
			// groupStep4Language
			// 
			this.groupStep4Language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupStep4Language.Controls.Add(this.radioStep4English);
			this.groupStep4Language.Controls.Add(this.radioStep4Spanish);
			this.groupStep4Language.Location = new System.Drawing.Point(746, 4);
			this.groupStep4Language.Name = "groupStep4Language";
			this.groupStep4Language.Size = new System.Drawing.Size(240, 38);
			this.groupStep4Language.TabIndex = 1;
			this.groupStep4Language.TabStop = false;
			this.groupStep4Language.Text = "Language";
			this.groupStep4Language.Visible = false;
			// 
			// radioStep4English
			// 
			this.radioStep4English.AutoSize = true;
			this.radioStep4English.Checked = true;
			this.radioStep4English.Location = new System.Drawing.Point(16, 15);
			this.radioStep4English.Name = "radioStep4English";
			this.radioStep4English.Size = new System.Drawing.Size(59, 17);
			this.radioStep4English.TabIndex = 0;
			this.radioStep4English.TabStop = true;
			this.radioStep4English.Text = "English";
			this.radioStep4English.Click += new System.EventHandler(this.radioStep4English_Click);
			// 
			// radioStep4Spanish
			// 
			this.radioStep4Spanish.AutoSize = true;
			this.radioStep4Spanish.Location = new System.Drawing.Point(120, 15);
			this.radioStep4Spanish.Name = "radioStep4Spanish";
			this.radioStep4Spanish.Size = new System.Drawing.Size(63, 17);
			this.radioStep4Spanish.TabIndex = 1;
			this.radioStep4Spanish.Text = "Spanish";
			this.radioStep4Spanish.Click += new System.EventHandler(this.radioStep4Spanish_Click);
			// 
			// tabHints
			// 
			this.tabHints.Controls.Add(this.textControlTemp1);
			this.tabHints.Controls.Add(this.textControlTemp2);
			this.tabHints.Controls.Add(this.RichEditScratch);
			this.tabHints.Controls.Add(this.WPRTPublishTemp);
			this.tabHints.Controls.Add(this.richEditScratch2);
			this.tabHints.Controls.Add(this.richEditScratch3);
			this.tabHints.Controls.Add(this.txPolicyControlParameterValueTemp);
			this.tabHints.Location = new System.Drawing.Point(4, 22);
			this.tabHints.Name = "tabHints";
			this.tabHints.Size = new System.Drawing.Size(992, 554);
			this.tabHints.TabIndex = 4;
			this.tabHints.Text = "Hints";
			// 
			// textControlTemp1
			// 
			this.textControlTemp1.Location = new System.Drawing.Point(8, 8);
			this.textControlTemp1.Name = "textControlTemp1";
			this.textControlTemp1.Size = new System.Drawing.Size(300, 120);
			this.textControlTemp1.TabIndex = 0;
			// 
			// textControlTemp2
			// 
			this.textControlTemp2.Location = new System.Drawing.Point(316, 8);
			this.textControlTemp2.Name = "textControlTemp2";
			this.textControlTemp2.Size = new System.Drawing.Size(300, 120);
			this.textControlTemp2.TabIndex = 1;
			// 
			// RichEditScratch
			// 
			this.RichEditScratch.Location = new System.Drawing.Point(624, 8);
			this.RichEditScratch.Name = "RichEditScratch";
			this.RichEditScratch.Size = new System.Drawing.Size(300, 120);
			this.RichEditScratch.TabIndex = 2;
			// 
			// WPRTPublishTemp
			// 
			this.WPRTPublishTemp.Location = new System.Drawing.Point(8, 136);
			this.WPRTPublishTemp.Name = "WPRTPublishTemp";
			this.WPRTPublishTemp.Size = new System.Drawing.Size(300, 120);
			this.WPRTPublishTemp.TabIndex = 3;
			// 
			// richEditScratch2
			// 
			this.richEditScratch2.Location = new System.Drawing.Point(316, 136);
			this.richEditScratch2.Name = "richEditScratch2";
			this.richEditScratch2.Size = new System.Drawing.Size(300, 120);
			this.richEditScratch2.TabIndex = 4;
			// 
			// richEditScratch3
			// 
			this.richEditScratch3.Location = new System.Drawing.Point(624, 136);
			this.richEditScratch3.Name = "richEditScratch3";
			this.richEditScratch3.Size = new System.Drawing.Size(300, 120);
			this.richEditScratch3.TabIndex = 5;
			// 
			// txPolicyControlParameterValueTemp
			// 
			this.txPolicyControlParameterValueTemp.Location = new System.Drawing.Point(8, 264);
			this.txPolicyControlParameterValueTemp.Name = "txPolicyControlParameterValueTemp";
			this.txPolicyControlParameterValueTemp.Size = new System.Drawing.Size(300, 56);
			this.txPolicyControlParameterValueTemp.TabIndex = 6;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.pcWizard);
			this.Controls.Add(this.panelNavigation);
			this.Controls.Add(this.panelSteps);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Supervisor's Policy Manual";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.popMenu.ResumeLayout(false);
			this.panelSteps.ResumeLayout(false);
			this.panelNavigation.ResumeLayout(false);
			this.panelNavigation.PerformLayout();
			this.panelLanguage.ResumeLayout(false);
			this.pcWizard.ResumeLayout(false);
			this.tsStep1.ResumeLayout(false);
			this.panelStep1.ResumeLayout(false);
			this.panelStep1Profile.ResumeLayout(false);
			this.panelStep1Profile.PerformLayout();
			this.groupGovernment.ResumeLayout(false);
			this.groupGovernment.PerformLayout();
			this.groupManualLabor.ResumeLayout(false);
			this.groupManualLabor.PerformLayout();
			this.panelStep1Company.ResumeLayout(false);
			this.panelStep1Company.PerformLayout();
			this.panelStep1Book.ResumeLayout(false);
			this.panelStep1Book.PerformLayout();
			this.panelStep1Title.ResumeLayout(false);
			this.panelStep1Title.PerformLayout();
			this.tsStep2.ResumeLayout(false);
			this.panelStep2Edit.ResumeLayout(false);
			this.panelPolicyText.ResumeLayout(false);
			this.panelPolicyButtons.ResumeLayout(false);
			this.panelStep2Bottom.ResumeLayout(false);
			this.panelEmpPolicy.ResumeLayout(false);
			this.panelEmpButtons.ResumeLayout(false);
			this.panelNotes.ResumeLayout(false);
			this.panelPolicyHeader.ResumeLayout(false);
			this.panelName.ResumeLayout(false);
			this.panelName.PerformLayout();
			this.panelStep2Tree.ResumeLayout(false);
			this.panelStep2Header.ResumeLayout(false);
			this.panelStep2Header.PerformLayout();
			this.groupLanguage.ResumeLayout(false);
			this.groupLanguage.PerformLayout();
			this.tsStep3.ResumeLayout(false);
			this.pnlEditParameters.ResumeLayout(false);
			this.panelParamValue.ResumeLayout(false);
			this.panelParamValue.PerformLayout();
			this.panelParamCaption.ResumeLayout(false);
			this.pnlPolicy.ResumeLayout(false);
			this.pnlPolicy.PerformLayout();
			this.pnlParamTree.ResumeLayout(false);
			this.panelStep3Top.ResumeLayout(false);
			this.panelStep3Top.PerformLayout();
			this.panelStep3Header.ResumeLayout(false);
			this.groupStep3Language.ResumeLayout(false);
			this.groupStep3Language.PerformLayout();
			this.tsStep4.ResumeLayout(false);
			this.tsStep4.PerformLayout();
			this.panelStep4Top.ResumeLayout(false);
			this.groupStep4Language.ResumeLayout(false);
			this.groupStep4Language.PerformLayout();
			this.tabHints.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem deleteCurrentPolicyManualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem publishedHistoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToPDFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToRTFToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem StepEdit;
		private System.Windows.Forms.ToolStripMenuItem expandList;
		private System.Windows.Forms.ToolStripMenuItem collapseList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem reloadPolicyFromOriginalTemplateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem StepEditInserts;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem nextInsertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem StepViewPublish;
		private System.Windows.Forms.ToolStripMenuItem zoom100ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoom200ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pageWidthToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem pageSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem publishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setPasswordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setDefaultTitlePageLogoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fontChangeUtilityToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem updateOldPoliciesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForPolicyUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem showPopupHintsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem automaticUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem policyList;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem enterProductKeyCodeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip popMenu;
		private System.Windows.Forms.ToolStripMenuItem createNewPolicy;
		private System.Windows.Forms.ToolStripMenuItem renamePolicy;
		private System.Windows.Forms.ToolStripMenuItem deletePolicy;
		private System.Windows.Forms.ToolStripMenuItem assignCategoriestoPolicy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem createCategories;
		private System.Windows.Forms.ToolStripMenuItem renameCategories;
		private System.Windows.Forms.ToolStripMenuItem deleteCategories;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem reloadPolicyFromOrig;
		private System.Windows.Forms.ImageList imageListSteps;
		private System.Windows.Forms.ImageList imageListPolicies;
		private System.Windows.Forms.ImageList imageListParameters;
		private System.Windows.Forms.TableLayoutPanel panelSteps;
		private System.Windows.Forms.Button btnStep1;
		private System.Windows.Forms.Button btnStep2;
		private System.Windows.Forms.Button btnStep3;
		private System.Windows.Forms.Button btnStep4;
		private System.Windows.Forms.Panel panelNavigation;
		private System.Windows.Forms.Label lblBookNameCaption;
		private System.Windows.Forms.Label lblBookName;
		private System.Windows.Forms.Label lblStatusCaption;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Panel panelLanguage;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Button btnPreviousStep;
		private System.Windows.Forms.Button btnNextStep;
		private System.Windows.Forms.TabControl pcWizard;
		private System.Windows.Forms.TabPage tsStep1;
		private System.Windows.Forms.Panel panelStep1;
		private System.Windows.Forms.Panel panelStep1Profile;
		private System.Windows.Forms.Label lblEmpCount;
		private System.Windows.Forms.ComboBox comboEmpCountID;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ComboBox comboStateID;
		private System.Windows.Forms.Label lblIndustry;
		private System.Windows.Forms.ComboBox comboIndustry;
		private System.Windows.Forms.GroupBox groupGovernment;
		private System.Windows.Forms.RadioButton rgGovernmentYes;
		private System.Windows.Forms.RadioButton rgGovernmentNo;
		private System.Windows.Forms.GroupBox groupManualLabor;
		private System.Windows.Forms.RadioButton rgCompanyYes;
		private System.Windows.Forms.RadioButton rgCompanyNo;
		private System.Windows.Forms.Panel panelStep1Company;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.TextBox edtCompanyName;
		private System.Windows.Forms.Label lblESCompanyName;
		private System.Windows.Forms.TextBox edtESCompanyName;
		private System.Windows.Forms.Panel panelStep1Book;
		private System.Windows.Forms.Label lblBookNameEdit;
		private System.Windows.Forms.TextBox edtBookName;
		private System.Windows.Forms.Panel panelStep1Title;
		private System.Windows.Forms.Label lblStep1Title;
		private System.Windows.Forms.TabPage tsStep2;
		private System.Windows.Forms.Panel panelStep2Edit;
		private System.Windows.Forms.Panel panelPolicyText;
		private TX_Text_Control_Words.TXPolicyControl policyEditDisplay;
		private System.Windows.Forms.Panel panelPolicyButtons;
		private System.Windows.Forms.Button btnEditPolicyStep3;
		private System.Windows.Forms.Splitter splitter5;
		private System.Windows.Forms.Panel panelStep2Bottom;
		private System.Windows.Forms.Panel panelEmpPolicy;
		private TX_Text_Control_Words.TXPolicyControl empPolicyDisplay;
		private System.Windows.Forms.Panel panelEmpButtons;
		private System.Windows.Forms.Button btnEditEmpPolicy;
		private System.Windows.Forms.Label lblEmpPolicy;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panelNotes;
		private TXTextControl.TextControl CommentDisplay;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.Panel panelPolicyHeader;
		private System.Windows.Forms.Panel panelName;
		private System.Windows.Forms.Label lblPolicyNameDisplay;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelStep2Tree;
		private System.Windows.Forms.TreeView treeViewEditPolicies;
		private System.Windows.Forms.CheckBox chkShowEditOnlySelected;
		private System.Windows.Forms.Panel panelStep2Header;
		private System.Windows.Forms.GroupBox groupLanguage;
		private System.Windows.Forms.RadioButton radioEnglish;
		private System.Windows.Forms.RadioButton radioSpanish;
		private System.Windows.Forms.TabPage tsStep3;
		private System.Windows.Forms.Panel pnlEditParameters;
		private TX_Text_Control_Words.TXPolicyControl txPolicyControlParameterPolicy;
		private System.Windows.Forms.Panel panelParamValue;
		private System.Windows.Forms.Label lblParamValue;
		private TX_Text_Control_Words.TXPolicyControl txPolicyControlParameterValue;
		private System.Windows.Forms.Button btnParamPrevious;
		private System.Windows.Forms.Button btnParamNext;
		private System.Windows.Forms.Button btnEditInserts;
		private System.Windows.Forms.Label lblParamNotes;
		private TX_Text_Control_Words.TXPolicyControl txPolicyControlParameterNotes;
		private System.Windows.Forms.Panel panelParamCaption;
		private System.Windows.Forms.Panel pnlPolicy;
		private System.Windows.Forms.Label lblPolicyCaption;
		private TXTextControl.TextControl ParametersDoneMessage;
		private System.Windows.Forms.Splitter splitterStep3;
		private System.Windows.Forms.Panel pnlParamTree;
		private System.Windows.Forms.TreeView TreeViewParameters;
		private System.Windows.Forms.Panel panelStep3Top;
		private System.Windows.Forms.CheckBox chkShowAllParameters;
		private System.Windows.Forms.Panel panelStep3Header;
		private System.Windows.Forms.GroupBox groupStep3Language;
		private System.Windows.Forms.RadioButton radioStep3English;
		private System.Windows.Forms.RadioButton radioStep3Spanish;
		private System.Windows.Forms.TabPage tsStep4;
		private System.Windows.Forms.Label lblBuild;
		private System.Windows.Forms.Label lblWait;
		private TX_Text_Control_Words.TXPolicyControl WPRTPublish;
		private TXTextControl.RulerBar rulerBarVertical;
		private TXTextControl.RulerBar rulerBarParallel;
		private System.Windows.Forms.Panel panelStep4Top;
		private System.Windows.Forms.GroupBox groupStep4Language;
		private System.Windows.Forms.RadioButton radioStep4English;
		private System.Windows.Forms.RadioButton radioStep4Spanish;
		private System.Windows.Forms.TabPage tabHints;
		private TXTextControl.TextControl textControlTemp1;
		private TXTextControl.TextControl textControlTemp2;
		private TXTextControl.TextControl RichEditScratch;
		private TXTextControl.TextControl WPRTPublishTemp;
		private TXTextControl.TextControl richEditScratch2;
		private TXTextControl.TextControl richEditScratch3;
		private TX_Text_Control_Words.TXPolicyControl txPolicyControlParameterValueTemp;

		private bool bChanged;
		private string filePath = null;
		private bool bInDemoOrExpired;
		private int nStartResult;
		private bool bBuilding;
		private int nLastBookID;
		private System.Windows.Forms.Keys pKeys;
		private System.Windows.Forms.TreeNode SelectedNode;
		private bool bPolicyControlParameterValueChanged;
		private int nPublishedID;
		private bool bSaveAs;
		private bool isWVista;
		private string fDataFolder;
		private Gradience.AutoUpdate.UpdateChecker checker;
	}
}
