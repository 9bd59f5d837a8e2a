using System;
using System.Collections;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Asks whether to install an available update whose notices (Memo) must be accepted first;
	/// OK means the notices are accepted and the update is wanted.
	/// </summary>
	public partial class frmCRUpdate : Form
	{
		public ArrayList Memo;
		public bool showExclusiveMsg;
		public string ExecName;
		public string parameters;
		public string ReadMe;

		public frmCRUpdate()
		{
			InitializeComponent();
		}

		private void frmCRUpdate_Load(object sender, EventArgs e)
		{
			lblInfo.Text = "An update of " + ExecName + " is available. Read the notices below; to install the update, accept them and click OK.";
			if (showExclusiveMsg)
				lblInfo.Text += " This update is required.";
			if (Memo != null)
			{
				foreach (object memoText in Memo)
					edtMemo.AppendText(memoText + Environment.NewLine + Environment.NewLine);
			}
			lnkReadMe.Visible = !string.IsNullOrEmpty(ReadMe);
		}

		private void chkAccept_CheckedChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = chkAccept.Checked;
		}

		private void lnkReadMe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(ReadMe);
		}
	}
}
