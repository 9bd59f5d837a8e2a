namespace SupHandBook.ShareLib
{
	partial class frmDisplayMessage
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
			this.edtMessage = new System.Windows.Forms.RichTextBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnDecline = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtMessage
			// 
			this.edtMessage.BackColor = System.Drawing.SystemColors.Window;
			this.edtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.edtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtMessage.Location = new System.Drawing.Point(8, 8);
			this.edtMessage.Name = "edtMessage";
			this.edtMessage.ReadOnly = true;
			this.edtMessage.Size = new System.Drawing.Size(468, 103);
			this.edtMessage.TabIndex = 0;
			this.edtMessage.TabStop = false;
			this.edtMessage.Text = "";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.chkDontShow);
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.btnDecline);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(8, 111);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(468, 34);
			this.panelButtons.TabIndex = 1;
			// 
			// chkDontShow
			// 
			this.chkDontShow.AutoSize = true;
			this.chkDontShow.Location = new System.Drawing.Point(2, 9);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new System.Drawing.Size(150, 17);
			this.chkDontShow.TabIndex = 0;
			this.chkDontShow.Text = "Don\'t show this again";
			this.chkDontShow.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(389, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnDecline
			// 
			this.btnDecline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDecline.Location = new System.Drawing.Point(308, 5);
			this.btnDecline.Name = "btnDecline";
			this.btnDecline.Size = new System.Drawing.Size(75, 23);
			this.btnDecline.TabIndex = 2;
			this.btnDecline.Text = "Decline";
			this.btnDecline.UseVisualStyleBackColor = true;
			this.btnDecline.Visible = false;
			this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
			// 
			// frmDisplayMessage
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 145);
			this.Controls.Add(this.edtMessage);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDisplayMessage";
			this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmDisplayMessage_Load);
			this.panelButtons.ResumeLayout(false);
			this.panelButtons.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RichTextBox edtMessage;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.CheckBox chkDontShow;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnDecline;
	}
}
