namespace SupHandBook
{
	partial class frmPageSettings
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
			this.grpUnits = new System.Windows.Forms.GroupBox();
			this.rdoInches = new System.Windows.Forms.RadioButton();
			this.rdoCentimeters = new System.Windows.Forms.RadioButton();
			this.grpMargins = new System.Windows.Forms.GroupBox();
			this.lblMarginTop = new System.Windows.Forms.Label();
			this.numMarginTop = new System.Windows.Forms.NumericUpDown();
			this.lblMarginBottom = new System.Windows.Forms.Label();
			this.numMarginBottom = new System.Windows.Forms.NumericUpDown();
			this.lblMarginLeft = new System.Windows.Forms.Label();
			this.numMarginLeft = new System.Windows.Forms.NumericUpDown();
			this.lblMarginRight = new System.Windows.Forms.Label();
			this.numMarginRight = new System.Windows.Forms.NumericUpDown();
			this.grpPage = new System.Windows.Forms.GroupBox();
			this.lblPageWidth = new System.Windows.Forms.Label();
			this.numPageWidth = new System.Windows.Forms.NumericUpDown();
			this.lblPageHeight = new System.Windows.Forms.Label();
			this.numPageHeight = new System.Windows.Forms.NumericUpDown();
			this.chkLandscape = new System.Windows.Forms.CheckBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.chkPrintHeader = new System.Windows.Forms.CheckBox();
			this.chkPrintTOC = new System.Windows.Forms.CheckBox();
			this.chkPrintTitlePage = new System.Windows.Forms.CheckBox();
			this.grpFields = new System.Windows.Forms.GroupBox();
			this.lblFields = new System.Windows.Forms.Label();
			this.lstFields = new System.Windows.Forms.ListBox();
			this.btnInsertHeader = new System.Windows.Forms.Button();
			this.btnInsertFooter = new System.Windows.Forms.Button();
			this.grpHeader = new System.Windows.Forms.GroupBox();
			this.edtHeader = new TXTextControl.TextControl();
			this.lblHeaderAlign = new System.Windows.Forms.Label();
			this.cboHeaderAlign = new System.Windows.Forms.ComboBox();
			this.grpFooter = new System.Windows.Forms.GroupBox();
			this.edtFooter = new TXTextControl.TextControl();
			this.lblFooterAlign = new System.Windows.Forms.Label();
			this.cboFooterAlign = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpUnits.SuspendLayout();
			this.grpMargins.SuspendLayout();
			this.grpPage.SuspendLayout();
			this.grpOptions.SuspendLayout();
			this.grpFields.SuspendLayout();
			this.grpHeader.SuspendLayout();
			this.grpFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// grpUnits
			// 
			this.grpUnits.Controls.Add(this.rdoInches);
			this.grpUnits.Controls.Add(this.rdoCentimeters);
			this.grpUnits.Location = new System.Drawing.Point(12, 12);
			this.grpUnits.Name = "grpUnits";
			this.grpUnits.Size = new System.Drawing.Size(190, 70);
			this.grpUnits.TabIndex = 0;
			this.grpUnits.TabStop = false;
			this.grpUnits.Text = "Units";
			// 
			// rdoInches
			// 
			this.rdoInches.AutoSize = true;
			this.rdoInches.Location = new System.Drawing.Point(15, 20);
			this.rdoInches.Name = "rdoInches";
			this.rdoInches.Size = new System.Drawing.Size(57, 17);
			this.rdoInches.TabIndex = 0;
			this.rdoInches.TabStop = true;
			this.rdoInches.Text = "Inches";
			this.rdoInches.UseVisualStyleBackColor = true;
			this.rdoInches.CheckedChanged += new System.EventHandler(this.rdoUnits_CheckedChanged);
			// 
			// rdoCentimeters
			// 
			this.rdoCentimeters.AutoSize = true;
			this.rdoCentimeters.Location = new System.Drawing.Point(15, 43);
			this.rdoCentimeters.Name = "rdoCentimeters";
			this.rdoCentimeters.Size = new System.Drawing.Size(85, 17);
			this.rdoCentimeters.TabIndex = 1;
			this.rdoCentimeters.Text = "Centimeters";
			this.rdoCentimeters.UseVisualStyleBackColor = true;
			this.rdoCentimeters.CheckedChanged += new System.EventHandler(this.rdoUnits_CheckedChanged);
			// 
			// grpMargins
			// 
			this.grpMargins.Controls.Add(this.lblMarginTop);
			this.grpMargins.Controls.Add(this.numMarginTop);
			this.grpMargins.Controls.Add(this.lblMarginBottom);
			this.grpMargins.Controls.Add(this.numMarginBottom);
			this.grpMargins.Controls.Add(this.lblMarginLeft);
			this.grpMargins.Controls.Add(this.numMarginLeft);
			this.grpMargins.Controls.Add(this.lblMarginRight);
			this.grpMargins.Controls.Add(this.numMarginRight);
			this.grpMargins.Location = new System.Drawing.Point(12, 88);
			this.grpMargins.Name = "grpMargins";
			this.grpMargins.Size = new System.Drawing.Size(190, 190);
			this.grpMargins.TabIndex = 1;
			this.grpMargins.TabStop = false;
			this.grpMargins.Text = "Margins";
			// 
			// lblMarginTop
			// 
			this.lblMarginTop.AutoSize = true;
			this.lblMarginTop.Location = new System.Drawing.Point(15, 24);
			this.lblMarginTop.Name = "lblMarginTop";
			this.lblMarginTop.Size = new System.Drawing.Size(40, 13);
			this.lblMarginTop.TabIndex = 0;
			this.lblMarginTop.Text = "Top:";
			// 
			// numMarginTop
			// 
			this.numMarginTop.DecimalPlaces = 2;
			this.numMarginTop.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numMarginTop.Location = new System.Drawing.Point(100, 22);
			this.numMarginTop.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numMarginTop.Name = "numMarginTop";
			this.numMarginTop.Size = new System.Drawing.Size(70, 20);
			this.numMarginTop.TabIndex = 1;
			// 
			// lblMarginBottom
			// 
			this.lblMarginBottom.AutoSize = true;
			this.lblMarginBottom.Location = new System.Drawing.Point(15, 51);
			this.lblMarginBottom.Name = "lblMarginBottom";
			this.lblMarginBottom.Size = new System.Drawing.Size(40, 13);
			this.lblMarginBottom.TabIndex = 2;
			this.lblMarginBottom.Text = "Bottom:";
			// 
			// numMarginBottom
			// 
			this.numMarginBottom.DecimalPlaces = 2;
			this.numMarginBottom.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numMarginBottom.Location = new System.Drawing.Point(100, 49);
			this.numMarginBottom.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numMarginBottom.Name = "numMarginBottom";
			this.numMarginBottom.Size = new System.Drawing.Size(70, 20);
			this.numMarginBottom.TabIndex = 3;
			// 
			// lblMarginLeft
			// 
			this.lblMarginLeft.AutoSize = true;
			this.lblMarginLeft.Location = new System.Drawing.Point(15, 78);
			this.lblMarginLeft.Name = "lblMarginLeft";
			this.lblMarginLeft.Size = new System.Drawing.Size(40, 13);
			this.lblMarginLeft.TabIndex = 4;
			this.lblMarginLeft.Text = "Left:";
			// 
			// numMarginLeft
			// 
			this.numMarginLeft.DecimalPlaces = 2;
			this.numMarginLeft.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numMarginLeft.Location = new System.Drawing.Point(100, 76);
			this.numMarginLeft.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numMarginLeft.Name = "numMarginLeft";
			this.numMarginLeft.Size = new System.Drawing.Size(70, 20);
			this.numMarginLeft.TabIndex = 5;
			// 
			// lblMarginRight
			// 
			this.lblMarginRight.AutoSize = true;
			this.lblMarginRight.Location = new System.Drawing.Point(15, 105);
			this.lblMarginRight.Name = "lblMarginRight";
			this.lblMarginRight.Size = new System.Drawing.Size(40, 13);
			this.lblMarginRight.TabIndex = 6;
			this.lblMarginRight.Text = "Right:";
			// 
			// numMarginRight
			// 
			this.numMarginRight.DecimalPlaces = 2;
			this.numMarginRight.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numMarginRight.Location = new System.Drawing.Point(100, 103);
			this.numMarginRight.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numMarginRight.Name = "numMarginRight";
			this.numMarginRight.Size = new System.Drawing.Size(70, 20);
			this.numMarginRight.TabIndex = 7;
			// 
			// grpPage
			// 
			this.grpPage.Controls.Add(this.lblPageWidth);
			this.grpPage.Controls.Add(this.numPageWidth);
			this.grpPage.Controls.Add(this.lblPageHeight);
			this.grpPage.Controls.Add(this.numPageHeight);
			this.grpPage.Controls.Add(this.chkLandscape);
			this.grpPage.Location = new System.Drawing.Point(215, 12);
			this.grpPage.Name = "grpPage";
			this.grpPage.Size = new System.Drawing.Size(200, 130);
			this.grpPage.TabIndex = 2;
			this.grpPage.TabStop = false;
			this.grpPage.Text = "Page";
			// 
			// lblPageWidth
			// 
			this.lblPageWidth.AutoSize = true;
			this.lblPageWidth.Location = new System.Drawing.Point(15, 52);
			this.lblPageWidth.Name = "lblPageWidth";
			this.lblPageWidth.Size = new System.Drawing.Size(38, 13);
			this.lblPageWidth.TabIndex = 2;
			this.lblPageWidth.Text = "Width:";
			// 
			// numPageWidth
			// 
			this.numPageWidth.DecimalPlaces = 2;
			this.numPageWidth.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numPageWidth.Location = new System.Drawing.Point(115, 50);
			this.numPageWidth.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numPageWidth.Name = "numPageWidth";
			this.numPageWidth.Size = new System.Drawing.Size(70, 20);
			this.numPageWidth.TabIndex = 3;
			// 
			// lblPageHeight
			// 
			this.lblPageHeight.AutoSize = true;
			this.lblPageHeight.Location = new System.Drawing.Point(15, 79);
			this.lblPageHeight.Name = "lblPageHeight";
			this.lblPageHeight.Size = new System.Drawing.Size(41, 13);
			this.lblPageHeight.TabIndex = 4;
			this.lblPageHeight.Text = "Height:";
			// 
			// numPageHeight
			// 
			this.numPageHeight.DecimalPlaces = 2;
			this.numPageHeight.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numPageHeight.Location = new System.Drawing.Point(115, 77);
			this.numPageHeight.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numPageHeight.Name = "numPageHeight";
			this.numPageHeight.Size = new System.Drawing.Size(70, 20);
			this.numPageHeight.TabIndex = 5;
			// 
			// chkLandscape
			// 
			this.chkLandscape.AutoSize = true;
			this.chkLandscape.Location = new System.Drawing.Point(18, 104);
			this.chkLandscape.Name = "chkLandscape";
			this.chkLandscape.Size = new System.Drawing.Size(79, 17);
			this.chkLandscape.TabIndex = 6;
			this.chkLandscape.Text = "Landscape";
			this.chkLandscape.UseVisualStyleBackColor = true;
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.chkPrintHeader);
			this.grpOptions.Controls.Add(this.chkPrintTOC);
			this.grpOptions.Controls.Add(this.chkPrintTitlePage);
			this.grpOptions.Location = new System.Drawing.Point(215, 148);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(200, 130);
			this.grpOptions.TabIndex = 3;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "Options";
			// 
			// chkPrintHeader
			// 
			this.chkPrintHeader.AutoSize = true;
			this.chkPrintHeader.Location = new System.Drawing.Point(12, 20);
			this.chkPrintHeader.Name = "chkPrintHeader";
			this.chkPrintHeader.Size = new System.Drawing.Size(180, 17);
			this.chkPrintHeader.TabIndex = 0;
			this.chkPrintHeader.Text = "Print header and footer";
			this.chkPrintHeader.UseVisualStyleBackColor = true;
			// 
			// chkPrintTOC
			// 
			this.chkPrintTOC.AutoSize = true;
			this.chkPrintTOC.Location = new System.Drawing.Point(12, 41);
			this.chkPrintTOC.Name = "chkPrintTOC";
			this.chkPrintTOC.Size = new System.Drawing.Size(180, 17);
			this.chkPrintTOC.TabIndex = 1;
			this.chkPrintTOC.Text = "Print table of contents";
			this.chkPrintTOC.UseVisualStyleBackColor = true;
			// 
			// chkPrintTitlePage
			// 
			this.chkPrintTitlePage.AutoSize = true;
			this.chkPrintTitlePage.Location = new System.Drawing.Point(12, 62);
			this.chkPrintTitlePage.Name = "chkPrintTitlePage";
			this.chkPrintTitlePage.Size = new System.Drawing.Size(180, 17);
			this.chkPrintTitlePage.TabIndex = 2;
			this.chkPrintTitlePage.Text = "Print title page";
			this.chkPrintTitlePage.UseVisualStyleBackColor = true;
			// 
			// grpFields
			// 
			this.grpFields.Controls.Add(this.lblFields);
			this.grpFields.Controls.Add(this.lstFields);
			this.grpFields.Controls.Add(this.btnInsertHeader);
			this.grpFields.Controls.Add(this.btnInsertFooter);
			this.grpFields.Location = new System.Drawing.Point(428, 12);
			this.grpFields.Name = "grpFields";
			this.grpFields.Size = new System.Drawing.Size(240, 266);
			this.grpFields.TabIndex = 4;
			this.grpFields.TabStop = false;
			this.grpFields.Text = "Fields";
			// 
			// lblFields
			// 
			this.lblFields.Location = new System.Drawing.Point(10, 18);
			this.lblFields.Name = "lblFields";
			this.lblFields.Size = new System.Drawing.Size(220, 30);
			this.lblFields.TabIndex = 0;
			this.lblFields.Text = "Filled in when the manual is built:";
			// 
			// lstFields
			// 
			this.lstFields.FormattingEnabled = true;
			this.lstFields.Items.AddRange(new object[] {
			"<**PageNumber**>",
			"<**TotalPages**>",
			"<**ShortDate**>",
			"<**ShortTime**>",
			"<****INSERT Company Name****>",
			"<****INSERT Handbook Name****>"});
			this.lstFields.Location = new System.Drawing.Point(10, 50);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(220, 134);
			this.lstFields.TabIndex = 1;
			// 
			// btnInsertHeader
			// 
			this.btnInsertHeader.Location = new System.Drawing.Point(10, 195);
			this.btnInsertHeader.Name = "btnInsertHeader";
			this.btnInsertHeader.Size = new System.Drawing.Size(220, 23);
			this.btnInsertHeader.TabIndex = 2;
			this.btnInsertHeader.Text = "Insert in Header";
			this.btnInsertHeader.UseVisualStyleBackColor = true;
			this.btnInsertHeader.Click += new System.EventHandler(this.btnInsertHeader_Click);
			// 
			// btnInsertFooter
			// 
			this.btnInsertFooter.Location = new System.Drawing.Point(10, 225);
			this.btnInsertFooter.Name = "btnInsertFooter";
			this.btnInsertFooter.Size = new System.Drawing.Size(220, 23);
			this.btnInsertFooter.TabIndex = 3;
			this.btnInsertFooter.Text = "Insert in Footer";
			this.btnInsertFooter.UseVisualStyleBackColor = true;
			this.btnInsertFooter.Click += new System.EventHandler(this.btnInsertFooter_Click);
			// 
			// grpHeader
			// 
			this.grpHeader.Controls.Add(this.edtHeader);
			this.grpHeader.Controls.Add(this.lblHeaderAlign);
			this.grpHeader.Controls.Add(this.cboHeaderAlign);
			this.grpHeader.Location = new System.Drawing.Point(12, 286);
			this.grpHeader.Name = "grpHeader";
			this.grpHeader.Size = new System.Drawing.Size(656, 90);
			this.grpHeader.TabIndex = 5;
			this.grpHeader.TabStop = false;
			this.grpHeader.Text = "Header";
			// 
			// edtHeader
			// 
			this.edtHeader.Location = new System.Drawing.Point(10, 18);
			this.edtHeader.Name = "edtHeader";
			this.edtHeader.Size = new System.Drawing.Size(530, 62);
			this.edtHeader.TabIndex = 0;
			// 
			// lblHeaderAlign
			// 
			this.lblHeaderAlign.AutoSize = true;
			this.lblHeaderAlign.Location = new System.Drawing.Point(550, 20);
			this.lblHeaderAlign.Name = "lblHeaderAlign";
			this.lblHeaderAlign.Size = new System.Drawing.Size(56, 13);
			this.lblHeaderAlign.TabIndex = 1;
			this.lblHeaderAlign.Text = "Alignment:";
			// 
			// cboHeaderAlign
			// 
			this.cboHeaderAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHeaderAlign.FormattingEnabled = true;
			this.cboHeaderAlign.Items.AddRange(new object[] {
			"Left",
			"Center",
			"Right"});
			this.cboHeaderAlign.Location = new System.Drawing.Point(550, 40);
			this.cboHeaderAlign.Name = "cboHeaderAlign";
			this.cboHeaderAlign.Size = new System.Drawing.Size(95, 21);
			this.cboHeaderAlign.TabIndex = 2;
			this.cboHeaderAlign.SelectedIndexChanged += new System.EventHandler(this.cboAlign_SelectedIndexChanged);
			// 
			// grpFooter
			// 
			this.grpFooter.Controls.Add(this.edtFooter);
			this.grpFooter.Controls.Add(this.lblFooterAlign);
			this.grpFooter.Controls.Add(this.cboFooterAlign);
			this.grpFooter.Location = new System.Drawing.Point(12, 382);
			this.grpFooter.Name = "grpFooter";
			this.grpFooter.Size = new System.Drawing.Size(656, 90);
			this.grpFooter.TabIndex = 6;
			this.grpFooter.TabStop = false;
			this.grpFooter.Text = "Footer";
			// 
			// edtFooter
			// 
			this.edtFooter.Location = new System.Drawing.Point(10, 18);
			this.edtFooter.Name = "edtFooter";
			this.edtFooter.Size = new System.Drawing.Size(530, 62);
			this.edtFooter.TabIndex = 0;
			// 
			// lblFooterAlign
			// 
			this.lblFooterAlign.AutoSize = true;
			this.lblFooterAlign.Location = new System.Drawing.Point(550, 20);
			this.lblFooterAlign.Name = "lblFooterAlign";
			this.lblFooterAlign.Size = new System.Drawing.Size(56, 13);
			this.lblFooterAlign.TabIndex = 1;
			this.lblFooterAlign.Text = "Alignment:";
			// 
			// cboFooterAlign
			// 
			this.cboFooterAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFooterAlign.FormattingEnabled = true;
			this.cboFooterAlign.Items.AddRange(new object[] {
			"Left",
			"Center",
			"Right"});
			this.cboFooterAlign.Location = new System.Drawing.Point(550, 40);
			this.cboFooterAlign.Name = "cboFooterAlign";
			this.cboFooterAlign.Size = new System.Drawing.Size(95, 21);
			this.cboFooterAlign.TabIndex = 2;
			this.cboFooterAlign.SelectedIndexChanged += new System.EventHandler(this.cboAlign_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(512, 482);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(593, 482);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmPageSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(680, 517);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpFooter);
			this.Controls.Add(this.grpHeader);
			this.Controls.Add(this.grpFields);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.grpPage);
			this.Controls.Add(this.grpMargins);
			this.Controls.Add(this.grpUnits);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPageSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Page Settings";
			this.Load += new System.EventHandler(this.frmPageSettings_Load);
			this.grpUnits.ResumeLayout(false);
			this.grpUnits.PerformLayout();
			this.grpMargins.ResumeLayout(false);
			this.grpMargins.PerformLayout();
			this.grpPage.ResumeLayout(false);
			this.grpPage.PerformLayout();
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.grpFields.ResumeLayout(false);
			this.grpFields.PerformLayout();
			this.grpHeader.ResumeLayout(false);
			this.grpHeader.PerformLayout();
			this.grpFooter.ResumeLayout(false);
			this.grpFooter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageHeight)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpUnits;
		private System.Windows.Forms.RadioButton rdoInches;
		private System.Windows.Forms.RadioButton rdoCentimeters;
		private System.Windows.Forms.GroupBox grpMargins;
		private System.Windows.Forms.Label lblMarginTop;
		private System.Windows.Forms.NumericUpDown numMarginTop;
		private System.Windows.Forms.Label lblMarginBottom;
		private System.Windows.Forms.NumericUpDown numMarginBottom;
		private System.Windows.Forms.Label lblMarginLeft;
		private System.Windows.Forms.NumericUpDown numMarginLeft;
		private System.Windows.Forms.Label lblMarginRight;
		private System.Windows.Forms.NumericUpDown numMarginRight;
		private System.Windows.Forms.GroupBox grpPage;
		private System.Windows.Forms.Label lblPageWidth;
		private System.Windows.Forms.NumericUpDown numPageWidth;
		private System.Windows.Forms.Label lblPageHeight;
		private System.Windows.Forms.NumericUpDown numPageHeight;
		private System.Windows.Forms.CheckBox chkLandscape;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.CheckBox chkPrintHeader;
		private System.Windows.Forms.CheckBox chkPrintTOC;
		private System.Windows.Forms.CheckBox chkPrintTitlePage;
		private System.Windows.Forms.GroupBox grpFields;
		private System.Windows.Forms.Label lblFields;
		private System.Windows.Forms.ListBox lstFields;
		private System.Windows.Forms.Button btnInsertHeader;
		private System.Windows.Forms.Button btnInsertFooter;
		private System.Windows.Forms.GroupBox grpHeader;
		private TXTextControl.TextControl edtHeader;
		private System.Windows.Forms.Label lblHeaderAlign;
		private System.Windows.Forms.ComboBox cboHeaderAlign;
		private System.Windows.Forms.GroupBox grpFooter;
		private TXTextControl.TextControl edtFooter;
		private System.Windows.Forms.Label lblFooterAlign;
		private System.Windows.Forms.ComboBox cboFooterAlign;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
