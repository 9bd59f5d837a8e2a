using System;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Shows the address of a web page (Url) that GNUpdater announces; the link opens it in the
	/// system's browser.
	/// </summary>
	public partial class frmBrowser : Form
	{
		public string Url;

		public frmBrowser()
		{
			InitializeComponent();
		}

		private void frmBrowser_Load(object sender, EventArgs e)
		{
			lnkUrl.Text = Url;
		}

		private void lnkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Url);
		}
	}
}
