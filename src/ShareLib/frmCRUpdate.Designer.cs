namespace SupHandBook.ShareLib
{
	partial class frmCRUpdate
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
			this.edtMemo = new System.Windows.Forms.TextBox();
			this.chkAccept = new System.Windows.Forms.CheckBox();
			this.lnkReadMe = new System.Windows.Forms.LinkLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 12);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(460, 30);
			this.lblInfo.TabIndex = 0;
			// 
			// edtMemo
			// 
			this.edtMemo.Location = new System.Drawing.Point(15, 45);
			this.edtMemo.Multiline = true;
			this.edtMemo.Name = "edtMemo";
			this.edtMemo.ReadOnly = true;
			this.edtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.edtMemo.Size = new System.Drawing.Size(457, 200);
			this.edtMemo.TabIndex = 1;
			// 
			// chkAccept
			// 
			this.chkAccept.AutoSize = true;
			this.chkAccept.Location = new System.Drawing.Point(15, 255);
			this.chkAccept.Name = "chkAccept";
			this.chkAccept.Size = new System.Drawing.Size(150, 17);
			this.chkAccept.TabIndex = 2;
			this.chkAccept.Text = "I accept these notices";
			this.chkAccept.UseVisualStyleBackColor = true;
			this.chkAccept.CheckedChanged += new System.EventHandler(this.chkAccept_CheckedChanged);
			// 
			// lnkReadMe
			// 
			this.lnkReadMe.AutoSize = true;
			this.lnkReadMe.Location = new System.Drawing.Point(15, 285);
			this.lnkReadMe.Name = "lnkReadMe";
			this.lnkReadMe.Size = new System.Drawing.Size(120, 13);
			this.lnkReadMe.TabIndex = 3;
			this.lnkReadMe.TabStop = true;
			this.lnkReadMe.Text = "What is new in this update";
			this.lnkReadMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReadMe_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(316, 280);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(397, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmCRUpdate
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(484, 315);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lnkReadMe);
			this.Controls.Add(this.chkAccept);
			this.Controls.Add(this.edtMemo);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCRUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Update Available";
			this.Load += new System.EventHandler(this.frmCRUpdate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.TextBox edtMemo;
		private System.Windows.Forms.CheckBox chkAccept;
		private System.Windows.Forms.LinkLabel lnkReadMe;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
