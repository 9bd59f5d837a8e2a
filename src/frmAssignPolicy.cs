using System;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Chooses the category of a custom policy. The categories are listed in the current language
	/// with the policy's present category selected; after OK pCategoryID holds the chosen one.
	/// </summary>
	public partial class frmAssignPolicy : Form
	{
		public DataSet pbookSet;
		public int pPolicyID;
		public int pCategoryID;

		public frmAssignPolicy()
		{
			InitializeComponent();
		}

		private void frmAssignPolicy_Load(object sender, EventArgs e)
		{
			string nameColumn = SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish ? "ESCategoryName" : "ENCategoryName";
			DataView dvCategories = new DataView(pbookSet.Tables["Categories"]);
			dvCategories.Sort = "SortOrder, " + nameColumn;
			cboCategory.DisplayMember = nameColumn;
			cboCategory.ValueMember = "CategoryID";
			cboCategory.DataSource = dvCategories;

			foreach (DataRow row in pbookSet.Tables["Policies"].Rows)
			{
				if (Convert.ToInt32(row["PolicyID"]) == pPolicyID)
				{
					lblPolicyName.Text = row[nameColumn.Replace("Category", "Policy")].ToString();
					if (row["CategoryID"] != DBNull.Value)
						cboCategory.SelectedValue = Convert.ToInt32(row["CategoryID"]);
					break;
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (cboCategory.SelectedValue == null)
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			pCategoryID = Convert.ToInt32(cboCategory.SelectedValue);
		}
	}
}
