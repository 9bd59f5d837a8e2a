namespace SupHandBook
{
	partial class frmEditInsert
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
			this.grpFormat = new System.Windows.Forms.GroupBox();
			this.rdoUsePolicyFormat = new System.Windows.Forms.RadioButton();
			this.rdoUseInsertFormat = new System.Windows.Forms.RadioButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpFormat
			// 
			this.grpFormat.Controls.Add(this.rdoUsePolicyFormat);
			this.grpFormat.Controls.Add(this.rdoUseInsertFormat);
			this.grpFormat.Location = new System.Drawing.Point(12, 12);
			this.grpFormat.Name = "grpFormat";
			this.grpFormat.Size = new System.Drawing.Size(360, 75);
			this.grpFormat.TabIndex = 0;
			this.grpFormat.TabStop = false;
			this.grpFormat.Text = "Format of the insert in the policy manual";
			// 
			// rdoUsePolicyFormat
			// 
			this.rdoUsePolicyFormat.AutoSize = true;
			this.rdoUsePolicyFormat.Location = new System.Drawing.Point(15, 22);
			this.rdoUsePolicyFormat.Name = "rdoUsePolicyFormat";
			this.rdoUsePolicyFormat.Size = new System.Drawing.Size(250, 17);
			this.rdoUsePolicyFormat.TabIndex = 0;
			this.rdoUsePolicyFormat.TabStop = true;
			this.rdoUsePolicyFormat.Text = "Use the format of the policy (plain text)";
			this.rdoUsePolicyFormat.UseVisualStyleBackColor = true;
			// 
			// rdoUseInsertFormat
			// 
			this.rdoUseInsertFormat.AutoSize = true;
			this.rdoUseInsertFormat.Location = new System.Drawing.Point(15, 45);
			this.rdoUseInsertFormat.Name = "rdoUseInsertFormat";
			this.rdoUseInsertFormat.Size = new System.Drawing.Size(250, 17);
			this.rdoUseInsertFormat.TabIndex = 1;
			this.rdoUseInsertFormat.Text = "Keep the insert\'s own format";
			this.rdoUseInsertFormat.UseVisualStyleBackColor = true;
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 95);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(360, 30);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "OK opens the insert for formatting.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(216, 130);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmEditInsert
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 165);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.grpFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditInsert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Insert";
			this.Load += new System.EventHandler(this.frmEditInsert_Load);
			this.grpFormat.ResumeLayout(false);
			this.grpFormat.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpFormat;
		private System.Windows.Forms.RadioButton rdoUsePolicyFormat;
		private System.Windows.Forms.RadioButton rdoUseInsertFormat;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
