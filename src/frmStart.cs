using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Start dialog (frmMain.SelectBook). FormResult: 1 Import, 2 New, 3 Open, 4 Close, 5 Copy.
	/// Closing the window counts as Close. The caller shows the same instance again after a
	/// cancelled choice.
	/// </summary>
	public partial class frmStart : Form
	{
		public int FormResult = 0;
		public bool EditAllowed = false;

		public frmStart()
		{
			InitializeComponent();
		}

		public void SetImportAllowed(bool bAllowed)
		{
			btnImport.Enabled = bAllowed;
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			FormResult = 1;
			Close();
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			FormResult = 2;
			Close();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			FormResult = 3;
			Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			FormResult = 4;
			Close();
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			FormResult = 5;
			Close();
		}

		private void frmStart_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (FormResult == 0)
				FormResult = 4;
		}
	}
}
