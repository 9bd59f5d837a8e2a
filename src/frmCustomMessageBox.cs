using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// "Save changes to this policy manual?" answering Yes, No or Cancel as its DialogResult.
	/// </summary>
	public partial class frmCustomMessageBox : Form
	{
		public frmCustomMessageBox()
		{
			InitializeComponent();
			Text = SupHandBook.ShareLib.ConstantValue.MESSAGEBOX_TITLE;
		}
	}
}
