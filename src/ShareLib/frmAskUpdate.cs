/*
 * Asks whether to install an available update: callers set the public fields before showing the
 * form, Load builds the message from them, and OK means yes.
 */
using System;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Asks whether to install an available update; OK means yes.
	/// </summary>
	public partial class frmAskUpdate : Form
	{
		public bool showExclusiveMsg;
		public string ExecName;
		public string parameters;
		public string ReadMe;
		public string PathToGNDownload;

		public frmAskUpdate()
		{
			InitializeComponent();
		}

		private void frmAskUpdate_Load(object sender, EventArgs e)
		{
			lblInfo.Text = "An update of " + ExecName + " is available. Do you want to install it now?";
			lblExclusive.Visible = showExclusiveMsg;
			lnkReadMe.Visible = !string.IsNullOrEmpty(ReadMe);
		}

		private void lnkReadMe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Load hides this link when ReadMe is null or empty, so a click reaches here only with
			// a value set.
			System.Diagnostics.Process.Start(ReadMe);
		}
	}
}
