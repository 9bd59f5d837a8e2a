namespace SupHandBook.ShareLib
{
	partial class frmPolicyAlertChange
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
			this.lvwChanges = new System.Windows.Forms.ListView();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.colPolicyName = new System.Windows.Forms.ColumnHeader();
			this.colOldReason = new System.Windows.Forms.ColumnHeader();
			this.colNewReason = new System.Windows.Forms.ColumnHeader();
			this.pnlPolicies = new System.Windows.Forms.Panel();
			this.grpNewPolicy = new System.Windows.Forms.GroupBox();
			this.rtbNewPolicy = new System.Windows.Forms.RichTextBox();
			this.grpOldPolicy = new System.Windows.Forms.GroupBox();
			this.rtbOldPolicy = new System.Windows.Forms.RichTextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlPolicies.SuspendLayout();
			this.grpNewPolicy.SuspendLayout();
			this.grpOldPolicy.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Padding = new System.Windows.Forms.Padding(6);
			this.lblInfo.Size = new System.Drawing.Size(884, 45);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Your company profile has changed, and the policies below are added, changed or removed by the new profile. Clear the Accept box of each change you do not want in your policy manual, then click OK.";
			// 
			// lvwChanges
			// 
			this.lvwChanges.CheckBoxes = true;
			this.lvwChanges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colAction,
			this.colPolicyName,
			this.colOldReason,
			this.colNewReason});
			this.lvwChanges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwChanges.FullRowSelect = true;
			this.lvwChanges.HideSelection = false;
			this.lvwChanges.Location = new System.Drawing.Point(0, 45);
			this.lvwChanges.MultiSelect = false;
			this.lvwChanges.Name = "lvwChanges";
			this.lvwChanges.Size = new System.Drawing.Size(884, 236);
			this.lvwChanges.TabIndex = 1;
			this.lvwChanges.UseCompatibleStateImageBehavior = false;
			this.lvwChanges.View = System.Windows.Forms.View.Details;
			this.lvwChanges.SelectedIndexChanged += new System.EventHandler(this.lvwChanges_SelectedIndexChanged);
			// 
			// colAction
			// 
			this.colAction.Text = "Accept / Action";
			this.colAction.Width = 120;
			// 
			// colPolicyName
			// 
			this.colPolicyName.Text = "Policy";
			this.colPolicyName.Width = 260;
			// 
			// colOldReason
			// 
			this.colOldReason.Text = "Current reason";
			this.colOldReason.Width = 240;
			// 
			// colNewReason
			// 
			this.colNewReason.Text = "New reason";
			this.colNewReason.Width = 240;
			// 
			// pnlPolicies
			// 
			this.pnlPolicies.Controls.Add(this.grpNewPolicy);
			this.pnlPolicies.Controls.Add(this.grpOldPolicy);
			this.pnlPolicies.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPolicies.Location = new System.Drawing.Point(0, 281);
			this.pnlPolicies.Name = "pnlPolicies";
			this.pnlPolicies.Size = new System.Drawing.Size(884, 280);
			this.pnlPolicies.TabIndex = 2;
			// 
			// grpNewPolicy
			// 
			this.grpNewPolicy.Controls.Add(this.rtbNewPolicy);
			this.grpNewPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpNewPolicy.Location = new System.Drawing.Point(442, 0);
			this.grpNewPolicy.Name = "grpNewPolicy";
			this.grpNewPolicy.Size = new System.Drawing.Size(442, 280);
			this.grpNewPolicy.TabIndex = 1;
			this.grpNewPolicy.TabStop = false;
			this.grpNewPolicy.Text = "New policy";
			// 
			// rtbNewPolicy
			// 
			this.rtbNewPolicy.BackColor = System.Drawing.Color.White;
			this.rtbNewPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbNewPolicy.Location = new System.Drawing.Point(3, 16);
			this.rtbNewPolicy.Name = "rtbNewPolicy";
			this.rtbNewPolicy.ReadOnly = true;
			this.rtbNewPolicy.Size = new System.Drawing.Size(436, 261);
			this.rtbNewPolicy.TabIndex = 0;
			this.rtbNewPolicy.Text = "";
			// 
			// grpOldPolicy
			// 
			this.grpOldPolicy.Controls.Add(this.rtbOldPolicy);
			this.grpOldPolicy.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpOldPolicy.Location = new System.Drawing.Point(0, 0);
			this.grpOldPolicy.Name = "grpOldPolicy";
			this.grpOldPolicy.Size = new System.Drawing.Size(442, 280);
			this.grpOldPolicy.TabIndex = 0;
			this.grpOldPolicy.TabStop = false;
			this.grpOldPolicy.Text = "Current policy";
			// 
			// rtbOldPolicy
			// 
			this.rtbOldPolicy.BackColor = System.Drawing.Color.White;
			this.rtbOldPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbOldPolicy.Location = new System.Drawing.Point(3, 16);
			this.rtbOldPolicy.Name = "rtbOldPolicy";
			this.rtbOldPolicy.ReadOnly = true;
			this.rtbOldPolicy.Size = new System.Drawing.Size(436, 261);
			this.rtbOldPolicy.TabIndex = 0;
			this.rtbOldPolicy.Text = "";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 561);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(884, 40);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(716, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(797, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmPolicyAlertChange
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 601);
			this.Controls.Add(this.lvwChanges);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.pnlPolicies);
			this.Controls.Add(this.pnlButtons);
			this.MinimizeBox = false;
			this.Name = "frmPolicyAlertChange";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Policy Changes";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPolicyAlertChange_FormClosing);
			this.Load += new System.EventHandler(this.frmPolicyAlertChange_Load);
			this.pnlPolicies.ResumeLayout(false);
			this.grpNewPolicy.ResumeLayout(false);
			this.grpOldPolicy.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.ListView lvwChanges;
		private System.Windows.Forms.ColumnHeader colAction;
		private System.Windows.Forms.ColumnHeader colPolicyName;
		private System.Windows.Forms.ColumnHeader colOldReason;
		private System.Windows.Forms.ColumnHeader colNewReason;
		private System.Windows.Forms.Panel pnlPolicies;
		private System.Windows.Forms.GroupBox grpOldPolicy;
		private System.Windows.Forms.RichTextBox rtbOldPolicy;
		private System.Windows.Forms.GroupBox grpNewPolicy;
		private System.Windows.Forms.RichTextBox rtbNewPolicy;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
