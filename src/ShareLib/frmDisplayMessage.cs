using System;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Hint and disclaimer popup (Application.ShowForm). Shows Hint\&lt;strHintFile&gt;.RTF beside
	/// the exe. DontShowAgain is true when "Don't show this again" is ticked; dialogOK is true when
	/// the user confirmed.
	/// </summary>
	public partial class frmDisplayMessage : Form
	{
		public string strHintFile = "";
		public bool chkDontShowTemp = true;
		public bool dialogOK = false;
		public bool DontShowAgain = false;

		public frmDisplayMessage()
		{
			InitializeComponent();
		}

		private void frmDisplayMessage_Load(object sender, EventArgs e)
		{
			// Shown without an owner, a dialog centred on its parent is centred on the screen.
			if (Owner == null && StartPosition == FormStartPosition.CenterParent)
				CenterToScreen();
			chkDontShow.Visible = chkDontShowTemp;
			// The disclaimer must be accepted or declined; declining closes the program.
			if (strHintFile == "HintDisclaimer")
			{
				btnOK.Text = "Accept";
				btnDecline.Location = btnOK.Location;
				btnOK.Left -= btnOK.Width + 6;
				btnDecline.Visible = true;
			}
			edtMessage.LoadFile(System.Windows.Forms.Application.StartupPath + ConstantValue.C_HintFilePath + "\\" + strHintFile + ".RTF", RichTextBoxStreamType.RichText);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			dialogOK = true;
			DontShowAgain = chkDontShow.Checked;
			Close();
		}

		private void btnDecline_Click(object sender, EventArgs e)
		{
			dialogOK = false;
			Close();
		}
	}
}
