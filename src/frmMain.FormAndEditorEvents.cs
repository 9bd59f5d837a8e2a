/*
 * Handles the main form's start-up, closing and editor, tree and text-box events, moving what the
 * user types or edits into the DataSet bookSet. On show, settings are read from an ini file, an
 * optional password login and a disclaimer run, and a book is picked or opened from a compressed
 * file named on the command line. The layout is then set by license type. Policy edits are saved
 * from the rich-text editors as RTF bytes into the bookPolicies row named by the selected node's
 * Tag, and some also into the Policies and Sup_Content rows, in the column for the current
 * Language.type. Each row write here calls AcceptChanges at once, so those rows are not left
 * marked as modified, and the closing handler decides on saving from checkForSave and bChanged;
 * the shared flag bInDemoOrExpired gates copying and editing through the product-key dialog.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.IO.Compression;
using SupHandBook.ShareLib;
using System.Runtime.InteropServices;
using TXTextControl;
using System.Resources;
using GradienceUpdateCheck;

namespace SupHandBook
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region TreeView API

        /// <summary>
        /// Mirrors the Win32 TVITEM structure field by field and in order, so it can be marshalled
        /// to tree-view messages sent through SendMessage; lpszText is marshalled as a platform
        /// string pointer.
        /// </summary>
        public struct TVITEM
        {

            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;

        }

        /// <summary>
        /// Win32 mask for TVITEM.state: bits 12 to 15 hold the state-image index of a tree item.
        /// </summary>
        public const int TVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// Raw user32 SendMessage with pointer-sized wParam and lParam, for sending messages
        /// straight to a control's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        #endregion

        #region PolicyEdit

        /// <summary>
        /// Saves the employee-policy editor's text into the selected book policy. isButtonClicked
        /// is true from the edit button, which runs the editor's Execute first, and false from a
        /// click in the editor, which saves straight away. Tag holds a one-letter kind followed by
        /// the row id: Tag "P42" gives the filter "bookPolicyID=42", and the row is written only
        /// when exactly one row matches.
        /// </summary>
        private void editEmpPolicy(bool isButtonClicked)
        {
            // A category node, or no node, has no employee policy to save.
            if (treeViewEditPolicies.SelectedNode == null || treeViewEditPolicies.SelectedNode.Tag.ToString().Substring(0, 1).Equals("C"))
                return;
            // CheckPublished is consulted only after the node test, so a category or empty
            // selection never reaches it; a false result saves nothing.
            if (!app.CheckPublished(bookSet, strSelectedFile)) return;

            if (isButtonClicked)
            {
                empPolicyDisplay.Execute();
            }
            
            TreeNode tn = treeViewEditPolicies.SelectedNode;
            // Drops the first character of the Tag; the remainder goes unquoted into the Select
            // filter, so it must be numeric.
            string id = tn.Tag.ToString().Substring(1, tn.Tag.ToString().Length - 1);
            DataTable bookPolicyTable = bookSet.Tables["bookPolicies"];
            string strEmp = null;
            // The editor content is serialized as RTF text, and Util.EncodingtoByte turns it into
            // the byte array the policy columns hold.
            empPolicyDisplay.Save(out strEmp, StringStreamType.RichTextFormat);
            DataRow bookPolicyDataRow = null;
            DataRow[] bookPolicyDataRows = bookPolicyTable.Select("bookPolicyID=" + id);
            if (bookPolicyDataRows != null)
                if (bookPolicyDataRows.Length == 1)
                {

                    {
                        // update the currently selected policy
                        bookPolicyDataRow = bookPolicyDataRows[0];
                        bookPolicyDataRow.BeginEdit();
                        // Only the column for the active language is written; with the two
                        // separate ifs, any other language value opens and closes the row with no
                        // change.
                        if (Language.type == Language.language.English)
                        {
                            bookPolicyDataRow["ENEMPPolicy"] = Util.EncodingtoByte(strEmp);
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            bookPolicyDataRow["ESEMPPolicy"] = Util.EncodingtoByte(strEmp);

                        }

                        bookPolicyDataRow.EndEdit();
                        // AcceptChanges commits the edit and clears the row's modified state
                        // immediately.
                        bookPolicyTable.AcceptChanges();
                    }
                }
        }

        /// <summary>
        /// Ignores clicks while a category node is selected; with no node selected, editEmpPolicy
        /// returns on its own.
        /// </summary>
        private void btnEditEmpPolicy_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewEditPolicies.SelectedNode;
            if (tn != null && tn.Tag.ToString().Substring(0, 1).Equals("C"))
            {
                return;
            }
            editEmpPolicy(true);
        }

        /// <summary>
        /// Ctrl+C in demo or expired mode opens the product-key dialog; if the flag is still set
        /// afterwards, the selection collapses to an empty one at the start, so the copy has
        /// nothing selected. Sender is cast to TXPolicyControl, so this handler and the next two,
        /// which do the same, must be attached only to such controls.
        /// </summary>
        private void policyEditDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control && bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired)
                    ((TX_Text_Control_Words.TXPolicyControl)sender).Select(0, 0);
            }        
        }

        private void txPolicyControlParameterPolicy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control && bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired)
                    ((TX_Text_Control_Words.TXPolicyControl)sender).Select(0, 0);
            }        

        }

        private void WPRTPublish_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control && bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired)
                    ((TX_Text_Control_Words.TXPolicyControl)sender).Select(0, 0);
            }        
        }

        /// <summary>
        /// Shows the About box modally over this form and disposes it in finally, whatever happens
        /// inside the dialog.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
           
            try
            {
                dlg.ShowDialog(this);
            }
            finally
            {
                dlg.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Opens the selected policy for editing and writes the result back. In demo or expired
        /// mode the product-key dialog is offered first, and the edit is skipped if the mode
        /// persists. After editing, the same RTF is stored in up to three rows: the book policy,
        /// its Policies row when that row is a template, and its Sup_Content row found by
        /// contentID.
        /// </summary>
        private void treeViewEditPolicies_DoubleClick(object sender, EventArgs e)
        {
            
            DataTable bookPolicyTable = bookSet.Tables["bookPolicies"];
            DataTable _Sup_ContentTable = bookSet.Tables["Sup_Content"];
            DataTable policyTable = bookSet.Tables["Policies"];
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired)
                    return;
            }
            if (!app.CheckPublished(bookSet, strSelectedFile)) return;

            TreeNode tn = treeViewEditPolicies.SelectedNode;
            if (tn == null || tn.Tag.ToString().Substring(0, 1).Equals("C"))
                return;
            // Root nodes get image 2 and child nodes image 1, marking the policy as opened.
            if (tn.Parent == null)
            {
                tn.SelectedImageIndex = 2;
                tn.ImageIndex = 2;
            }
            else
            {
                tn.SelectedImageIndex = 1;
                tn.ImageIndex = 1;
            }
         
            policyEditDisplay.Execute();

            // Same Tag layout as in editEmpPolicy: the kind letter is dropped and the rest is the
            // bookPolicyID.
            string id = tn.Tag.ToString().Substring(1, tn.Tag.ToString().Length - 1);

            DataRow[] bookPolicyDataRows = bookPolicyTable.Select("bookPolicyID=" + id);
            if (bookPolicyDataRows != null)
                if (bookPolicyDataRows.Length == 1)
                {
                    DataRow bookPolicyDataRow = bookPolicyDataRows[0];

                    // Viewed is set only when it holds an explicit false; a DBNull value is left
                    // as it is.
                    if (bookPolicyDataRow["Viewed"] != DBNull.Value)
                        if (!Convert.ToBoolean(bookPolicyDataRow["Viewed"]))
                        {
                            bookPolicyDataRow.BeginEdit();
                            bookPolicyDataRow["Viewed"] = true;
                            bookPolicyDataRow.EndEdit();
                            bookPolicyTable.AcceptChanges();
                            
                        }
                }

            // The three updates run in order inside one try; an exception at any step, such as no
            // single matching book policy leaving bookPolicyDataRow null, skips the remaining
            // steps and is swallowed by the empty catch.
            try
            {
                // update the book
                DataRow bookPolicyDataRow = null;
                bookPolicyDataRows = bookPolicyTable.Select("bookPolicyID=" + id);
                if (bookPolicyDataRows != null)
                    if (bookPolicyDataRows.Length == 1)
                    {
                        {
                            // update the currently selected policy
                            bookPolicyDataRow = bookPolicyDataRows[0];
                            bookPolicyDataRow.BeginEdit();
                            string strContent = null;
                            // The editor is serialized again for each target row, each time into
                            // the active language's column.
                            policyEditDisplay.Save(out strContent, StringStreamType.RichTextFormat);
                            if (Language.type == Language.language.English)    
                            {
                                bookPolicyDataRow["ENPolicy"] = Util.EncodingtoByte(strContent);
                            }
                            if (Language.type == Language.language.Spanish)
                            {
                                
                                bookPolicyDataRow["ESPolicy"] = Util.EncodingtoByte(strContent);

                            }

                            bookPolicyDataRow.EndEdit();
                            bookPolicyTable.AcceptChanges();
                        }
                    }

                // update the policies
                bookPolicyDataRows = policyTable.Select("PolicyID=" + bookPolicyDataRow["PolicyID"]);
                {
                    // The book policy's PolicyID links it to its Policies row, which is
                    // overwritten only when Template is true; Convert.ToBoolean throws on DBNull,
                    // and the catch absorbs that.
                    if (bookPolicyDataRows != null)
                        if (bookPolicyDataRows.Length == 1)
                        {
                            {
                                DataRow policyDataRow = bookPolicyDataRows[0];
                                bool bIsTemplate = Convert.ToBoolean(policyDataRow["Template"]);
                                if (bIsTemplate)
                                {
                                    policyDataRow.BeginEdit();
                                    string strPolicy = null;
                                    policyEditDisplay.Save(out strPolicy, StringStreamType.RichTextFormat);
                                    if (Language.type == Language.language.English)
                                    {
                                        policyDataRow["ENPolicy"] = Util.EncodingtoByte(strPolicy);
                                    }

                                    if (Language.type == Language.language.Spanish)
                                    {

                                        policyDataRow["ESPolicy"] = Util.EncodingtoByte(strPolicy);
                                    }

                                    policyDataRow.EndEdit();
                                    policyTable.AcceptChanges();
                                }
                            }
                        }
                }

                
                // update the original content
                bookPolicyDataRows = _Sup_ContentTable.Select("Sup_ContentID=" + bookPolicyDataRow["contentID"]);
                {
                    // bookPolicyDataRow is reused here for the Sup_Content row, so after this
                    // block it no longer refers to the book policy.
                    if (bookPolicyDataRows != null)
                        if (bookPolicyDataRows.Length == 1)
                        {
                            {
                                // update the original content  have the same  which have the same content ID 
                                bookPolicyDataRow = bookPolicyDataRows[0];
                                bookPolicyDataRow.BeginEdit();
                                string strContent = null;
                                policyEditDisplay.Save(out strContent, StringStreamType.RichTextFormat);
                                if (Language.type == Language.language.English)
                                {
                                    bookPolicyDataRow["ENPolicy"] = Util.EncodingtoByte(strContent);
                                }
                                if (Language.type == Language.language.Spanish)
                                {
                                    bookPolicyDataRow["ESPolicy"] = Util.EncodingtoByte(strContent);
                                }
                                bookPolicyDataRow.EndEdit();
                                _Sup_ContentTable.AcceptChanges();
                            }
                        }
                }
            }
            catch { } // do nothing if this failed because a non SH Policy
        }

        /// <summary>
        /// Space on a category node is suppressed; Space toggles a node's check box in a TreeView,
        /// so category nodes cannot be checked from the keyboard.
        /// </summary>
        private void treeViewEditPolicies_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                 TreeNode tn = treeViewEditPolicies.SelectedNode;
                 if (tn != null && tn.Tag.ToString().Substring(0, 1).Equals("C"))
                 {
                     e.SuppressKeyPress = true;
                 }
            }
        }

        /// <summary>
        /// Moves to the next parameter in a three-level tree. It tries the next sibling, then the
        /// first child of the parent's next sibling, then the first grandchild of the grandparent's
        /// next sibling. For the last leaf of the last subgroup in a group, the third rule lands on
        /// the first leaf of the following group. The new node is selected and checked; when none
        /// follows, TreeViewParametersAfterSelect runs for the current one.
        /// </summary>
        private void btnParamNext_Click(object sender, EventArgs e)
        {
            TreeNode tnGrandparent = null;
            TreeNode tnParent = null;
            TreeNode tn = null;
            tn = TreeViewParameters.SelectedNode.NextNode;

            if (tn == null)
            {
                tnParent = TreeViewParameters.SelectedNode.Parent.NextNode;
                if (tnParent != null)
                    tn = tnParent.FirstNode;
            }

            if (tn == null)
            {
                tnGrandparent = TreeViewParameters.SelectedNode.Parent.Parent.NextNode;
                if (tnGrandparent != null)
                {
                    tnParent = tnGrandparent.FirstNode;
                    tn = tnParent.FirstNode;
                }
            }

            if (tn != null)
            {
                TreeViewParameters.SelectedNode = tn;
                TreeViewParameters.SelectedNode.Checked = true;
            }
            else
                TreeViewParametersAfterSelect();
        }
        #region Misc
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        private void empPolicyDisplay_Click(object sender, EventArgs e)
        {
            editEmpPolicy(false);

        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Integer halves center the labels: a 1000-wide form and a 200-wide label give Left
            // 400.
            lblBuild.Left = this.Width / 2 - lblBuild.Width / 2;
            lblWait.Left = this.Width / 2 - lblWait.Width / 2;
            // In page-width mode the zoom is 100 times the space left after the vertical ruler and
            // a 300 margin, divided by the page's printable width, in integer arithmetic. A free
            // width of 980 over a printable width of 700 gives 140, and the result is clamped to
            // 10 through 400 percent.
            if (pageWidthToolStripMenuItem.Checked)
            {
                WPRTPublish.ScrollBars = ScrollBars.Both;
                int newZoom = 100 * (this.pcWizard.Width - this.rulerBarVertical.Width - 300) / (WPRTPublish.PageSize.Width - WPRTPublish.PageMargins.Left - WPRTPublish.PageMargins.Right);
                if ( newZoom > 400)
                    newZoom = 400;
                if (newZoom < 10)
                    newZoom = 10;
                WPRTPublish.ZoomFactor = newZoom;
            }
        }

        /// <summary>
        /// Asks before closing when checkForSave() or bChanged reports unsaved data. No closes
        /// without saving. Yes saves all files, first through saveAs when checkForSave() is true,
        /// and keeps the form open if saveAs returns false. Cancel keeps the form open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (checkForSave() || bChanged) // save only if data modified
            {
                // if data is changed, then we need to save it, otherwise the data will be lost
                // and, if the save option is cancelled, then the close operation is cancelled also
                frmCustomMessageBox frmMessage = new frmCustomMessageBox();
                switch (frmMessage.ShowDialog(this))
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        if (checkForSave())
                        {
                            if (saveAs())
                            {
                                SaveAllFiles();
                            }
                            else
                            {
                                e.Cancel = true;

                                return;
                            }
                        }
                        else
                            SaveAllFiles();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;  // Cancel the Closing event from closing the form.
                        return;
                }

            }

        }

        /// <summary>
        /// Stores the notes editor's RTF in the Notes column of the book policy that owns the
        /// selected parameter. The id is the parent node's Name minus its first two characters, so
        /// a parent named "XX17" gives "bookPolicyID=17". Only the first match is written, and
        /// Notes has a single column for both languages.
        /// </summary>
        private void txPolicyControlParameterNotes_Validated(object sender, EventArgs e)
        {
            TreeNode tn = TreeViewParameters.SelectedNode;
            if (tn != null)
            {
                DataTable bookPolicyTable = bookSet.Tables["bookPolicies"];
                DataRow[] BookPolicyDataRows = bookPolicyTable.Select("bookPolicyID=" + tn.Parent.Name.Substring(2));
                if (BookPolicyDataRows != null)
                {
                    DataRow BookPolicyDataRow = BookPolicyDataRows[0];
                    BookPolicyDataRow.BeginEdit();
                    
                    string strNotes = null;
                    txPolicyControlParameterNotes.Save(out strNotes, StringStreamType.RichTextFormat);
                    BookPolicyDataRow["Notes"] = Util.EncodingtoByte(strNotes);
                    BookPolicyDataRow.EndEdit();
                    bookPolicyTable.AcceptChanges();
                }
            }

        }

        /// <summary>
        /// Saves the employee-policy text when focus leaves the editor, by the same steps as
        /// editEmpPolicy but without the CheckPublished test or the Execute call.
        /// </summary>
        private void empPolicyDisplay_Leave(object sender, EventArgs e)
        {
            TreeNode tn = treeViewEditPolicies.SelectedNode;
            // Category nodes have no employee policy, so leaving the editor while one, or no node,
            // is selected saves nothing.
            if (tn == null || tn.Tag.ToString().Substring(0, 1).Equals("C"))
            {
                return;
            }
            
            string id = tn.Tag.ToString().Substring(1, tn.Tag.ToString().Length - 1);
            DataTable bookPolicyTable = bookSet.Tables["bookPolicies"];
            string strEmp = null;
            empPolicyDisplay.Save(out strEmp, StringStreamType.RichTextFormat);
            DataRow bookPolicyDataRow = null;
            DataRow[] bookPolicyDataRows = bookPolicyTable.Select("bookPolicyID=" + id);
            if (bookPolicyDataRows != null)
                if (bookPolicyDataRows.Length == 1)
                {

                    {
                        // update the currently selected policy
                        bookPolicyDataRow = bookPolicyDataRows[0];
                        bookPolicyDataRow.BeginEdit();
                        if (Language.type == Language.language.English)
                        {
                            bookPolicyDataRow["ENEMPPolicy"] = Util.EncodingtoByte(strEmp);
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            bookPolicyDataRow["ESEMPPolicy"] = Util.EncodingtoByte(strEmp);

                        }

                        bookPolicyDataRow.EndEdit();
                        bookPolicyTable.AcceptChanges();
                    }
                }
        }

        /// <summary>
        /// Runs start-up once the form is first shown. The form stays fully transparent until
        /// set-up finishes, so partly laid-out panels are not seen. A failed ini read, a failed
        /// login, a refused disclaimer or an unreadable command-line book closes the form before
        /// the layout below is applied.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            Opacity = 0.0;
            this.Text = ConstantValue.C_AppTitle;


            // Each session starts flagged as demo or expired; the copy and editing handlers in
            // this form test this flag.
            bInDemoOrExpired = true;
            // Settings live in a Templates folder under the shared application-data folder; the
            // trailing backslash lets the ini name be appended directly.
            string appPath = Util.GetSpecialFolderPath(this.Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates" + @"\";
            Util.ShowExpiringMessage();
            
            bool bLogin;
            string sPassword;

            SupHandBook.ShareLib.IniFile myIni;

            try
            {
                myIni = new SupHandBook.ShareLib.IniFile(appPath + ConstantValue.C_IniName);

                string strTemp = myIni.IniReadValue("Book", "nLastBookID");
                try
                {
                    // Convert.ToInt16 throws on text that is not a number or lies outside -32768
                    // to 32767; such values fall back to 0.
                    nLastBookID = Convert.ToInt16(strTemp);
                }
                catch (Exception)
                {
                    nLastBookID = 0;
                }

                // get the password from ini file
                if (myIni.IniReadValue("Program", "UsePW") != null && !myIni.IniReadValue("Program", "UsePW").Equals(""))
                {

                    // UsePW enables the login only for "true" in any letter case. "false", other
                    // text or a missing value leave it off, so Convert.ToBoolean never receives
                    // text it would reject; "yes", for example, gives false.
                    if (myIni.IniReadValue("Program", "UsePW").ToUpper().Equals("TRUE") || myIni.IniReadValue("Program", "UsePW").ToUpper().Equals("FALSE"))
                        bLogin = Convert.ToBoolean(myIni.IniReadValue("Program", "UsePW"));
                    else
                        bLogin = false;
                }
                else
                    bLogin = false;


                // A missing or empty PW entry becomes the empty password.
                if (myIni.IniReadValue("Program", "PW") != null && !myIni.IniReadValue("Program", "PW").Equals(""))
                    sPassword = myIni.IniReadValue("Program", "PW");
                else
                    sPassword = "";

            }
            catch (Exception)
            {
                // If the ini cannot be read, the problem is reported and the form closes without
                // the main window appearing.
                MessageBox.Show(ConstantValue.C_IniName + "  is not found");
                Close();
                return;
            }

            // The splash stays up while the login dialog runs and is closed and disposed in
            // finally on every path, including a failed login.
            frmSplash oSplashScreen = new frmSplash();
            try
            {

                oSplashScreen.Show();

                if (bLogin == true)
                {
                    frmLogin login = new frmLogin();


                    try
                    {
                        login.sPW = sPassword;

                        login.ShowDialog();


                        // A failed login closes the form and exits the application; the return
                        // still passes through both finally blocks.
                        if (login.LoginOK == false)
                        {
                            Close();
                            System.Windows.Forms.Application.Exit();
                            return;
                        }
                    }
                    finally
                    {
                        login.Dispose();
                    }
                }
            }
            finally
            {
                oSplashScreen.Close();
                oSplashScreen.Dispose();
            }

            // Display license disclaimer every time the application is opened
            pcWizard.TabPages["tabHints"].Show();
            // The disclaimer must be accepted at every start, and app.ShowForm returning false
            // ends the session.
            if (!app.ShowForm("ShowDisclaimer", "Disclaimer", "HintDisclaimer",330))
            {
                Close();
                base.Dispose();
                return;
            }
           
            // If document was not sent on command line, select one
            // NOTE: filePath will have a value if command line used and it equals that file name
            System.Console.Write("step 1");
            // With no command-line file the user picks a book; SelectBook may dispose the form,
            // which ends start-up here.
            if (filePath == null)
            {
                SelectBook();
                if (IsDisposed) return;
            }
            else
            {
                // Open book from command line
                FileStream TargetFile = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // The book file is a raw Deflate stream of DataSet XML; both streams are closed in
                // finally whether or not ReadXml succeeds.
                DeflateStream unzippedFile = new DeflateStream(TargetFile, CompressionMode.Decompress, false);

                // bookSet is emptied first so rows already loaded do not mix with the file's rows.
                bookSet.Clear();
                try
                {
                    bookSet.ReadXml(unzippedFile);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: Could not read file from disk.", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                    return;
                }
                finally
                {
                    unzippedFile.Close();
                    TargetFile.Close();
                }

                // The first Book row's BookID becomes the last-opened book and is written back to
                // the same ini file.
                nLastBookID = Convert.ToInt16((bookSet.Tables["Book"].Rows[0])["BookID"]);

                // set last bookid in to ini file
                SupHandBook.ShareLib.IniFile lastBookIni;
                lastBookIni = new SupHandBook.ShareLib.IniFile(Util.GetSpecialFolderPath(this.Handle, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName);
                lastBookIni.IniWriteValue("Book", "nLastBookID", Convert.ToString(nLastBookID));

                SetInitializeField();

                strSelectedFile = filePath;

                setFormTitle(strSelectedFile);
                // processAnyUpdates is called here only for a book opened from the command line.
                processAnyUpdates("Sup_Handbook.xml");
            }

            // The license type decides whether the Spanish company name and the language choices
            // are shown, and it sets the header and company panel heights to fit. The bilingual
            // license keeps the current language, and every other license forces English.
            if (Util.License.License == Util.KeyCodeType.EmpHbkBiLing)
            {
                groupLanguage.Visible = true;
                groupStep3Language.Visible = true;
                groupStep4Language.Visible = true;

                // Resizing for new Help line
                panelStep2Header.Height = 66;
                panelStep3Header.Height = 46;

                panelLanguage.Visible = true;

                edtESCompanyName.Show();
                lblESCompanyName.Show();

                // resizing for Company Name label

                panelStep1Company.Height = 127;
            }
            else if (Util.License.License == Util.KeyCodeType.EmpHbkEngLish)
            {
                groupLanguage.Visible = false;
                groupStep3Language.Visible = false;
                groupStep4Language.Visible = false;
                SupHandBook.ShareLib.Language.type = SupHandBook.ShareLib.Language.language.English;

                // Resizing for new help line
                panelStep2Header.Height = 25;
                panelStep3Header.Height = 0;

                panelLanguage.Visible = false;
                edtESCompanyName.Hide();
                lblESCompanyName.Hide();

                // resizing for Company Name label
                panelStep1Company.Height = 88;
            }
            else 
            {
                // thsi works for billing and safety license
                groupLanguage.Visible = false;
                groupStep3Language.Visible = false;
                groupStep4Language.Visible = false;
                SupHandBook.ShareLib.Language.type = SupHandBook.ShareLib.Language.language.English;

                // Resizing for new help line
                panelStep2Header.Height = 25;
                // Other licenses keep step 3's header visible as a 3-pixel strip, where the
                // English-only license sets its height to 0.
                panelStep3Header.Visible = true;

                panelStep3Header.Height = 3;

                panelLanguage.Visible = false;
                edtESCompanyName.Hide();
                lblESCompanyName.Hide();

                // Reszing for Company name label
                panelStep1Company.Height = 88;
            }

            // The step buttons hide at the ends of the wizard: there is no Next on step 4 and no
            // Previous on step 1.
            btnNextStep.Visible = pcWizard.SelectedTab.Name != "tsStep4";
            btnPreviousStep.Visible = pcWizard.SelectedTab.Name != "tsStep1";
            edtBookName.Select();

            // IsDisposed is checked because the steps above can close the form.
            if (!this.IsDisposed)
            {
                Opacity = 1.0;
                app.ShowForm("ShowHintStepOne", "Step 1 - Set up Policy Manual", "HintStepOne",150);
            }
            
            // The update check starts asynchronously, and only when its menu option is checked.
            if (automaticUpdatesToolStripMenuItem.Checked)
                checker.PerformCheckAsynch();
        }

        #region assign and retrieve section data
        #endregion

        private void pcWizard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pages shown with Show() stay visible under Mono after a tab switch (Windows hides
            // every page but the selected one), so the other pages are hidden here.
            foreach (TabPage page in pcWizard.TabPages)
                if (page != pcWizard.SelectedTab) page.Hide();
        }

        #region assign and retrieve bookset data
        private void edtBookName_Validated(object sender, EventArgs e)
        {
        }

        private void edtCompanyName_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies each change in the book-name box into row 0 of the book table, writing only when
        /// the value differs or is DBNull; with no book row loaded, nothing is written.
        /// </summary>
        private void edtBookName_TextChanged(object sender, EventArgs e)
        {
            DataTable bookTable = bookSet.Tables["book"];
            if ((bookTable.Rows.Count > 0))
            {
                DataRow bookDataRow = bookTable.Rows[0];
                if ((bookDataRow["bookName"] == DBNull.Value) || (bookDataRow["bookName"].ToString() != edtBookName.Text))
                {
                    bookDataRow.BeginEdit();
                    bookDataRow["bookName"] = edtBookName.Text;
                    bookDataRow.EndEdit();
                    bookTable.AcceptChanges();
                }
            }
        }

        private void edtCompanyName_TextChanged(object sender, EventArgs e)
        {
            DataTable bookTable = bookSet.Tables["book"];
            if ((bookTable.Rows.Count > 0))
            {
                DataRow bookDataRow = bookTable.Rows[0];
                if ((bookDataRow["CompanyName"] == DBNull.Value) || (bookDataRow["CompanyName"].ToString() != edtCompanyName.Text))
                {
                    bookDataRow.BeginEdit();
                    bookDataRow["CompanyName"] = edtCompanyName.Text;
                    bookDataRow.EndEdit();
                    bookTable.AcceptChanges();
                    // When the license is HbKMgrEnglish or the KeyCodeType default value, the
                    // Spanish company name is kept equal to the English one.
                    if ((Util.License.License == Util.KeyCodeType.HbKMgrEnglish) || (Util.License.License == default(Util.KeyCodeType)))
                    {
                        bookDataRow.BeginEdit();
                        bookDataRow["ESCompanyName"] = edtCompanyName.Text;
                        bookDataRow.EndEdit();
                        bookTable.AcceptChanges();
                    }
                }
            }
            
        }

        #endregion

        #region globals
        #endregion

        /// <summary>
        /// Records the key code so that KeyPress and KeyUp, which fire after it, know which key
        /// started the sequence; pKeys is the state shared by these three handlers.
        /// </summary>
        private void txPolicyControlParameterValue_KeyDown(object sender, KeyEventArgs e)
        {
            pKeys = e.KeyCode;
        }
        
        /// <summary>
        /// Enter clears the character, which stops the control from beeping, then validates and
        /// moves to the next parameter. Validation runs before the move so the value is stored
        /// against the parameter still selected, and pKeys is reset so one press is handled once.
        /// </summary>
        private void txPolicyControlParameterValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (pKeys == Keys.Return)
            {
                e.KeyChar = '\x0000'; // beep removal
                EventArgs dummy1 = new EventArgs();
                this.txPolicyControlParameterValue_Validated(txPolicyControlParameterValue, dummy1);
                this.btnParamNext_Click(btnParamNext, dummy1);                
                pKeys = Keys.None;
            }
        }

        /// <summary>
        /// Up and Down are handled on key-up. pKeys is cleared, the value is validated, and then
        /// the previous or next parameter is selected, so at most one of the two branches runs per
        /// key.
        /// </summary>
        private void txPolicyControlParameterValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (pKeys == Keys.Up)
            {
                pKeys = Keys.None;
                EventArgs dummy1 = new EventArgs();
                this.txPolicyControlParameterValue_Validated(txPolicyControlParameterValue, dummy1);
                this.btnParamPrevious_Click(btnParamPrevious, dummy1);
            }
            if (pKeys == Keys.Down)
            {
                pKeys = Keys.None;
                EventArgs dummy1 = new EventArgs();
                this.txPolicyControlParameterValue_Validated(txPolicyControlParameterValue, dummy1);
                this.btnParamNext_Click(btnParamNext, dummy1);                
            }

        }

        /// <summary>
        /// Switches the published view to Spanish and rebuilds it from bookSet through app.Step4;
        /// the English handler below does the same for English.
        /// </summary>
        private void radioStep4Spanish_Click(object sender, EventArgs e)
        {
            Language.type = SupHandBook.ShareLib.Language.language.Spanish;
            // Re-publish
            app.Step4(bookSet, WPRTPublish, RichEditScratch, WPRTPublishTemp, lblBuild, lblWait);
        }

        private void radioStep4English_Click(object sender, EventArgs e)
        {
            Language.type = SupHandBook.ShareLib.Language.language.English;

            // Re-publish
            app.Step4(bookSet, WPRTPublish, RichEditScratch, WPRTPublishTemp, lblBuild, lblWait);
        }
                
        private void treeViewEditPolicies_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }

        private void policyEditDisplay_DoubleClick_1(object sender, EventArgs e)
        {
            editPolicy(false);
        }

        /// <summary>
        /// In demo or expired mode a click opens the product-key dialog.
        /// </summary>
        private void policyEditDisplay_Click(object sender, EventArgs e)
        {
            if (bInDemoOrExpired)
            {
                showProductKey(false, true);
                if (bInDemoOrExpired)
                    return;
            }
        }

        /// <summary>
        /// The editor is read-only in demo or expired mode and read-and-select otherwise; the mode
        /// is reapplied each time the mouse enters.
        /// </summary>
        private void policyEditDisplay_MouseEnter(object sender, EventArgs e)
        {
            if (bInDemoOrExpired)
                policyEditDisplay.EditMode = EditMode.ReadOnly;
            else
                policyEditDisplay.EditMode = EditMode.ReadAndSelect;
        }

        /// <summary>
        /// Focus highlight: entering a box paints it light yellow, and the matching Leave handlers
        /// restore Color.Empty, the control's default color.
        /// </summary>
        private void edtBookName_Enter(object sender, EventArgs e)
        {
            edtBookName.BackColor = Color.LightYellow;
        }

        private void edtCompanyName_Enter(object sender, EventArgs e)
        {
            edtCompanyName.BackColor = Color.LightYellow;
        }

        private void comboEmpCountID_Enter(object sender, EventArgs e)
        {
            comboEmpCountID.BackColor = Color.LightYellow;
        }

        private void comboEmpCountID_Leave(object sender, EventArgs e)
        {
            comboEmpCountID.BackColor = Color.Empty;
        }

        private void comboStateID_Enter(object sender, EventArgs e)
        {
            comboStateID.BackColor = Color.LightYellow;
        }

        private void comboStateID_Leave(object sender, EventArgs e)
        {
            comboStateID.BackColor = Color.Empty;
        }

        private void comboIndustry_Enter(object sender, EventArgs e)
        {
            comboIndustry.BackColor = Color.LightYellow;

        }

        private void comboIndustry_Leave(object sender, EventArgs e)
        {
            comboIndustry.BackColor = Color.Empty;
        }

        /// <summary>
        /// Changes the parameter tree's language by relabelling its nodes, then clearing and
        /// refilling the tree from bookSet and giving it focus.
        /// </summary>
        private void radioStep3Spanish_Click(object sender, EventArgs e)
        {
            Language.type = SupHandBook.ShareLib.Language.language.Spanish;
            changeLanguageNodesStep3(TreeViewParameters);

            TreeViewParameters.Nodes.Clear();
            app.FillParameterTree(bookSet, TreeViewParameters, chkShowAllParameters, pnlParamTree, pnlEditParameters, splitterStep3, ParametersDoneMessage);
            TreeViewParameters.Select();

        }

        private void radioStep3English_Click(object sender, EventArgs e)
        {
            Language.type = SupHandBook.ShareLib.Language.language.English;
            changeLanguageNodesStep3(TreeViewParameters);

            TreeViewParameters.Nodes.Clear();
            app.FillParameterTree(bookSet, TreeViewParameters, chkShowAllParameters, pnlParamTree, pnlEditParameters, splitterStep3, ParametersDoneMessage);
            TreeViewParameters.Select();

        }

        private void panelPolicy_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitter5_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Owner-draws the selected node as a filled box as wide as its measured text, red when the
        /// node shows the imgOpenRed image and green otherwise, with white text 6 pixels in; other
        /// nodes use default drawing.
        /// </summary>
        private void TreeViewParameters_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if ((e.State & TreeNodeStates.Selected) != 0) 
            {
                {

                    Font fnt = e.Node.NodeFont;
                    if (fnt == null)
                    {
                        fnt = ((TreeView)sender).Font;
                    }
                    int nWidth = (int)(e.Graphics.MeasureString(e.Node.Text, fnt).Width);
                    // NodeBounds supplies the position, and the width is replaced by the text
                    // width, so only the location it returns matters here.
                    Rectangle selBounds = NodeBounds(e.Node);
                    selBounds.Size = new Size(nWidth, selBounds.Height);
                    if (e.Node.ImageIndex == (int)TreeImages.imgOpenRed)
                    {
                        e.Graphics.FillRectangle(Brushes.Red, selBounds);

                    }
                    else
                    {
                        e.Graphics.FillRectangle(Brushes.Green, selBounds);
                    }
                    e.Graphics.DrawString(e.Node.Text, fnt, System.Drawing.Brushes.White, selBounds.Left +6, selBounds.Top);
                }
            }
            else 
            {
                e.DrawDefault = true;
            }
        }

        private void TreeViewParameters_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Widens a node's bounds to make room for its Tag text, measured in tagFont plus 6 pixels.
        /// An offset by half the width and an inflate by half on each side keep the left edge and
        /// grow the right edge. Bounds at X 10 and width 50 with a tag width of 20 become X 20,
        /// then X 10 with width 70. A Graphics object is created per call and disposed.
        /// </summary>
        private Rectangle NodeBounds(TreeNode node)
        {
            // Set the return value to the normal node bounds.
            Rectangle bounds = node.Bounds;
            if (node.Tag != null)
            {

                // Retrieve a Graphics object from the TreeView handle
                // and use it to calculate the display width of the tag.
                Graphics g = TreeViewParameters.CreateGraphics();
                int tagWidth = (int)g.MeasureString(node.Tag.ToString(), tagFont).Width + 6;

                // Adjust the node bounds using the calculated value.
                bounds.Offset(tagWidth / 2, 0);
                bounds = Rectangle.Inflate(bounds, tagWidth / 2, 0);
                g.Dispose();
            }

            return bounds;
        }

        /// <summary>
        /// Sets bPolicyControlParameterValueChanged on every change of the value text; this handler
        /// never clears it.
        /// </summary>
        private void txPolicyControlParameterValue_Changed(object sender, EventArgs e)
        {
            bPolicyControlParameterValueChanged = true;
        }

        private void panel13_Paint(object sender, PaintEventArgs e)
        {
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            btnEditInserts_Click(btnEditInserts, e);
        }
        
        private void policyEditDisplay_DoubleClick(object sender, EventArgs e)
        {
            editPolicy(false);
        }

        /// <summary>
        /// An empty comment box gets Arial 10 when entered, so new text starts in that font;
        /// existing text keeps its formatting.
        /// </summary>
        private void CommentDisplay_Enter(object sender, EventArgs e)
        {
            if (CommentDisplay.Text.Length == 0)
            {
                CommentDisplay.Font = new Font(@"Arial", 10F);
            }
        }

        /// <summary>
        /// The menu items reuse the Previous and Next button handlers, so they follow the same tree
        /// walk.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            btnParamPrevious_Click(btnParamPrevious, e);
        }

        private void nextInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnParamNext_Click(btnParamNext, e);
        }

        /// <summary>
        /// In page-width mode, resizing the publish view reruns the page-width menu handler to
        /// refit the zoom.
        /// </summary>
        private void WPRTPublish_Resize(object sender, EventArgs e)
        {
            if (pageWidthToolStripMenuItem.Checked)
            {
                pageWidthToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Works like edtBookName_TextChanged, for the Spanish company name in row 0 of the book
        /// table.
        /// </summary>
        private void edtESCompanyName_TextChanged(object sender, EventArgs e)
        {
            DataTable bookTable = bookSet.Tables["book"];
            if ((bookTable.Rows.Count > 0))
            {
                DataRow bookDataRow = bookTable.Rows[0];
                if ((bookDataRow["ESCompanyName"] == DBNull.Value) || (bookDataRow["ESCompanyName"].ToString() != edtESCompanyName.Text))
                {
                    bookDataRow.BeginEdit();
                    bookDataRow["ESCompanyName"] = edtESCompanyName.Text;
                    bookDataRow.EndEdit();
                    bookTable.AcceptChanges();
                }
            }

        }

        private void edtESCompanyName_Validated(object sender, EventArgs e)
        {

        }

        private void edtESCompanyName_Leave(object sender, EventArgs e)
        {
            edtESCompanyName.BackColor = Color.Empty;

        }

        private void edtESCompanyName_Enter(object sender, EventArgs e)
        {
            edtESCompanyName.BackColor = Color.LightYellow;
        }

        /// <summary>
        /// Finds book policies whose text no longer matches the content row they came from and
        /// passes their ids to app.GetUpdatedBookPolicy, which gets an empty list when none differ.
        /// ContentID is put into the filter as text, and only the first matching content row is
        /// compared.
        /// </summary>
        private void checkForPolicyUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable _Sup_ContentTable = bookSet.Tables["Sup_Content"];
            DataTable _bookPolicyTable = bookSet.Tables["bookPolicies"];
            // Each book policy is compared with its source content row.
            DataRow[] contentDataRows;
            DataRow contentDataRow = null;
            
            List<int> updatedBookPolicyID = new List<int>();
            foreach (DataRow bookPolicyDataRow in _bookPolicyTable.Rows)
            {
                contentDataRows = _Sup_ContentTable.Select("Sup_ContentID=" + bookPolicyDataRow["ContentID"].ToString());
                if (contentDataRows.Length > 0)
                {
                    contentDataRow = contentDataRows[0];
                                       
                    // Only the English text is compared; a policy whose Spanish text alone differs,
                    // or that has no English text, is not counted as updated.
                    if (bookPolicyDataRow["ENPolicy"] != DBNull.Value && (contentDataRow["ENPolicy"] == DBNull.Value || !ArraysIdentical((Byte[]) bookPolicyDataRow["ENPolicy"], (Byte[]) contentDataRow["ENPolicy"])))
                    {
                         // A policy with no matching content row is skipped, so only the ids of
                         // rows that were actually compared are collected.
                         updatedBookPolicyID.Add(Convert.ToInt32(bookPolicyDataRow["BookPolicyID"]));                                                                                       
                    }
                }
            }
            app.GetUpdatedBookPolicy(bookSet, updatedBookPolicyID);
        }
        #endregion
    }
}
