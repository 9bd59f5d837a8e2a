using System;
using System.Windows.Forms;

using SupHandBook.ShareLib;

namespace SupHandBook
{
	/// <summary>
	/// Sets or clears the start-up password ([Program] UsePW and PW in SupHandbook.ini). The
	/// current password is asked when one is set; an empty new password turns the login off.
	/// </summary>
	public partial class frmChangePassword : Form
	{
		private IniFile ini = new IniFile(Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName);
		private bool bPasswordSet;

		public frmChangePassword()
		{
			InitializeComponent();
			bPasswordSet = ini.IniReadValue("Program", "UsePW").ToUpper() == "TRUE";
			lblCurrentPassword.Visible = bPasswordSet;
			edtCurrentPassword.Visible = bPasswordSet;
			// Without a current password the rows below move up into its place.
			if (!bPasswordSet)
			{
				int nRow = edtNewPassword.Top - edtCurrentPassword.Top;
				foreach (Control control in Controls)
				{
					if (control.Top > edtCurrentPassword.Top + 5)
						control.Top -= nRow;
				}
				Height -= nRow;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (bPasswordSet && edtCurrentPassword.Text != ini.IniReadValue("Program", "PW"))
			{
				MessageBox.Show("The current password is not correct.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (edtNewPassword.Text != edtConfirmPassword.Text)
			{
				MessageBox.Show("The new password and its confirmation do not match.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			ini.IniWriteValue("Program", "UsePW", edtNewPassword.Text.Length > 0 ? "true" : "false");
			ini.IniWriteValue("Program", "PW", edtNewPassword.Text);
			DialogResult = DialogResult.OK;
		}
	}
}
