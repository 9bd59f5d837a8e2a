using System;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Shows the licence state and takes a product key. The key is stored in [Program] ACCESS,
	/// where Util.isRegister reads it; OK only for a full licence. Any other key is refused and
	/// the stored key is put back as it was.
	/// </summary>
	public partial class frmShowProductKey : Form
	{
		public frmShowProductKey()
		{
			InitializeComponent();
			ShowLicence();
		}

		private void ShowLicence()
		{
			if (Util.License.License == Util.KeyCodeType.Error)
			{
				lblStatus.Text = "No valid product key is installed.";
				lblExpires.Text = "";
				lblDaysLeft.Text = "";
				return;
			}
			lblStatus.Text = Util.License.Demo ? "Demo version" : "Licensed version";
			lblExpires.Text = "Expires on " + Util.License.ExpireDate.ToLongDateString();
			int nDays = (Util.License.ExpireDate - DateTime.Today).Days;
			lblDaysLeft.Text = Util.License.Expired ? "The licence has expired." : nDays.ToString() + " days left";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			IniFile ini = new IniFile(Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName);
			string sOldKey = ini.IniReadValue("Program", "ACCESS");
			ini.IniWriteValue("Program", "ACCESS", edtProductKey.Text.Trim());
			Util.KeyCodeType result = Util.isRegister();
			if (result != Util.KeyCodeType.Demo && result != Util.KeyCodeType.Error && !Util.License.Demo && !Util.License.Expired)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			ini.IniWriteValue("Program", "ACCESS", sOldKey);
			Util.isRegister();
			ShowLicence();
			lblMessage.Text = "The product key is not valid.";
			edtProductKey.SelectAll();
			edtProductKey.Focus();
		}
	}
}
