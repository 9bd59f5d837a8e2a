/*
 * Holds the main form's handlers for file naming and the caption, menu commands, drag-and-drop
 * ordering of the policy tree, saving edited policy and comment text into bookSet, wizard step
 * checks and language switching. Most handlers read or write the shared bookSet DataSet, looking
 * rows up by ids parsed from tree node Tags or Names. The form caption doubles as state:
 * setFormTitle writes "[New Handbook]" after the first dash, and checkForSave reads that marker so
 * reports are refused until the book has a file name. Language.type decides which language column
 * is read or written by the save and naming helpers.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using TXTextControl.Tools;
using System.Diagnostics;
using TX_Text_Control_Words;
using System.Collections.Generic;
using SupHandBook.ShareLib;
using Gradience.AutoUpdate;

namespace SupHandBook
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Only picks a path and does not write anything. The dialog opens in the handbook folder
		/// and suggests the book name, or "Handbook" when that box is empty. On OK with a non-empty
		/// name it stores the full path in strSelectedFile and returns true. Cancel returns false
		/// and leaves strSelectedFile unchanged.
		/// </summary>
		private bool saveAs()
		{
			SaveFileDialog SaveAs = new SaveFileDialog();
			SaveAs.InitialDirectory = Util.GetHandbookFilePath();
			SaveAs.Filter = ConstantValue.HandbookDialogfilter;
			SaveAs.FilterIndex = 1;
			SaveAs.RestoreDirectory = true;
			if (this.edtBookName.Text.Length > 0)
			{
                SaveAs.FileName = this.edtBookName.Text;
			}
			else
			{
                SaveAs.FileName = "Handbook";
			}
			if (SaveAs.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// An empty file name returns false without touching strSelectedFile.
					if (SaveAs.FileName != "")
					{
						this.strSelectedFile = SaveAs.FileName;
						return true;
					}
					return false;
				}
				catch (Exception)
				{
					MessageBox.Show("Error: Could not save file from disk. Original error: ", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Rewrites the caption after its first dash. "NEW" gives "[New Handbook]" and derives
		/// strSelectedFileName from BookName plus ".SBK". Any other value is treated as a path, and
		/// its last segment is shown in brackets. For example, Text "App - [x]" with
		/// "C:\Books\Acme.SBK" has its dash at 4 and becomes "App - [Acme.SBK]".
		/// </summary>
		private void setFormTitle(string sTitle)
		{
			string sTitleAfter;
			// The dash position is taken from the caption before it changes, so everything after
			// the first dash is replaced.
			int nPosFirstDash = this.Text.IndexOf("-");
			int nPosLastSeparator = 0;
			if (sTitle == "NEW")
			{
				// Reads row 0 of the Book table, so that table must already hold a row. A BookName
				// made only of spaces counts as blank.
				if (this.bookSet.Tables["Book"].Rows[0]["BookName"].ToString().Trim().Length > 0)
				{
					this.strSelectedFileName = this.bookSet.Tables["Book"].Rows[0]["BookName"].ToString() + ".SBK";
				}
				else
				{
					this.strSelectedFileName = "";
				}

				sTitleAfter = "[New Handbook]";
			}
			else
			{
				// Find Positions of any directory separator in the filename supplied
				// Take the text after the last one

				nPosLastSeparator = sTitle.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
				if (nPosLastSeparator > -1)
				{
					this.strSelectedFileName = sTitle.Substring(nPosLastSeparator + 1).Trim();
					sTitleAfter = "[" + sTitle.Substring(nPosLastSeparator + 1) + "]";
				}
				else
				{
					// A path with no separator leaves both the title and strSelectedFileName
					// unchanged.
					return;
				}
			}

			// With no dash yet, the caption gets " - " and the bracketed name appended. Later
			// calls then find that dash and replace the text after it.
			if (nPosFirstDash > -1)
			{
				this.Text = this.Text.Substring(0, nPosFirstDash + 1) + " " + sTitleAfter;
			}
			else
			{
				this.Text = this.Text + " - " + sTitleAfter;
			}
		}

		/// <summary>
		/// Returns true only when the trimmed caption text after the first dash is exactly "[New
		/// Handbook]", meaning the book has not been given a file name yet. A caption with no dash
		/// returns false.
		/// </summary>
		private bool checkForSave()
		{
			int nPosFirstDash = this.Text.IndexOf("-");

			// Check for new handbook. 
			
			if (nPosFirstDash > -1)
			{
				string sTitle = this.Text.Substring(nPosFirstDash + 1).Trim();
				if (sTitle == "[New Handbook]")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}


		#region "Menu Functions"
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// After a successful key entry, the UI is reconfigured from the installed license type.
		/// Bilingual shows the language groups with headers 66 and 46 high. English-only hides them
		/// with 25-high headers. Any other type is treated as demo or expired: the step 3 header
		/// shrinks to 3 and bInDemoOrExpired is set. All three branches reset the language to
		/// English.
		/// </summary>
		private void enterProductKeyCodeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmShowProductKey CP = new frmShowProductKey();
				if (CP.ShowDialog() == DialogResult.OK)
				{
					// 判斷安裝的License上自己是甚麼版本，然後設定物件狀態

					if (Util.License.License == Util.KeyCodeType.EmpHbkBiLing)
					{
						this.groupLanguage.Visible = true;
						this.groupStep3Language.Visible = true;
						this.groupStep4Language.Visible = true;
						Language.type = Language.language.English;
						this.panelStep2Header.Height = 66;
						this.panelStep3Header.Height = 46;
						this.panelLanguage.Visible = true;
						bInDemoOrExpired = false;
					}
					else if (Util.License.License == Util.KeyCodeType.EmpHbkEngLish)
					{
						this.groupLanguage.Visible = false;
						this.groupStep3Language.Visible = false;
						this.groupStep4Language.Visible = false;
						Language.type = Language.language.English;
						this.panelStep2Header.Height = 25;
						this.panelStep3Header.Height = 25;
						this.panelLanguage.Visible = false;
						bInDemoOrExpired = false;
					}
					else
					{
						this.groupLanguage.Visible = false;
						this.groupStep3Language.Visible = false;
						this.groupStep4Language.Visible = false;
						Language.type = Language.language.English;
						this.panelStep2Header.Height = 25;
						this.panelStep3Header.Visible = true;
						this.panelStep3Header.Height = 3;
						this.panelLanguage.Visible = false;
						bInDemoOrExpired = true;
					}

					// When the user is on step 2, the policy editor is switched to read-and-select
					// mode.
					if ((this.pcWizard.SelectedTab as TabPage).Name == "tsStep2")
					{
						this.policyEditDisplay.EditMode = EditMode.ReadAndSelect;
					}
				}

			}
			catch
			{
				MessageBox.Show(" Create Rigister Dialog failured");
			}
		}

		private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Help.ShowHelp needs a parent control. A new Form with its handle created serves as
			// that parent.
			Form f = new Form();
			f.CreateControl();
			Help.ShowHelp(f, ConstantValue.helpFileName);
		}


		/// <summary>
		/// Reports are refused while checkForSave reports an unsaved new handbook. The report
		/// number comes from the clicked menu item's Tag, so the sender must be a
		/// ToolStripMenuItem.
		/// </summary>
		private void policyList_Click(object sender, EventArgs e)
		{
			if (checkForSave())
			{
				MessageBox.Show("Please save HandBook first.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			using (frmReports Print = new frmReports())
			{
				Print.nReportNumber = System.Convert.ToInt32((sender as ToolStripMenuItem).Tag);
				Print.pstrSelectedFile = this.strSelectedFile;
				Print.ShowDialog(this);
			}
			return;
		}

		// 檢視Database內容，做為Debug使用。
		private void viewDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Debug viewer. It receives the form's bookSet and is disposed once its modal dialog
			// closes.
			frmView frm = new frmView();
			frm.bookSet = this.bookSet;
			frm.ShowDialog(this);
			frm.Dispose();
		}

		public void copyDataFile(String myFile)
		{
			string strRunPath = null, sBackupPath = null, m_sBackupFilename = null;
			if (System.Environment.OSVersion.Version.Major >= 6)
			{
				isWVista = true;
			}
			isWVista = false;
			if (isWVista)
			{
				// Copies myFile from the program's startup folder into fDataFolder. Nothing is
				// copied when both folders are the same. An existing copy is never overwritten, so
				// later runs keep any edits made to it.
				strRunPath = System.Windows.Forms.Application.StartupPath;
				if (strRunPath.Equals(this.fDataFolder))
				{
					return;
				}
				sBackupPath = strRunPath + "\\" + myFile;
				m_sBackupFilename = this.fDataFolder + "\\" + myFile;
				// The target folder is created first so File.Copy has a destination.
				Directory.CreateDirectory(this.fDataFolder);
				if (!File.Exists(m_sBackupFilename))
				{
					File.Copy(sBackupPath, m_sBackupFilename, true);
				}
			}
		}

		/// <summary>
		/// On an OS major version of 6 or higher, returns a folder under the common application
		/// data path, ending in a backslash. Otherwise it returns the startup folder, with no
		/// trailing backslash. isWVista is only ever set to true here, never back to false.
		/// </summary>
		public string getDataFolder()
		{
			if (System.Environment.OSVersion.Version.Major >= 6)
			{
				isWVista = true;
			}

			if (isWVista)
			{
				return SupHandBook.ShareLib.Util.GetSpecialFolderPath(Handle, SupHandBook.ShareLib.Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Gradience\\handbook Manager\\";
			}
			else
			{
				return System.Windows.Forms.Application.StartupPath;
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The executable's file version is passed to the update checker, which the "check for
			// updates" command uses later.
			FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
			String strFileName = fi.FullName;
			
			System.Diagnostics.FileVersionInfo chkFileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath);
			this.checker = new UpdateChecker(GradienceProductId.Handbooks, chkFileVer.FileVersion);
			
			if (Util.ShowViewData())
			{
				this.viewDataToolStripMenuItem.Visible = true;
			}
			else
			{
				this.viewDataToolStripMenuItem.Visible = false;
			}

            getDataFolder();
			// Passes the executable's own path with its extension changed to ".ini".
			copyDataFile(Util.ChangeFileExt(strFileName, ".ini"));

            string sIniFolder = Util.GetSpecialFolderPath(Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates";
            IniFile MyIni = new IniFile(sIniFolder + "\\" + ConstantValue.C_IniName);

            // A missing or empty Autoupdates value leaves the menu item unchecked. Otherwise only
            // "T" or "TRUE", compared after upper-casing and trimming, checks it. For example "
            // true " checks it, while "yes" leaves it unchecked.
            if (MyIni.IniReadValue("SUP_HANDBOOK", "Autoupdates") == null || MyIni.IniReadValue("SUP_HANDBOOK", "Autoupdates").Equals(""))
            {
                this.automaticUpdatesToolStripMenuItem.Checked = false;
            }
            else
            {
                if (MyIni.IniReadValue("SUP_HANDBOOK", "Autoupdates").ToUpper().Trim().Equals("T") || MyIni.IniReadValue("SUP_HANDBOOK", "Autoupdates").ToUpper().Trim().Equals("TRUE"))
                {
                    this.automaticUpdatesToolStripMenuItem.Checked = true;
                }
                else
                {
                    this.automaticUpdatesToolStripMenuItem.Checked = false;
                }
            }		
		}

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the normal cursor even when PerformCheck throws.
                this.Cursor = Cursors.WaitCursor;
                this.checker.PerformCheck();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

		#endregion

		#region "Client function"

		private void createNewCategory2_Click(object sender, EventArgs e)
		{
		}

		private void chkShowAllParameters_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void CommentDisplay_Leave(object sender, EventArgs e)
		{
			// A selected node whose Tag starts with "C" is a category, which has no notes, so
			// nothing is saved. Tag must not be null.
			TreeNode treeNode = this.treeViewEditPolicies.SelectedNode;
			if (treeNode != null && treeNode.Tag.ToString().Substring(0, 1).Equals("C"))
			{
				return;
			}
			DataTable tblPolicies = this.bookSet.Tables["bookPolicies"];
			// app.nCurrentBookPolicyID must name exactly one row. With zero or several matches,
			// nothing is saved.
			DataRow[] dr = tblPolicies.Select("bookPolicyID=" + app.nCurrentBookPolicyID.ToString());
			// Stores the comment editor's RTF, converted by Util.EncodingtoByte, in the Notes
			// column. AcceptChanges then commits the table so the row is left unmodified.
			if (dr != null && dr.Length == 1)
			{
				DataRow row = dr[0];
				row.BeginEdit();
				string RTFOut = null;
				this.CommentDisplay.Save(out RTFOut, StringStreamType.RichTextFormat);
				row["Notes"] = Util.EncodingtoByte(RTFOut);
				row.EndEdit();
				tblPolicies.AcceptChanges();
			}
		}

		private void comboEmpCountID_SelectedIndexChanged(object sender, EventArgs e)
		{
		}


        /// <summary>
        /// Moves tree nodes according to their Tag prefixes, "C" for category and "P" for policy.
        /// Only one of the four moves can match a given pair. It then renumbers every policy row
        /// from the tree: child j of root category i gets PolicySort j+1, CategorySort i+1 and that
        /// category's id. For example, policy "P12" placed second under the third root "C5" gets 2,
        /// 3 and "5".
        /// </summary>
        private void treeViewEditPolicies_DragDrop(object sender, DragEventArgs e)
        {
            DataTable bookPolicies = this.bookSet.Tables["bookPolicies"];
            DataRow[] RowPolicies = null;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode draggedNode;

                // Retrieve the client coordinates of the drop location.
                Point targetPoint = treeViewEditPolicies.PointToClient(new Point(e.X, e.Y));

                // Retrieve the node at the drop location.
                TreeNode targetNode = treeViewEditPolicies.GetNodeAt(targetPoint);
                // GetNodeAt returns null when the drop lands on empty space, which moves nothing.
                // Root-level category nodes have a null parent, which the category-on-category
                // branch relies on.
                if (targetNode == null)
                    return;
                TreeNode nodeParent = targetNode.Parent; //目的地的parent

                // Retrieve the node that was dragged.
                draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                //如果我拉出來的是category而且我放到的地方也是category
                if (draggedNode.Tag.ToString().Substring(0, 1).Equals("C") && targetNode.Tag.ToString().Substring(0, 1).Equals("C")
                    && nodeParent == null)
                {
                    // targetNode.Index is read after Remove, so the dragged category always lands
                    // directly before the target category. This move happens only when the target
                    // is a root node.
                    TreeNode tmp = draggedNode;
                    draggedNode.Remove();
                    treeViewEditPolicies.Nodes.Insert(targetNode.Index, tmp);
                    treeViewEditPolicies.SelectedNode = draggedNode;
                }
                //我要把policy搬到另一個policy的地點       
                if (draggedNode.Tag.ToString().Substring(0, 1).Equals("P") && targetNode.Tag.ToString().Substring(0, 1).Equals("P"))
                {
                    // Inserts the policy just before the target policy under the target's parent,
                    // so a policy can move into another category this way.
                    TreeNode tmp = draggedNode;
                    draggedNode.Remove();
                    //把draggedNode加到targetNode的parent下面
                    nodeParent.Nodes.Insert(targetNode.Index, tmp);
                    nodeParent.Expand();
                    treeViewEditPolicies.SelectedNode = draggedNode;
                }

                //我現在拖的東西是一個policy，而目的地是一個category，代表要把policy放到category下
                if (draggedNode.Tag.ToString().Substring(0, 1).Equals("P") && targetNode.Tag.ToString().Substring(0, 1).Equals("C"))
                {
                    TreeNode tmp = draggedNode;    //必須先把node暫存起來
                    draggedNode.Remove();
                    // A policy dropped on a category becomes that category's last child.
                    targetNode.Nodes.Add(tmp); //把定存node加到target節點下
                    targetNode.Expand();
                    treeViewEditPolicies.SelectedNode = draggedNode;
                }
                //我現在拖的東西是一個Category，而目的地是一個policy，代表要把Category放到policy的Category下
                if (draggedNode.Tag.ToString().Substring(0, 1).Equals("C") && targetNode.Tag.ToString().Substring(0, 1).Equals("P"))
                {
                    TreeNode tmp = draggedNode;
                    draggedNode.Remove();
                    // A category dropped on a policy is placed at root level, just before the
                    // policy's parent category.
                    this.treeViewEditPolicies.Nodes.Insert(targetNode.Parent.Index, tmp);
                    treeViewEditPolicies.SelectedNode = draggedNode;
                }
            }
            // The renumbering runs after every drop, even one that moved nothing, and rewrites the
            // sort values for all policy rows shown in the tree.
            for (int i = 0; i < treeViewEditPolicies.Nodes.Count; i++)
            {
                TreeNode tn = this.treeViewEditPolicies.Nodes[i];
                if (tn != null)
                {
                    for (int j = 0; j < tn.Nodes.Count; j++)
                    {
                        //重新改好db裏面的categorysort跟priplicysort
                        TreeNode tmpNode = tn.Nodes[j];
                        // Strips the one-character prefix from the Tag to get the id, so "P12"
                        // becomes "12" in the filter.
                        RowPolicies = bookPolicies.Select("BookPolicyID=" + tmpNode.Tag.ToString().Substring(1, tmpNode.Tag.ToString().Length - 1));
                        // Each policy node is expected to have exactly one matching bookPolicies
                        // row. With no match, RowPolicies[0] throws.
                        DataRow row = RowPolicies[0];
                        row.BeginEdit();
                        row["PolicySort"] = (j + 1);
                        row["CategorySort"] = (i + 1);
                        row["CategoryID"] = tn.Tag.ToString().Substring(1, tn.Tag.ToString().Length - 1);
                        row.EndEdit();
                        bookPolicies.AcceptChanges();
                    }
                }
            }
            // Runs after the renumbering, once the final node order is set.
            SupHandBook.ShareLib.Application.RemoveCategoryCheckboxes(treeViewEditPolicies);//把treeview裏的打勾綁定checkboxevent消掉
            this.treeViewEditPolicies.Update();
        }

        /// <summary>
        /// Selects the node under the cursor while dragging, which highlights the drop target. Over
        /// empty space the selection becomes null.
        /// </summary>
        private void treeViewEditPolicies_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // Retrieve the client coordinates of the drop location.
                Point targetPoint = treeViewEditPolicies.PointToClient(new Point(e.X, e.Y));

                // Retrieve the node at the drop location.
                TreeNode targetNode = treeViewEditPolicies.GetNodeAt(targetPoint);
                treeViewEditPolicies.SelectedNode = targetNode;
            }
        }

        private void treeViewEditPolicies_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is offered a Move effect. DragDrop then ignores data
            // that is not a TreeNode.
            e.Effect = DragDropEffects.Move;
        }
		private void TreeViewParameters_KeyDown(object sender, KeyEventArgs e)
		{
			// Keeps the last key and the selected node in fields for use by other handlers.
			this.pKeys = e.KeyCode; // KeyCode是按下的鍵數
			this.SelectedNode = TreeViewParameters.SelectedNode;
		}

		/// <summary>
		/// Edits one insert, where the selected node is an insert and its parent is a policy. Both
		/// ids come from the node Names after a two-character prefix, so "PP7" gives 7. The format
		/// flag is written back to its Parameters row whether or not the dialog was confirmed. Only
		/// OK goes on to clear a bare placeholder and reformat the value editor's insert fields.
		/// </summary>
		private void btnEditInserts_Click(object sender, System.EventArgs e)
		{
			string sInsertName = "";
			bool bUsePolicyFormat = true, bCancelled;
			// The selected node must have a parent, and both Names must end in digits after their
			// two-character prefix.
			int nBookPolicyId = System.Convert.ToInt32(this.TreeViewParameters.SelectedNode.Parent.Name.Substring(2));
			int nParamValueID = System.Convert.ToInt32(this.TreeViewParameters.SelectedNode.Name.Substring(2));
			DataTable dtParameter = this.bookSet.Tables["Parameters"];
			DataRow[] drParameter = dtParameter.Select("BookPolicyID =" + nBookPolicyId + " and ParamValueID =" + nParamValueID);
			if (drParameter.Length > 0)
			{
				// A direct cast, so UsePolicyFormat must hold a bool and not DBNull.
				bUsePolicyFormat = (bool)drParameter[0]["UsePolicyFormat"];
			}
			else
			{
				bUsePolicyFormat = true;
			}
			using (frmEditInsert Edit = new frmEditInsert())
			{
				Edit.bUsePolicyFormat = bUsePolicyFormat;
				if (Edit.ShowDialog(this) == DialogResult.OK)
				{
					// OK sets bCancelled false so the method continues, and
					// any other result ends it after the format flag is stored.
					bCancelled = false;
				}
				else
				{
					bCancelled = true;
				}
				bUsePolicyFormat = Edit.bUsePolicyFormat;
				// With no Parameters row matched, the format choice has no row to be stored in.
				if (drParameter.Length > 0)
				{
					drParameter[0].BeginEdit();
					drParameter[0]["UsePolicyFormat"] = bUsePolicyFormat;
					drParameter[0].EndEdit();
				}
				// AcceptChanges on the whole DataSet commits every pending change in all tables,
				// not just this row.
				this.bookSet.AcceptChanges();
			}
			if (bCancelled)
			{
				return;
			}
			DataTable dtParamValue = this.bookSet.Tables["ParamValue"];
			DataRow[] selectedRows = dtParamValue.Select("ParamValueID =" + nParamValueID);
			if (drParameter.Length > 0)
			{
				this.RichEditScratch.Clear();
				// RichEditScratch serves as a scratch buffer to strip the "<****" and "****>"
				// markers from ParamName. For example "<****Company****>" becomes "Company".
				this.RichEditScratch.Text = selectedRows[0]["ParamName"].ToString();
				this.RichEditScratch.Text = this.RichEditScratch.Text.Replace("<****", "");
				this.RichEditScratch.Text = this.RichEditScratch.Text.Replace("****>", "");
				sInsertName = RichEditScratch.Text;
			}
			// When the value editor holds only the bare placeholder name, it is emptied so the
			// user starts from a blank value.
			if (sInsertName == this.txPolicyControlParameterValue.Text)
			{
				this.txPolicyControlParameterValue.SelectAll();
				this.txPolicyControlParameterValue.Selection.Text = "";
			}

			//將兩個 編修器的內容儲存，因為這個兩個controller格式完全相容，所以可以以二進位方式來存取並回復，藉以達到copy的目的
			byte[] store = null;
			byte[] store2 = null;
			// store keeps the temp control's own content and store2 the value editor's. The temp
			// control loads store2, Execute formats its insert fields, and the result is loaded
			// back into the value editor. The temp control is then restored from store, so only
			// the value editor ends up changed.
			this.txPolicyControlParameterValueTemp.Save(out store, BinaryStreamType.InternalUnicodeFormat);
			this.txPolicyControlParameterValue.Save(out store2, BinaryStreamType.InternalUnicodeFormat);
			this.txPolicyControlParameterValueTemp.Load(store2, BinaryStreamType.InternalUnicodeFormat);
			this.txPolicyControlParameterValueTemp.Execute();      //先將 insert 欄位格式化
			store2 = null;
			this.txPolicyControlParameterValueTemp.Save(out store2, BinaryStreamType.InternalUnicodeFormat);
			this.txPolicyControlParameterValue.Load(store2, BinaryStreamType.InternalUnicodeFormat);
			//回存沒有格式化的資料
			this.txPolicyControlParameterValueTemp.Load(store, BinaryStreamType.InternalUnicodeFormat);
			// An editor still empty after formatting is refilled from the scratch text with its
			// markers removed. Otherwise the existing text is selected and focused.
			if (this.txPolicyControlParameterValue.Text.Length == 0)
			{
				this.txPolicyControlParameterValue.Clear();
				this.txPolicyControlParameterValue.Text = selectedRows[0]["ParamName"].ToString();
				this.txPolicyControlParameterValue.Text = RichEditScratch.Text.Replace("<****", "");
				this.txPolicyControlParameterValue.Text = RichEditScratch.Text.Replace("****>", "");
				this.txPolicyControlParameterValue.SelectAll();
			}
			else
			{
				this.txPolicyControlParameterValue.SelectAll();
				this.txPolicyControlParameterValue.Focus();
			}
		}

		/// <summary>
		/// Skips category nodes. Otherwise it saves the editor's RTF into ENPolicy or ESPolicy,
		/// chosen by the current language, but only when exactly one row matches
		/// app.nCurrentBookPolicyID. An empty editor is not saved; the user is warned and focus is
		/// sent back.
		/// </summary>
		private void policyEditDisplay_Leave(object sender, EventArgs e)
		{
            TreeNode treeNode = this.treeViewEditPolicies.SelectedNode;
            if (treeNode != null && treeNode.Tag.ToString().Substring(0, 1).Equals("C"))
            {
                return;
            }
			if (this.policyEditDisplay.Text.Length > 0)
			{
				DataTable tblPolicies = this.bookSet.Tables["bookPolicies"];
				DataRow[] editRows = tblPolicies.Select("bookPolicyID=" + app.nCurrentBookPolicyID.ToString());
				if (editRows != null && editRows.Length == 1)
				{
					DataRow drEdit = editRows[0];  // This is the Row being editted
					drEdit.BeginEdit();
					string strContent = null;
					this.policyEditDisplay.Save(out strContent, StringStreamType.RichTextFormat);
					if (Language.type == Language.language.English)
					{
						drEdit["ENPolicy"] = Util.EncodingtoByte(strContent);
					}
					if (Language.type == Language.language.Spanish)
					{
						drEdit["ESPolicy"] = Util.EncodingtoByte(strContent);
					}
					drEdit.EndEdit();
					tblPolicies.AcceptChanges();
				}
			}
			else
			{
				MessageBox.Show("The Policy you have created cannot be left blank.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.policyEditDisplay.Focus();
			}
		}

		private void treeViewEditPolicies_MouseDown(object sender, MouseEventArgs e)
		{
			// Show menu only if the right mouse button is clicked.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// A right click selects the node under the pointer without raising AfterSelect.
				// The handler is detached during the selection change and reattached straight
				// after. Left clicks are left to the tree's default behaviour.
				this.treeViewEditPolicies.AfterSelect -= new TreeViewEventHandler(treeViewEditPolicies_AfterSelect);
				this.treeViewEditPolicies.SelectedNode = treeViewEditPolicies.GetNodeAt(e.X, e.Y);
				this.treeViewEditPolicies.AfterSelect += new TreeViewEventHandler(treeViewEditPolicies_AfterSelect);
			}
		}

		#endregion
		#region "Step3"
		/// <summary>
		/// True only when CheckStepForError finds no problem, that is, returns 0.
		/// </summary>
		private bool CheckStep(int nFrom, int nThru)
		{
			if (this.CheckStepForError(nFrom, nThru) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks only when moving forward (nFromStep &lt; nThruStep); otherwise it returns 0. The
		/// first failure shows a message, switches to the tab that needs fixing, calls ShowStep and
		/// returns a code. The codes are 1 for step 1 book fields, 2 for no included policy, and 4
		/// for inserts or details. For example, going from 1 to 3 with every book field filled but
		/// no policy included returns 2 and opens step 2.
		/// </summary>
		private int CheckStepForError(int nFromStep, int nThruStep)
		{
			int nExitCode = 0;
			if (nFromStep < nThruStep)
			{
				// Book fields are checked in a fixed order and the first empty one wins. A DBNull
				// value converts to an empty string, so null counts as missing.
				if (this.bookSet.Tables["Book"].Rows[0]["BookName"].ToString().Length == 0)
				{
					Debug.WriteLine("CheckStepForError1");
					MessageBox.Show("Book Name required", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					nExitCode = 1;
					if (pcWizard.SelectedTab.Name != "tsStep1")
					{
						pcWizard.SelectTab("tsStep1");
						this.ShowStep();
					}
                    edtBookName.Focus();
					return nExitCode;
				}
				if (this.bookSet.Tables["Book"].Rows[0]["CompanyName"].ToString().Length == 0)
				{
					Debug.WriteLine("CheckStepForError2");
					MessageBox.Show("Company Name required", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					nExitCode = 1;
					if (pcWizard.SelectedTab.Name != "tsStep1")
					{
						pcWizard.SelectTab("tsStep1");
						this.ShowStep();
					}
					this.edtCompanyName.Focus();
					return nExitCode;
				}
				if (this.bookSet.Tables["Book"].Rows[0]["EmpCountID"].ToString().Length == 0)
				{
					Debug.WriteLine("CheckStepForError3");
					MessageBox.Show("Please select the number of employees for your company before going to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					nExitCode = 1;
					if (pcWizard.SelectedTab.Name != "tsStep1")
					{
						pcWizard.SelectTab("tsStep1");
						this.ShowStep();
					}
					this.comboEmpCountID.Focus();
					return nExitCode;
				}
				if (this.bookSet.Tables["Book"].Rows[0]["StateID"].ToString().Length == 0)
				{
					Debug.WriteLine("CheckStepForError4");
					MessageBox.Show("A state must be selected before going to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					nExitCode = 1;
					if (pcWizard.SelectedTab.Name != "tsStep1")
					{
						pcWizard.SelectTab("tsStep1");
						this.ShowStep();
					}
					this.comboStateID.Focus();
					return nExitCode;
				}
				if (this.bookSet.Tables["Book"].Rows[0]["IndustryID"].ToString().Length == 0)
				{
					Debug.WriteLine("CheckStepForError5");
					MessageBox.Show("Please select an Industry before going to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					nExitCode = 1;
					if (pcWizard.SelectedTab.Name != "tsStep1")
					{
						pcWizard.SelectTab("tsStep1");
						this.ShowStep();
					}
					this.comboIndustry.Focus();
					return nExitCode;
				}

				// Policy selection is required only when going beyond step 2. A null Include value
				// counts as not included.
				if (nThruStep > 2)
				{
					bool bAnyIncluded = false;
					foreach (DataRow drTMP in this.bookSet.Tables["BookPolicies"].Rows)
					{
						if (drTMP["Include"] != DBNull.Value && (bool)drTMP["Include"])
						{
							bAnyIncluded = true;
							break;
						}
					}
					if (!bAnyIncluded)
					{
						Debug.WriteLine("CheckStepForError6");
						MessageBox.Show("At least one Policy must be selected before going to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						nExitCode = 2;
						if (pcWizard.SelectedTab.Name != "tsStep2")
						{
							pcWizard.SelectTab("tsStep2");
							this.ShowStep();
						}
						return nExitCode;
					}
				}
				// Inserts and details are checked only when going beyond step 4.
				if (nThruStep > 4)
				{
					// When not on step 3, the parameters are rebuilt before their ValidValue flags
					// are checked. A null or false flag fails. On step 3 itself this pass is
					// skipped and only the tree scan below runs.
					if (pcWizard.SelectedTab.Name != "tsStep3")
					{
						this.pcWizard.TabPages["tabHints"].Show();
						app.BuildParameters(this.bookSet, this.textControlTemp1, textControlTemp2);
						foreach (DataRow drTmp in this.bookSet.Tables["ParamValue"].Rows)
						{
							if (drTmp["ValidValue"] == DBNull.Value || !((bool)drTmp["ValidValue"]))
							{
								Debug.WriteLine("CheckStepForError7");
								MessageBox.Show("All Inserts must be filled out before proceeding to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								nExitCode = 4;
								if (pcWizard.SelectedTab.Name != "tsStep3")
								{
									pcWizard.SelectTab("tsStep3");
									this.ShowStep();
								}
								return nExitCode;
							}
						}
					}
					if (!ScanNodesForShowStep3(this.TreeViewParameters.Nodes))
					{
						Debug.WriteLine("CheckStepForError8");
						MessageBox.Show("All Details must be filled out before proceeding to next step.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						nExitCode = 4;
						if (pcWizard.SelectedTab.Name != "tsStep3")
						{
							pcWizard.SelectTab("tsStep3");
							this.ShowStep();
						}
						return nExitCode;
					}
				}
			}
			return nExitCode;
		}

		/// <summary>
		/// Depth-first scan that returns false at the first node whose Name starts with "PP" and
		/// whose image is imgOpenRed. A null or empty collection yields true. Every Name must be at
		/// least two characters long for the Substring call.
		/// </summary>
		private bool ScanNodesForShowStep3(TreeNodeCollection ANodes)
		{
			bool bAllEdited = true;
			if (ANodes == null)
			{
				return bAllEdited;
			}
			foreach (TreeNode node in ANodes)
			{
				if (node.Name.Substring(0, 2) == "PP" && node.ImageIndex == (int)TreeImages.imgOpenRed)
				{
					bAllEdited = false;
					break;
				}
				// Each subtree's result replaces bAllEdited, and a false result stops the loop.
				// One unfinished node anywhere therefore makes the whole scan false.
				bAllEdited = ScanNodesForShowStep3(node.Nodes);
				if (!bAllEdited)
				{
					break;
				}
			}
			return bAllEdited;
		}
		#endregion

        private void fontChangeUtilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmFontChange Ff = new frmFontChange())
            {
                Ff.bookSet = this.bookSet;
                // bookSet changes made through the dialog are committed only on OK.
                if (Ff.ShowDialog(this) == DialogResult.OK)
                {
                    bookSet.AcceptChanges();
                }
            }
        }

        private void chkLanguage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relabels every category and policy node in the current language, using the ids after the
        /// first character of each Tag. Each policy id must match a bookPolicies row, or indexing
        /// [0] throws. BeginUpdate and EndUpdate hold off repainting until all labels are set.
        /// </summary>
        private void changeLanguageNodes(TreeView treeViewEditPolicies)
        {
			treeViewEditPolicies.BeginUpdate();
			DataTable tblBookPolicies = this.bookSet.Tables["bookPolicies"];
			DataRow[] selectedRows = null;
			for (int i = 0; i < treeViewEditPolicies.Nodes.Count; i++)
			{
				TreeNode tmpNode = treeViewEditPolicies.Nodes[i];
				tmpNode.Text = getCategoryName(tmpNode.Tag.ToString().Substring(1, tmpNode.Tag.ToString().Length - 1));
				for (int j = 0; j < tmpNode.Nodes.Count; j++)
				{
					TreeNode curTreeNode = tmpNode.Nodes[j];
					string BookPolicyId = curTreeNode.Tag.ToString().Substring(1, curTreeNode.Tag.ToString().Length - 1);
					selectedRows = tblBookPolicies.Select("bookPolicyID=" + BookPolicyId);
					string PolicyId = selectedRows[0]["PolicyID"].ToString();
					curTreeNode.Text = getPolicyName(PolicyId);
				}
			}
			treeViewEditPolicies.EndUpdate();
        }

        /// <summary>
        /// Same relabelling, but for trees whose ids sit in the node Name after a two-character
        /// prefix instead of in the Tag.
        /// </summary>
        private void changeLanguageNodesStep3(TreeView treeView)
		{
			treeView.BeginUpdate();
			DataTable tblBookPolicies = this.bookSet.Tables["bookPolicies"];
			DataRow[] selectedRows = null;
			for (int i = 0; i < treeView.Nodes.Count; i++)
			{
				TreeNode tmpNode = treeView.Nodes[i];
				tmpNode.Text = getCategoryName(tmpNode.Name.Substring(2));
				for (int j = 0; j < tmpNode.Nodes.Count; j++)
				{
					TreeNode curTreeNode = tmpNode.Nodes[j];
					string BookPolicyId = curTreeNode.Name.Substring(2);
					selectedRows = tblBookPolicies.Select("bookPolicyID=" + BookPolicyId);
					string PolicyId = selectedRows[0]["PolicyID"].ToString();
					curTreeNode.Text = getPolicyName(PolicyId);
				}
			}
			treeView.EndUpdate();
        }

        /// <summary>
        /// Spanish reads ESPolicyName; every other language reads ENPolicyName. The id goes into
        /// the filter as raw text, so it must be numeric, and a missing row makes the [0] index
        /// throw.
        /// </summary>
        private string getPolicyName(string policyID)
        {
            DataRow[] selectedRows = null;
            string sName = null;
            DataTable tblPolicies = this.bookSet.Tables["Policies"];
            selectedRows = tblPolicies.Select("PolicyID =" + policyID);
            if (Language.type == Language.language.Spanish)
            {
                sName = selectedRows[0]["ESPolicyName"].ToString();
            }
            else
            {
                sName = selectedRows[0]["ENPolicyName"].ToString();
            }
            return sName;
        }

        /// <summary>
        /// Category counterpart of getPolicyName, with the same rules for language, numeric ids and
        /// a missing row.
        /// </summary>
        private string getCategoryName(string categoryID)
        {
            DataRow[] selectedRows = null;
            string sName = null;
            DataTable tblCategories = this.bookSet.Tables["Categories"];
            selectedRows = tblCategories.Select("CategoryID =" + categoryID);
            if (Language.type == Language.language.Spanish)
            {
                sName = selectedRows[0]["ESCategoryName"].ToString();
            }
            else
            {
                sName = selectedRows[0]["ENCategoryName"].ToString();
            }
            return sName;
        }

        private void radioSpanish_Click(object sender, EventArgs e)
        {
            Language.type = Language.language.Spanish;
            // Changing the language rebuilds the policy tree so node labels pick up the new
            // language names.
            app.fillTreeViewStep3(this.treeViewEditPolicies, this.app.checkFlag, this.bookSet, treeViewEditPolicies.SelectedNode);

        }

        private void radioEnglish_Click(object sender, EventArgs e)
        {
            // English counterpart of radioSpanish_Click, rebuilding the tree with English labels.
            Language.type = Language.language.English;
            app.fillTreeViewStep3(this.treeViewEditPolicies, this.app.checkFlag, this.bookSet, treeViewEditPolicies.SelectedNode);

        }

		private void empPlicyDisplay_Click(object sender, EventArgs e)
		{

		}
    }
}
