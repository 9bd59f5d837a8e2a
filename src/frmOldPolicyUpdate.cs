using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Adds to an older manual the policies that the installed template holds and the manual
	/// lacks. lookForUpdates finds them; the dialog lists them and adds the chosen ones.
	/// </summary>
	public partial class frmOldPolicyUpdate : Form
	{
		public DataSet bookSet;

		private DataSet templateSet;
		// A copy of the manual with the missing template policies merged in. The book policies
		// they would get are worked out there by Application.GetChangeBookPolicy.
		private DataSet scratchSet;

		public frmOldPolicyUpdate()
		{
			InitializeComponent();
		}

		#region public bool lookForUpdates(DataSet pbookSet)
		/// <summary>
		/// True when the template holds policies, applying to this manual's profile, that the
		/// manual lacks; they are then listed in the dialog.
		/// </summary>
		public bool lookForUpdates(DataSet pbookSet)
		{
			templateSet = new SupHandBook.ShareLib.XmlToDataSet().Load();
			if (templateSet.Tables["Policies"] == null)
				return false;

			List<int> bookPolicyIDs = ColumnValues(pbookSet.Tables["Policies"], "PolicyID");
			List<int> missingPolicyIDs = new List<int>();
			scratchSet = pbookSet.Copy();
			foreach (DataRow row in templateSet.Tables["Policies"].Rows)
			{
				if (!bookPolicyIDs.Contains(Convert.ToInt32(row["PolicyID"])))
				{
					missingPolicyIDs.Add(Convert.ToInt32(row["PolicyID"]));
					scratchSet.Tables["Policies"].ImportRow(row);
				}
			}
			if (missingPolicyIDs.Count == 0)
				return false;
			CopyTemplateRows(scratchSet, missingPolicyIDs);

			List<int> usedPolicyIDs = ColumnValues(scratchSet.Tables["bookPolicies"], "PolicyID");
			// A new Application resets the language to English, so the current one is kept.
			SupHandBook.ShareLib.Language.language currentLanguage = SupHandBook.ShareLib.Language.type;
			new SupHandBook.ShareLib.Application().GetChangeBookPolicy(scratchSet, true, new List<int>());
			SupHandBook.ShareLib.Language.type = currentLanguage;

			bool bSpanish = currentLanguage == SupHandBook.ShareLib.Language.language.Spanish;
			Dictionary<int, string> categoryNames = new Dictionary<int, string>();
			foreach (DataRow row in scratchSet.Tables["Categories"].Rows)
				categoryNames[Convert.ToInt32(row["CategoryID"])] = row[bSpanish ? "ESCategoryName" : "ENCategoryName"].ToString();
			DataView dvNew = new DataView(scratchSet.Tables["bookPolicies"]);
			dvNew.Sort = "CategorySort, PolicySort";
			foreach (DataRowView drv in dvNew)
			{
				int nPolicyID = Convert.ToInt32(drv["PolicyID"]);
				if (!missingPolicyIDs.Contains(nPolicyID) || usedPolicyIDs.Contains(nPolicyID))
					continue;
				ListViewItem item = new ListViewItem(PolicyRow(scratchSet, nPolicyID)[bSpanish ? "ESPolicyName" : "ENPolicyName"].ToString());
				string strCategory;
				categoryNames.TryGetValue(Convert.ToInt32(drv["CategoryID"]), out strCategory);
				item.SubItems.Add(strCategory);
				item.Checked = true;
				item.Tag = drv.Row;
				lvwPolicies.Items.Add(item);
			}
			return lvwPolicies.Items.Count > 0;
		}
		#endregion

		private static List<int> ColumnValues(DataTable table, string column)
		{
			List<int> values = new List<int>();
			foreach (DataRow row in table.Rows)
				values.Add(Convert.ToInt32(row[column]));
			return values;
		}

		private static DataRow PolicyRow(DataSet dataSet, int nPolicyID)
		{
			foreach (DataRow row in dataSet.Tables["Policies"].Rows)
			{
				if (Convert.ToInt32(row["PolicyID"]) == nPolicyID)
					return row;
			}
			return null;
		}

		/// <summary>
		/// Copies the template's content rows of the given policies, and the categories of those
		/// policies that the target lacks, into the target, which already holds their Policies rows.
		/// </summary>
		private void CopyTemplateRows(DataSet target, List<int> policyIDs)
		{
			foreach (DataRow row in templateSet.Tables["Sup_Content"].Rows)
			{
				if (policyIDs.Contains(Convert.ToInt32(row["PolicyID"])))
					target.Tables["Sup_Content"].ImportRow(row);
			}
			List<int> categoryIDs = ColumnValues(target.Tables["Categories"], "CategoryID");
			List<int> neededCategoryIDs = new List<int>();
			foreach (int nPolicyID in policyIDs)
				neededCategoryIDs.Add(Convert.ToInt32(PolicyRow(target, nPolicyID)["CategoryID"]));
			foreach (DataRow row in templateSet.Tables["Categories"].Rows)
			{
				int nCategoryID = Convert.ToInt32(row["CategoryID"]);
				if (neededCategoryIDs.Contains(nCategoryID) && !categoryIDs.Contains(nCategoryID))
					target.Tables["Categories"].ImportRow(row);
			}
			target.AcceptChanges();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			List<int> chosenPolicyIDs = new List<int>();
			foreach (ListViewItem item in lvwPolicies.Items)
			{
				if (item.Checked)
					chosenPolicyIDs.Add(Convert.ToInt32(((DataRow)item.Tag)["PolicyID"]));
			}
			if (chosenPolicyIDs.Count == 0)
				return;
			foreach (int nPolicyID in chosenPolicyIDs)
				bookSet.Tables["Policies"].ImportRow(PolicyRow(templateSet, nPolicyID));
			CopyTemplateRows(bookSet, chosenPolicyIDs);
			foreach (ListViewItem item in lvwPolicies.Items)
			{
				if (item.Checked)
					bookSet.Tables["bookPolicies"].ImportRow((DataRow)item.Tag);
			}
			bookSet.AcceptChanges();
			MessageBox.Show("The chosen policies have been added to this Policy Manual.", this.Text);
		}
	}
}
