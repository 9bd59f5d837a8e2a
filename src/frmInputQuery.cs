using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// One-line text prompt. SNewName holds the entered text after OK and stays null after
	/// Cancel.
	/// </summary>
	public partial class frmInputQuery : Form
	{
		public string SNewName = null;

		public frmInputQuery()
		{
			InitializeComponent();
		}

		public void setPrompt(string caption, string prompt, string defaultText)
		{
			this.Text = caption;
			this.lblPrompt.Text = prompt;
			this.edtName.Text = defaultText;
			this.edtName.SelectAll();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.SNewName = this.edtName.Text.Trim();
		}
	}
}
