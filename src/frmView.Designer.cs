namespace SupHandBook
{
	partial class frmView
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
			this.grdData = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.SuspendLayout();
			// 
			// grdData
			// 
			this.grdData.DataMember = "";
			this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdData.Location = new System.Drawing.Point(0, 0);
			this.grdData.Name = "grdData";
			this.grdData.ReadOnly = true;
			this.grdData.Size = new System.Drawing.Size(784, 561);
			this.grdData.TabIndex = 0;
			// 
			// frmView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.grdData);
			this.Name = "frmView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Data";
			this.Load += new System.EventHandler(this.frmView_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGrid grdData;
	}
}
