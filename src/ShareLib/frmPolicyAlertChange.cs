using System;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Reviews the changes to the manual's policies (changeTable rows: New Policy, Change or
	/// Delete). Each row has an Accept box bound to its AcceptChange column, which the caller
	/// reads back. Cancel, or closing the window, refuses every change.
	/// </summary>
	public partial class frmPolicyAlertChange : Form
	{
		public DataTable changeTable;

		public frmPolicyAlertChange()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Words the captions for an update of the policy template instead of a change of the
		/// company profile.
		/// </summary>
		public void SetLabelsForTemplateUpdate()
		{
			this.Text = "Policy Template Update";
			lblInfo.Text = "The policy template has been updated, and the policies below have new text. " +
				"Clear the Accept box of each update you do not want in your policy manual, then click OK.";
			grpOldPolicy.Text = "Policy in your manual";
			grpNewPolicy.Text = "Updated policy";
		}

		private void frmPolicyAlertChange_Load(object sender, EventArgs e)
		{
			bool bSpanish = Language.type == Language.language.Spanish;
			DataView dvChanges = new DataView(changeTable);
			dvChanges.Sort = "SortOrder";
			foreach (DataRowView drv in dvChanges)
			{
				ListViewItem item = new ListViewItem(drv["Action"].ToString());
				string strName = drv[bSpanish ? "ESPolicyName" : "ENPolicyName"].ToString();
				if (strName.Length == 0)
					strName = drv[bSpanish ? "ENPolicyName" : "ESPolicyName"].ToString();
				item.SubItems.Add(strName);
				item.SubItems.Add(drv["OldReason"].ToString());
				item.SubItems.Add(drv["NewReason"].ToString());
				item.Checked = drv["AcceptChange"] != DBNull.Value && Convert.ToBoolean(drv["AcceptChange"]);
				item.Tag = drv.Row;
				lvwChanges.Items.Add(item);
			}
			lvwChanges.ItemChecked += new ItemCheckedEventHandler(this.lvwChanges_ItemChecked);
			if (lvwChanges.Items.Count > 0)
				lvwChanges.Items[0].Selected = true;
		}

		private void lvwChanges_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			((DataRow)e.Item.Tag)["AcceptChange"] = e.Item.Checked;
		}

		private void lvwChanges_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwChanges.SelectedItems.Count == 0)
				return;
			DataRow drChange = (DataRow)lvwChanges.SelectedItems[0].Tag;
			bool bSpanish = Language.type == Language.language.Spanish;
			ShowPolicy(rtbOldPolicy, drChange[bSpanish ? "OldESPolicy" : "OldENPolicy"].ToString());
			ShowPolicy(rtbNewPolicy, drChange[bSpanish ? "NewESPolicy" : "NewENPolicy"].ToString());
		}

		private void ShowPolicy(RichTextBox rtb, string strPolicy)
		{
			if (strPolicy.StartsWith("{\\rtf"))
				rtb.Rtf = strPolicy;
			else
				rtb.Text = strPolicy;
		}

		private void frmPolicyAlertChange_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
				return;
			foreach (ListViewItem item in lvwChanges.Items)
				item.Checked = false;
		}
	}
}
