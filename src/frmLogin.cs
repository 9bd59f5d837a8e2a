using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Start-up password check. LoginOK is true only when the typed password equals sPW.
	/// </summary>
	public partial class frmLogin : Form
	{
		public string sPW = "";
		public bool LoginOK = false;

		public frmLogin()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			LoginOK = edtPassword.Text == sPW;
			if (!LoginOK)
				MessageBox.Show("The password is not correct.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			LoginOK = false;
			Close();
		}
	}
}
