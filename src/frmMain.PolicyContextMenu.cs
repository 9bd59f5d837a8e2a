using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using TXTextControl;
using CrystalDecisions.CrystalReports.Engine;
namespace SupHandBook
{
public partial class frmMain : System.Windows.Forms.Form
{
#region Optional Policies Wizard Processing
private void createNewPolicy_Click(object sender, EventArgs e)
{
    //Create a 'Custom' Policy
    DataTable tblMain = bookSet.Tables["Policies"];
    DataTable supTable = bookSet.Tables["Sup_Content"];
    DataTable policyTable = bookSet.Tables["bookPolicies"];
    DataTable CategoryTable = bookSet.Tables["Categories"];
    TreeView _tv = null;

    int newPolicy = 0;
    DataRow[] selectResult = null;
    string strName = null;
    int newSupID = 0;
    TreeNode cateGoryNode = null;
    TreeNode newNode = null;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {
        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }

    _tv = this.treeViewEditPolicies;
    _tv.Refresh();

    if (_tv.SelectedNode == null)
    {
        MessageBox.Show("You must select a Category from the tree view on the left before creating a new policy");
        return;
    }
    if (_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        cateGoryNode = _tv.SelectedNode.Parent;
    }
    else
    {
        cateGoryNode = _tv.SelectedNode;
    }

    if (cateGoryNode == null || !cateGoryNode.Tag.ToString().Substring(0, 1).Equals("C"))
    {
        MessageBox.Show("Errors encountered while trying to assign a category to the new policy");
        return;
    }

    frmInputQuery f = null;
    try
    {
        f = new frmInputQuery();
        f.setPrompt("New Policy", "New Policy Name", "");
        DialogResult query = f.ShowDialog();
        if (f.SNewName!=null && f.SNewName.Length>0)
        {
            strName = f.SNewName;
        }
        else
        {
            return;

        }
    }catch (Exception ex)
    {
        f.Dispose();

    }
    finally
    {
        f.Dispose();
    }

    //Get Next policy and support
    foreach (DataRow rowtemp in tblMain.Rows)
    {
        if (newPolicy < Convert.ToInt32(rowtemp["PolicyID"]))
            newPolicy = Convert.ToInt32(rowtemp["PolicyID"]);
    }

    // Custom policy IDs start above 50000 so they never collide with generated ones;
    // reloadPolicyFromOrig_Click treats any PolicyID over 50000 as custom. With an empty table or
    // a highest ID of 120, the new ID is 50001; with a highest ID of 50007 it is 50008.
    if (newPolicy < 50000)
    {
        newPolicy = 50000;
    }
    newPolicy = newPolicy + 1;

    foreach (DataRow supRow in supTable.Rows)
    {
        if (newSupID < Convert.ToInt32(supRow["Sup_ContentID"]))
            newSupID = Convert.ToInt32(supRow["sup_ContentID"]);
    }
    // Sup_Content IDs follow the same rule as PolicyID, so the first custom content row is 50001
    // and later ones continue from the current highest.
    if (newSupID < 50000)
    {
        newSupID = 50000;
    }
    newSupID = newSupID + 1;
    DataView v = new DataView(tblMain);
    // The name check matches the policy names of the current language, only the exact text or its
    // upper-case form, so "Leave" blocks "Leave" and "LEAVE" but not "leave". Single quotes are
    // doubled so that a name such as O'Neil does not break the filter expression.
    string nameColumn = SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish ? "ESPolicyName" : "ENPolicyName";
    v.RowFilter = nameColumn + "='" + strName.ToString().Replace("'", "''") + "' or " + nameColumn + "='" + strName.ToString().ToUpper().Replace("'", "''") + "'";
    if (v.Count > 0)
    {
        MessageBox.Show("Policy " + strName + " already exists.");
        return;
    }
    // BookPolicyID has no 50000 floor; it is simply the highest existing value plus one, or 1 when
    // bookPolicies is empty.
    int temp = 0;
    foreach (DataRow rowtemp in policyTable.Rows)
    {
        if (temp < Convert.ToInt32(rowtemp["BookPolicyID"]))
            temp = Convert.ToInt32(rowtemp["BookPolicyID"]);
    }
    temp = temp + 1;
    this.policyEditDisplay.Text = "";
    this.CommentDisplay.Text = "";


    lblPolicyNameDisplay.Text = strName;
    // AfterSelect is detached while the node is added and selected, so the handler does not load
    // content for a policy whose rows are not created yet; it is attached again right after.
    treeViewEditPolicies.AfterSelect -= treeViewEditPolicies_AfterSelect;
    newNode = cateGoryNode.Nodes.Add(strName);
    // The tree tag is "P" followed by the BookPolicyID, for example "P42". Other handlers take
    // character 0 as the node kind and parse the rest as the ID.
    newNode.Tag = "P";
    newNode.Tag = newNode.Tag + temp.ToString();
    newNode.Checked = true;
    _tv.SelectedNode = newNode;
    _tv.TopNode = newNode;
    treeViewEditPolicies.AfterSelect += new TreeViewEventHandler(treeViewEditPolicies_AfterSelect);


    //Setup bookPolicies Row
    DataRow selectPolicies;
    selectPolicies = policyTable.NewRow();
    selectPolicies["BookPolicyID"] = temp;
    selectPolicies["BookID"] = 1;
    selectPolicies["PolicyID"] = newPolicy;
    selectPolicies["ContentID"] = newSupID;
    selectPolicies["LastUpdated"] = DateTime.Now;
    selectPolicies["TemplateChanged"] = true;
    selectPolicies["Viewed"] = true;
    selectPolicies["Include"] = true;
    selectPolicies["Recommended"] = false;
    selectPolicies["StateSpecific"] = false;
    // PolicySort is the 1-based position of the node among its siblings. A category that already
    // has three policies gives the new one PolicySort 4.
    selectPolicies["PolicySort"] = newNode.Index + 1;
    // The parent tag is "C" followed by the CategoryID, so "C50003" yields 50003.
    selectPolicies["CategoryID"] = Convert.ToInt32(newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));

