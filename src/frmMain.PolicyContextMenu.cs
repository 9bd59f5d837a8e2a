/*
 * Handlers for the policy tree's context menu, which create, rename, delete and reassign custom
 * policies and categories and restore a generated policy's text, followed by the book Select and
 * Save menu handlers. The tree-edit handlers run only on wizard tabs 1 and 2 and only when
 * app.CheckPublished allows it. They find their records through the Tag of the selected
 * treeViewEditPolicies node: "C" plus a CategoryID, or "P" plus a BookPolicyID. They then edit the
 * bookSet tables Categories, Policies, bookPolicies and Sup_Content and call AcceptChanges after
 * each change. New custom IDs start at 50001. Policies and categories with IDs under 5000 are
 * restricted.
 */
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
/// <summary>
/// Creates a custom policy in the chosen category. It asks for a name, takes new IDs from the table
/// maxima, adds a checked tree node, and then adds linked rows to Policies, bookPolicies and
/// Sup_Content, which share the new PolicyID and Sup_ContentID.
/// </summary>
private void createNewPolicy_Click(object sender, EventArgs e)
{
    //Create a 'Custom' Policy
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable supTable = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
    DataTable CategoryTable = bookSet.Tables["Categories"];
    TreeView _tv = null;

    int newPolicyID = 0;
    DataRow[] selectResult = null;
    string strName = null;
    int newSupID = 0;
    TreeNode categoryNode = null;
    TreeNode newNode = null;
    // The same guard opens each tree-edit handler: only wizard tabs 1 and 2 allow these changes.
    if (pcWizard.SelectedIndex < 1 || pcWizard.SelectedIndex > 2)
    {
        MessageBox.Show("This process must be done from Step 2 or 3");
        return;
    }
    // When CheckPublished returns false the handler stops; any message is left to that call.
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
    // When a policy node is selected, the new policy goes into that node's parent category.
    if (_tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        categoryNode = _tv.SelectedNode.Parent;
    }
    else
    {
        categoryNode = _tv.SelectedNode;
    }

    // A policy node at the root has no parent, and a node with another Tag prefix is not a
    // category, so both cases stop here.
    if (categoryNode == null || !categoryNode.Tag.ToString().Substring(0, 1).Equals("C"))
    {
        MessageBox.Show("Errors encountered while trying to assign a category to the new policy");
        return;
    }

    frmInputQuery f = null;
    // The finally block disposes the dialog also when an empty name leaves through the early
    // return.
    try
    {
        f = new frmInputQuery();
        f.setPrompt("New Policy", "New Policy Name", "");
        f.ShowDialog();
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
    foreach (DataRow policyRow in dtPolicies.Rows)
    {
        if (newPolicyID < Convert.ToInt32(policyRow["PolicyID"]))
            newPolicyID = Convert.ToInt32(policyRow["PolicyID"]);
    }

    if (newPolicyID < 50000)
    {
        newPolicyID = 50000;
    }
    newPolicyID = newPolicyID + 1;

    // Sup_ContentID follows the same rule as PolicyID, so the new content row is also at least
    // 50001.
    foreach (DataRow supRow in supTable.Rows)
    {
        if (newSupID < Convert.ToInt32(supRow["Sup_ContentID"]))
            newSupID = Convert.ToInt32(supRow["sup_ContentID"]);
    }
    if (newSupID < 50000)
    {
        newSupID = 50000;
    }
    newSupID = newSupID + 1;
    DataView v = new DataView(dtPolicies);
    // The name check matches the policy names of the current language. The filter ignores case (the
    // DataSet is not CaseSensitive), so "Leave" also blocks "leave" and "LEAVE". Single quotes are
    // doubled so that a name such as O'Neil does not break the filter expression.
    string nameColumn = SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish ? "ESPolicyName" : "ENPolicyName";
    v.RowFilter = nameColumn + "='" + strName.Replace("'", "''") + "' or " + nameColumn + "='" + strName.ToUpper().Replace("'", "''") + "'";
    if (v.Count > 0)
    {
        MessageBox.Show("Policy " + strName + " already exists.");
        return;
    }
    // BookPolicyID has no 50000 floor: it is the maximum plus one, so an empty table gives 1.
    int newBookPolicyID = 0;
    foreach (DataRow bookPolicyRow in dtBookPolicies.Rows)
    {
        if (newBookPolicyID < Convert.ToInt32(bookPolicyRow["BookPolicyID"]))
            newBookPolicyID = Convert.ToInt32(bookPolicyRow["BookPolicyID"]);
    }
    newBookPolicyID = newBookPolicyID + 1;
    // Both editors are cleared before the new policy's text is built into policyEditDisplay
    // further down.
    this.policyEditDisplay.Text = "";
    this.CommentDisplay.Text = "";


    lblPolicyNameDisplay.Text = strName;
    // AfterSelect is detached while the node is added and selected, so that handler does not run
    // for a node whose data rows are not added yet. It is attached again right after.
    treeViewEditPolicies.AfterSelect -= treeViewEditPolicies_AfterSelect;
    newNode = categoryNode.Nodes.Add(strName);
    // The Tag becomes "P" plus the BookPolicyID, for example "P312". The other handlers strip the
    // first character to get the ID back.
    newNode.Tag = "P";
    newNode.Tag = newNode.Tag + newBookPolicyID.ToString();
    newNode.Checked = true;
    _tv.SelectedNode = newNode;
    _tv.TopNode = newNode;
    treeViewEditPolicies.AfterSelect += new TreeViewEventHandler(treeViewEditPolicies_AfterSelect);


    //Setup bookPolicies Row
    DataRow newBookPolicyRow;
    newBookPolicyRow = dtBookPolicies.NewRow();
    newBookPolicyRow["BookPolicyID"] = newBookPolicyID;
    newBookPolicyRow["BookID"] = 1;
    newBookPolicyRow["PolicyID"] = newPolicyID;
    newBookPolicyRow["ContentID"] = newSupID;
    newBookPolicyRow["LastUpdated"] = DateTime.Now;
    newBookPolicyRow["TemplateChanged"] = true;
    newBookPolicyRow["Viewed"] = true;
    newBookPolicyRow["Include"] = true;
    newBookPolicyRow["Recommended"] = false;
    newBookPolicyRow["StateSpecific"] = false;
    // PolicySort is the node's 1-based position among the category's children. A category that
    // already has three policies gives 4.
    newBookPolicyRow["PolicySort"] = newNode.Index + 1;
    // The CategoryID comes from the parent Tag, so "C50003" gives 50003.
    newBookPolicyRow["CategoryID"] = Convert.ToInt32(newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));

    selectResult = CategoryTable.Select("categoryID=" + newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));
    // Select returns an empty array, not null, when nothing matches, so the CategorySort is always set.
    if (selectResult != null)
    {
        newBookPolicyRow["CategorySort"] = CategorySort(Convert.ToInt32(newBookPolicyRow["CategoryID"]));
    }
    //Setup Policy Row
    DataRow newPolicyRow;
    newPolicyRow = dtPolicies.NewRow();
    newPolicyRow["PolicyID"] = newPolicyID;
    newPolicyRow["CategoryID"] = Convert.ToInt32(newNode.Parent.Tag.ToString().Substring(1, newNode.Parent.Tag.ToString().Length - 1));
    // New policies get a fixed SortOrder of 2000, the same value createCategories_Click gives new
    // categories.
    newPolicyRow["SortOrder"] = 2000;
    // The name is written in the current language. The other language's column is filled with the
    // same name only while it is empty. An unset column in a new row holds DBNull (or a column
    // default), whose ToString is empty.
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        newPolicyRow["ENPolicyName"] = strName;
        if (newPolicyRow["ESPolicyName"] == null || newPolicyRow["ESPolicyName"].ToString().Equals(""))
        {
            newPolicyRow["ESPolicyName"] = strName;
        }
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        newPolicyRow["ESPolicyName"] = strName;
        if (newPolicyRow["ENPolicyName"] == null || newPolicyRow["ENPolicyName"].ToString().Equals(""))
        {
            newPolicyRow["ENPolicyName"] = strName;
        }
    }
    newPolicyRow["LastUpdated"] = DateTime.Now;

    newPolicyRow["Template"] = false;
    dtPolicies.Rows.Add(newPolicyRow);
    // The row is accepted straight away, so its state becomes Unchanged rather than Added.
    dtPolicies.AcceptChanges();
    //Setup Sup_Content

    DataRow newContentRow;
    // The content row is the policy's default content: "_Default" display, zero state, industry
    // and employee limits, "A" flags and Exclude "N".
    newContentRow = supTable.NewRow();
    newContentRow["PolicyID"] = newPolicyID;
    newContentRow["Sup_ContentID"] = newSupID; ;
    newContentRow["PolicyDisplay"] = "_Default";
    newContentRow["StateID"] = 0;
    newContentRow["IndustryID"] = 0;
    newContentRow["MinEmpCount"] = 0;
    newContentRow["MaxEmpCount"] = 0;
    newContentRow["ManualLabor"] = "A";
    newContentRow["UnionLabor"] = "A";
    newContentRow["PrivateCompany"] = "A";
    newContentRow["Telecommute"] = "A";
    newContentRow["Recommended"] = "A";
    newContentRow["Exclude"] = "N";
    newContentRow["Min75"] = 0;
    newContentRow["Max75"] = 0;
    newContentRow["LastUpdated"] = DateTime.Now;
    newContentRow["ManualLabor"] = "A";
    newContentRow["UnionLabor"] = "A";
    newContentRow["PrivateCompany"] = "A";
    newContentRow["Telecommute"] = "A";
    policyEditDisplay.Text = "";
    string strTemp = null;
    // The editor is reset and given the name as its only text, and its XML is saved into strTemp.
    // EncodingtoByte turns that XML into the bytes stored as the initial policy text.
    this.policyEditDisplay.ResetContents();
    this.policyEditDisplay.Text = strName;
    this.policyEditDisplay.Save(out strTemp, StringStreamType.XMLFormat);
    // The book policy row gets the text in both languages. The content row gets the other
    // language's column here and the current language's column after the book policy is added, so
    // both of its columns hold the same text.
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        newBookPolicyRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        newBookPolicyRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        newContentRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        newBookPolicyRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        newBookPolicyRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
        newContentRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    dtBookPolicies.Rows.Add(newBookPolicyRow);
    dtBookPolicies.AcceptChanges();
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        newContentRow["ENPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        newContentRow["ESPolicy"] = SupHandBook.ShareLib.Util.EncodingtoByte(strTemp);
    }
    supTable.Rows.Add(newContentRow);
    supTable.AcceptChanges();
    // The new book policy is recorded in app as the current one.
    app.nCurrentBookPolicyID = newBookPolicyID;

}
/// <summary>
/// Adds a custom category. It asks for a name, rejects a name already used in the current language,
/// adds a Categories row with a new ID and appends a root tree node without a check box.
/// </summary>
private void createCategories_Click(object sender, EventArgs e)
{
    int iMaxID = 0;
    string strNewName = "";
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
        f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            strNewName = f.SNewName;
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


    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        // Duplicate checks ignore case, as for policy names, and doubled
        // quotes keep the filter valid.
        checkCategories = dtCategories.Select("ENCategoryName = '" + strNewName.Replace("'", "''") + "'" +
                        "or ENCategoryName='" + strNewName.ToUpper().Replace("'", "''") + "'");
        if (checkCategories.Length > 0)
        {
            MessageBox.Show("Category " + strNewName + "already exists.");
            return;
        }

    }
    // In Spanish mode the name is checked against the Spanish names in the same way.
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        checkCategories = dtCategories.Select("ESCategoryName = '" + strNewName.Replace("'", "''") + "'" +
                        "or ESCategoryName='" + strNewName.ToUpper().Replace("'", "''") + "'");
        if (checkCategories.Length > 0)
        {
            MessageBox.Show("Category " + strNewName + "already exists.");
            return;
        }
    }


    // The new CategoryID uses the same rule as policies: the maximum plus one, at least 50001. An
    // empty table gives 50001.
    foreach (DataRow categoryRow in dtCategories.Rows)
    {

        if (iMaxID < Convert.ToInt32(categoryRow["CategoryID"]))
            iMaxID = Convert.ToInt32(categoryRow["CategoryID"]);
    }
    if (iMaxID < 50000)
    {
        iMaxID = 50000;
    }
    iMaxID = iMaxID + 1;


    DataRow newCategoryRow;
    newCategoryRow = dtCategories.NewRow();
    newCategoryRow.BeginEdit();
    newCategoryRow["CategoryID"] = iMaxID;
    newCategoryRow["SortOrder"] = 2000;

    // As with policies, the other language's name is copied in only while that column is still
    // empty.
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
    {
        newCategoryRow["ENCategoryName"] = strNewName;
        if (newCategoryRow["ESCategoryName"] == null || newCategoryRow["ESCategoryName"].ToString().Equals(""))
        {
            newCategoryRow["ESCategoryName"] = strNewName;
        }
    }
    if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
    {
        newCategoryRow["ESCategoryName"] = strNewName;
        if (newCategoryRow["ENCategoryName"] == null || newCategoryRow["ENCategoryName"].ToString().Equals(""))
        {
            newCategoryRow["ENCategoryName"] = strNewName;
        }
    }
    newCategoryRow["LastUpdated"] = DateTime.Now;
    newCategoryRow["Template"] = 0;
    newCategoryRow.EndEdit();
    dtCategories.Rows.Add(newCategoryRow);
    dtCategories.AcceptChanges();

    //1.  Add Treenode
    TreeNode newNode = new TreeNode();

    // The Tag "C" plus the ID is the key that the other handlers parse back into a CategoryID.
    newNode.Tag = "C" + iMaxID.ToString();
    newNode.Text = strNewName;
    newNode.ImageIndex = 0;
    // The node is added to the tree first, so reading its Handle below gives the native item that
    // the message addresses.
    treeViewEditPolicies.Nodes.Add(newNode);
    //Hide the check box of the category node
    const int TVIF_STATE = 0x0008;
    const uint TVM_SETITEMW = 0x113F;
    TVITEM tvItem = new TVITEM();
    tvItem.hItem = newNode.Handle;
    tvItem.mask = TVIF_STATE;
    tvItem.stateMask = TVIS_STATEIMAGEMASK;
    tvItem.state = 0;
    // SendMessage takes a pointer, so the TVITEM is copied into unmanaged memory. The finally
    // block frees that memory even if the send throws. Clearing the state-image bits under
    // TVIF_STATE removes the item's check box image.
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

    // Scrolling to the new node brings it into view at the bottom of the list of root categories.
    treeViewEditPolicies.TopNode = newNode;

}
/// <summary>
/// Renames the selected category, or the category of the selected policy. It changes the node text
/// and the name column for the current language only, then saves all files.
/// </summary>
private void renameCategories_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtCategories = bookSet.Tables["Categories"];
    TreeNode categoryNode;

    int iOldCategoryID = 0;
    string strNewName = null;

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
    // With no node selected, categoryNode stays null. The ID parse below then throws, the catch
    // sets 0, and the method stops with the error message.
    if (_tv.SelectedNode != null && _tv.SelectedNode.Tag.ToString().Substring(0, 1).Equals("P"))
    {
        categoryNode = _tv.SelectedNode.Parent;
    }
    else
    {
        categoryNode = _tv.SelectedNode;
    }
    // The top visible node is kept so the tree can scroll back to it after the save.
    TreeNode save = _tv.TopNode;
    try
    {
        iOldCategoryID = Convert.ToInt32(categoryNode.Tag.ToString().Substring(1, categoryNode.Tag.ToString().Length - 1));
    }catch(Exception ex)
    {
        iOldCategoryID=0;
    }

    if (iOldCategoryID == 0)
    {
        MessageBox.Show("Errors encountered while trying to get category record.");
        return;
    }
    // Categories with IDs under 5000 are restricted. Custom ones start at 50001.
    if (iOldCategoryID < 5000)
    {
        MessageBox.Show("Category " + categoryNode.Text + " is a restricted category and cannot be renamed.");
        return;
    }

    frmInputQuery f = null;
    try
    {
        f = new frmInputQuery();
        f.setPrompt("Rename Category", "Enter New Name", categoryNode.Text);
        f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            strNewName = f.SNewName;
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

    categoryNode.Text = strNewName;
    // Only the name column of the current language changes. The other language keeps its old name.
    checkCategories = dtCategories.Select("CategoryID =" + iOldCategoryID.ToString());
    if (checkCategories.Length > 0)
    {
        DataRow selectRow = checkCategories[0];

        selectRow.BeginEdit();
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            selectRow["ENCategoryName"] = strNewName;
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            selectRow["ESCategoryName"] = strNewName;
        }
        selectRow.EndEdit();
        dtCategories.AcceptChanges();

    }
    this.SaveAllFiles();
    _tv.TopNode = save;
}
/// <summary>
/// Restores a generated policy's text in the current language from its Sup_Content row, found
/// through the book policy's ContentID. It then loads that text, and the book policy's Notes, into
/// the editors.
/// </summary>
private void reloadPolicyFromOrig_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtSupContent = bookSet.Tables["Sup_Content"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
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

    string strBookPolicyID = _tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1);

    DataRow[] bookPolicyRows = dtBookPolicies.Select("BookPolicyID=" + strBookPolicyID);
    // When no book policy row matches, the ID stays "0". That passes the custom check and the
    // prompt, and then reaches the "Unable to locate" message at the end.
    string strPolicyID = "0";
    if (bookPolicyRows.Length > 0)
    {
        strPolicyID = bookPolicyRows[0]["PolicyID"].ToString();
    }
    // PolicyIDs above 50000 belong to policies made by createNewPolicy_Click, which have no
    // separate original text.
    if (Convert.ToInt32(strPolicyID) > 50000)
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
    DataRow bookPolicyRow = null;
    DataRow[] selectResult = null;
    if (bookPolicyRows.Length > 0)
    {
        bookPolicyRow = bookPolicyRows[0];
        selectResult = dtSupContent.Select("Sup_ContentID=" + bookPolicyRow["ContentID"].ToString());
        if (selectResult.Length == 0)
        {
            MessageBox.Show("Unable to locate original policy content.");
            return;
        }
        selectSupContent = selectResult[0];


        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            // The content bytes are copied into the book policy for the current language only and
            // then shown in policyEditDisplay.
            bookPolicyRow["ENPolicy"] = (byte[])selectSupContent["ENPolicy"];
            if (bookPolicyRow["ENPolicy"].ToString().Length > 0)
            {
                policyEditDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicyRow["ENPolicy"]), StringStreamType.XMLFormat);
            }
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            bookPolicyRow["ESPolicy"] = (byte[])selectSupContent["ESPolicy"];
            if (bookPolicyRow["ESPolicy"].ToString().Length > 0)
            {
                policyEditDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicyRow["ESPolicy"]), StringStreamType.XMLFormat);
            }
        }
        // Notes are not restored from the content row. The book policy's own Notes are reloaded
        // into CommentDisplay.
        if (((Byte[])(bookPolicyRow["Notes"])).Length > 0)
        {
            CommentDisplay.Load(SupHandBook.ShareLib.Util.EncodingtoString((byte[])bookPolicyRow["Notes"]), StringStreamType.XMLFormat);
        }


    }
    else
    {
        MessageBox.Show("Unable to locate original policy content.");
    }

}
/// <summary>
/// Renames the selected policy. The new name goes into the Policies row for the current language,
/// found through the selected book policy's PolicyID.
/// </summary>
private void renamePolicy_Click(object sender, EventArgs e)
{
    string strNewName = null;
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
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
    // The node's BookPolicyID leads to the PolicyID. When no row matches, the ID stays 0 and the
    // restricted check below stops the rename.
    selectResult = dtBookPolicies.Select("BookPolicyID=" + bookPolicyID);
    DataRow bookPolicyRow;
    if (selectResult.Length > 0)
    {
        bookPolicyRow = selectResult[0];
        iOriginalPolicyID = Convert.ToInt32(bookPolicyRow["PolicyID"]);
        bookPolicyRow.BeginEdit();
        bookPolicyRow.EndEdit();
        dtBookPolicies.AcceptChanges();
    }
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
        f.ShowDialog();
        if (f.SNewName != null && f.SNewName.Length > 0)
        {
            strNewName = f.SNewName;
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

    // The shared Policies row is renamed, not the book policy row, so the name changes wherever
    // that PolicyID is used.
    selectedNode.Text = strNewName;
    selectResult = dtPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow selectPolicyRow = selectResult[0];
        selectPolicyRow.BeginEdit();
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
        {
            selectPolicyRow["ENPolicyName"] = strNewName;
        }
        if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
        {
            selectPolicyRow["ESPolicyName"] = strNewName;
        }
        selectPolicyRow.EndEdit();
        dtPolicies.AcceptChanges();
    }
    // Restoring TopNode keeps the tree scrolled where it was before the rename.
    _tv.TopNode = save;
}
/// <summary>
/// Deletes an empty custom category. The category node must have no child nodes, its ID must be
/// 5000 or higher, and no Policies row may name it as its CategoryID.
/// </summary>
private void deleteCategories_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtCategories = bookSet.Tables["Categories"];
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataRow[] selectResult = null;
    int iCategoryID = 0;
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
            iCategoryID = Convert.ToInt32(_tv.SelectedNode.Tag.ToString().Substring(1, _tv.SelectedNode.Tag.ToString().Length - 1));
        }
        catch (Exception ex)
        {
            iCategoryID = 0;
        }
        if (iCategoryID == 0)
        {
            MessageBox.Show("Unable to extract Category ID from Treeview.");
            return;
        }
        if (iCategoryID < 5000)
        {
            MessageBox.Show("Category " + _tv.SelectedNode.Text + " is a restricted category and can not be deleted.");
            return;
        }
        // Policies can keep this category as their default even with no node under it. Only the
        // first matching policy is named in the message.
        selectResult = dtPolicies.Select("CategoryID=" + iCategoryID.ToString());
        if (selectResult.Length > 0)
        {
            DataRow policyRow = selectResult[0];
            string strMsg = null;
            if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
            {

                strMsg = "Policy " + policyRow["ENPolicyName"].ToString() + " has " + _tv.SelectedNode.Text +
                    " assigned as it''s default Category.  Policy " + policyRow["ENPolicyName"].ToString() +
                                    " must be assigned to a different category before deleting " + _tv.SelectedNode.Text + ".";

            }
            if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish)
            {

                strMsg = "Policy " + policyRow["ESPolicyName"].ToString() + " has " + _tv.SelectedNode.Text +
                    " assigned as it''s default Category.  Policy " + policyRow["ESPolicyName"].ToString() +
                " must be assigned to a different category before deleting " + _tv.SelectedNode.Text + ".";

            }

            MessageBox.Show(strMsg);
            return;
        }
        selectResult = dtCategories.Select("CategoryID=" + iCategoryID.ToString());
        if (selectResult.Length > 0)
        {
            DataRow categoryRow = selectResult[0];
            // Delete followed by AcceptChanges takes the row out of the table altogether instead
            // of leaving it marked Deleted.
            categoryRow.Delete();
            dtCategories.AcceptChanges();
        }

        _tv.Nodes.Remove(_tv.SelectedNode);
    }
    else
    {
        MessageBox.Show("Before deleting, the Category cannot have Policies assigned to it.");
    }
}
/// <summary>
/// Does nothing, so the menu opens unchanged for any node.
/// </summary>
private void popMenu_Opening(object sender, CancelEventArgs e)
{
}
/// <summary>
/// Deletes a custom policy. It removes the Policies row and the first bookPolicies row with the
/// same PolicyID, after a confirmation, and then removes the selected node.
/// </summary>
private void deletePolicy_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataTable dtPolicies = bookSet.Tables["Policies"];
    DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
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
        // The direct cast needs PolicyID to be stored as an int. When no row matches, the ID stays
        // 0 and the restricted message stops the delete.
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
    selectResult = dtPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow DeletePolicyRow = selectResult[0];

        DeletePolicyRow.Delete();
        dtPolicies.AcceptChanges();

    }
    // The book policy row is found again by PolicyID, not by the selected BookPolicyID, and only
    // the first match is deleted.
    selectResult = dtBookPolicies.Select("PolicyID=" + iOriginalPolicyID.ToString());
    if (selectResult.Length > 0)
    {
        DataRow bookPolicyRow = selectResult[0];
        bookPolicyRow.Delete();
        dtBookPolicies.AcceptChanges();

    }

    // The node removed is still the selected one, because the dialog above does not change the
    // selection. It is removed from its own parent, the category node.
    _tv.SelectedNode.Remove();
}
/// <summary>
/// Moves a custom policy to another category chosen in frmAssignPolicy. It updates the policy's
/// CategoryID and the book policy's CategoryID and CategorySort, then rebuilds the tree.
/// </summary>
private void assignCategoriestoPolicy_Click(object sender, EventArgs e)
{
    TreeView _tv = null;
    DataRow[] bookPolicyRows = null;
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
    bookPolicyRows = bookSet.Tables["BookPolicies"].Select("BookPolicyID=" + iBookPolicyID);

    Int32 iOriginalPolicyID = 0;
    if (bookPolicyRows.Length > 0)
    {
        iOriginalPolicyID = (int)bookPolicyRows[0]["PolicyID"];
    }
    if (iOriginalPolicyID < 5000)
    {

        MessageBox.Show("Policy " + _tv.SelectedNode.Text + " is a restricted policy and can not be Reassigned.");
        return;
    }
    // The dialog is given the data set and PolicyID. On OK its pCategoryID is the target category.
    frmAssignPolicy f = new frmAssignPolicy();
    try
    {
        f.pbookSet = bookSet;
        f.pPolicyID = iOriginalPolicyID;
        if (f.ShowDialog(this) == DialogResult.OK)
        {
            int iCategoryID = f.pCategoryID;
            DataRow[] policyRows = bookSet.Tables["Policies"].Select("PolicyID = " + iOriginalPolicyID);
            if (policyRows.Length > 0)
            {
                policyRows[0].BeginEdit();
                // The policy's default category is changed, and so are the CategoryID and
                // CategorySort of its book policy, which the tree and the manual are built from.
                policyRows[0]["CateGoryID"] = iCategoryID;
                policyRows[0].EndEdit();
                // CategorySort runs before this row's CategoryID changes, so this row is not
                // counted among the target category's book policies and only the category's other
                // policies affect the result.
                bookPolicyRows[0]["CategorySort"] = CategorySort(iCategoryID);
                bookPolicyRows[0]["CategoryID"] = iCategoryID;
                // AcceptChanges on the whole data set accepts the pending changes of every table,
                // not only these two rows.
                bookSet.AcceptChanges();
                // The tree is refilled with the selected node passed along, through
                // app.fillTreeViewStep3.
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
    // With no matches the result is 0. A category with SortOrder 2000 and no book policies gives
    // 3000. When book policies exist, the last matching one in table order decides the result.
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
/// <summary>
/// Opens another book once any unsaved work is saved or dropped, then returns to the first wizard
/// tab and its menu.
/// </summary>
private void selectToolStripMenuItem_Click(object sender, System.EventArgs e)
{
    if (!askToSave())
        return;
    this.SelectBook();
    this.pcWizard.SelectTab("tsStep1");
    this.ShowStepMenu(0);


}
/// <summary>
/// Returns false to stop the caller, which happens on Cancel or a cancelled Save As. It returns
/// true on No, after a save, or when there is nothing to save. The prompt appears only when
/// checkForSave is true or bChanged is set.
/// </summary>
private bool askToSave()
{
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
/// <summary>
/// When checkForSave is true, a Save As must succeed first. If the user cancels it, nothing is
/// written and the title stays as it is.
/// </summary>
private void saveToolStripMenuItem_Click(object sender, EventArgs e)
{
    if (this.checkForSave())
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
