/*
 * Drives a policy-handbook editing form: the parameter-value step, the wizard's step buttons and
 * the main menu commands. Nodes in TreeViewParameters are named with a two-letter prefix followed
 * by a numeric ID. "PP" marks a value node, whose parent is a policy node and whose grandparent is
 * a category node, and these IDs are spliced into DataTable.Select filters on the BookPolicies,
 * Parameters and ParamValue tables of the shared bookSet. GetCurrentParameterValue loads a
 * selection into the editor state and highlights the parameter in the policy view.
 * txPolicyControlParameterValue_Validated writes edits back into the English and Spanish value
 * columns, and the two colouring scans run in sequence to show which values are still missing.
 * Menu handlers gate publishing and export behind the demo check and the Step 4 tab, and store
 * preferences in an INI file under the common application data folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using Microsoft.Win32;
using TXTextControl;

using SupHandBook.Dataset;
using SupHandBook.ShareLib;
using SupHandBook.Interface.Wizard;
using SupHandBook.BusinessLogic;
using SupHandBook.Interface;
using LorvirelUpdateCheck;


namespace SupHandBook
{
	public partial class frmMain : Form
	{

        /// <summary>
        /// Prepares the editor for one value node. The node's own ID is its ParamValueID, and its
        /// parent's ID is the BookPolicyID. The BookPolicies, Parameters and ParamValue lookups
        /// must each find a row, or the method shows a message and stops. It then primes the value
        /// editor, highlights the parameter text in the policy view, and reselects the node without
        /// re-raising AfterSelect.
        /// </summary>
        private void GetCurrentParameterValue(TreeNode treeValueNode)
        {
            string strParamName = "";
            int nStart = 0;
            if (treeValueNode == null)
            {
                return;
            }
            // Substring(2) drops the two-letter prefix, so a parent named with any prefix followed
            // by 7 gives the filter "BookPolicyID = 7". A non-numeric remainder makes Select
            // throw.
            DataRow[] rows = bookSet.Tables["BookPolicies"].Select("BookPolicyID = " + treeValueNode.Parent.Name.Substring(2));
            if (rows.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Errors finding Parameter record for" + treeValueNode.Text, ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DataRow[] r = bookSet.Tables["Parameters"].Select("BookPolicyID = " + treeValueNode.Parent.Name.Substring(2) + " and ParamValueID =" + treeValueNode.Name.Substring(2));
            if (r.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Errors finding Parameter record for" + treeValueNode.Text, ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DataRow[] rv = bookSet.Tables["ParamValue"].Select("ParamValueID = " + treeValueNode.Name.Substring(2));
            if (rv.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Errors finding Parameter record for" + treeValueNode.Text, ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            // ToUpper makes the comparison case-insensitive. The company-name and handbook-name
            // placeholders never switch the editor on here, so for them it keeps whatever Enabled
            // state it already had.
            if (rv[0]["ParamName"].ToString().ToUpper() != "<****INSERT COMPANY NAME****>" && rv[0]["ParamName"].ToString().ToUpper() != "<****INSERT HANDBOOK NAME****>")
            {
                this.txPolicyControlParameterValue.Enabled = true;

            }
            // An unset or false ValidValue means the editor still holds the prefilled placeholder.
            // The markers are stripped, so "<****City****>" becomes "City", and everything is
            // selected so the first keystroke replaces it.
            if (rv[0]["ValidValue"] == System.DBNull.Value || (bool)rv[0]["ValidValue"] == false)
            {
                this.txPolicyControlParameterValue.Text = this.txPolicyControlParameterValue.Text.Replace("<****", "");
                this.txPolicyControlParameterValue.Text = this.txPolicyControlParameterValue.Text.Replace("****>", "");
                this.txPolicyControlParameterValue.SelectAll();
            }

            strParamName = rv[0]["ParamName"].ToString();
            // Only the first 97 characters are searched for. For example, a 120-character name is
            // cut to 97 before Find, the same limit UpdatePolicyParameterColors applies.
            if (strParamName.Length > 97)
            {
                strParamName = strParamName.Substring(0, 97);
            }
            // Find returns -1 when the text is absent, and the policy view's selection is then
            // left as it was.
            nStart = this.txPolicyControlParameterPolicy.Find(strParamName, 0, FindOptions.MatchCase);
            if (nStart > -1)
            {
                this.txPolicyControlParameterPolicy.Select(nStart, strParamName.Length);
                this.txPolicyControlParameterPolicy.Refresh();
            }
            if (treeValueNode!=null)
            {
                // Setting SelectedNode from code would raise AfterSelect and run
                // TreeViewParameters_AfterSelect again. The handler is detached around the
                // assignment and reattached afterwards.
                this.TreeViewParameters.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.TreeViewParameters_AfterSelect);
                TreeViewParameters.SelectedNode = treeValueNode;
                this.TreeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewParameters_AfterSelect);

                // For a value node, the grandparent is scrolled to the top so the surrounding category
                // heading stays visible. Any other node is put at the top itself.
                if (treeValueNode.Name.Substring(0, 2) == "PP")
                    TreeViewParameters.TopNode = treeValueNode.Parent.Parent;
                else
                    TreeViewParameters.TopNode = treeValueNode;


            }
            TreeViewParameters.Invalidate();
        }

        /// <summary>
        /// Walks the whole tree recursively and colours each value node green when its ParamValue
        /// row has ValidValue true. A null or false ValidValue gives red. Category and policy nodes are
        /// reset to green first, so a later pass can turn them red.
        /// </summary>
        private void ScanNodesColorByValidValue(TreeNodeCollection ANodes)
        {
            if (ANodes == null) return;
            foreach (TreeNode TreeNodeCurrent in ANodes)
            {
                // Substring(0, 2) requires every node name to be at least two characters long, or
                // it throws ArgumentOutOfRangeException.
                if (TreeNodeCurrent.Name.Substring(0, 2) == "PP") //i.e. a value node
                {
                    DataRow[] rv = bookSet.Tables["ParamValue"].Select("ParamValueID = " + TreeNodeCurrent.Name.Substring(2));
                    // A value node with no matching ParamValue row keeps whatever image it had
                    // before this pass.
                    if (rv.Length > 0)
                    {
                        if (rv[0]["ValidValue"] != System.DBNull.Value && (bool)rv[0]["ValidValue"] == true)
                            TreeNodeCurrent.ImageIndex = (int)TreeImages.imgOpenGreen;
                        else
                            TreeNodeCurrent.ImageIndex = (int)TreeImages.imgOpenRed;
                        TreeNodeCurrent.SelectedImageIndex = TreeNodeCurrent.ImageIndex;
                    }
                }
                else
                {//this is either category or policy level
                    TreeNodeCurrent.ImageIndex = (int)TreeImages.imgOpenGreen;
                    TreeNodeCurrent.SelectedImageIndex = TreeNodeCurrent.ImageIndex;
                }

                // Children are visited after their parent has been coloured, so the recursion goes
                // exactly as deep as the tree.
                ScanNodesColorByValidValue(TreeNodeCurrent.Nodes);
            }
        }
        /// <summary>
        /// Second pass, run after the first one. Every red value node turns its parent and
        /// grandparent red, so an incomplete policy shows at each level. bMissingFound is set to true
        /// as soon as any red value node is found.
        /// </summary>
        private void ScanNodesMarkIncompleteParents(TreeNodeCollection ANodes, ref bool bMissingFound)
        {
            if (ANodes == null) return;
            foreach (TreeNode TreeNodeCurrent in ANodes)
            {
                // This relies on the images set by the first pass. Parent.Parent assumes that each
                // value node sits under a policy node under a category node.
                if (TreeNodeCurrent.Name.Substring(0, 2) == "PP" && TreeNodeCurrent.ImageIndex == (int)TreeImages.imgOpenRed) //i.e. a value node
                {
                    TreeNodeCurrent.Parent.ImageIndex = (int)TreeImages.imgOpenRed;
                    TreeNodeCurrent.Parent.SelectedImageIndex = (int)TreeImages.imgOpenRed;
                    TreeNodeCurrent.Parent.Parent.ImageIndex = (int)TreeImages.imgOpenRed;
                    TreeNodeCurrent.Parent.Parent.SelectedImageIndex = (int)TreeImages.imgOpenRed;
                    // The flag is only ever set to true and is shared through ref across the
                    // recursion, so the caller must start it at false.
                    bMissingFound = true;

                }
                // The scan continues below and beyond each red node, so every red value node is
                // reached. A parent that is already red is simply set again.
                ScanNodesMarkIncompleteParents(TreeNodeCurrent.Nodes, ref bMissingFound);
            }
        }
        /// <summary>
        /// Depth-first search that returns the first value node in pre-order whose numeric ID
        /// equals nParamValueID, or null. Convert.ToInt32 parses the text after "PP", so a search
        /// for 12 matches both "PP12" and "PP012". A non-numeric remainder throws FormatException.
        /// </summary>
        private TreeNode ScanNodesFindValueNode(TreeNodeCollection ANodes, int nParamValueID)
        {
            TreeNode tnValueNode = null;
            if (ANodes == null) return tnValueNode;
            foreach (TreeNode TreeNodeCurrent in ANodes)
            {
                if (TreeNodeCurrent.Name.Substring(0, 2) == "PP" && Convert.ToInt32(TreeNodeCurrent.Name.Substring(2)) == nParamValueID) //i.e. a value node
                {
                    tnValueNode = TreeNodeCurrent;
                    break;
                }
                // A match found in a child subtree ends the loop, so when two nodes carry the same
                // ID the earlier one in pre-order wins.
                tnValueNode = ScanNodesFindValueNode(TreeNodeCurrent.Nodes, nParamValueID);
                if (tnValueNode != null)
                {
                    break;
                }
            }
            return tnValueNode;
        }


        private void txPolicyControlParameterPolicy_Validated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clears the editor when it still shows only the placeholder. For example, if the selected
        /// node reads "&lt;****City****&gt;" and the editor holds "City", the click empties the
        /// editor so the user starts typing fresh.
        /// </summary>
        private void txPolicyControlParameterValue_Click(object sender, System.EventArgs e)
        {
            String Stripped = "";
            // A selected node is expected here, because SelectedNode is dereferenced without a
            // null check.
            Stripped = TreeViewParameters.SelectedNode.Text;
            Stripped = Stripped.Replace("<****", "");
            Stripped = Stripped.Replace("****>", "");
            if (Stripped == txPolicyControlParameterValue.Text.Trim())
            {
                txPolicyControlParameterValue.SelectAll();
                txPolicyControlParameterValue.Selection.Text = "";
            }
        }

        /// <summary>
        /// Writes the edited value back into the ParamValue row. An empty edit, or one equal to the
        /// placeholder text, counts as unchanged: the current language's column is then filled from
        /// the other language's real value if one exists, and ValidValue is left alone. A real edit
        /// is stored in the current language, copied into the other language only while that column
        /// is still empty or holds the placeholder, and marks the value valid.
        /// </summary>
        private void txPolicyControlParameterValue_Validated(object sender, System.EventArgs e)
        {
            string strReviseText = "";
            string strPrePopText = "";

            strReviseText = txPolicyControlParameterValue.Text.Trim();
            if (TreeViewParameters.SelectedNode == null) return;
            strPrePopText = TreeViewParameters.SelectedNode.Text;
            strPrePopText = strPrePopText.Replace("<****", "");
            strPrePopText = strPrePopText.Replace("****>", "");

            TreeNode treeValueNode = null;
            string strValueRtf = "";

            treeValueNode = TreeViewParameters.SelectedNode;
            if (treeValueNode != null)
            {
                // rvsave[0] is used without a length check, so a ParamValue row must exist for the
                // selected node.
                DataRow[] rvsave = bookSet.Tables["ParamValue"].Select("ParamValueID = " + treeValueNode.Name.Substring(2));
                // The editor content is taken as an RTF string. It is stored as bytes through
                // Util.EncodingtoByte and read back through Util.EncodingtoString.
                txPolicyControlParameterValue.Save(out strValueRtf, StringStreamType.RichTextFormat);

                // Example: node "<****City****>" and editor text "City" take this branch, as does
                // a cleared editor.
                if (strReviseText.Length == 0 || strReviseText == strPrePopText)
                {
                   
                    if (Language.type == Language.language.English)
                    {
                        // A hidden TextControl turns the stored RTF into plain text so it can be
                        // compared with the placeholder. Its handle is created before Load, and
                        // the control is disposed after the comparison.
                        TextControl tcLoad = new TextControl();
                        tcLoad.CreateControl();
                        if (rvsave[0]["ESParamValue"] != System.DBNull.Value)
                        {
                            if (((byte[])rvsave[0]["ESParamValue"]).Length != 0)
                                tcLoad.Load(Util.EncodingtoString((byte[])rvsave[0]["ESParamValue"]), StringStreamType.RichTextFormat);
                        }
                        // If the Spanish column holds "Ciudad", its bytes are copied into the
                        // English column. If it is null, empty or still reads "City", the English
                        // column gets the editor's RTF instead.
                        if (rvsave[0]["ESParamValue"] == System.DBNull.Value || ((byte[])rvsave[0]["ESParamValue"]).Length == 0 || tcLoad.Text.Trim() == strPrePopText)
                            rvsave[0]["ENParamValue"] = Util.EncodingtoByte(strValueRtf);
                        else
                            rvsave[0]["ENParamValue"] = rvsave[0]["ESParamValue"];
                        tcLoad.Dispose();
                    }
                    else
                    {
                        // Mirror of the English branch: the Spanish column takes the English value
                        // when one exists, and otherwise takes the editor's RTF.
                        TextControl tcLoad = new TextControl();
                        tcLoad.CreateControl();
                        if (rvsave[0]["ENParamValue"] != System.DBNull.Value)
                        {
                            if (((byte[])rvsave[0]["ENParamValue"]).Length != 0)
                                tcLoad.Load(Util.EncodingtoString((byte[])rvsave[0]["ENParamValue"]), StringStreamType.RichTextFormat);
                        }
                        if (rvsave[0]["ENParamValue"] == System.DBNull.Value || ((byte[])rvsave[0]["ENParamValue"]).Length == 0 || tcLoad.Text.Trim() == strPrePopText)
                            rvsave[0]["ESParamValue"] = Util.EncodingtoByte(strValueRtf);
                        else
                            rvsave[0]["ESParamValue"] = rvsave[0]["ENParamValue"];
                        tcLoad.Dispose();
                    }

                    // AcceptChanges commits the edits in memory so the row no longer reports
                    // itself as modified. This path returns without setting ValidValue.
                    bookSet.Tables["ParamValue"].AcceptChanges();
                    return;
                }
                // A genuine new value always overwrites the current language's column.
                if (Language.type == Language.language.English)
                {
                    rvsave[0]["ENParamValue"] = Util.EncodingtoByte(strValueRtf);
                    TextControl tcLoad = new TextControl();
                    tcLoad.CreateControl();
                    if (rvsave[0]["ESParamValue"] != System.DBNull.Value)
                    {
                        if (((byte[])rvsave[0]["ESParamValue"]).Length != 0)
                            tcLoad.Load(Util.EncodingtoString((byte[])rvsave[0]["ESParamValue"]), StringStreamType.RichTextFormat);
                    }
                    // The other language is filled only when it has no value of its own yet, so a
                    // translation entered earlier survives.
                    if (rvsave[0]["ESParamValue"] == System.DBNull.Value || ((byte[])rvsave[0]["ESParamValue"]).Length == 0 || tcLoad.Text.Trim() == strPrePopText)
                        rvsave[0]["ESParamValue"] = Util.EncodingtoByte(strValueRtf);
                    tcLoad.Dispose();
                }
                else
                {
                    rvsave[0]["ESParamValue"] = Util.EncodingtoByte(strValueRtf);
                    TextControl tcLoad = new TextControl();
                    tcLoad.CreateControl();
                    if (rvsave[0]["ENParamValue"] != System.DBNull.Value)
                    {
                        if (((byte[])rvsave[0]["ENParamValue"]).Length != 0)
                            tcLoad.Load(Util.EncodingtoString((byte[])rvsave[0]["ENParamValue"]), StringStreamType.RichTextFormat);
                    }
                    if (rvsave[0]["ENParamValue"] == System.DBNull.Value || ((byte[])rvsave[0]["ENParamValue"]).Length == 0 || tcLoad.Text.Trim() == strPrePopText)
                        rvsave[0]["ENParamValue"] = Util.EncodingtoByte(strValueRtf);
                    tcLoad.Dispose();
                }

                // Only this path sets ValidValue to true. ScanNodesColorByValidValue then paints
                // the node green.
                rvsave[0]["ValidValue"] = true;
                bookSet.Tables["ParamValue"].AcceptChanges();
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void chkShowAllParameters_Click(object sender, System.EventArgs e)
        {
            // Rebuilds the parameter tree each time the checkbox is clicked. The checkbox, panels,
            // splitter and completion message are handed to app.FillParameterTree.
            app.FillParameterTree(bookSet, TreeViewParameters, chkShowAllParameters, pnlParamTree, pnlEditParameters, splitterStep3, ParametersDoneMessage);
        }

        /// <summary>
        /// Moves to the previous value node across policy and category boundaries. Example: from
        /// the first value of the first policy in category 2, PrevNode and the policy's PrevNode
        /// are both null, so the target becomes the last value of the last policy in category 1.
        /// </summary>
        private void btnParamPrevious_Click(object sender, System.EventArgs e)
        {
            TreeNode tnCurrentNode = null;
            TreeNode categoryNode = null;
            TreeNode policyNode = null;

            // SelectedNode is assumed to be a value node, with a policy parent and a category
            // grandparent. Selecting a node from code fires AfterSelect, which refreshes the
            // editor.
            tnCurrentNode = TreeViewParameters.SelectedNode.PrevNode;
            if (tnCurrentNode == null)
            {
                // At the first value of a policy, the previous policy's last value is the step back.
                policyNode = TreeViewParameters.SelectedNode.Parent.PrevNode;
                if (policyNode != null)
                {
                    tnCurrentNode = policyNode.LastNode;
                }
            }
            if (tnCurrentNode == null)
            {
                // At the first policy of a category, the step back is the last value of the previous
                // category's last policy. That policy is assumed to have at least one value node.
                categoryNode = TreeViewParameters.SelectedNode.Parent.Parent.PrevNode;
                if (categoryNode != null)
                {
                    policyNode = categoryNode.LastNode;
                    tnCurrentNode = policyNode.LastNode;
                }

            }
            if (tnCurrentNode != null)
            {
                TreeViewParameters.SelectedNode = tnCurrentNode;
                // The newly selected node is also checked before returning, and the AfterSelect
                // that the selection raises does the refresh.
                TreeViewParameters.SelectedNode.Checked = true;
                return;
            }
            // With no earlier value anywhere, the selection stays put and the editor is refreshed
            // in place.
            TreeViewParametersAfterSelect();
        }

        /// <summary>
        /// For every policy that uses the value ID through the Parameters table, the policy's RTF
        /// in the current language is loaded into RichEditScratch. Each occurrence of sParam, cut
        /// to 97 characters, is then found, selected through the next "***&gt;" and given the
        /// control's default fore colour.
        /// </summary>
        private void UpdatePolicyParameterColors(int nValueID, string sParam, bool bValid)
        {
            if (sParam.Length > 97)
            {
                sParam = sParam.Substring(0, 97);
            }
            string strFound = "";
            string strPolicy = "";

            int nStart = 0;
            int nEnd = 0;

            DataRow[] rp = bookSet.Tables["Parameters"].Select("ParamValueID = " + nValueID);
            foreach (DataRow r in rp)
            {
                // The cast requires BookPolicyID to be an int column. A policy ID with no
                // BookPolicies row is skipped.
                DataRow[] rt = bookSet.Tables["BookPolicies"].Select("BookPolicyID = " + (int)r["BookPolicyID"]);
                if (rt.Length > 0)
                {
                    if (Language.type == Language.language.English)
                    {
                        strPolicy = Util.EncodingtoString((byte[])rt[0]["ENPolicy"]);
                    }
                    else
                    {
                        strPolicy = Util.EncodingtoString((byte[])rt[0]["ESPolicy"]);
                    }

                    // The scratch control is emptied before each policy. An empty policy string
                    // leaves it blank, so the first Find returns -1 and the loop ends at once.
                    this.RichEditScratch.Clear();
                    this.RichEditScratch.Text = "";
                    if (strPolicy == "")
                        RichEditScratch.Text = "";
                    else
                        RichEditScratch.Load(strPolicy, StringStreamType.RichTextFormat);
                    // This is a sentinel so the loop runs at least once. An empty strFound ends the
                    // loop.
                    strFound = "First Check";
                    nStart = 0;

                    while (strFound != "")
                    {
                        // Searching resumes from nStart. A result of -1 leaves strFound empty and
                        // ends the loop.
                        nStart = RichEditScratch.Find(sParam, nStart, FindOptions.MatchCase);
                        strFound = "";
                        if (nStart > -1)
                        {
                            // Example: "<****City****>" starting at 10 puts "***>" at 20, so nEnd
                            // is 24, one past '>', and the selection covers 14 characters. The
                            // terminator search begins three characters into the match.
                            nEnd = RichEditScratch.Find("***>", nStart + 3, FindOptions.MatchCase) + 4;
                            // A missing terminator makes Find return -1, so nEnd becomes 3 and any
                            // match starting at 3 or later stops the loop.
                            if (nStart >= nEnd)
                                break;
                            RichEditScratch.Select(nStart, nEnd - nStart);
                            strFound = RichEditScratch.Selection.Text;

                            // The selected text is written back unchanged and then recoloured,
                            // which resets the placeholder's colour to the control default.
                            this.RichEditScratch.Selection.Text = strFound;
                            this.RichEditScratch.Selection.ForeColor = RichEditScratch.ForeColor;
                            // The next search starts after this placeholder, so each occurrence is
                            // handled once and the loop always moves forward.
                            nStart = nEnd;
                        }
                    }
                }
            }
        }

        #region Main local edit subroutines

        private void btnStep1_Click(object sender, System.EventArgs e)
        {
            // Navigation is ignored while bBuilding is set.
            if (bBuilding) return;
            // Returning here on the current tab stops ShowStep from running again.
            if (pcWizard.SelectedTab.Name == "tsStep1") return;//already selected
            pcWizard.TabPages["tabHints"].Show();
            pcWizard.SelectTab("tsStep1");
            ShowStep();
        }
        
        private void btnStep2_Click(object sender, System.EventArgs e)
        {
            if (bBuilding) return;
            if (pcWizard.SelectedTab.Name == "tsStep2") return;//already selected
            // SelectedIndex is zero-based, so +1 passes the current step number. A false result
            // from CheckStep leaves the user on the current tab.
            if (!CheckStep(pcWizard.SelectedIndex + 1, 2)) return;

            pcWizard.TabPages["tabHints"].Show();
            pcWizard.SelectTab("tsStep2");
            ShowStep();

        }
        private void btnStep3_Click(object sender, System.EventArgs e)
        {
            if (bBuilding) return;
            if (pcWizard.SelectedTab.Name == "tsStep3") return;//already selected
            if (!CheckStep(pcWizard.SelectedIndex + 1, 4)) return;

            pcWizard.TabPages["tabHints"].Show();
            pcWizard.SelectTab("tsStep3");
            ShowStep();

        }
        
        private void btnStep4_Click(object sender, System.EventArgs e)
        {
            if (bBuilding) return;
            if (pcWizard.SelectedTab.Name == "tsStep4") return;//already selected
            if (!CheckStep(pcWizard.SelectedIndex + 1, 5)) return;

            pcWizard.TabPages["tabHints"].Show();
            // Step 4 also shows the Step 3 page before selecting its own tab.
            pcWizard.TabPages["tsStep3"].Show();
            pcWizard.SelectTab("tsStep4");
            ShowStep();

        }
        private void btnPreviousStep_Click(object sender, System.EventArgs e)
        {
            // Index i goes through the Step i button handler, so Previous passes the same
            // bBuilding and CheckStep gates as a direct click. Index 0 has no earlier step and
            // does nothing.
            switch (pcWizard.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    btnStep1_Click(btnStep1, e);
                    break;
                case 2:
                    btnStep2_Click(btnStep2, e);
                    break;
                case 3:
                    btnStep3_Click(btnStep3, e);
                    break;
            }
        }

        private void btnNextStep_Click(object sender, System.EventArgs e)
        {
            // Index 3, Step 4, has no case, so Next does nothing on the last step.
            switch (pcWizard.SelectedIndex)
            {
                case 0:
                    btnStep2_Click(btnStep2, e);
                    break;
                case 1:
                    btnStep3_Click(btnStep3, e);
                    break;
                case 2:
                    btnStep4_Click(btnStep4, e);
                    break;
            }
        }

        #endregion

        #region TreeView form -related subroutines
        /// <summary>
        /// A tag of "P" followed by an ID marks a policy node. Checking or unchecking it sets that
        /// BookPolicies row's include flag, so tag "P42" updates the row where bookPolicyID = 42.
        /// </summary>
        private void treeViewEditPolicies_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNode oNode = e.Node;
            if ( oNode != null)
            {
                // Tag must not be null. Nodes whose tag starts with any other letter are ignored.
                if (oNode.Tag.ToString().Substring(0, 1).Equals("P"))
                {
                    string Id = oNode.Tag.ToString().Substring(1, oNode.Tag.ToString().Length - 1);
                    DataTable dt = bookSet.Tables["bookPolicies"];
                    // A tag of just "P" gives an empty Id, and nothing is updated.
                    if (!Id.Equals(""))
                    {
                        DataRow[] dr = dt.Select("bookPolicyID=" + Id);
                        if (dr.Length > 0 && oNode.Checked)
                        {
                            DataRow drcheck = dr[0];
                            drcheck.BeginEdit();
                            drcheck["include"] = true;
                            drcheck.EndEdit();
                            // The change is committed immediately, so the row is never left in a
                            // modified state.
                            dt.AcceptChanges();
                        }
                        else if (dr.Length > 0)
                        {
                            DataRow drcheck = dr[0];
                            drcheck.BeginEdit();
                            drcheck["include"] = false;
                            drcheck.EndEdit();
                            dt.AcceptChanges();
                        }
                    }
                }
            }
        }
        #endregion

        #region Form menu drop-down subroutines
        private void pageSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The preview is made read-only while page settings are open. The finally block
            // leaves it read-only, as every Step 4 build does, on every exit, including cancel
            // and the early return.
            WPRTPublish.EditMode = TXTextControl.EditMode.ReadOnly;
            try
            {
                // When CheckPublished returns false nothing is changed, but the finally block
                // still runs.
                if (!app.CheckPublished(bookSet, this.strSelectedFile)) return;
                using (frmPageSettings frmLocalfrmPageSettings = new frmPageSettings())
                {
                    frmLocalfrmPageSettings.bookSet = bookSet;
                    frmLocalfrmPageSettings.publishbook = WPRTPublish;
                    if (frmLocalfrmPageSettings.ShowDialog(this) == DialogResult.Cancel)
                        return;//cancelled or error
                }
                bookSet.Tables["Book"].BeginInit();
                // LastUpdated is stamped before the preview is rebuilt with the new page settings.
                bookSet.Tables["Book"].Rows[0]["LastUpdated"] = DateTime.Now;
                bookSet.Tables["Book"].EndInit();
                bookSet.Tables["Book"].AcceptChanges();
                // Step4 rebuilds the preview from bookSet using the scratch and temporary
                // controls.
                app.Step4(bookSet, WPRTPublish, RichEditScratch, WPRTPublishTemp, lblBuild, lblWait);
            }
            finally
            {
                WPRTPublish.EditMode = TXTextControl.EditMode.ReadOnly;

            }
        }

        private void publishToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // showProductKey may clear bInDemoOrExpired. The flag is tested again afterwards, so
            // only an activated copy continues.
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired) return;
            }
            if (bookSet.Tables["Book"].Rows[0]["Status"].ToString() == "Published")
            {
                System.Windows.Forms.MessageBox.Show("This Book is already published", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (System.Windows.Forms.DialogResult.No == MessageBox.Show("Selecting Publish updates the status from Draft to Published. Do you want to update the Policy Manual status to Published?  ", ConstantValue.C_AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }

            // The new PublishedID is the last ID plus one. For example, if the last ID is 5, the
            // new row gets 6.
            nPublishedID = app.GetLastID(bookSet.Tables["Published"], "PublishedID");

            DataRow drPublished = bookSet.Tables["Published"].NewRow();
            drPublished.BeginEdit();
            drPublished["BookID"] = (int)bookSet.Tables["Book"].Rows[0]["BookID"];
            drPublished["PublishedID"] = nPublishedID + 1;
            drPublished["Version"] =bookSet.Tables["Book"].Rows[0]["Version"].ToString();
            string strPublishedFile = "";
            // The current Step 4 preview is captured as RTF and stored as bytes in the Published
            // row.
            WPRTPublish.Save(out strPublishedFile, StringStreamType.RichTextFormat);
            drPublished["Book"] = Util.EncodingtoByte(strPublishedFile);
            drPublished["DatePublished"] = DateTime.Now;
            drPublished.EndEdit();

            bookSet.Tables["Published"].Rows.Add(drPublished);
            bookSet.Tables["Published"].AcceptChanges();

            // After this status change, a second Publish stops at the "already published" check.
            bookSet.Tables["Book"].Rows[0]["Status"] = "Published";
            bookSet.Tables["Book"].AcceptChanges();

        }

        private void printToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Unlike the PDF and RTF exports, the tab is checked here before the demo check.
            if (pcWizard.SelectedTab.Name != "tsStep4")
            {
                System.Windows.Forms.MessageBox.Show("Printing must be done from Step 4", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired) return;
            }
            // The book name is passed to Print along with the preview content.
            WPRTPublish.Print(bookSet.Tables["Book"].Rows[0]["BookName"].ToString());

        }

        private void printToPDFToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired) return;
            }
            if (pcWizard.SelectedTab.Name != "tsStep4")
            {
                System.Windows.Forms.MessageBox.Show("The PDF printing must be done from Step 4", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The Step 4 preview is saved as PDF through the Save overload that takes only a
            // stream type.
            WPRTPublish.Save(TXTextControl.StreamType.AdobePDF);
        }

        private void printToRTFToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired) return;
            }
            if (pcWizard.SelectedTab.Name != "tsStep4")
            {
                System.Windows.Forms.MessageBox.Show("The RTF printing must be done from Step 4", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Same as the PDF export, but in rich text format.
            WPRTPublish.Save(TXTextControl.StreamType.RichTextFormat);
        }

        private void zoom100ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The three zoom items act as a radio group: each one checks itself and unchecks the
            // other two.
            zoom100ToolStripMenuItem.Checked = true;
            zoom200ToolStripMenuItem.Checked = false;
            pageWidthToolStripMenuItem.Checked = false;
            WPRTPublish.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            WPRTPublish.ZoomFactor = 100;
        }

        private void zoom200ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            zoom200ToolStripMenuItem.Checked = true;
            zoom100ToolStripMenuItem.Checked = false;
            pageWidthToolStripMenuItem.Checked = false;
            WPRTPublish.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            WPRTPublish.ZoomFactor = 200;
        }

        private void pageWidthToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            pageWidthToolStripMenuItem.Checked = true;
            zoom200ToolStripMenuItem.Checked = false;
            zoom100ToolStripMenuItem.Checked = false;
            WPRTPublish.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // Multiplying before dividing keeps integer precision. Example: a form width of 1200
            // and a ruler of 25 give 100 * 875 / 545 = 160. A narrow form can go negative and is
            // clamped to 10; results above 400 are capped at 400.
            int nSize = 100 * (pcWizard.Width - rulerBarVertical.Width - 300) / 545;
            if (nSize > 400) nSize = 400;
            if (nSize < 10) nSize = 10;
            WPRTPublish.ZoomFactor = nSize;
        }
        private void showPopupHintsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Every hint, welcome and disclaimer flag is set back to "true" in the INI file, so
            // each of them shows again.
            string workingDir = Util.GetSpecialFolderPath(this.Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + Path.DirectorySeparatorChar + "Lorvirel" + Path.DirectorySeparatorChar + "Templates";

            IniFile ini = new IniFile(workingDir + Path.DirectorySeparatorChar + ConstantValue.C_IniName);
            //Write Wellcome Keys
            ini.IniWriteValue("Program", "Welcome", "true");  

            //Write Disclaimer Keys
            ini.IniWriteValue("Program", "ShowDisclaimer", "true");

            //Write the Step One Key
            ini.IniWriteValue("Program", "ShowHintStepOne", "true");

            //Write the Step Two Key
            ini.IniWriteValue("Program", "ShowHintStepTwo", "true");

            //Write the Step Three Key
            ini.IniWriteValue("Program", "ShowHintStepThree", "true");

            //Write the Step Four Key
            ini.IniWriteValue("Program", "ShowHintStepFour", "true");

            //Write the Step Five Key
            ini.IniWriteValue("Program", "ShowHintStepFive", "true");

            //Write the Edit Policy Key
            ini.IniWriteValue("Program", "ShowHintEditPolicy", "true");

            //Write the All Parameters Key
            ini.IniWriteValue("Program", "HintAllParameters", "true");


        }
        private void reloadPolicyFromOriginalTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the same handler as the reload button.
            reloadPolicyFromOrig_Click(sender, e);
        }

        private void automaticUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is toggled first, so the value written to the INI file always matches
            // the new checked state.
            automaticUpdatesToolStripMenuItem.Checked = !automaticUpdatesToolStripMenuItem.Checked;

            string workingDir = Util.GetSpecialFolderPath(this.Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + Path.DirectorySeparatorChar + "Lorvirel" + Path.DirectorySeparatorChar + "Templates";

            IniFile ini = new IniFile(workingDir + Path.DirectorySeparatorChar + ConstantValue.C_IniName);

            if (automaticUpdatesToolStripMenuItem.Checked)
                ini.IniWriteValue("SUP_HANDBOOK", "Autoupdates", "true");
            else
                ini.IniWriteValue("SUP_HANDBOOK", "Autoupdates", "false");
        }

        private void setPasswordToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            using (frmChangePassword tmpfrmChangePassword = new frmChangePassword())
            {
                tmpfrmChangePassword.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the chosen image into a new bitmap of the same size and saves it as
        /// DefaultTitle.bmp in the startup folder. The title page is then rebuilt, and the Step 4
        /// preview too when that tab is showing.
        /// </summary>
        private void setDefaultTitlePageLogoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpenFile = new OpenFileDialog();

            dlgOpenFile.Title = "Select Default Title Page Logo";
            dlgOpenFile.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            dlgOpenFile.Filter = ConstantValue.ImageDialogfilter;
            dlgOpenFile.FilterIndex = 1;
            dlgOpenFile.RestoreDirectory = true;

            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                // The image is copied into a new bitmap at the same resolution. Image.FromFile
                // keeps the source file locked until the image is disposed.
                Image orig = Image.FromFile(dlgOpenFile.FileName);
                Bitmap bit = new Bitmap(orig.Width, orig.Height);

                // An image that reports no resolution (Mono reads a BMP's as 0) keeps the bitmap's own.
                if (orig.HorizontalResolution > 0 && orig.VerticalResolution > 0)
                    bit.SetResolution(orig.HorizontalResolution, orig.VerticalResolution);
                Graphics g = Graphics.FromImage(bit);

                g.DrawImage(orig, 0, 0);
                g.Dispose();
                orig.Dispose();

                string strStartupPath = System.Windows.Forms.Application.StartupPath;

                // Choosing the current default file itself does nothing.
                if (dlgOpenFile.FileName == (strStartupPath + "\\" + "DefaultTitle.bmp"))
                {
                    bit.Dispose();
                    dlgOpenFile.Dispose();
                    return;
                }

                // The file is written as BMP whatever the source format was.
                bit.Save(Path.Combine(strStartupPath, "DefaultTitle.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                bit.Dispose();
                handbook.CreateTitlePage(bookSet, WPRTPublishTemp);
                //
                // Refresh step 4
                //
                if (pcWizard.SelectedTab.Name == "tsStep4")
                    app.Step4(bookSet, WPRTPublish, RichEditScratch, WPRTPublishTemp, lblBuild, lblWait);
            }
            dlgOpenFile.Dispose();
        }

        private void updateOldPoliciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only from Step 1. If lookForUpdates finds nothing, the user gets a message and
            // no dialog opens.
            if (pcWizard.SelectedTab.Name == "tsStep1")
            {
                using(frmOldPolicyUpdate policyUpdate = new frmOldPolicyUpdate())
                {
                    policyUpdate.bookSet = bookSet;

                    if (policyUpdate.lookForUpdates(this.bookSet))
                    {
                        // Step 2's tree is rebuilt to list the policies added.
                        if (policyUpdate.ShowDialog() == DialogResult.OK)
                            app.fillTreeViewStep3(treeViewEditPolicies, app.checkFlag, bookSet, null);
                    }
                    else
                        MessageBox.Show("There are no new policies for this Policy Manual.");
                }

            }
            else
            {
                MessageBox.Show("This process must be done from Step 1. Please select Step 1 and try again.");
            }
        }

        private void deleteCurrentPolicyManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // confirm deletion
            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Are you sure you want to delete this policy manual? Deletions are permanent.", ConstantValue.C_AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // After the book is deleted, the selected file name and the dataset are reset
                // before SelectBook asks for another book.
                handbook.DeleteBookAs(this.strSelectedFile);
                this.strSelectedFile = "";
                this.bookSet = new DataSet();
                SelectBook();
            }

        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // bSaveAs is true only while saveAs runs, and it is reset whether saveAs succeeds or
            // not. Only a successful Save As saves the files and retitles the form.
            bSaveAs = true;
            if (saveAs())
            {
                SaveAllFiles();
                setFormTitle(this.strSelectedFile);
            }
            bSaveAs = false;
        }

        #endregion
    }
}