    selectResult = CategoryTable.Select("categoryID=" + newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));
    int tempSort;
    // Select returns an empty array, not null, when nothing matches. Indexing [0] therefore
    // requires the category row to exist in Categories.
    if (selectResult != null)
    {
        tempSort = CategorySort(Convert.ToInt32(selectPolicies["CategoryID"]));
        selectPolicies["CategorySort"] = tempSort;
    }
    //Setup Policy Row
    DataRow selectRow;
    selectRow = tblMain.NewRow();
    selectRow["PolicyID"] = newPolicy;
    selectRow["CategoryID"] = Convert.ToInt32(newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));
    // Custom policies and categories get SortOrder 2000, which places them after generated ones
    // that use lower sort values.
    selectRow["SortOrder"] = 2000;
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        selectRow["ENPolicyName"] = strName;
        // A fresh row has DBNull in this column, which prints as "". The name is therefore copied
        // into the other language, so both names are filled until one is renamed.
        if (selectRow["ESPolicyName"] == null || selectRow["ESPolicyName"].ToString().Equals(""))
        {
            selectRow["ESPolicyName"] = strName;
        }
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        selectRow["ESPolicyName"] = strName;
        if (selectRow["ENPolicyName"] == null || selectRow["ENPolicyName"].ToString().Equals(""))
        {
            selectRow["ENPolicyName"] = strName;
        }
    }
    selectRow["LastUpdated"] = DateTime.Now;

    selectRow["Template"] = false;
    tblMain.Rows.Add(selectRow);
    // AcceptChanges marks the new rows as unchanged. Row states therefore cannot be used to detect
    // these edits, and saving must write the whole table.
    tblMain.AcceptChanges();
    //Setup Sup_Content

    DataRow selectSupRow;
    selectSupRow = supTable.NewRow();
    selectSupRow["PolicyID"] = newPolicy;
    selectSupRow["Sup_ContentID"] = newSupID; ;
    // The new policy gets a single default content row that applies to every state and industry.
    // "A" and "N" are the flag values used throughout this table.
    selectSupRow["PolicyDisplay"] = "_Default";
    selectSupRow["StateID"] = 0;
    selectSupRow["IndustryID"] = 0;
    selectSupRow["MinEmpCount"] = 0;
    selectSupRow["MaxEmpCount"] = 0;
    selectSupRow["ManualLabor"] = "A";
    selectSupRow["UnionLabor"] = "A";
    selectSupRow["PrivateCompany"] = "A";
    selectSupRow["Telecommute"] = "A";
    selectSupRow["Recommended"] = "A";
    selectSupRow["Exclude"] = "N";
    selectSupRow["Min75"] = 0;
    selectSupRow["Max75"] = 0;
    selectSupRow["LastUpdated"] = DateTime.Now;
    selectSupRow["ManualLabor"] = "A";
    selectSupRow["UnionLabor"] = "A";
    selectSupRow["PrivateCompany"] = "A";
    selectSupRow["Telecommute"] = "A";
    policyEditDisplay.Text = "";
    string strTemp = null;
    // The editor is cleared and given the policy name as its text, and that document is saved in
    // XML form to become the starting content for both languages.
    this.policyEditDisplay.ResetContents();
    this.policyEditDisplay.Text = strName;
    this.policyEditDisplay.Save(out strTemp, StringStreamType.XMLFormat);
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        // Both the English and the Spanish book text start from the same document. The content row
        // gets the other language here and the current language further down, so both are set
        // before the row is added.
        selectPolicies["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        selectPolicies["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        selectSupRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        selectPolicies["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        selectPolicies["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        selectSupRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    policyTable.Rows.Add(selectPolicies);
    policyTable.AcceptChanges();
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        selectSupRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        selectSupRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    supTable.Rows.Add(selectSupRow);
    supTable.AcceptChanges();
    // Records the new BookPolicyID, not the PolicyID, as the current policy.
    app.nCurrentPolicyID = temp;

}
private void createCategories_Click(object sender, EventArgs e)
{
    int iMaxID = 0;
    string iNewID = "";
    DataTable dtCategories = bookSet.Tables["Categories"];
    DataRow[] checkCategories = null;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {
        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    //Get Input Query
    frmInputQuery f = null;
    try
    {
        f = new frmInputQuery();
        f.setPrompt("New Category", "Enter New Name", "");
        DialogResult query = f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            iNewID = f.SNewName;
        }
        else
        {
            return;

        }
    }
    catch (Exception ex)
    {
        f.Dispose();
    }
    finally
    {
        f.Dispose();
    }

    DataView v = new DataView(dtCategories);

    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        // Duplicate checks use the same exact-or-uppercase match as policy names, and doubled
        // quotes keep the filter valid.
        checkCategories = dtCategories.Select("ENCategoryName = '" + iNewID.Replace("'", "''") + "'" +
                        "or ENCategoryName='" + iNewID.ToUpper().Replace("'", "''") + "'");
        if (checkCategories.Length > 0)
        {
            MessageBox.Show("Category " + iNewID + "already exists.");
            return;
        }

    }
    // In Spanish mode the name is checked against the Spanish names in the same way.
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        checkCategories = dtCategories.Select("ESCategoryName = '" + iNewID.Replace("'", "''") + "'" +
                        "or ESCategoryName='" + iNewID.ToUpper().Replace("'", "''") + "'");
        if (checkCategories.Length > 0)
        {
            MessageBox.Show("Category " + iNewID + "already exists.");
            return;
        }
    }


    foreach (DataRow temp in dtCategories.Rows)
    {

        if (iMaxID < Convert.ToInt32(temp["CategoryID"]))
            iMaxID = Convert.ToInt32(temp["CategoryID"]);
    }
    // Custom category IDs also begin at 50001. The rename and delete handlers refuse IDs below
    // 5000 as restricted.
    if (iMaxID < 50000)
    {
        iMaxID = 50000;
    }
    iMaxID = iMaxID + 1;


    DataRow selectRow;
    selectRow = dtCategories.NewRow();
    selectRow.BeginEdit();
    selectRow["CategoryID"] = iMaxID;
    selectRow["SortOrder"] = 2000;

    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        selectRow["ENCategoryName"] = iNewID;
        if (selectRow["ESCategoryName"] == null || selectRow["ESCategoryName"].ToString().Equals(""))
        {
            selectRow["ESCategoryName"] = iNewID;
        }
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        selectRow["ESCategoryName"] = iNewID;
        if (selectRow["ENCategoryName"] == null || selectRow["ENCategoryName"].ToString().Equals(""))
        {
            selectRow["ENCategoryName"] = iNewID;
        }
    }
    selectRow["LastUpdated"] = DateTime.Now;
    selectRow["Template"] = 0;
    selectRow.EndEdit();
    dtCategories.Rows.Add(selectRow);
    dtCategories.AcceptChanges();

    //1.  Add Treenode
    TreeNode newNode = new TreeNode();

    // The tag "C" + ID is how other handlers recognise a category node and recover its CategoryID.
    newNode.Tag = "C" + iMaxID.ToString();
    newNode.Text = iNewID;
    newNode.ImageIndex = 0;
    treeViewEditPolicies.Nodes.Add(newNode);
    //Hide the check box of the category node
    const int TVIF_STATE = 0x0008;
    const uint TVM_SETITEMW = 0x113F;
    TVITEM tvItem = new TVITEM();
    // The node's Handle exists only after the node has been added to the tree, so this must come
    // after Nodes.Add.
    tvItem.hItem = newNode.Handle;
    tvItem.mask = TVIF_STATE;
    tvItem.stateMask = TVIS_STATEIMAGEMASK;
    tvItem.state = 0;
    // The unmanaged buffer is freed in finally, even if SendMessage throws.
    IntPtr lParam = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(tvItem));
    try
    {
        System.Runtime.InteropServices.Marshal.StructureToPtr(tvItem, lParam, false);
        SendMessage(treeViewEditPolicies.Handle, TVM_SETITEMW, IntPtr.Zero, lParam);
    }
    finally
    {
        System.Runtime.InteropServices.Marshal.FreeHGlobal(lParam);
    }

    treeViewEditPolicies.TopNode = newNode;

}
private void renameCategories_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtCategories = bookSet.Tables["Categories"];
    TreeNode cateGoryNode;
    TreeNode voidNode = null;

    int iOldCategoryID = 0;
    string iNewText = null;

    DataRow[] checkCategories = null;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {

        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    _tv = this.treeViewEditPolicies;
    if (_tv.SelectedNode != null && _tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        cateGoryNode = _tv.SelectedNode.Parent;
        voidNode = _tv.SelectedNode;
    }
    else
    {
        cateGoryNode = _tv.SelectedNode;
    }
    TreeNode save = _tv.TopNode;
    int iCategoryID = 0;
    // The selected policy's own ID is parsed only when a policy node was selected. Otherwise
    // voidNode is null and the exception is swallowed, leaving 0.
    try
    {
        iCategoryID = Convert.ToInt32(voidNode.Tag.ToString().Substring(1, voidNode.Tag.ToString().Length - 1));
    }
    catch (Exception ex)
    {
    }

    try
    {
        iOldCategoryID = Convert.ToInt32(cateGoryNode.Tag.ToString().Substring(1, cateGoryNode.Tag.ToString().Length - 1));
    }catch(Exception ex)
    {
        iOldCategoryID=0;
    }

    if (iOldCategoryID == 0)
    {
        MessageBox.Show("Errors encountered while trying to get category record.");
        return;
    }
    // IDs below 5000 are restricted (built-in) categories. Custom categories start at 50001, so
    // they always pass this check.
    if (iOldCategoryID < 5000)
    {
        MessageBox.Show("Category " + cateGoryNode.Text + " is a restricted category and cannot be renamed.");
        return;
    }

    frmInputQuery f = null;
    try
    {
        f = new frmInputQuery();
        f.setPrompt("Rename Category", "Enter New Name", cateGoryNode.Text);
        DialogResult query = f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            iNewText = f.SNewName;
        }
        else
        {
            return;

        }
    }
    catch (Exception ex)
    {
        f.Dispose();
    }
    finally
    {
        f.Dispose();
    }

    // Only the name for the current language is updated; the other language keeps its earlier
    // name.
    cateGoryNode.Text = iNewText;
    checkCategories = dtCategories.Select("CategoryID =" + iOldCategoryID.ToString());
    if (checkCategories.Length > 0)
    {
        DataRow selectRow = checkCategories[0];

        selectRow.BeginEdit();
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            selectRow["ENCategoryName"] = iNewText;
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            selectRow["ESCategoryName"] = iNewText;
        }
        selectRow.EndEdit();
        dtCategories.AcceptChanges();

    }
    // Unlike the other edits, a category rename is written to the book files immediately.
    this.SaveAllFiles();
    _tv.TopNode = save;
}
private void reloadPolicyFromOrig_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtSupContent = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
    DataTable dtCategories = bookSet.Tables["Categories"];
    _tv = this.treeViewEditPolicies;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {

        MessageBox.Show("This process must be done from Step 2.");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    if (_tv.SelectedNode == null)
    {
        MessageBox.Show("please select node");
        return;
    }
    if (!_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        MessageBox.Show("This option is only valid for Policies.");
        return;
    }

    // The tag after "P" is the BookPolicyID. It is used to find the bookPolicies row, which
    // supplies the PolicyID and ContentID.
    string iBookPolicyID = _tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1);

    DataRow[] tempResult = dtBookPolicies.Select("BookPolicyID=" + iBookPolicyID);
    string iPolicyID = "0";
    if (tempResult.Length > 0)
    {
        iPolicyID = tempResult[0]["PolicyID"].ToString();
    }
    // Only generated policies, with a PolicyID of 50000 or less, have original text in Sup_Content
    // worth restoring.
    if (Convert.ToInt32(iPolicyID) > 50000)
    {
        MessageBox.Show("This option is only valid with generated policies, the selected policy is a custom policy.");
        return;


    }
    if (MessageBox.Show("Are you sure you want to replace the policy with it's original text?", "Replace Policy", MessageBoxButtons.YesNo,
        MessageBoxIcon.Question) == DialogResult.No)
    {
        return;
    }
    DataRow selectSupContent = null;
    DataRow bookPolicies = null;
    DataRow[] selectResult = null;
    if (tempResult.Length > 0)
    {
        bookPolicies = tempResult[0];
        selectResult = dtSupContent.Select("Sup_ContentID=" + bookPolicies["ContentID"].ToString());
        if (selectResult.Length == 0)
        {
            MessageBox.Show("Unable to locate original policy content.");
            return;
        }
        selectSupContent = selectResult[0];


        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            // Only the current language's book text is overwritten from the original content; the
            // other language keeps its edits.
            bookPolicies["ENPolicy"] = (byte[])selectSupContent["ENPolicy"];
            if (bookPolicies["ENPolicy"].ToString().Length > 0)
            {
                policyEditDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicies["ENPolicy"]), StringStreamType.XMLFormat);
            }
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            bookPolicies["ESPolicy"] = (byte[])selectSupContent["ESPolicy"];
            if (bookPolicies["ESPolicy"].ToString().Length > 0)
            {
                policyEditDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicies["ESPolicy"]), StringStreamType.XMLFormat);
            }
        }
        // The notes are reloaded into the comment editor as they are, not reset. An empty Notes
        // array leaves the editor's current text.
        if (((Byte[])(bookPolicies["Notes"])).Length > 0)
        {
            CommentDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicies["Notes"]), StringStreamType.XMLFormat);
        }


    }
    else
    {
        MessageBox.Show("Unable to locate original policy content.");
    }

}
private void renamePolicy_Click(object sender, EventArgs e)
{
    string iNewText = null;
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtSupContent = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
    DataTable dtCategories = bookSet.Tables["Categories"];
    int iOriginalPolicyID = 0;
    TreeNode save;
    DataRow[] selectResult = null;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {
        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    _tv = this.treeViewEditPolicies;
    if (_tv.SelectedNode == null || !_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        MessageBox.Show("A policy is not selected to rename.");
        return;
    }
    TreeNode selectedNode = _tv.SelectedNode;
    save = _tv.TopNode;
    string bookPolicyID = selectedNode.Tag.ToString().Substring(1, selectedNode.Tag.ToString().Length - 1);
    selectResult = dtBookPolicies.Select("BookPolicyID=" + bookPolicyID);
    DataRow tempRow;
    if (selectResult.Length > 0)
    {
        tempRow = selectResult[0];
        iOriginalPolicyID = Convert.ToInt32(tempRow["PolicyID"]);
        // BeginEdit, EndEdit and AcceptChanges here make no change to the row; the lookup only
        // supplies the PolicyID.
        int iBookID = Convert.ToInt32(tempRow["BookPolicyID"]);
        tempRow.BeginEdit();
        tempRow.EndEdit();
        dtBookPolicies.AcceptChanges();
    }
    // A missing bookPolicies row leaves the ID at 0, which is then refused as restricted.
    if (iOriginalPolicyID < 5000)
    {
        MessageBox.Show("Policy " + selectedNode.Text + " is a restricted policy and can not be renamed.");
        return;

    }
    frmInputQuery f = null;
    try
    {
        f = new frmInputQuery();
        f.setPrompt("Rename Policy", "Enter New Name", selectedNode.Text);
        DialogResult query = f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            iNewText = f.SNewName;
        }
        else
        {
            return;

        }
    }
    catch (Exception ex)
    {
        f.Dispose();
    }
    finally
    {
        f.Dispose();
    }

    selectedNode.Text = iNewText;
    // The rename goes to the shared Policies row, keyed by PolicyID, in the current language only,
    // so every book row that points at it shows the new name.
    selectResult = dtPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow selectPolicyRow = selectResult[0];
        selectPolicyRow.BeginEdit();
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            selectPolicyRow["ENPolicyName"] = iNewText;
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            selectPolicyRow["ESPolicyName"] = iNewText;
        }
        selectPolicyRow.EndEdit();
        dtPolicies.AcceptChanges();
    }
    _tv.TopNode = save;
}
private void deleteCategories_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtCategories = bookSet.Tables["Categories"];
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataRow[] selectResult = null;
    int iOriginalPolicyID = 0;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {

        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    _tv = this.treeViewEditPolicies;
    if (_tv.SelectedNode != null && _tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("C"))
    {
        //It's a category node.
        if (_tv.SelectedNode.Nodes.Count > 0)
        {
            MessageBox.Show("Before deleting, the Category cannot have Policies assigned to it.");
            return;
        }
        try
        {
            iOriginalPolicyID = Convert.ToInt32(_tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1));
        }
        catch (Exception ex)
        {
            iOriginalPolicyID = 0;
        }
        if (iOriginalPolicyID == 0)
        {
            MessageBox.Show("Unable to extract Category ID from Treeview.");
            return;
        }
        if (iOriginalPolicyID < 5000)
        {
            MessageBox.Show("Category " + _tv.SelectedNode.Text + " is a restricted category and can not be deleted.");
            return;
        }
        // Only the first matching policy is named in the message, even if several still use the
        // category.
        selectResult = dtPolicies.Select("CategoryID=" + iOriginalPolicyID.ToString());
        if (selectResult.Length > 0)
        {
            DataRow deletePolicyRow = selectResult[0];
            string strMsg = null;
            if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
            {

                // The doubled quote stays in the text as shown, because this string is not a
                // filter expression.
                strMsg = "Policy " + deletePolicyRow["ENPolicyName"].ToString() + " has " + _tv.SelectedNode.Text +
                    " assigned as it''s default Category.  Policy " + deletePolicyRow["ENPolicyName"].ToString() +
                                    " must be assigned to a different category before deleting " + _tv.SelectedNode.Text + ".";

            }
            if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
            {

                strMsg = "Policy " + deletePolicyRow["ESPolicyName"].ToString() + " has " + _tv.SelectedNode.Text +
                    " assigned as it''s default Category.  Policy " + deletePolicyRow["ESPolicyName"].ToString() +
                " must be assigned to a different category before deleting " + _tv.SelectedNode.Text + ".";

            }

            MessageBox.Show(strMsg);
            return;
        }
        selectResult = dtCategories.Select("CategoryID=" + iOriginalPolicyID.ToString());
        if (selectResult.Length > 0)
        {
            DataRow cateGoryRow = selectResult[0];
            // Deleting and then accepting removes the row from the table at once, so no
            // deleted-state row is left for saving to find.
            cateGoryRow.Delete();
            dtCategories.AcceptChanges();
        }

        _tv.Nodes.Remove(_tv.SelectedNode);
    }
    else
    {
        MessageBox.Show("Before deleting, the Category cannot have Policies assigned to it.");
    }
}
private void popMenu_Opening(object sender, CancelEventArgs e)
{
}
private void deletePolicy_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtSupContent = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
    DataTable dtCategories = bookSet.Tables["Categories"];
    DataRow[] selectResult = null;
    int iOriginalPolicyID = 0;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {
        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    _tv = this.treeViewEditPolicies;
    if (_tv.SelectedNode == null || !_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        MessageBox.Show("This option is only valid for Policies.");
        return;
    }
    Int32 iBookPolicyID = Convert.ToInt32(_tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1));
    selectResult = dtBookPolicies.Select("BookPolicyID=" + iBookPolicyID);
    if (selectResult.Length > 0)
    {
        // The direct cast requires PolicyID to be stored as Int32; any other column type throws
        // here.
        iOriginalPolicyID = (int)selectResult[0]["PolicyID"];
    }
    if (iOriginalPolicyID < 5000)
    {
        MessageBox.Show("Policy " + _tv.SelectedNode.Text + " is a restricted policy and can not be Deleted.");
        return;
    }
    if (MessageBox.Show("Are you sure you want to delete this policy?", "delete policy ", MessageBoxButtons.YesNo) == DialogResult.No)
    {
        return;
    }
    // The Policies row and the first bookPolicies row for this PolicyID are removed. Sup_Content
    // rows for the policy are left in place.
    selectResult = dtPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow DeletePolicyRow = selectResult[0];

        DeletePolicyRow.Delete();
        dtPolicies.AcceptChanges();

    }
    selectResult = dtBookPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow tempRow = selectResult[0];
        tempRow.Delete();
        dtBookPolicies.AcceptChanges();

    }

    // The node removed is still the selected one, because the dialog above does not change the
    // selection. It is removed from its own parent, the category node.
    _tv.SelectedNode.Remove();
}
private void assignCategoriestoPolicy_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtSupContent = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
    DataTable dtCategories = bookSet.Tables["Categories"];
    DataRow[] tempResult = null;
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {

        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    if (!app.CheckPublished(bookSet, strSelectedFile))
    {
        return;
    }
    _tv = this.treeViewEditPolicies;
    if (_tv.SelectedNode == null || !_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        MessageBox.Show("This option is only valid for Policies.");
        return;
    }
    int iBookPolicyID = Convert.ToInt32(_tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1));
    // This lookup uses "BookPolicies" while the other handlers use "bookPolicies". DataSet table
    // lookup ignores case when there is only one such name.
    tempResult = bookSet.Tables["BookPolicies"].Select("BookPolicyID=" + iBookPolicyID);

    Int32 iOriginalPolicyID = 0;
    if (tempResult.Length > 0)
    {
        iOriginalPolicyID = (int)tempResult[0]["PolicyID"];
    }
    if (iOriginalPolicyID < 5000)
    {

        MessageBox.Show("Policy " + _tv.SelectedNode.Text + " is a restricted policy and can not be Reassigned.");
        return;
    }
    frmAssignPolicy f = new frmAssignPolicy();
    try
    {
        f.pbookSet = bookSet;
        f.pPolicyID = iOriginalPolicyID;
        if (f.ShowDialog(this) == DialogResult.OK)
        {
            int iCateGoryID = f.pCateGoryID;
            DataRow[] tablePolicy = bookSet.Tables["Policies"].Select("PolicyID = " + iOriginalPolicyID);
            if (tablePolicy.Length > 0)
            {
                tablePolicy[0].BeginEdit();
                // The policy's default category is changed, and so are the CategoryID and
                // CategorySort of its book policy, which the tree and the manual are built from.
                tablePolicy[0]["CateGoryID"] = iCateGoryID;
                tablePolicy[0].EndEdit();
                tempResult[0]["CategorySort"] = CategorySort(iCateGoryID);
                tempResult[0]["CategoryID"] = iCateGoryID;
                bookSet.AcceptChanges();
                app.fillTreeViewStep3(_tv, app.checkFlag, bookSet, _tv.SelectedNode);
            }
        }
    } finally
    {
        f.Dispose();
    }


}
/// <summary>
/// The CategorySort of a book policy in the category: that of the category's other book policies
/// (a drag and drop renumbers them), else the category's SortOrder + 1000, as GetChangeBookPolicy
/// writes it.
/// </summary>
private int CategorySort(int iCategoryID)
{
    int nSort = 0;
    foreach (DataRow categoryRow in bookSet.Tables["Categories"].Rows)
        if (Convert.ToInt32(categoryRow["CategoryID"]) == iCategoryID)
            nSort = Convert.ToInt32(categoryRow["SortOrder"]) + 1000;
    foreach (DataRow bookPolicyRow in bookSet.Tables["bookPolicies"].Rows)
        if (Convert.ToInt32(bookPolicyRow["CategoryID"]) == iCategoryID)
            nSort = Convert.ToInt32(bookPolicyRow["CategorySort"]);
    return nSort;
}
private void treeViewEditPolicies_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
{
}
#endregion
private void selectToolStripMenuItem_Click(object sender, System.EventArgs e)
{
    if (!askToSave())
        return;
    this.SelectBook();
    this.pcWizard.SelectTab("tsStep1");
    this.ShowStepMenu(0);


}
private bool askToSave()
{
    // The prompt appears when the book needs a file name (checkForSave) or has unsaved edits.
    // Cancel keeps the current book open, and No discards the edits.
    if (checkForSave() || this.bChanged == true)
    {
        using (frmCustomMessageBox msgBox = new frmCustomMessageBox())
        {
            switch (msgBox.ShowDialog(this))
            {
                case DialogResult.Yes:
                    // A book that needs a name is written only after Save As succeeds, so the title
                    // and the files match the chosen name; any other is saved into its own file.
                    // Cancelling the Save As keeps the current book open, as Cancel does.
                    if (!checkForSave())
                        SaveAllFiles();
                    else if (this.saveAs())
                    {
                        setFormTitle(strSelectedFile);
                        SaveAllFiles();
                    }
                    else
                        return false;
                    break;
                case DialogResult.No:
                    break;
                case DialogResult.Cancel:
                    return false;
            }
        }
    }
    return true;
}
private void saveToolStripMenuItem_Click(object sender, EventArgs e)
{
    // When checkForSave is true the book is saved through Save As first; otherwise it is written
    // straight to the current file.
    bool value = this.checkForSave();
    if (value == true)
    {
        if (this.saveAs() == true)
        {
            this.setFormTitle(strSelectedFile);
            SaveAllFiles();

        }

    }
    else
    {
        SaveAllFiles();
    }
}
}
}
