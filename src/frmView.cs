using System;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Debug viewer (Tools > View Data): every table of bookSet in a grid.
	/// </summary>
	public partial class frmView : Form
	{
		public DataSet bookSet;

		public frmView()
		{
			InitializeComponent();
		}

		private void frmView_Load(object sender, EventArgs e)
		{
			grdData.SetDataBinding(bookSet, "");
		}
	}
}
