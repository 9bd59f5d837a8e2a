namespace SupHandBook
{
	partial class frmFontChange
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
			this.lblFontGroup = new System.Windows.Forms.Label();
			this.lstFontGroup = new System.Windows.Forms.ListBox();
			this.grpFont = new System.Windows.Forms.GroupBox();
			this.lblFontName = new System.Windows.Forms.Label();
			this.cboFontName = new System.Windows.Forms.ComboBox();
			this.lblFontSize = new System.Windows.Forms.Label();
			this.numFontSize = new System.Windows.Forms.NumericUpDown();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.chkUnderLine = new System.Windows.Forms.CheckBox();
			this.lblSample = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpFont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFontGroup
			// 
			this.lblFontGroup.AutoSize = true;
			this.lblFontGroup.Location = new System.Drawing.Point(12, 12);
			this.lblFontGroup.Name = "lblFontGroup";
			this.lblFontGroup.Size = new System.Drawing.Size(60, 13);
			this.lblFontGroup.TabIndex = 0;
			this.lblFontGroup.Text = "Font used for:";
			// 
			// lstFontGroup
			// 
			this.lstFontGroup.FormattingEnabled = true;
			this.lstFontGroup.Items.AddRange(new object[] {
			"Table of Contents - Category",
			"Table of Contents - Policy",
			"Category Title",
			"Policy Title"});
			this.lstFontGroup.Location = new System.Drawing.Point(15, 30);
			this.lstFontGroup.Name = "lstFontGroup";
			this.lstFontGroup.Size = new System.Drawing.Size(180, 160);
			this.lstFontGroup.TabIndex = 1;
			this.lstFontGroup.SelectedIndexChanged += new System.EventHandler(this.lstFontGroup_SelectedIndexChanged);
			// 
			// grpFont
			// 
			this.grpFont.Controls.Add(this.lblFontName);
			this.grpFont.Controls.Add(this.cboFontName);
			this.grpFont.Controls.Add(this.lblFontSize);
			this.grpFont.Controls.Add(this.numFontSize);
			this.grpFont.Controls.Add(this.chkBold);
			this.grpFont.Controls.Add(this.chkItalic);
			this.grpFont.Controls.Add(this.chkUnderLine);
			this.grpFont.Location = new System.Drawing.Point(210, 24);
			this.grpFont.Name = "grpFont";
			this.grpFont.Size = new System.Drawing.Size(290, 166);
			this.grpFont.TabIndex = 2;
			this.grpFont.TabStop = false;
			this.grpFont.Text = "Font";
			// 
			// lblFontName
			// 
			this.lblFontName.AutoSize = true;
			this.lblFontName.Location = new System.Drawing.Point(12, 25);
			this.lblFontName.Name = "lblFontName";
			this.lblFontName.Size = new System.Drawing.Size(35, 13);
			this.lblFontName.TabIndex = 0;
			this.lblFontName.Text = "Name:";
			// 
			// cboFontName
			// 
			this.cboFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontName.FormattingEnabled = true;
			this.cboFontName.Location = new System.Drawing.Point(60, 22);
			this.cboFontName.Name = "cboFontName";
			this.cboFontName.Size = new System.Drawing.Size(215, 21);
			this.cboFontName.Sorted = true;
			this.cboFontName.TabIndex = 1;
			this.cboFontName.SelectedIndexChanged += new System.EventHandler(this.FontValue_Changed);
			// 
			// lblFontSize
			// 
			this.lblFontSize.AutoSize = true;
			this.lblFontSize.Location = new System.Drawing.Point(12, 57);
			this.lblFontSize.Name = "lblFontSize";
			this.lblFontSize.Size = new System.Drawing.Size(30, 13);
			this.lblFontSize.TabIndex = 2;
			this.lblFontSize.Text = "Size:";
			// 
			// numFontSize
			// 
			this.numFontSize.Location = new System.Drawing.Point(60, 55);
			this.numFontSize.Maximum = new decimal(new int[] {
			72,
			0,
			0,
			0});
			this.numFontSize.Minimum = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.numFontSize.Name = "numFontSize";
			this.numFontSize.Size = new System.Drawing.Size(60, 20);
			this.numFontSize.TabIndex = 3;
			this.numFontSize.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numFontSize.ValueChanged += new System.EventHandler(this.FontValue_Changed);
			// 
			// chkBold
			// 
			this.chkBold.AutoSize = true;
			this.chkBold.Location = new System.Drawing.Point(60, 88);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(47, 17);
			this.chkBold.TabIndex = 4;
			this.chkBold.Text = "Bold";
			this.chkBold.UseVisualStyleBackColor = true;
			this.chkBold.CheckedChanged += new System.EventHandler(this.FontValue_Changed);
			// 
			// chkItalic
			// 
			this.chkItalic.AutoSize = true;
			this.chkItalic.Location = new System.Drawing.Point(60, 111);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(48, 17);
			this.chkItalic.TabIndex = 5;
			this.chkItalic.Text = "Italic";
			this.chkItalic.UseVisualStyleBackColor = true;
			this.chkItalic.CheckedChanged += new System.EventHandler(this.FontValue_Changed);
			// 
			// chkUnderLine
			// 
			this.chkUnderLine.AutoSize = true;
			this.chkUnderLine.Location = new System.Drawing.Point(60, 134);
			this.chkUnderLine.Name = "chkUnderLine";
			this.chkUnderLine.Size = new System.Drawing.Size(71, 17);
			this.chkUnderLine.TabIndex = 6;
			this.chkUnderLine.Text = "Underline";
			this.chkUnderLine.UseVisualStyleBackColor = true;
			this.chkUnderLine.CheckedChanged += new System.EventHandler(this.FontValue_Changed);
			// 
			// lblSample
			// 
			this.lblSample.BackColor = System.Drawing.Color.White;
			this.lblSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSample.Location = new System.Drawing.Point(15, 200);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(485, 70);
			this.lblSample.TabIndex = 3;
			this.lblSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(344, 282);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(425, 282);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmFontChange
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(514, 317);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblSample);
			this.Controls.Add(this.grpFont);
			this.Controls.Add(this.lstFontGroup);
			this.Controls.Add(this.lblFontGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFontChange";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Font Change";
			this.Load += new System.EventHandler(this.frmFontChange_Load);
			this.grpFont.ResumeLayout(false);
			this.grpFont.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblFontGroup;
		private System.Windows.Forms.ListBox lstFontGroup;
		private System.Windows.Forms.GroupBox grpFont;
		private System.Windows.Forms.Label lblFontName;
		private System.Windows.Forms.ComboBox cboFontName;
		private System.Windows.Forms.Label lblFontSize;
		private System.Windows.Forms.NumericUpDown numFontSize;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.CheckBox chkUnderLine;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
