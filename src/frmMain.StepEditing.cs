/*
 * Supports the policy-editing step of the form. Choosing a node in the policy tree loads that
 * policy's stored RTF bytes into TX Text Control editors, and editPolicy writes the edited text
 * back into the current language's column of the book policy, template policy and content rows.
 * Radio buttons and combo boxes write demographic answers into the first row of the book table and
 * raise app.bDemoGraphicsChanged. processAnyUpdates merges a newer template file into bookSet
 * while keeping book policies whose English text the user changed. The parameter tree handlers use
 * the pKeys and SelectedNode members, which are read and then cleared on each selection.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using FontCombo;
using GradienceUpdateCheck;
using SupHandBook.ShareLib;
using TXTextControl;
using TX_Text_Control_Words;

namespace SupHandBook
{
	#region public partial class frmMain : System.Windows.Forms.Form
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region editPolicy
        /// <summary>
        /// Saves the editor text for the selected policy node. The save stops early when the node
        /// is a category, the product is still in demo or expired after the key prompt, or
        /// CheckPublished refuses. Otherwise it marks the book policy as viewed, changes the node's
        /// icon, and writes the editor's RTF into the current language column of bookPolicies, of
        /// the template row in Policies, and of Sup_Content. Each table is accepted right after its
        /// row is edited.
        /// </summary>
        private void editPolicy(bool isButtonClicked)
        {
            DataTable bookPoliciesTable = this.bookSet.Tables["bookPolicies"];
            DataTable mySup_Content = this.bookSet.Tables["Sup_Content"];
            DataTable myPolicies = this.bookSet.Tables["Policies"];

            TreeNode oNode = treeViewEditPolicies.SelectedNode;
            if (oNode != null)
            {
                // Tags are one letter followed by an ID. Nodes tagged "C" have no policy text to
                // save, so they are skipped, and so is the edit when no node is selected.
                if (oNode.Tag.ToString().Substring(0, 1).Equals("C"))
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // In demo or expired mode the product key dialog is shown first. The flag is tested
            // again afterwards because entering a valid key can clear it, and then the save goes
            // on.
            if (this.bInDemoOrExpired)
            {
                this.showProductKey(false, true);

                if (this.bInDemoOrExpired)
                {
                    return;
                }
            }

            // When CheckPublished returns false, nothing is changed, not even the editor mode or
            // the node icon.
            if (this.app.CheckPublished(this.bookSet, this.strSelectedFile) == false)
            {
                return;
            }

            // The editor is left in ReadAndSelect mode after this call, whether or not the save
            // below succeeds.
            this.policyEditDisplay.EditMode = TXTextControl.EditMode.ReadAndSelect;

            this.app.ShowForm("ShowHintEditPolicy", "Making changes to Policies", "HintEditPolicy", 150);

            // Execute runs only for the toolbar button path; other callers pass false and skip it.
            if (isButtonClicked)
            {
                this.policyEditDisplay.Execute();
            }

            #region save/apply changes
            TreeNode selNode = treeViewEditPolicies.SelectedNode;
            // The tag's leading letter is dropped, so a tag such as "P12" gives "12". That ID is
            // joined straight into the Select filter "bookPolicyID=12", so the rest of the tag
            // must be numeric.
            string nodeStr = selNode.Tag.ToString().Substring(1, selNode.Tag.ToString().Length - 1);
            DataRow[] drs = bookPoliciesTable.Select("bookPolicyID=" + nodeStr);

            if (drs != null)
            {
                if (drs.Length == 1)
                {
                    DataRow dr0 = drs[0];
                    // Viewed is changed only when it is stored as false. A null Viewed is left
                    // null, and a row that is already true is not touched.
                    if (dr0["Viewed"] != DBNull.Value)
                    {
                        if (!Convert.ToBoolean(dr0["Viewed"]))
                        {
                            dr0.BeginEdit();
                            dr0["Viewed"] = true;
                            dr0.EndEdit();
                            // AcceptChanges commits the edit at once, so the row is not reported
                            // as modified afterwards.
                            bookPoliciesTable.AcceptChanges();
                        }
                    }
                }
            }

            selNode = treeViewEditPolicies.SelectedNode;
            // Root nodes get image index 2 and child nodes get image index 1, whatever icon they
            // showed before.
            if (selNode.Parent == null)
            {
                selNode.SelectedImageIndex = 2;
                selNode.ImageIndex = 2;
            }
            else
            {
                selNode.SelectedImageIndex = 1;
                selNode.ImageIndex = 1;
            }
            #endregion

            // policyRow is set only when exactly one bookPolicies row matches. The next two
            // lookups read its PolicyID and contentID.
            DataRow policyRow = null;

            // If any lookup below fails, the rest of the save is skipped and the user is told.
            // Tables updated before the failure keep their new text.
            try
            {
                // save into the book's own policy row
                drs = bookPoliciesTable.Select("bookPolicyID=" + nodeStr);
                if (drs != null)
                {
                    if (drs.Length == 1)
                    {
                        policyRow = drs[0];
                        policyRow.BeginEdit();

                        string policyRtf;
                        policyEditDisplay.Save(out policyRtf, StringStreamType.RichTextFormat);

                        // Only the column for the active language is written, and the other
                        // language's text is kept. If Language.type is neither English nor
                        // Spanish, no column is written, but the row is still accepted.
                        if (Language.type == Language.language.English)
                        {
                            policyRow["ENPolicy"] = Util.EncodingtoByte(policyRtf);
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            policyRow["ESPolicy"] = Util.EncodingtoByte(policyRtf);
                        }

                        policyRow.EndEdit();
                        bookPoliciesTable.AcceptChanges();
                    }
                }

                // save back to actual policy
                drs = myPolicies.Select("PolicyID=" + policyRow["PolicyID"]);
                if (drs != null)
                {
                    if (drs.Length == 1)
                    {
                        DataRow myPolicyRow = drs[0];
                        // Only rows flagged as templates get the edited text; other Policies rows
                        // are left as they were. A null Template value cannot be converted to
                        // bool, so the resulting exception ends the save in the catch below.
                        bool isTemplate = Convert.ToBoolean(myPolicyRow["Template"]);
                        if (isTemplate == true)
                        {
                            myPolicyRow.BeginEdit();
                            string policyRtf;
                            policyEditDisplay.Save(out policyRtf, StringStreamType.RichTextFormat);

                            if (Language.type == Language.language.English)
                            {
                                myPolicyRow["ENPolicy"] = Util.EncodingtoByte(policyRtf);
                            }
                            if (Language.type == Language.language.Spanish)
                            {
                                myPolicyRow["ESPolicy"] = Util.EncodingtoByte(policyRtf);
                            }

                            myPolicyRow.EndEdit();
                            myPolicies.AcceptChanges();
                        }
                    }
                }

                // save back to sup content in case the user has changed followed confirm.
                drs = mySup_Content.Select("Sup_ContentID=" + policyRow["contentID"]);
                if (drs != null)
                {
                    if (drs.Length == 1)
                    {
                        DataRow mySup_ContentRow = drs[0];
                        mySup_ContentRow.BeginEdit();

                        string policyRtf;
                        // Save is called again for each table, so each column gets its own RTF
                        // string built from the same editor content.
                        policyEditDisplay.Save(out policyRtf, StringStreamType.RichTextFormat);

                        if (Language.type == Language.language.English)
                        {
                            mySup_ContentRow["ENPolicy"] = Util.EncodingtoByte(policyRtf);
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            mySup_ContentRow["ESPolicy"] = Util.EncodingtoByte(policyRtf);
                        }

                        mySup_ContentRow.EndEdit();
                        mySup_Content.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not save the policy. Original error: " + ex.Message, ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		#endregion
        private void btnEditPolicyStep3_Click(object sender, System.EventArgs e)
        {
            // Passing true makes editPolicy call Execute on the editor before saving.
            editPolicy(true);
        }
		#region private void edtBookName_Leave(object sender, System.EventArgs e)
		private void edtBookName_Leave(object sender, System.EventArgs e)
		{
			// Color.Empty puts the box back to its default background when focus leaves it.
			edtBookName.BackColor = Color.Empty;
		}
		#endregion

		#region private void edtCompanyName_Leave(object sender, System.EventArgs e)
		private void edtCompanyName_Leave(object sender, System.EventArgs e)
		{
			edtCompanyName.BackColor = Color.Empty;
		}
		#endregion

		#region private void comboEmpCountID_SelectionChangeCommitted(object sender, System.EventArgs e)
		/// <summary>
		/// Writes the chosen employee-count ID into the first book row, but only when the stored
		/// value is null or different. For example, a stored 3 with 3 selected writes nothing.
		/// bDemoGraphicsChanged is still set whenever a book row exists, even when nothing was
		/// written. A null SelectedValue converts to 0.
		/// </summary>
		private void comboEmpCountID_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (bookTable.Rows.Count > 0)
			{
				DataRow bookRow = bookTable.Rows[0];
				if (bookRow["EmpCountID"] == DBNull.Value || Convert.ToInt32(bookRow["EmpCountID"]) != Convert.ToInt32(comboEmpCountID.SelectedValue))
				{
					bookRow.BeginEdit();
					bookRow["EmpCountID"] = Convert.ToInt32(comboEmpCountID.SelectedValue);
					bookRow.EndEdit();
					bookTable.AcceptChanges();
				}
                this.app.bDemoGraphicsChanged = true;
			}
		}
		#endregion

		#region private void comboStateID_SelectionChangeCommitted(object sender, System.EventArgs e)
		/// <summary>
		/// Follows the same compare, write and flag steps as the employee-count combo, using
		/// StateID.
		/// </summary>
		private void comboStateID_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (bookTable.Rows.Count > 0)
			{
				DataRow bookRow = bookTable.Rows[0];
				if (bookRow["StateID"] == DBNull.Value || Convert.ToInt32(bookRow["StateID"]) != Convert.ToInt32(comboStateID.SelectedValue))
				{
					bookRow.BeginEdit();
					bookRow["StateID"] = Convert.ToInt32(comboStateID.SelectedValue);
					bookRow.EndEdit();
					bookTable.AcceptChanges();
				}
                this.app.bDemoGraphicsChanged = true;
			}
		}
		#endregion

		#region private void comboIndustry_SelectionChangeCommitted(object sender, System.EventArgs e)
		/// <summary>
		/// Follows the same compare, write and flag steps as the employee-count combo, using
		/// IndustryID.
		/// </summary>
		private void comboIndustry_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (bookTable.Rows.Count > 0)
			{
				DataRow bookRow = bookTable.Rows[0];
				if (bookRow["IndustryID"] == DBNull.Value || Convert.ToInt32(bookRow["IndustryID"]) != Convert.ToInt32(comboIndustry.SelectedValue))
				{
					bookRow.BeginEdit();
					bookRow["IndustryID"] = Convert.ToInt32(comboIndustry.SelectedValue);
					bookRow.EndEdit();
					bookTable.AcceptChanges();
				}
                this.app.bDemoGraphicsChanged = true;
			}
		}
		#endregion

		#region private void rgCompanyYes_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// ManualLabor and UnionLabor are always written as opposites: checked sets manual true and
		/// union false, and unchecked sets the reverse. Only ManualLabor is compared before
		/// writing, so a row where both flags agree is fixed only when ManualLabor also differs
		/// from the target.
		/// </summary>
		private void rgCompanyYes_CheckedChanged(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (this.rgCompanyYes.Checked)
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					// When the selection moves between the Yes and No buttons, both handlers fire
					// and aim for the same state. The first one writes it, and the second finds
					// ManualLabor already matching.
					if (bookRow["ManualLabor"] == DBNull.Value || Convert.ToBoolean(bookRow["ManualLabor"]) == false)
					{
						bookRow.BeginEdit();
						bookRow["ManualLabor"] = true;
						bookRow["UnionLabor"] = false;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
			else
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["ManualLabor"] == DBNull.Value || Convert.ToBoolean(bookRow["ManualLabor"]) == true)
					{
						bookRow.BeginEdit();
						bookRow["ManualLabor"] = false;
						bookRow["UnionLabor"] = true;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
		}
		#endregion

		#region private void rgCompanyNo_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Mirrors rgCompanyYes_CheckedChanged. Checked means no manual labor and union labor;
		/// unchecked means the reverse.
		/// </summary>
		private void rgCompanyNo_CheckedChanged(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (this.rgCompanyNo.Checked)
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["ManualLabor"] == DBNull.Value || Convert.ToBoolean(bookRow["ManualLabor"]) == true)
					{
						bookRow.BeginEdit();
						bookRow["ManualLabor"] = false;
						bookRow["UnionLabor"] = true;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
			else
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["ManualLabor"] == DBNull.Value || Convert.ToBoolean(bookRow["ManualLabor"]) == false)
					{
						bookRow.BeginEdit();
						bookRow["ManualLabor"] = true;
						bookRow["UnionLabor"] = false;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
		}
		#endregion

		#region private bool ArraysIdentical(byte[] a1, byte[] a2)
		/// <summary>
		/// Compares two RTF byte arrays by their plain text only. Each is loaded into the hidden
		/// textControlTemp2 and its Text is read, so differences in formatting alone count as
		/// identical. Diff.DiffText returning no items means the texts match. Any content that was
		/// in textControlTemp2 is replaced.
		/// </summary>
		private bool ArraysIdentical(byte[] a1, byte[] a2)
		{
            textControlTemp2.Load(Util.EncodingtoString(a1), StringStreamType.RichTextFormat);
            string file1Text = textControlTemp2.Text;

            textControlTemp2.Load(Util.EncodingtoString(a2), StringStreamType.RichTextFormat);
            string file2Text = textControlTemp2.Text;

            Diff.Item[] differences = Diff.DiffText(file1Text, file2Text, true, false, false);
            return differences.Length == 0;
		}
		#endregion

		#region private void CopyUpdatesToTable(DataTable source, DataTable dest, string keycolumn, bool emptyDest)
		/// <summary>
		/// Inserts or updates dest rows keyed by keycolumn. For each source row, the first dest row
		/// with the same key gets every column that both tables share; if there is none, a new row
		/// is added with those columns. Columns found only in dest keep their old values on update
		/// and their defaults on insert. With emptyDest, dest is cleared and accepted first, so
		/// every source row is added. Changes are accepted after each row.
		/// </summary>
		private void CopyUpdatesToTable(DataTable source, DataTable dest, string keycolumn, bool emptyDest)
		{
			if (emptyDest == true)
			{
				dest.Clear();
				dest.AcceptChanges();
			}

			DataRow[] drs = null;
			foreach (DataRow row in source.Rows)
			{
				// The key is joined into the filter without quotes, for example "PolicyID=7", so
				// this works for numeric keys only. When several dest rows match, only the first
				// one is updated.
				drs = dest.Select(keycolumn + "=" + row[keycolumn].ToString());
				if (drs != null && drs.Length > 0)
				{
					DataRow destRow = drs[0];

					destRow.BeginEdit();
					for (int i = 0; i < source.Columns.Count; i++)
					{
						string colname = source.Columns[i].ColumnName;
						if (dest.Columns.Contains(colname))
						{
							destRow[colname] = row[colname];
						}
					}
					destRow.EndEdit();
					dest.AcceptChanges();
				}
				else
				{
					DataRow destRow = dest.NewRow();
					for (int i = 0; i < source.Columns.Count; i++)
					{
						string colname = source.Columns[i].ColumnName;
						if (dest.Columns.Contains(colname))
						{
							destRow[colname] = row[colname];
						}
					}

					dest.Rows.Add(destRow);
					dest.AcceptChanges();
				}
			}
		}
		#endregion

		#region private void updateAllbooks( DataSet updateTempleteDS, DataSet targetDS )
		/// <summary>
		/// Merges a template DataSet into a book DataSet, and only when the template's UpdateTime
		/// createTime is later than the book's. Equal or earlier times return without changes. Both
		/// UpdateTime tables must have a first row; processAnyUpdates calls
		/// app.EnsureUpdateTimeExists on the book set before calling this.
		/// </summary>
		private void updateAllbooks( DataSet updateTempleteDS, DataSet targetDS )
		{
			DataTable updateTable = updateTempleteDS.Tables["UpdateTime"];
			DataTable targetTable = targetDS.Tables["UpdateTime"];
			DateTime updateTime = Convert.ToDateTime(updateTable.Rows[0]["createTime"]);
			DateTime targetTime = Convert.ToDateTime(targetTable.Rows[0]["createTime"]);
			if (updateTime <= targetTime)
				return;

			DataTable up_Policies = updateTempleteDS.Tables["Policies"];
			DataTable up_Sup_Content = updateTempleteDS.Tables["Sup_Content"];
			DataTable up_Categories = updateTempleteDS.Tables["Categories"];

			DataTable t_Policies = targetDS.Tables["Policies"];
			DataTable t_Sup_Content = targetDS.Tables["Sup_Content"];
			DataTable t_bookPolicies = targetDS.Tables["bookPolicies"];
			DataTable t_Categories = targetDS.Tables["Categories"];

			// update the policies
			DataRow[] contentRows = null;
			// These are the IDs of book policies whose English text differs from their content row
			// before the merge. They keep the user's text and are passed to
			// app.GetUpdatedBookPolicy later.
			List<int> IDsNotNeedUpdate = new List<int>();
			foreach(DataRow bookPolicyRow in t_bookPolicies.Rows)
			{
				contentRows = t_Sup_Content.Select("Sup_ContentID=" + bookPolicyRow["ContentID"].ToString());
				if (contentRows != null && contentRows.Length > 0)
				{
					DataRow contentRow = contentRows[0];
					// Only the English text is compared. A book policy without one has none of the
					// user's to keep, so it takes the template's; a policy edited only in Spanish is
					// still overwritten below.
					if(bookPolicyRow["ENPolicy"] != DBNull.Value && (contentRow["ENPolicy"] == DBNull.Value || ArraysIdentical((byte[])bookPolicyRow["ENPolicy"], (byte[])contentRow["ENPolicy"]) == false))
					{
						IDsNotNeedUpdate.Add(Convert.ToInt32(bookPolicyRow["BookPolicyID"]));
					}
				}
			}

			// The comparison loop above has to run before this step, because Sup_Content is then
			// replaced outright. Policies rows are updated or added, and rows missing from the
			// template stay. Sup_Content is emptied first, so any content row missing from the
			// template is dropped.
			CopyUpdatesToTable(up_Policies, t_Policies, "PolicyID", false);
			CopyUpdatesToTable(up_Sup_Content, t_Sup_Content, "Sup_ContentID", true);

			// Book policies that are not on the keep list take ENPolicy, ESPolicy and Notes from
			// the new content row. A null value in the content row leaves the book's value
			// unchanged. These edits are not accepted here. A book policy whose content row no
			// longer exists keeps its text.
			foreach (DataRow row in t_bookPolicies.Rows)
			{
				if (IDsNotNeedUpdate.Contains(Convert.ToInt32(row["BookPolicyID"])) == false)
				{
					contentRows = t_Sup_Content.Select("Sup_ContentID=" + row["ContentID"].ToString());
					if (contentRows != null && contentRows.Length > 0)
					{
						DataRow contentRow = contentRows[0];

						row.BeginEdit();
						if (contentRow["ENPolicy"] != null && contentRow["ENPolicy"] != System.DBNull.Value)
							row["ENPolicy"] = (byte[])contentRow["ENPolicy"];
						if (contentRow["ESPolicy"] != null && contentRow["ESPolicy"] != System.DBNull.Value)
							row["ESPolicy"] = (byte[])contentRow["ESPolicy"];
						if (contentRow["Notes"] != null && contentRow["Notes"] != System.DBNull.Value)
							row["Notes"] = (byte[])contentRow["Notes"];
						row.EndEdit();
					}
				}
			}

			// Categories are merged without clearing. Copying the template's createTime last means
			// a second call with the same template returns at the time check.
			CopyUpdatesToTable(up_Categories, t_Categories, "CategoryID", false);
			app.GetUpdatedBookPolicy(targetDS, IDsNotNeedUpdate);
			targetTable.Rows[0]["createTime"] = updateTable.Rows[0]["createTime"];
		}
		#endregion
		#region private void processAnyUpdates(string fileName)
		/// <summary>
		/// Looks for fileName in the Templates folder under the common application data folder.
		/// When the file is missing, nothing happens. Otherwise the file is read as XML into a new
		/// DataSet and merged into bookSet by updateAllbooks. XML that cannot be read throws out of
		/// this method.
		/// </summary>
		private void processAnyUpdates(string fileName)
		{
			string myTempletePath = Util.GetSpecialFolderPath(this.Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\";
			if (File.Exists(myTempletePath + fileName) == false)
				return;

			DataSet templateSet = new DataSet();
			templateSet.ReadXml(myTempletePath + fileName);

			app.EnsureUpdateTimeExists(this.bookSet);
			updateAllbooks(templateSet, this.bookSet);
		}
		#endregion

		#region private void rgGovernmentNo_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Unchecked sets Government to true, so this handler and rgGovernmentYes_CheckedChanged
		/// agree on the same value when the selection switches. A write happens only when the
		/// stored value is null or differs, but bDemoGraphicsChanged is set whenever a book row
		/// exists.
		/// </summary>
		private void rgGovernmentNo_CheckedChanged(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];

			if (this.rgGovernmentNo.Checked)
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["Government"] == DBNull.Value || Convert.ToBoolean(bookRow["Government"]) == true)
					{
						bookRow.BeginEdit();
						bookRow["Government"] = false;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
			else
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["Government"] == DBNull.Value || Convert.ToBoolean(bookRow["Government"]) == false)
					{
						bookRow.BeginEdit();
						bookRow["Government"] = true;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
		}
		#endregion

		#region	private void rgGovernmentYes_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Mirrors rgGovernmentNo_CheckedChanged, with checked meaning Government is true.
		/// </summary>
		private void rgGovernmentYes_CheckedChanged(object sender, System.EventArgs e)
		{
			DataTable bookTable = this.bookSet.Tables["book"];
			if (this.rgGovernmentYes.Checked)
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["Government"] == DBNull.Value || Convert.ToBoolean(bookRow["Government"]) == false)
					{
						bookRow.BeginEdit();
						bookRow["Government"] = true;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}
                    this.app.bDemoGraphicsChanged = true;
				}
			}
			else
			{
				if (bookTable.Rows.Count > 0)
				{
					DataRow bookRow = bookTable.Rows[0];
					if (bookRow["Government"] == DBNull.Value || Convert.ToBoolean(bookRow["Government"]) == true)
					{
						bookRow.BeginEdit();
						bookRow["Government"] = false;
						bookRow.EndEdit();
						bookTable.AcceptChanges();
					}

                    this.app.bDemoGraphicsChanged = true;
				}
			}
		}
		#endregion

		#region private void chkShowEditOnlySelected_CheckedChanged(object sender, System.EventArgs e)
		private void chkShowEditOnlySelected_CheckedChanged(object sender, System.EventArgs e)
		{
			// The checkbox state is stored in app.checkFlag before the tree is refilled. The
			// current selection is passed to fillTreeViewStep3 together with that flag.
			this.app.checkFlag = chkShowEditOnlySelected.Checked;
            this.app.fillTreeViewStep3(this.treeViewEditPolicies, this.app.checkFlag, this.bookSet, this.treeViewEditPolicies.SelectedNode);
		}
		#endregion

        private void CreateNewCategories_Click(object sender, EventArgs e)
        {

        }

		#region private void collapseList_Click(object sender, System.EventArgs e)
		private void collapseList_Click(object sender, System.EventArgs e)
		{
			this.treeViewEditPolicies.CollapseAll();
		}
		#endregion

		#region private void expandList_Click(object sender, System.EventArgs e)
		private void expandList_Click(object sender, System.EventArgs e)
		{
			this.treeViewEditPolicies.ExpandAll();
		}
		#endregion

		#region private void treeViewEditPolicies_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		/// <summary>
		/// Shows the selected policy. Category nodes clear all three editors and stop there. For
		/// other nodes, the ID after the tag's first letter selects a bookPolicies row. Its policy
		/// text, employee policy text and notes are loaded as RTF for the active language, and an
		/// empty stored string clears the editor. When no row matches, the editors keep their
		/// previous content, but the current ID and the caption are still updated.
		/// </summary>
		private void treeViewEditPolicies_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string displayText = null;

			TreeNode selNode = treeViewEditPolicies.SelectedNode;
			if (selNode != null)
			{
				if (selNode.Tag.ToString().Substring(0, 1).Equals("C"))
				{
					this.policyEditDisplay.Text = "";
					this.empPolicyDisplay.Text = "";
					this.CommentDisplay.Text = "";
					return;
				}
			}

			string nodeStr = selNode.Tag.ToString().Substring(1, selNode.Tag.ToString().Length - 1);
			DataTable bookPolicyTable = this.bookSet.Tables["bookPolicies"];
			DataRow[] drs = bookPolicyTable.Select("bookPolicyID=" + nodeStr);
			if (drs.Length > 0)
			{
				DataRow dr0 = drs[0];
				// When the language is English but ENPolicy is null, the else-if branch fails on
				// its language test and the final else clears the editor. The Spanish column is
				// never shown as a fallback.
				if ((DBNull.Value != dr0["ENPolicy"]) && (Language.type == Language.language.English))
				{
                    displayText = Util.EncodingtoString((byte[])dr0["ENPolicy"]);

                    if (displayText == "")
                    {
                        policyEditDisplay.Text = "";
                    }
                    else
                    {
                        policyEditDisplay.Load(displayText, StringStreamType.RichTextFormat);
                    }
                }
				else if ((DBNull.Value != dr0["ESPolicy"]) && (Language.type == Language.language.Spanish))
                {
                    displayText = Util.EncodingtoString((byte[])dr0["ESPolicy"]);
                    if (displayText == "")
                    {
                        policyEditDisplay.Text = "";
                    }
                    else
                    {
                        policyEditDisplay.Load(displayText, StringStreamType.RichTextFormat);
                    }
                }
				else
				{
					policyEditDisplay.Text = "";
				}
				if ((DBNull.Value != dr0["ENEMPPolicy"]) && (Language.type == Language.language.English))
                {
                    displayText = Util.EncodingtoString((byte[])dr0["ENEMPPolicy"]);
                    if (displayText == "")
                    {
                        empPolicyDisplay.Text = "";
                    }
                    else
                    {
                        empPolicyDisplay.Load(displayText, StringStreamType.RichTextFormat);
                    }
                }
				else if ((DBNull.Value != dr0["ESEMPPolicy"]) && (Language.type == Language.language.Spanish))
                {
                    displayText = Util.EncodingtoString((byte[])dr0["ESEMPPolicy"]);
                    if (displayText == "")
                    {
                        empPolicyDisplay.Text = "";
                    }
                    else
                    {
                        empPolicyDisplay.Load(displayText, StringStreamType.RichTextFormat);
                    }
                }
				else
				{
					empPolicyDisplay.Text = "";
				}

				// Notes are loaded only when the byte array is not empty. A null or empty array
				// clears the comment editor and sets its Font to null.
				if ((DBNull.Value != dr0["Notes"]) && (((byte[])dr0["Notes"]).Length > 0))
				{
					CommentDisplay.Load(Util.EncodingtoString((byte[])dr0["Notes"]), StringStreamType.RichTextFormat);
				}
				else
				{
					CommentDisplay.Text = "";
                    CommentDisplay.Font = null;
				}
			}

			// The selected policy ID is stored on app so that other parts of the program can read
			// it.
			this.app.nCurrentBookPolicyID = Convert.ToInt32( nodeStr );

            this.lblPolicyNameDisplay.Text = selNode.Text;
            // The panel is made 10 pixels wider than the caption label so that the policy name
            // fits.
            this.panelName.Width = this.lblPolicyNameDisplay.Width + 10; 
		}
		#endregion

		#region private void treeViewEditPolicies_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		private void treeViewEditPolicies_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
		}
		#endregion

		#region private void treeViewEditPolicies_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		private void treeViewEditPolicies_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Set the drag node and initiate the DragDrop
			DoDragDrop(e.Item, DragDropEffects.Move);
		}
		#endregion

        /// <summary>
        /// Handles selection in the parameter tree. The handler unhooks itself while it moves the
        /// selection, so those changes do not call it again. When pKeys is Up, it steps back from
        /// the form's SelectedNode member (not the tree's) to the previous node. It then loads the
        /// parameter, clears pKeys and SelectedNode, and shows the parent node's text as the
        /// caption.
        /// </summary>
        private void TreeViewParameters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeViewParameters.AfterSelect -= TreeViewParameters_AfterSelect;
            if (pKeys == Keys.Up)
            {
                // Names begin with a two-letter level prefix: "CC" nodes hold "PL" nodes, which
                // hold value nodes. On a "CC" node, Up moves only to the previous sibling, and the
                // first one stays selected.
                if (SelectedNode.Name.Substring(0, 2) == "CC")
                {
                    if (SelectedNode.PrevNode != null)
                    {
                        TreeViewParameters.SelectedNode = SelectedNode.PrevNode;
                    }
                }
                else if (SelectedNode.Name.Substring(0, 2) == "PL")
                {
                    // On the first "PL" under a "CC" node, Up goes to the previous "CC" node.
                    // TreeViewParametersAfterSelect then picks that node's last "PL" and its last
                    // value, because pKeys is still Up. With no previous "CC" node, the parent
                    // itself is selected.
                    if (SelectedNode.PrevNode == null)
                    {
                        if (SelectedNode.Parent.PrevNode == null)
                        {
                            TreeViewParameters.SelectedNode = SelectedNode.Parent;
                        }
                        else
                        {
                            TreeViewParameters.SelectedNode = SelectedNode.Parent.PrevNode;
                        }
                    }
                    else
                    {
                        TreeViewParameters.SelectedNode = SelectedNode.PrevNode;
                    }
                }
                else
                {
                    // A value node with no previous sibling climbs one or two levels. It goes to
                    // the previous "PL", or failing that to the previous "CC", or to the top "CC"
                    // node when both levels are first.
                    if (SelectedNode.PrevNode == null)
                    {
                        if (SelectedNode.Parent.PrevNode == null)
                        {
                            if (SelectedNode.Parent.Parent.PrevNode == null)
                            {
                                TreeViewParameters.SelectedNode = SelectedNode.Parent.Parent;
                            }
                            else
                            {
                                TreeViewParameters.SelectedNode = SelectedNode.Parent.Parent.PrevNode;
                            }
                        }
                        else
                        {
                            TreeViewParameters.SelectedNode = SelectedNode.Parent.PrevNode;
                        }
                    }
                    else
                    {
                        TreeViewParameters.SelectedNode = SelectedNode.PrevNode;
                    }
                }
            }
            // The handler is hooked back before the load, so selections made by the user later are
            // handled again.
            TreeViewParameters.AfterSelect += TreeViewParameters_AfterSelect;

            TreeViewParametersAfterSelect();
            pKeys = Keys.None;
            SelectedNode = null;

            lblPolicyCaption.Text = TreeViewParameters.SelectedNode.Parent.Text;
            this.pnlPolicy.Width = this.lblPolicyCaption.Width + 10;
        }

        /// <summary>
        /// Finds the policy node and the value node for the current selection, then fills the
        /// policy, value and notes editors. A "CC" node uses its last or first "PL" and that node's
        /// last or first value, depending on whether pKeys is Up; a "PL" node uses its own last or
        /// first value; a value node uses itself and its parent. Afterwards the tree colors are
        /// updated or the tree is rebuilt, and the changed flag is handled.
        /// </summary>
        private void TreeViewParametersAfterSelect()
        {
            int ParameterID = 0;
            string Parameter = "";
            bool ShowAllParametersFlag = false;
            TreeNode ParentNode = null;
            TreeNode CurrentNode = null;

            if (TreeViewParameters.SelectedNode.Name.Substring(0, 2) == "CC")
            {
                if (pKeys == Keys.Up)
                {
                    ParentNode = TreeViewParameters.SelectedNode.LastNode;
                    CurrentNode = ParentNode.LastNode;
                }
                else
                {
                    ParentNode = TreeViewParameters.SelectedNode.FirstNode;
                    CurrentNode = ParentNode.FirstNode;
                }
            }
            else if (TreeViewParameters.SelectedNode.Name.Substring(0, 2) == "PL")
            {
                if (pKeys == Keys.Up)
                {
                    ParentNode = TreeViewParameters.SelectedNode;
                    CurrentNode = ParentNode.LastNode;
                }
                else
                {
                    ParentNode = TreeViewParameters.SelectedNode;
                    CurrentNode = ParentNode.FirstNode;
                }
            }
            else
            {
                ParentNode = TreeViewParameters.SelectedNode.Parent;
                CurrentNode = TreeViewParameters.SelectedNode;
            }

            // The ID is the node name without its two-letter prefix; for example, "PL15" gives
            // "BookPolicyID = 15". The first matching row is used with no count check.
            DataRow[] Rows = bookSet.Tables["BookPolicies"].Select("BookPolicyID = " + ParentNode.Name.Substring(2));
            if (Language.type == Language.language.English)
            {
                if (((byte[])Rows[0]["ENPolicy"]).Length > 0)
                {
                    txPolicyControlParameterPolicy.Load(Util.EncodingtoString((byte[])Rows[0]["ENPolicy"]), StringStreamType.RichTextFormat);
                }
                else
                {
                    txPolicyControlParameterPolicy.Text = "";
                }
            }
            else
            {
                if (((byte[])Rows[0]["ESPolicy"]).Length > 0)
                {
                    txPolicyControlParameterPolicy.Load(Util.EncodingtoString((byte[])Rows[0]["ESPolicy"]), StringStreamType.RichTextFormat);
                }
                else
                {
                    txPolicyControlParameterPolicy.Text = "";
                }
            }

            DataRow[] DrParamValue = bookSet.Tables["ParamValue"].Select("ParamValueID = " + CurrentNode.Name.Substring(2));
            if (DrParamValue.Length > 0)
            {
                Parameter = DrParamValue[0]["ParamName"].ToString();
            }
            // Names shorter than 99 characters lose their first 5 and last 5 characters; longer
            // names lose only the first 5. For example, a 20-character name keeps the characters
            // at positions 5 to 14.
            if (Parameter.Length < 99)
            {
                Parameter = Parameter.Substring(5, Parameter.Length - 10);
            }
            else
            {
                Parameter = Parameter.Substring(5, Parameter.Length - 5);
            }

            byte[] bytes = null;
            // The value editor first gets the temp control's content in internal format, so it
            // starts from that content instead of keeping the previous parameter's text.
            txPolicyControlParameterValueTemp.Save(out bytes, BinaryStreamType.InternalUnicodeFormat);
            txPolicyControlParameterValue.Load(bytes, BinaryStreamType.InternalUnicodeFormat);
            if (Language.type == Language.language.English)
            {
                if (DrParamValue[0]["ENParamValue"] != DBNull.Value && ((byte[])DrParamValue[0]["ENParamValue"]).Length > 0)
                {
                    txPolicyControlParameterValue.Load(Util.EncodingtoString((byte[])DrParamValue[0]["ENParamValue"]), StringStreamType.RichTextFormat);
                    // A stored value whose text is blank falls back to the trimmed parameter name.
                    // In every branch the whole text is then selected and focused, so typing
                    // replaces it.
                    if (txPolicyControlParameterValue.Text.Trim().Length == 0)
                    {
                        txPolicyControlParameterValue.Text = Parameter;
                    }
                    txPolicyControlParameterValue.SelectAll();
                    txPolicyControlParameterValue.Focus();
                    txPolicyControlParameterValue.Select();
                }
                else
                {
                    txPolicyControlParameterValue.Text = Parameter;
                    txPolicyControlParameterValue.SelectAll();
                    txPolicyControlParameterValue.Focus();
                    txPolicyControlParameterValue.Select();
                }
            }
            else
            {
                if (DrParamValue[0]["ESParamValue"] != DBNull.Value && ((byte[])DrParamValue[0]["ESParamValue"]).Length > 0)
                {
                    txPolicyControlParameterValue.Load(Util.EncodingtoString((byte[])DrParamValue[0]["ESParamValue"]), StringStreamType.RichTextFormat);
                    if (txPolicyControlParameterValue.Text.Trim().Length == 0)
                    {
                        txPolicyControlParameterValue.Text = Parameter;
                    }
                    txPolicyControlParameterValue.SelectAll();
                    txPolicyControlParameterValue.Focus();
                    txPolicyControlParameterValue.Select();
                }
                else
                {
                    txPolicyControlParameterValue.Text = Parameter;
                    txPolicyControlParameterValue.SelectAll();
                    txPolicyControlParameterValue.Focus();
                    txPolicyControlParameterValue.Select();
                }
            }


            // Notes come from the policy row, not from the parameter row.
            if (Rows[0]["Notes"] != DBNull.Value && ((byte[])Rows[0]["Notes"]).Length > 0)
            {
                txPolicyControlParameterNotes.Load(Util.EncodingtoString((byte[])Rows[0]["Notes"]), StringStreamType.RichTextFormat);
                txPolicyControlParameterNotes.SelectAll();
            }
            else
            {
                txPolicyControlParameterNotes.Text = "";
            }

            // DrParamValue[0] is used without a length check; a node whose parameter row is
            // missing has already failed above, where the empty name is cut.
            UpdatePolicyParameterColors((int)DrParamValue[0]["ParamValueID"], DrParamValue[0]["ParamName"].ToString(), (bool)DrParamValue[0]["ValidValue"]);
            
            // With show-all on, every node is recolored by its valid state and incomplete parents
            // are marked. ShowAllParametersFlag is passed by reference, so that scan can clear it.
            // Otherwise the tree is rebuilt and the same value node is looked up again by its ID.
            if (chkShowAllParameters.Checked == true)
            {
                ScanNodesColorByValidValue(TreeViewParameters.Nodes);

                ShowAllParametersFlag = true;
                ScanNodesMarkIncompleteParents(TreeViewParameters.Nodes, ref ShowAllParametersFlag);
            }
            else
            {
                ParameterID = Convert.ToInt32(CurrentNode.Name.Substring(2));
                // The handler is unhooked while FillParameterTree rebuilds the tree, so selection
                // changes during the rebuild do not start this method again. The finally block
                // hooks it back even when the rebuild throws.
                TreeViewParameters.AfterSelect -= TreeViewParameters_AfterSelect;        
                try
                {
                    this.app.FillParameterTree(this.bookSet, TreeViewParameters, chkShowAllParameters, pnlParamTree, pnlEditParameters, splitterStep3, ParametersDoneMessage);
                    CurrentNode = null;
                    CurrentNode = ScanNodesFindValueNode(TreeViewParameters.Nodes, ParameterID);

                    // When the earlier value no longer appears in the rebuilt tree, the first
                    // value of the first "PL" under the first root is used. This stays null when
                    // the tree is empty.
                    if (CurrentNode == null)
                    {
                        ParentNode = null;
                        if (TreeViewParameters.Nodes.Count > 0)
                        {
                            ParentNode = TreeViewParameters.Nodes[0].FirstNode;
                        }
                        if (ParentNode != null)
                        {
                            CurrentNode = ParentNode.FirstNode;
                        }
                    }
                }
                finally
                {
                    TreeViewParameters.AfterSelect += TreeViewParameters_AfterSelect;
                }
            }

            // With no value node found, the tree is only repainted. GetCurrentParameterValue is
            // still called, and it receives null.
            if (CurrentNode == null)
            {
                TreeViewParameters.Refresh();
            }

            GetCurrentParameterValue(CurrentNode);

            // The flag is cleared either way. The completion check runs only when show-all mode
            // left ShowAllParametersFlag set.
            if (bPolicyControlParameterValueChanged == true)
            {
                if (ShowAllParametersFlag == true)
                {
                    app.ShowParametersComplete(TreeViewParameters, chkShowAllParameters, ParametersDoneMessage);
                }
                bPolicyControlParameterValueChanged = false;
            }
        }
	}
	#endregion
}
