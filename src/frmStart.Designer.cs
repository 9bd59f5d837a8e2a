namespace SupHandBook
{
	partial class frmStart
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			this.lblImport = new System.Windows.Forms.Label();
			this.btnNew = new System.Windows.Forms.Button();
			this.lblNew = new System.Windows.Forms.Label();
			this.btnOpen = new System.Windows.Forms.Button();
			this.lblOpen = new System.Windows.Forms.Label();
			this.btnCopy = new System.Windows.Forms.Button();
			this.lblCopy = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblClose = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(400, 20);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "What would you like to do?";
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(12, 45);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(90, 26);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "&Import...";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// lblImport
			// 
			this.lblImport.Location = new System.Drawing.Point(112, 51);
			this.lblImport.Name = "lblImport";
			this.lblImport.Size = new System.Drawing.Size(360, 18);
			this.lblImport.TabIndex = 2;
			this.lblImport.Text = "Import an employee handbook (.HBK) into a new policy manual";
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(12, 81);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(90, 26);
			this.btnNew.TabIndex = 3;
			this.btnNew.Text = "&New";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// lblNew
			// 
			this.lblNew.Location = new System.Drawing.Point(112, 87);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(360, 18);
			this.lblNew.TabIndex = 4;
			this.lblNew.Text = "Create a new policy manual";
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(12, 117);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(90, 26);
			this.btnOpen.TabIndex = 5;
			this.btnOpen.Text = "&Open...";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// lblOpen
			// 
			this.lblOpen.Location = new System.Drawing.Point(112, 123);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(360, 18);
			this.lblOpen.TabIndex = 6;
			this.lblOpen.Text = "Open a saved policy manual";
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(12, 153);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(90, 26);
			this.btnCopy.TabIndex = 7;
			this.btnCopy.Text = "Co&py...";
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// lblCopy
			// 
			this.lblCopy.Location = new System.Drawing.Point(112, 159);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(360, 18);
			this.lblCopy.TabIndex = 8;
			this.lblCopy.Text = "Make a copy of a saved policy manual";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(12, 189);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 26);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblClose
			// 
			this.lblClose.Location = new System.Drawing.Point(112, 195);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(360, 18);
			this.lblClose.TabIndex = 10;
			this.lblClose.Text = "Close the program";
			// 
			// frmStart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 230);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCopy);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.lblOpen);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.lblNew);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.lblImport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStart";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Supervisor's Policy Manual";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStart_FormClosing);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Label lblImport;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Label lblNew;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblClose;
	}
}
