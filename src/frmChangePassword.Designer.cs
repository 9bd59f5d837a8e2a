namespace SupHandBook
{
	partial class frmChangePassword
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
			this.lblCurrentPassword = new System.Windows.Forms.Label();
			this.edtCurrentPassword = new System.Windows.Forms.TextBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.edtNewPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.edtConfirmPassword = new System.Windows.Forms.TextBox();
			this.lblHint = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCurrentPassword
			// 
			this.lblCurrentPassword.AutoSize = true;
			this.lblCurrentPassword.Location = new System.Drawing.Point(12, 18);
			this.lblCurrentPassword.Name = "lblCurrentPassword";
			this.lblCurrentPassword.Size = new System.Drawing.Size(110, 13);
			this.lblCurrentPassword.TabIndex = 0;
			this.lblCurrentPassword.Text = "Current password:";
			// 
			// edtCurrentPassword
			// 
			this.edtCurrentPassword.Location = new System.Drawing.Point(135, 15);
			this.edtCurrentPassword.Name = "edtCurrentPassword";
			this.edtCurrentPassword.PasswordChar = '*';
			this.edtCurrentPassword.Size = new System.Drawing.Size(180, 20);
			this.edtCurrentPassword.TabIndex = 1;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.AutoSize = true;
			this.lblNewPassword.Location = new System.Drawing.Point(12, 48);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(110, 13);
			this.lblNewPassword.TabIndex = 2;
			this.lblNewPassword.Text = "New password:";
			// 
			// edtNewPassword
			// 
			this.edtNewPassword.Location = new System.Drawing.Point(135, 45);
			this.edtNewPassword.Name = "edtNewPassword";
			this.edtNewPassword.PasswordChar = '*';
			this.edtNewPassword.Size = new System.Drawing.Size(180, 20);
			this.edtNewPassword.TabIndex = 3;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.AutoSize = true;
			this.lblConfirmPassword.Location = new System.Drawing.Point(12, 78);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(110, 13);
			this.lblConfirmPassword.TabIndex = 4;
			this.lblConfirmPassword.Text = "Confirm new password:";
			// 
			// edtConfirmPassword
			// 
			this.edtConfirmPassword.Location = new System.Drawing.Point(135, 75);
			this.edtConfirmPassword.Name = "edtConfirmPassword";
			this.edtConfirmPassword.PasswordChar = '*';
			this.edtConfirmPassword.Size = new System.Drawing.Size(180, 20);
			this.edtConfirmPassword.TabIndex = 5;
			// 
			// lblHint
			// 
			this.lblHint.Location = new System.Drawing.Point(12, 105);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(303, 18);
			this.lblHint.TabIndex = 6;
			this.lblHint.Text = "Leave the new password empty to turn the password off.";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(159, 132);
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
			this.btnCancel.Location = new System.Drawing.Point(240, 132);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmChangePassword
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(327, 167);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.edtConfirmPassword);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.edtNewPassword);
			this.Controls.Add(this.lblNewPassword);
			this.Controls.Add(this.edtCurrentPassword);
			this.Controls.Add(this.lblCurrentPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangePassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblCurrentPassword;
		private System.Windows.Forms.TextBox edtCurrentPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox edtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox edtConfirmPassword;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
