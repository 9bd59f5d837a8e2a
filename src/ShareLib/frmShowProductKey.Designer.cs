namespace SupHandBook.ShareLib
{
	partial class frmShowProductKey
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
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblExpires = new System.Windows.Forms.Label();
			this.lblDaysLeft = new System.Windows.Forms.Label();
			this.lblProductKey = new System.Windows.Forms.Label();
			this.edtProductKey = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblStatus.Location = new System.Drawing.Point(12, 12);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(360, 20);
			this.lblStatus.TabIndex = 0;
			// 
			// lblExpires
			// 
			this.lblExpires.Location = new System.Drawing.Point(12, 38);
			this.lblExpires.Name = "lblExpires";
			this.lblExpires.Size = new System.Drawing.Size(360, 18);
			this.lblExpires.TabIndex = 1;
			// 
			// lblDaysLeft
			// 
			this.lblDaysLeft.Location = new System.Drawing.Point(12, 58);
			this.lblDaysLeft.Name = "lblDaysLeft";
			this.lblDaysLeft.Size = new System.Drawing.Size(360, 18);
			this.lblDaysLeft.TabIndex = 2;
			// 
			// lblProductKey
			// 
			this.lblProductKey.AutoSize = true;
			this.lblProductKey.Location = new System.Drawing.Point(12, 90);
			this.lblProductKey.Name = "lblProductKey";
			this.lblProductKey.Size = new System.Drawing.Size(68, 13);
			this.lblProductKey.TabIndex = 3;
			this.lblProductKey.Text = "Product key:";
			// 
			// edtProductKey
			// 
			this.edtProductKey.Location = new System.Drawing.Point(90, 87);
			this.edtProductKey.Name = "edtProductKey";
			this.edtProductKey.Size = new System.Drawing.Size(282, 20);
			this.edtProductKey.TabIndex = 4;
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 115);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(360, 18);
			this.lblMessage.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmShowProductKey
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 175);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.edtProductKey);
			this.Controls.Add(this.lblProductKey);
			this.Controls.Add(this.lblDaysLeft);
			this.Controls.Add(this.lblExpires);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShowProductKey";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Product Key";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblExpires;
		private System.Windows.Forms.Label lblDaysLeft;
		private System.Windows.Forms.Label lblProductKey;
		private System.Windows.Forms.TextBox edtProductKey;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
