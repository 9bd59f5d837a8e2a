namespace SupHandBook
{
	partial class frmHistory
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
			this.lvwPublished = new System.Windows.Forms.ListView();
			this.colVersion = new System.Windows.Forms.ColumnHeader();
			this.colDatePublished = new System.Windows.Forms.ColumnHeader();
			this.rtbBook = new System.Windows.Forms.RichTextBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwPublished
			// 
			this.lvwPublished.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colVersion,
			this.colDatePublished});
			this.lvwPublished.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwPublished.FullRowSelect = true;
			this.lvwPublished.HideSelection = false;
			this.lvwPublished.Location = new System.Drawing.Point(0, 0);
			this.lvwPublished.MultiSelect = false;
			this.lvwPublished.Name = "lvwPublished";
			this.lvwPublished.Size = new System.Drawing.Size(220, 521);
			this.lvwPublished.TabIndex = 0;
			this.lvwPublished.UseCompatibleStateImageBehavior = false;
			this.lvwPublished.View = System.Windows.Forms.View.Details;
			this.lvwPublished.SelectedIndexChanged += new System.EventHandler(this.lvwPublished_SelectedIndexChanged);
			// 
			// colVersion
			// 
			this.colVersion.Text = "Version";
			this.colVersion.Width = 60;
			// 
			// colDatePublished
			// 
			this.colDatePublished.Text = "Date Published";
			this.colDatePublished.Width = 150;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(220, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 521);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// rtbBook
			// 
			this.rtbBook.BackColor = System.Drawing.Color.White;
			this.rtbBook.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbBook.Location = new System.Drawing.Point(223, 0);
			this.rtbBook.Name = "rtbBook";
			this.rtbBook.ReadOnly = true;
			this.rtbBook.Size = new System.Drawing.Size(561, 521);
			this.rtbBook.TabIndex = 2;
			this.rtbBook.Text = "";
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 521);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(784, 40);
			this.pnlBottom.TabIndex = 3;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(697, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// frmHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.rtbBook);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.lvwPublished);
			this.Controls.Add(this.pnlBottom);
			this.MinimizeBox = false;
			this.Name = "frmHistory";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Published History";
			this.Load += new System.EventHandler(this.frmHistory_Load);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView lvwPublished;
		private System.Windows.Forms.ColumnHeader colVersion;
		private System.Windows.Forms.ColumnHeader colDatePublished;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.RichTextBox rtbBook;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnClose;
	}
}
