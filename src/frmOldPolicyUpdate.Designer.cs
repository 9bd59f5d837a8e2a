namespace SupHandBook
{
	partial class frmOldPolicyUpdate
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
			this.lvwPolicies = new System.Windows.Forms.ListView();
			this.colPolicyName = new System.Windows.Forms.ColumnHeader();
			this.colCategoryName = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 9);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(560, 30);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "The policy template holds these policies, which this Policy Manual does not have. Tick the policies to add, then click Add.";
			// 
			// lvwPolicies
			// 
			this.lvwPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwPolicies.CheckBoxes = true;
			this.lvwPolicies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colPolicyName,
			this.colCategoryName});
			this.lvwPolicies.FullRowSelect = true;
			this.lvwPolicies.Location = new System.Drawing.Point(12, 42);
			this.lvwPolicies.Name = "lvwPolicies";
			this.lvwPolicies.Size = new System.Drawing.Size(560, 300);
			this.lvwPolicies.TabIndex = 1;
			this.lvwPolicies.UseCompatibleStateImageBehavior = false;
			this.lvwPolicies.View = System.Windows.Forms.View.Details;
			// 
			// colPolicyName
			// 
			this.colPolicyName.Text = "Policy";
			this.colPolicyName.Width = 300;
			// 
			// colCategoryName
			// 
			this.colCategoryName.Text = "Category";
			this.colCategoryName.Width = 230;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAdd.Location = new System.Drawing.Point(416, 352);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(497, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmOldPolicyUpdate
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 387);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lvwPolicies);
			this.Controls.Add(this.lblInfo);
			this.MinimizeBox = false;
			this.Name = "frmOldPolicyUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update Old Policies";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.ListView lvwPolicies;
		private System.Windows.Forms.ColumnHeader colPolicyName;
		private System.Windows.Forms.ColumnHeader colCategoryName;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnCancel;
	}
}
