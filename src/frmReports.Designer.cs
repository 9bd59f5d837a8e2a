namespace SupHandBook
{
	partial class frmReports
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
			this.rtbReport = new System.Windows.Forms.RichTextBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnPrintPreview = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// rtbReport
			// 
			this.rtbReport.BackColor = System.Drawing.Color.White;
			this.rtbReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbReport.Location = new System.Drawing.Point(0, 0);
			this.rtbReport.Name = "rtbReport";
			this.rtbReport.ReadOnly = true;
			this.rtbReport.Size = new System.Drawing.Size(634, 521);
			this.rtbReport.TabIndex = 0;
			this.rtbReport.Text = "";
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnPrintPreview);
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 521);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(634, 40);
			this.pnlBottom.TabIndex = 1;
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrintPreview.Location = new System.Drawing.Point(436, 8);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(105, 23);
			this.btnPrintPreview.TabIndex = 0;
			this.btnPrintPreview.Text = "Print Preview...";
			this.btnPrintPreview.UseVisualStyleBackColor = true;
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(547, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// frmReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(634, 561);
			this.Controls.Add(this.rtbReport);
			this.Controls.Add(this.pnlBottom);
			this.MinimizeBox = false;
			this.Name = "frmReports";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reports";
			this.Load += new System.EventHandler(this.frmReports_Load);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RichTextBox rtbReport;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnPrintPreview;
		private System.Windows.Forms.Button btnClose;
	}
}
