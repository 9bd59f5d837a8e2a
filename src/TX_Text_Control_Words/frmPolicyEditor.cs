/*
 * Shows a document in an editable text control above an OK/Cancel panel; each button closes the
 * form through its DialogResult, and edtPolicy is internal so code in the same assembly can reach
 * it.
 */
using System;
using System.Windows.Forms;

namespace TX_Text_Control_Words
{
	/// <summary>
	/// The editor window of TXPolicyControl.Execute: the document in an editable text control, with OK and Cancel.
	/// </summary>
	public partial class frmPolicyEditor : Form
	{
		public frmPolicyEditor()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.edtPolicy = new TXTextControl.TextControl();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtPolicy
			// 
			this.edtPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtPolicy.Location = new System.Drawing.Point(0, 0);
			this.edtPolicy.Name = "edtPolicy";
			this.edtPolicy.Size = new System.Drawing.Size(784, 521);
			this.edtPolicy.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 521);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(784, 40);
			this.pnlButtons.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(616, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(697, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// frmPolicyEditor
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.edtPolicy);
			this.Controls.Add(this.pnlButtons);
			this.MinimizeBox = false;
			this.Name = "frmPolicyEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Policy";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		internal TXTextControl.TextControl edtPolicy;
		private System.Windows.Forms.Panel pnlButtons;
		/// <summary>
		/// No AcceptButton is set, so Enter stays in the editor and does not close the form.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
