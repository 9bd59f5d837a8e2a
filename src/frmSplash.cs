using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Shown while the program starts (frmMain_Shown), modeless, until the login is done.
	/// </summary>
	public partial class frmSplash : Form
	{
		public frmSplash()
		{
			InitializeComponent();
			lblProductName.Text = System.Windows.Forms.Application.ProductName;
			lblVersion.Text = "Version " + typeof(frmSplash).Assembly.GetName().Version.ToString(3);
		}

		private DateTime dtShown;

		// The start-up code pumps no messages while the splash is up, so it paints itself as soon
		// as it is shown, and it stays up at least a second and a half before it closes.
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (value)
			{
				dtShown = DateTime.Now;
				System.Windows.Forms.Application.DoEvents();
			}
		}

		private void frmSplash_FormClosing(object sender, FormClosingEventArgs e)
		{
			TimeSpan tsLeft = dtShown.AddSeconds(1.5) - DateTime.Now;
			if (tsLeft > TimeSpan.Zero)
				System.Threading.Thread.Sleep(tsLeft);
		}
	}
}
