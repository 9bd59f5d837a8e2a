namespace SupHandBook.ShareLib
{
	partial class frmAskUpdate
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
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblExclusive = new System.Windows.Forms.Label();
			this.lnkReadMe = new System.Windows.Forms.LinkLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 12);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(400, 30);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "An update is available. Do you want to install it now?";
			// 
			// lblExclusive
			// 
			this.lblExclusive.Location = new System.Drawing.Point(12, 45);
			this.lblExclusive.Name = "lblExclusive";
			this.lblExclusive.Size = new System.Drawing.Size(400, 30);
			this.lblExclusive.TabIndex = 1;
			this.lblExclusive.Text = "This update is required. Close every other copy of the program before you install it.";
			// 
			// lnkReadMe
			// 
			this.lnkReadMe.AutoSize = true;
			this.lnkReadMe.Location = new System.Drawing.Point(12, 80);
			this.lnkReadMe.Name = "lnkReadMe";
			this.lnkReadMe.Size = new System.Drawing.Size(120, 13);
			this.lnkReadMe.TabIndex = 2;
			this.lnkReadMe.TabStop = true;
			this.lnkReadMe.Text = "What is new in this update";
			this.lnkReadMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReadMe_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(256, 105);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "Yes";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 105);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "No";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmAskUpdate
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 140);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lnkReadMe);
			this.Controls.Add(this.lblExclusive);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAskUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Update Available";
			this.Load += new System.EventHandler(this.frmAskUpdate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblExclusive;
		private System.Windows.Forms.LinkLabel lnkReadMe;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
