using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Chooses how an insert is formatted in the manual: with the format of the policy it sits in
	/// (bUsePolicyFormat true) or with its own (false). OK stores the choice and lets the caller
	/// go on to format the insert; Cancel keeps the value passed in.
	/// </summary>
	public partial class frmEditInsert : Form
	{
		public bool bUsePolicyFormat = true;

		public frmEditInsert()
		{
			InitializeComponent();
		}

		private void frmEditInsert_Load(object sender, EventArgs e)
		{
			rdoUsePolicyFormat.Checked = bUsePolicyFormat;
			rdoUseInsertFormat.Checked = !bUsePolicyFormat;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			bUsePolicyFormat = rdoUsePolicyFormat.Checked;
		}
	}
}
