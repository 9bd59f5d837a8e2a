/*
 * Builds and maintains a policy handbook held in one DataSet. It picks the Sup_Content row of each
 * policy that fits the book's profile and merges the result into bookPolicies. It collects the
 * <***...***> inserts of included policies into ParamValue and Parameters, fills the WinForms
 * trees used to edit policies and inserts, and lays out the finished book in a TX Text Control
 * document. Most methods treat row 0 of the Book table as the book being edited. New IDs come from
 * counters that GetLastID seeds from table maxima, and the shared Language.type decides whether
 * English or Spanish columns are read and written.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TXTextControl;
using System.Runtime.InteropServices;
using System.Drawing;

namespace SupHandBook.ShareLib
{
    /// <summary>
    /// Keeps the ID counters and step flags that the update, tree, insert and publishing methods
    /// below share between calls. Those counters only stay consistent when the same instance runs
    /// the steps in order: seed with GetLastID, then add rows.
    /// </summary>
    public class Application
    {
        #region Constructor

        /// <summary>
        /// Sets the process-wide Language.type to English. Creating another instance therefore
        /// switches every later step back to the English columns, even if Spanish had been chosen
        /// before.
        /// </summary>
        public Application()
        {
            Language.type = Language.language.English;
        }

        #endregion

        /// <summary>
        /// Win32 tree-view values. TVIF_STATE marks the state fields of a TVITEM as valid.
        /// TVIS_STATEIMAGEMASK selects bits 12 to 15 of the state, where the index of the state
        /// image (the check box) is kept.
        /// </summary>
        public const int TVIF_STATE = 0x8;
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// TV_FIRST + 63 is the wide-character TVM_SETITEM message. RemoveCategoryCheckboxes sends
        /// it with a TVITEM whose state image index is 0.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Message and flag that make a node the selected (caret) item of a tree view.
        /// </summary>
        public const int TVM_SELECTITEM = (TV_FIRST + 11);
        public const int TVGN_CARET = 0x0009;


        /// <summary>
        /// Direct user32 SendMessage. It sends TVM_SETITEM to the tree's window with a pointer to
        /// unmanaged TVITEM memory as lParam. The call returns only after the tree has handled the
        /// message, so that memory can be freed right afterwards.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Managed copy of the Win32 TVITEM structure. Marshal.StructureToPtr copies the fields in
        /// declaration order, so their order and types must match the native layout. Only mask,
        /// hItem, state and stateMask are filled in this class; the string pointer and the other
        /// fields stay zero or null.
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
        /// Highest IDs seen in Book, Parameters, ParamValue and Published. ShowStep3 sets all four
        /// from GetLastID. BuildParameters, AddParamIfMissing and AddValidParamValue then add 1 to
        /// nParameterID or nParamValueID before each new row, so two new rows never share an ID
        /// within one build.
        /// </summary>
        private int nBookID = 0;
        private int nParameterID = 0;
        private int nParamValueID = 0;
        private int nPublishedID = 0;

        /// <summary>
        /// True while ShowStep3 runs; the finally block there resets it even when an exception
        /// escapes.
        /// </summary>
        private bool bBuilding;

        public int nCurrentBookPolicyID;
        /// <summary>
        /// Set by UpdateBookPolicise to the first row of bookPolicies after it applies changes;
        /// left unchanged when that table is empty.
        /// </summary>
        DataRow currentBookPolicyRow = null;
        /// <summary>
        /// When true, Step2 recomputes the book's policies with the dialog, rebuilds the policy
        /// tree and then clears the flag; when false, Step2 only focuses the tree.
        /// </summary>
        public bool bDemoGraphicsChanged = false;
        /// <summary>
        /// Highest BookPolicyID, seeded by GetLastID in GetUpdatedBookPolicy, GetChangeBookPolicy
        /// and ShowStep3. UpdateBookPolicise adds 1 to it for every new book policy row, so it must
        /// be seeded before that call or new rows could reuse an existing ID.
        /// </summary>
        private int nBookPolicyID = 0;
        public bool nodeIncludeFlag = false;
        /// <summary>
        /// Passed by Step2 to fillTreeViewStep3. When true, only included policies get tree nodes;
        /// when false, every book policy does, with its check mark taken from Include.
        /// </summary>
        public bool checkFlag = false;
        /// <summary>
        /// Set by ShowParametersComplete when there are no inserts and the hint was confirmed.
        /// ShowStep3 returns true whenever it is set, and this class only ever assigns true to it.
        /// </summary>
        public bool gotoStep4 = false;




        /// <summary>
        /// This receives a list of book policies to check for updates
        /// </summary>
        /// <param name="bookSet"></param>
        /// <param name="bookPolicyIDs"></param>
        /// <returns>returns true when update to policy is completed and Cancel was not selected </returns>
        public bool GetUpdatedBookPolicy(DataSet bookSet, List<int> bookPolicyIDs)
        {
            //Called after Policy Update Service has run on a update for existing Policy Manual


            DialogResult dialogResult = DialogResult.None;
            //Identify the highest bookPolicyID
            nBookPolicyID = GetLastID(bookSet.Tables["BookPolicies"], "BookPolicyID");

            // Change rows: one per requested book policy whose content search succeeds. Each is
            // shaped like a bookPolicies row but holds the policy texts as decoded strings.
            // UpdateBookPolicise finds them by PolicyID when it creates or changes book policies.
            DataTable changesTable = new DataTable();
            DataTable dtPolicy = bookSet.Tables["Policies"];
            // Action rows: SortOrder 1 is New Policy, 2 is Change and 3 is Delete, and
            // AcceptChange decides whether UpdateBookPolicise applies a row. This method only ever
            // produces SortOrder 2 rows.
            DataTable dtCopyBookPolicies = new DataTable();
            DataTable dtSupContent = bookSet.Tables["Sup_Content"];
            DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
            DataRow drBook = null;
            DataTable dt75Mile = bookSet.Tables["A75MileCount"];
            DataRow supContentRow = null;
            DataRow dataRow = null;

            int nContentID = 0;
            int Emps = 0;
            int miles = 0;
            DataRow[] drFound;
            DataRow bookPolicyRow = null;
            DataRow changeRow = null;
            DataTable dtEmps = bookSet.Tables["EmpCount"];


            //Get current Book Information
            drBook = bookSet.Tables["Book"].Rows[0];


            //Copy table structure to Changes table 
            changesTable.Clear();
            // Columns added by name only are string columns. Values stored in them, such as true
            // or 1003, come back as strings ("True", "1003") and are converted again wherever they
            // are read.
            changesTable.Columns.Add("bookID", System.Type.GetType("System.Int32"));
            changesTable.Columns.Add("CategorySort");
            changesTable.Columns.Add("CategoryID", System.Type.GetType("System.Int32"));
            // PolicyID is typed Int32 here and in the action table, so the numeric PolicyID
            // filters run on these tables compare numbers.
            DataColumn dtcolPolicyID = new DataColumn();
            dtcolPolicyID.DataType = System.Type.GetType("System.Int32");
            dtcolPolicyID.Caption = "PolicyID";
            dtcolPolicyID.ColumnName = "PolicyID";
            changesTable.Columns.Add(dtcolPolicyID);
            changesTable.Columns.Add("ENPolicyName");
            changesTable.Columns.Add("ESPolicyName");
            changesTable.Columns.Add("ContentID");
            changesTable.Columns.Add("Recommended");
            changesTable.Columns.Add("Include");
            changesTable.Columns.Add("StateSpecific");
            changesTable.Columns.Add(new DataColumn("ENPolicy"));
            changesTable.Columns.Add(new DataColumn("ESPolicy"));
            changesTable.Columns.Add("Notes");
            changesTable.Columns.Add("PolicyVersion");
            changesTable.Columns.Add("LastUpdated");
            changesTable.Columns.Add("PolicySort");
            changesTable.Columns.Add("TemplateChanged");
            changesTable.Columns.Add("SubHead");



            //Copy table structure to dtCopyBookPolicies table 
            //This table is used as a copy of existing book policies that are to be
            //updated and and tracked for changes and logging.
            dtCopyBookPolicies.Clear();
            // Same action-row layout as in GetChangeBookPolicy. UpdateBookPolicise reads
            // SortOrder, AcceptChange, PolicyID and BookPolicyID from it by name; the name and
            // text columns carry what the dialog displays.
            dtCopyBookPolicies.Columns.Add("SortOrder");
            dtCopyBookPolicies.Columns.Add("Action");
            dtCopyBookPolicies.Columns.Add("OldPolicy");
            dtCopyBookPolicies.Columns.Add("BookPolicyID");
            dtCopyBookPolicies.Columns.Add("ENPolicyName");
            dtCopyBookPolicies.Columns.Add("ESPolicyName");
            dtcolPolicyID = new DataColumn();
            dtcolPolicyID.DataType = System.Type.GetType("System.Int32");
            dtcolPolicyID.Caption = "PolicyID";
            dtcolPolicyID.ColumnName = "PolicyID";
            dtCopyBookPolicies.Columns.Add(dtcolPolicyID);
            dtCopyBookPolicies.Columns.Add("ContentID");
            dtCopyBookPolicies.Columns.Add("AcceptChange");
            dtCopyBookPolicies.Columns.Add("NewENPolicy");
            dtCopyBookPolicies.Columns.Add("NewESPolicy");
            dtCopyBookPolicies.Columns.Add("ENPolicy");
            dtCopyBookPolicies.Columns.Add("ESPolicy");
            dtCopyBookPolicies.Columns.Add("OldESPolicy");
            dtCopyBookPolicies.Columns.Add("OldENPolicy");
            dtCopyBookPolicies.Columns.Add("NewReason");
            dtCopyBookPolicies.Columns.Add("OldReason");



            //get Bookinfo from Employee Count to find the employee count of so I can match it to the policy
            if (drBook["EmpCountID"] != System.DBNull.Value && drBook["EmpCountID"].ToString().Length > 0)
            {
                // Emps is the ThruCount of the book's employee band, not an exact head count. An
                // absent EmpCountID or an unknown band leaves 0, which fails every content row
                // with a positive MinEmpCount.
                drFound = dtEmps.Select("EmpCountID=" + drBook["EmpCountID"].ToString());
                if (drFound.Length > 0)
                {
                    Emps = System.Convert.ToInt32(drFound[0]["ThruCount"]);
                }
                else
                    Emps = 0;
            }

            // miles is the FromCount of the book's 75-mile band. A null or non-positive
            // A75MileCountID, or a band that is not found, leaves 0.
            if (drBook["A75MileCountID"] != System.DBNull.Value && System.Convert.ToInt32(drBook["A75MileCountID"]) > 0)
            {
                drFound = dt75Mile.Select("a75MileCountID=" + drBook["A75MileCountID"].ToString());
                if (drFound.Length > 0)
                    miles = System.Convert.ToInt32(drFound[0]["FromCount"]);
            }


            //for each of BookPolicyID's that are to be evaluated.  Create a temp BookPolicy that can hold the updated values.

            foreach (int bookPolicyID in bookPolicyIDs)
            {
                // IDs without a bookPolicies row are skipped. Rows for which no content row fits
                // further down are skipped as well, so those book policies get neither a change
                // row nor an action row.
                drFound = dtBookPolicies.Select("BookPolicyID=" + bookPolicyID.ToString());
                if (drFound.Length > 0)
                {
                    bookPolicyRow = drFound[0];
                    changeRow = changesTable.NewRow();
                    changeRow["BookID"] = System.Convert.ToInt32(bookPolicyRow["BookID"]);
                    // Category and policy sorts are offset by 1000; for example, CategorySort 3
                    // becomes 1003. UpdateBookPolicise copies these sort values only into book
                    // policies it creates, not into ones it changes.
                    changeRow["CategorySort"] = System.Convert.ToInt32(bookPolicyRow["CategorySort"]) + 1000;
                    changeRow["CategoryID"] = System.Convert.ToInt32(bookPolicyRow["CategoryID"]);
                    changeRow["PolicyID"] = System.Convert.ToInt32(bookPolicyRow["PolicyID"]);
                    // Names come from Policies. If the policy is not found, they stay null and the
                    // action row carries no name.
                    drFound = dtPolicy.Select("PolicyID=" + bookPolicyRow["PolicyID"].ToString());
                    if (drFound.Length > 0)
                    {
                        dataRow = drFound[0];
                        changeRow["ENPolicyName"] = dataRow["ENPolicyName"].ToString();
                        changeRow["ESPolicyName"] = dataRow["ESPolicyName"].ToString();
                    }


                    // Recommended, Include and StateSpecific start from the book policy, so a
                    // change of content keeps the user's Include choice. StateSpecific is replaced
                    // further down once a content row is chosen.
                    changeRow["Recommended"] = bookPolicyRow["Recommended"];
                    changeRow["Include"] = bookPolicyRow["Include"];
                    changeRow["StateSpecific"] = bookPolicyRow["StateSpecific"];

                    // Starts as the book policy's current ContentID and is replaced by the chosen
                    // content row's ID when one is found.
                    changeRow["ContentID"] = System.Convert.ToInt32(bookPolicyRow["ContentID"]);
                    nContentID = 0;
                    // Content candidates for this policy, sorted by PolicyID then PolicyDisplay.
                    // Every row that passes all filters overwrites nContentID, so the last fitting
                    // row in PolicyDisplay order wins. For example, if rows with displays "A" and
                    // "B" both fit, row "B" is used.
                    drFound = dtSupContent.Select("PolicyID=" + bookPolicyRow["PolicyID"], "PolicyID,PolicyDisplay");

                    int i = 0;
                    while (drFound != null && i < drFound.Length)
                    {
                        supContentRow = drFound[i];
                        // State filter: StateID 0 on the content row, or a null book StateID, lets
                        // the row through; otherwise the two states must be equal.
                        if (System.Convert.ToInt32(supContentRow["StateID"]) != 0 && drBook["StateID"] != System.DBNull.Value && System.Convert.ToInt32(drBook["StateID"]) != System.Convert.ToInt32(supContentRow["StateID"]))
                        {
                            i += 1;
                            continue;
                        }
                        // Employee band filter: a positive MinEmpCount or MaxEmpCount bounds Emps,
                        // and 0 means no bound. With ThruCount 49, a row with MinEmpCount 50 is
                        // skipped, while a row with MaxEmpCount 49 passes.
                        if (System.Convert.ToInt32(supContentRow["MinEmpCount"]) > 0 && Emps < System.Convert.ToInt32(supContentRow["MinEmpCount"]))
                        {
                            i += 1;
                            continue;
                        }
                        if (System.Convert.ToInt32(supContentRow["MaxEmpCount"]) > 0 && Emps > System.Convert.ToInt32(supContentRow["MaxEmpCount"]))
                        {
                            i += 1;
                            continue;
                        }
                        // Same bounds for miles against Min75 and Max75, where 0 again means
                        // unbounded. With FromCount 0, any row with a positive Min75 is skipped.
                        if (System.Convert.ToInt32(supContentRow["Min75"]) > 0 && miles < System.Convert.ToInt32(supContentRow["Min75"]))
                        {
                            i += 1;
                            continue;
                        }
                        if (System.Convert.ToInt32(supContentRow["Max75"]) > 0 && miles > System.Convert.ToInt32(supContentRow["Max75"]))
                        {
                            i += 1;
                            continue;
                        }
                        // Flag filters: "A" fits every book. PrivateCompany "Y" fits only books
                        // that are not government and "N" only government books; any other letter
                        // is not filtered. The book flags are converted without a null check, so
                        // Government, ManualLabor, UnionLabor and Telecommute must hold values
                        // whenever a content flag is not "A".
                        if (!supContentRow["PrivateCompany"].ToString().Equals("A"))
                        {
                            if (System.Convert.ToBoolean(drBook["Government"]) && supContentRow["PrivateCompany"].ToString().Equals("Y"))
                            {
                                i += 1;
                                continue;
                            }
                            if (!System.Convert.ToBoolean(drBook["Government"]) && supContentRow["PrivateCompany"].ToString().Equals("N"))
                            {
                                i += 1;
                                continue;
                            }
                        }
                        // For ManualLabor, UnionLabor and Telecommute, "Y" means the book must
                        // have the trait and "N" that it must not. An "N" row is skipped when the
                        // book flag is true, and a "Y" row when it is false.
                        if (!supContentRow["ManualLabor"].ToString().Equals("A"))
                        {
                            if (System.Convert.ToBoolean(drBook["ManualLabor"]) && supContentRow["ManualLabor"].ToString().Equals("N"))
                            {
                                i += 1;
                                continue;
                            }
                            if (!System.Convert.ToBoolean(drBook["ManualLabor"]) && supContentRow["ManualLabor"].ToString().Equals("Y"))
                            {
                                i += 1;
                                continue;
                            }
                        }
                        //UNION LABOR
                        if (!supContentRow["UnionLabor"].ToString().Equals("A"))
                        {
                            if (System.Convert.ToBoolean(drBook["UnionLabor"]) && supContentRow["UnionLabor"].ToString().Equals("N"))
                            {
                                i += 1;
                                continue;
                            }
                            if (!System.Convert.ToBoolean(drBook["UnionLabor"]) && supContentRow["UnionLabor"].ToString().Equals("Y"))
                            {
                                i += 1;
                                continue;
                            }
                        }
                        //TELECOMMUTE
                        if (!supContentRow["Telecommute"].ToString().Equals("A"))
                        {
                            if (System.Convert.ToBoolean(drBook["Telecommute"]) && supContentRow["Telecommute"].ToString().Equals("N"))
                            {
                                i += 1;
                                continue;
                            }
                            if (!System.Convert.ToBoolean(drBook["Telecommute"]) && supContentRow["Telecommute"].ToString().Equals("Y"))
                            {
                                i += 1;
                                continue;
                            }
                        }
                        //Industry
                        if (System.Convert.ToInt32(supContentRow["IndustryID"]) != 0 && drBook["IndustryID"] != System.DBNull.Value &&
                            System.Convert.ToInt32(supContentRow["IndustryID"]) != System.Convert.ToInt32(drBook["IndustryID"]))
                        {
                            i += 1;
                            continue;
                        }
                        // Reaching this line means every filter passed. The loop still goes on, so
                        // a later passing row replaces this choice.
                        nContentID = System.Convert.ToInt32(supContentRow["Sup_ContentID"]);
                        i += 1;
                    }
                    // 0 means no content row fitted, and the book policy is left out of the
                    // choices shown to the user.
                    if (nContentID != 0)
                    {
                        //Fill in rest of book policy record with a record that would be produced if we did a replace of book.
                        drFound = dtSupContent.Select("Sup_ContentID=" + nContentID);
                        // If the chosen ID cannot be selected again, ContentID keeps the book
                        // policy's value and the texts stay empty, but the row is still added.
                        if (drFound.Length > 0)
                        {
                            changeRow["ContentID"] = nContentID;
                            supContentRow = drFound[0];
                            if (supContentRow["ENPolicy"] != System.DBNull.Value)
                                changeRow["ENPolicy"] = Util.EncodingtoString((byte[])supContentRow["ENPolicy"]);
                            if (supContentRow["ESPolicy"] != System.DBNull.Value)
                                changeRow["ESPolicy"] = Util.EncodingtoString((byte[])supContentRow["ESPolicy"]);
                            if (supContentRow["Notes"] != System.DBNull.Value)
                                changeRow["Notes"] = Util.EncodingtoString((byte[])supContentRow["Notes"]);
                            // "T" when the content is tied to a state, "F" when its StateID is 0.
                            changeRow["StateSpecific"] = System.Convert.ToInt32(supContentRow["StateId"]) != 0 ? "T" : "F";
                        }
                        // Version, date and sort come from the existing book policy, not from the
                        // new content. PolicySort gets the same +1000 offset, so 12 becomes 1012.
                        changeRow["PolicyVersion"] = bookPolicyRow["PolicyVersion"].ToString();
                        changeRow["LastUpdated"] = System.Convert.ToDateTime(bookPolicyRow["LastUpdated"]);
                        changeRow["PolicySort"] = System.Convert.ToInt32(bookPolicyRow["PolicySort"]) + 1000;

                        changeRow["TemplateChanged"] = false;

                        //Add record to dtCopyBookPolicies which is used to update book policies
                        dataRow = dtCopyBookPolicies.NewRow();
                        // SortOrder 2 marks a change to an existing book policy. AcceptChange
                        // starts true, so the change is applied unless the value in the table
                        // reads false once the dialog closes.
                        dataRow["SortOrder"] = 2;
                        dataRow["Action"] = "Change";
                        dataRow["ENPolicyName"] = changeRow["ENPolicyName"];
                        dataRow["ESPolicyName"] = changeRow["ESPolicyName"];
                        dataRow["PolicyID"] = changeRow["PolicyID"];
                        dataRow["ContentID"] = changeRow["ContentID"];
                        dataRow["NewENPolicy"] = changeRow["ENPolicy"];
                        dataRow["NewESPolicy"] = changeRow["ESPolicy"];
                        // Old texts are decoded from the book policy's bytes. The casts need both
                        // ENPolicy and ESPolicy of that row to be non-null.
                        dataRow["OldENPolicy"] = Util.EncodingtoString((byte[])bookPolicyRow["ENPolicy"]);
                        dataRow["OldESPolicy"] = Util.EncodingtoString((byte[])bookPolicyRow["ESPolicy"]);
                        dataRow["BookPolicyID"] = bookPolicyRow["BookPolicyID"];
                        dataRow["AcceptChange"] = true;
                        // The old reason comes from the book policy's current content row, the new one
                        // from the newly chosen content row.
                        drFound = dtSupContent.Select("Sup_ContentID=" + bookPolicyRow["ContentID"]);
                        if (drFound.Length > 0)
                            dataRow["OldReason"] = this.GetReason(drFound[0]["PolicyDisplay"].ToString());
                        dataRow["NewReason"] = this.GetReason(supContentRow["PolicyDisplay"].ToString());
                        dtCopyBookPolicies.Rows.Add(dataRow);
                        dtCopyBookPolicies.AcceptChanges();

                        changesTable.Rows.Add(changeRow);
                        changesTable.AcceptChanges();
                    }
                }
            }

            dtBookPolicies.Select("BookID =" + drBook["BookID"].ToString());
            dataRow = null;


            //Show Form to user to select those changed values they want updated in the Book
            if (dtCopyBookPolicies.Rows.Count > 0 && dtBookPolicies.Rows.Count > 0)
            {
                // Shown only when there is something to choose from. Otherwise dialogResult stays
                // None, which the loop and the return value treat as not cancelled.
                using (frmPolicyAlertChange F = new frmPolicyAlertChange())
                {
                    // The dialog is given the action table. The loop below reads AcceptChange from
                    // that table after the dialog has closed.
                    F.changeTable = dtCopyBookPolicies;
                    F.SetLabelsForTemplateUpdate();
                    dialogResult = F.ShowDialog();
                }
            }

            //Update the book policies from the content of the dtCopyBookPolicies rows
            string strContentID = "";
            // Applies each action row directly to its book policy, matched by BookPolicyID, using
            // the content row named in ContentID. Rows whose book policy or content row is not
            // found are passed over without a message.
            foreach (DataRow copyBookPoliciesRow in dtCopyBookPolicies.Rows)
            {
                strContentID = copyBookPoliciesRow["ContentID"].ToString();
                // An exception on one row is shown in a message box, and the loop goes on with the
                // next row, so only part of the rows may be applied.
                try
                {
                    drFound = dtBookPolicies.Select("BookPolicyID='" + copyBookPoliciesRow["BookPolicyID"].ToString() + "'");
                    // A cancelled dialog leaves the book policies as they were.
                    if (dialogResult != DialogResult.Cancel && drFound != null && drFound.Length > 0)
                    {
                        DataRow[] drFoundContent = dtSupContent.Select("Sup_ContentID='" + strContentID + "'");
                        if (drFoundContent != null && drFoundContent.Length > 0)
                        {
                            supContentRow = drFoundContent[0];

                            // BeginEdit and EndEdit group the column writes into one edit, and
                            // AcceptChanges then marks the row Unchanged again.
                            drFound[0].BeginEdit();
                            drFound[0]["PolicyID"] = System.Convert.ToInt32(copyBookPoliciesRow["PolicyID"]);

                            drFound[0]["ContentID"] = System.Convert.ToInt32(strContentID);


                            drFound[0]["StateSpecific"] = System.Convert.ToInt32(supContentRow["StateId"]) != 0 ? 'T' : 'F';
                            // Unless the dialog was cancelled, PolicyID, ContentID and StateSpecific
                            // are updated even when the change is not accepted. Only the policy
                            // texts and notes depend on AcceptChange.
                            if (System.Convert.ToBoolean(copyBookPoliciesRow["AcceptChange"]))
                            {

                                // The raw content bytes are stored without decoding. A null
                                // content text leaves the book policy's old text in place.
                                if (supContentRow["ENPolicy"] != null && supContentRow["ENPolicy"] != System.DBNull.Value)
                                    drFound[0]["ENPolicy"] = (byte[])supContentRow["ENPolicy"];
                                if (supContentRow["ESPolicy"] != null && supContentRow["ESPolicy"] != System.DBNull.Value)
                                    drFound[0]["ESPolicy"] = (byte[])supContentRow["ESPolicy"];
                                if (supContentRow["Notes"] != null && supContentRow["Notes"] != System.DBNull.Value)
                                    drFound[0]["Notes"] = (byte[])supContentRow["Notes"];
                            }
                            drFound[0].EndEdit();
                            dtBookPolicies.AcceptChanges();
                        }
                    }                    
                }
                catch (Exception Ex)
                {
                    System.Windows.Forms.MessageBox.Show(Ex.Message);
                }
            }

            // The review rows go in as the first argument and the change rows as the third.
            UpdateBookPolicise(dtCopyBookPolicies, bookSet, changesTable);
            // A silent check of every policy follows. The IDs just handled are excluded from its
            // Change rows, but it can still add new book policies and remove book policies that no
            // longer have a change row.
            GetChangeBookPolicy(bookSet, true, bookPolicyIDs);           

            // True unless the dialog was cancelled; also true when no dialog was needed.
            return dialogResult != DialogResult.Cancel;

        }

        /// <summary>
        /// Adds a one-row UpdateTime table stamped with the current local time when the DataSet
        /// lacks it. An existing table is left as it is, even when it has no rows.
        /// </summary>
        public void EnsureUpdateTimeExists(DataSet bookSet)
        {
            if (bookSet.Tables["UpdateTime"] == null)
            {
                DataTable tbUpdateTime = new DataTable("UpdateTime");
                DataColumn colCreateTime = new DataColumn("createTime", System.Type.GetType("System.DateTime"));
                tbUpdateTime.Columns.Add(colCreateTime);
                bookSet.Tables.Add(tbUpdateTime);

                DataRow dr = tbUpdateTime.NewRow();
                dr["createTime"] = DateTime.Now;
                tbUpdateTime.Rows.Add(dr);
                tbUpdateTime.AcceptChanges();
            }
        }

        /// <summary>
        /// Recomputes the whole policy set for the book's profile and reconciles bookPolicies with
        /// it. Every policy with a fitting, non-excluded content row becomes a change row.
        /// Comparing these gives New Policy rows for policies the book lacks, Change rows for book
        /// policies whose ContentID differs (except those in bookPolicyIDsExclude), and Delete rows
        /// for book policies below PolicyID 5000 that have no change row. The dialog is shown
        /// unless silentUpdate is set, and UpdateBookPolicise then applies the accepted rows.
        /// </summary>
        public void GetChangeBookPolicy(DataSet bookSet, bool silentUpdate, List<int> bookPolicyIDsExclude)
        {
            //Called after Policy Update Service has run on a update for existing Policy Manual
            nBookPolicyID = GetLastID(bookSet.Tables["BookPolicies"], "BookPolicyID");

            // Same change-row layout as in GetUpdatedBookPolicy, so UpdateBookPolicise reads rows
            // from both methods the same way.
            DataTable changesTable = new DataTable();
            DataTable dtPolicy = bookSet.Tables["Policies"];
            DataTable dtCopyBookPolicies = new DataTable();
            DataTable dtSupContent = bookSet.Tables["Sup_Content"];
            DataTable dtCategory = bookSet.Tables["Categories"];
            DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
            DataTable dtEmps = bookSet.Tables["EmpCount"];
            DataRow drBook = null;

            DataTable dt75Mile = bookSet.Tables["A75MileCount"];
            DataRow supContentRow = null;

            int nContentID = 0;
            int Emps = 0;
            int miles = 0;
            DataRow[] drFound;
            //Get current Book Information
            drBook = bookSet.Tables["Book"].Rows[0];


            //Copy table structure to Changes table
            changesTable.Clear();
            changesTable.Columns.Add("bookID", System.Type.GetType("System.Int32"));
            changesTable.Columns.Add("CategorySort");
            changesTable.Columns.Add("CategoryID", System.Type.GetType("System.Int32"));
            DataColumn dtcolPolicyID = new DataColumn();
            dtcolPolicyID.DataType = System.Type.GetType("System.Int32");
            dtcolPolicyID.Caption = "PolicyID";
            dtcolPolicyID.ColumnName = "PolicyID";
            changesTable.Columns.Add(dtcolPolicyID);
            changesTable.Columns.Add("ENPolicyName");
            changesTable.Columns.Add("ESPolicyName");
            changesTable.Columns.Add("ContentID");
            changesTable.Columns.Add("Recommended");
            changesTable.Columns.Add("Include");
            changesTable.Columns.Add("StateSpecific");
            changesTable.Columns.Add(new DataColumn("ENPolicy"));
            changesTable.Columns.Add(new DataColumn("ESPolicy"));
            changesTable.Columns.Add("Notes");
            changesTable.Columns.Add("PolicyVersion");
            changesTable.Columns.Add("LastUpdated");
            changesTable.Columns.Add("PolicySort");
            changesTable.Columns.Add("TemplateChanged");
            changesTable.Columns.Add("SubHead");

            //Copy table structure to dtCopyBookPolicies table
            dtCopyBookPolicies.Clear();
            dtCopyBookPolicies.Columns.Add("SortOrder");
            dtCopyBookPolicies.Columns.Add("Action");
            dtCopyBookPolicies.Columns.Add("OldPolicy");
            dtCopyBookPolicies.Columns.Add("BookPolicyID");
            dtCopyBookPolicies.Columns.Add("ENPolicyName");
            dtCopyBookPolicies.Columns.Add("ESPolicyName");
            dtcolPolicyID = new DataColumn();
            dtcolPolicyID.DataType = System.Type.GetType("System.Int32");
            dtcolPolicyID.Caption = "PolicyID";
            dtcolPolicyID.ColumnName = "PolicyID";
            dtCopyBookPolicies.Columns.Add(dtcolPolicyID);
            dtCopyBookPolicies.Columns.Add("ContentID");
            dtCopyBookPolicies.Columns.Add("AcceptChange");
            dtCopyBookPolicies.Columns.Add("NewENPolicy");
            dtCopyBookPolicies.Columns.Add("NewESPolicy");
            dtCopyBookPolicies.Columns.Add("ENPolicy");
            dtCopyBookPolicies.Columns.Add("ESPolicy");
            dtCopyBookPolicies.Columns.Add("OldESPolicy");
            dtCopyBookPolicies.Columns.Add("OldENPolicy");
            dtCopyBookPolicies.Columns.Add("NewReason");
            dtCopyBookPolicies.Columns.Add("OldReason");

            DataRow changeRow = null;
            DataRow policyRow = null;
            DataRow bookPolicyRow = null;

            //Get the Book's Employee Count into a local drow variable
            //get Bookinfo from Employee Count to find the employee count of so I can match it to the policy
            if (drBook["EmpCountID"] != System.DBNull.Value && drBook["EmpCountID"].ToString().Length > 0)
            {
                // Same employee band lookup as in GetUpdatedBookPolicy: Emps is the band's
                // ThruCount, or 0 when the band is unknown.
                drFound = dtEmps.Select("EmpCountID=" + drBook["EmpCountID"].ToString());
                if (drFound.Length > 0)
                {
                    Emps = System.Convert.ToInt32(drFound[0]["ThruCount"]);
                }
                else
                    Emps = 0;
            }


            DataRow chosenContentRow = null;
            //Get the Book's 75 Mile Count into a local drow variable
            //Get Bookinfo from 75mile count to find the miles of so I can match it to the policy
            miles = 0;
            // miles is the band's FromCount. It is reset to 0 first, so an unknown band fits only
            // rows without a positive Min75.
            if (drBook["A75MileCountID"] != System.DBNull.Value && System.Convert.ToInt32(drBook["A75MileCountID"]) > 0)
            {
                drFound = dt75Mile.Select("a75MileCountID=" + drBook["A75MileCountID"].ToString());
                if (drFound.Length > 0)
                {
                    miles = System.Convert.ToInt32(drFound[0]["FromCount"]);
                }
                else
                    miles = 0;

            }

            // Every policy in Policies is considered, not only those the book already has; this is
            // how New Policy rows arise.
            foreach (DataRow drDisplayPC in dtPolicy.Rows)
            {
                //Start By Identifying the applicable Sup_Content record for the current policy.
                //Policy has matched policy number, company state, use state,
                //Organization Type
                nContentID = 0; //A new ContentID has to be found when ever policy changes
                // As in GetUpdatedBookPolicy, the candidates are sorted by PolicyDisplay and the
                // last row that passes every filter is chosen. nContentID was reset above, so a
                // policy with no fitting row keeps 0.
                drFound = dtSupContent.Select("PolicyID=" + drDisplayPC["policyID"], "PolicyID,PolicyDisplay");
                int i = 0;
                while (drFound != null && i < drFound.Length)
                {
                    supContentRow = drFound[i];
                    //If Sup_Content.StateID <> 0 and the book state differs then skip
                    if (System.Convert.ToInt32(supContentRow["StateID"]) != 0 && drBook["StateID"] != System.DBNull.Value && System.Convert.ToInt32(drBook["StateID"]) != System.Convert.ToInt32(supContentRow["StateID"]))
                    {
                        i += 1;
                        continue;
                    }
                    //Employees < Sup_Content.MinEmpCount then Continue
                    if (System.Convert.ToInt32(supContentRow["MinEmpCount"]) > 0 && Emps < System.Convert.ToInt32(supContentRow["MinEmpCount"]))
                    {
                        i += 1;
                        continue;
                    }
                    //Employees > Sup_Content.MaxEmpCount then Continue
                    if (System.Convert.ToInt32(supContentRow["MaxEmpCount"]) > 0 && Emps > System.Convert.ToInt32(supContentRow["MaxEmpCount"]))
                    {
                        i += 1;
                        continue;
                    }
                    //75 Mile < Sup_Content.Min75 then Continue
                    if (System.Convert.ToInt32(supContentRow["Min75"]) > 0 && miles < System.Convert.ToInt32(supContentRow["Min75"]))
                    {
                        i += 1;
                        continue;
                    }
                    //75 Mile > Sup_Content.Max75 then Continue
                    if (System.Convert.ToInt32(supContentRow["Max75"]) > 0 && miles > System.Convert.ToInt32(supContentRow["Max75"]))
                    {
                        i += 1;
                        continue;
                    }
                    //PRIVATE COMPANY
                    if (!supContentRow["PrivateCompany"].ToString().Equals("A"))
                    {
                        // "Y" fits only books that are not government, "N" only government books,
                        // and "A" both.
                        if (System.Convert.ToBoolean(drBook["Government"]) && supContentRow["PrivateCompany"].ToString().Equals("Y"))
                        {
                            i += 1;
                            continue;
                        }
                        if (!System.Convert.ToBoolean(drBook["Government"]) && supContentRow["PrivateCompany"].ToString().Equals("N"))
                        {
                            i += 1;
                            continue;
                        }
                    }
                    //MANUAL LABOR
                    if (!supContentRow["ManualLabor"].ToString().Equals("A"))
                    {
                        // For the labor and telecommute traits, "Y" needs the book flag true and
                        // "N" needs it false.
                        if (System.Convert.ToBoolean(drBook["ManualLabor"]) && supContentRow["ManualLabor"].ToString().Equals("N"))
                        {
                            i += 1;
                            continue;
                        }
                        if (!System.Convert.ToBoolean(drBook["ManualLabor"]) && supContentRow["ManualLabor"].ToString().Equals("Y"))
                        {
                            i += 1;
                            continue;
                        }
                    }
                    //UNION LABOR
                    if (!supContentRow["UnionLabor"].ToString().Equals("A"))
                    {
                        if (System.Convert.ToBoolean(drBook["UnionLabor"]) && supContentRow["UnionLabor"].ToString().Equals("N"))
                        {
                            i += 1;
                            continue;
                        }
                        if (!System.Convert.ToBoolean(drBook["UnionLabor"]) && supContentRow["UnionLabor"].ToString().Equals("Y"))
                        {
                            i += 1;
                            continue;
                        }
                    }
                    //TELECOMMUTE
                    if (!supContentRow["Telecommute"].ToString().Equals("A"))
                    {
                        if (System.Convert.ToBoolean(drBook["Telecommute"]) && supContentRow["Telecommute"].ToString().Equals("N"))
                        {
                            i += 1;
                            continue;
                        }
                        if (!System.Convert.ToBoolean(drBook["Telecommute"]) && supContentRow["Telecommute"].ToString().Equals("Y"))
                        {
                            i += 1;
                            continue;
                        }
                    }
                    //INDUSTRY
                    if (System.Convert.ToInt32(supContentRow["IndustryID"]) != 0 && drBook["IndustryID"] != System.DBNull.Value &&
                        System.Convert.ToInt32(supContentRow["IndustryID"]) != System.Convert.ToInt32(drBook["IndustryID"]))
                    {
                        i += 1;
                        continue;
                    }
                    // Overwritten by every later passing row, so the last one in PolicyDisplay
                    // order is kept.
                    nContentID = System.Convert.ToInt32(supContentRow["Sup_ContentID"]);
                    i += 1;

                }
                // No fitting row means no change row. A book policy for this policy is then
                // offered for deletion further down if its PolicyID is below 5000.
                if (nContentID != 0)
                {
                    drFound = dtSupContent.Select("Sup_ContentID = " + nContentID);
                    if (drFound.Length > 0)
                    {
                        chosenContentRow = drFound[0];
                        // A fitting row marked Exclude "Y" also leaves the policy without a change
                        // row, with the same effect on an existing book policy.
                        if (chosenContentRow["Exclude"].ToString().Equals("Y"))
                        {
                            continue;
                        }
                        changeRow = changesTable.NewRow();
                        // The category must exist, because drFound[0] is read without a length
                        // check. Its SortOrder plus 1000 becomes CategorySort, so 4 gives 1004.
                        drFound = dtCategory.Select("CategoryID=" + drDisplayPC["CategoryID"]);
                        changeRow["BookID"] = System.Convert.ToInt32(drBook["BookID"]);
                        changeRow["CategorySort"] = System.Convert.ToInt32(drFound[0]["SortOrder"]) + 1000;
                        changeRow["CategoryID"] = System.Convert.ToInt32(drDisplayPC["CategoryID"]);
                        changeRow["PolicyID"] = System.Convert.ToInt32(drDisplayPC["PolicyID"]);
                        changeRow["ENPolicyName"] = drDisplayPC["ENPolicyName"].ToString();
                        changeRow["ESPolicyName"] = drDisplayPC["ESPolicyName"].ToString();
                        changeRow["ContentID"] = System.Convert.ToInt32(chosenContentRow["Sup_ContentID"]);
                        // Recommended "Y" makes the policy both recommended and included by
                        // default; any other value leaves both false. Existing book policies keep
                        // their own Include, because Change rows do not copy it.
                        if (chosenContentRow["Recommended"].ToString().Equals("Y"))
                        {
                            changeRow["Recommended"] = true;
                            changeRow["Include"] = true;
                        }
                        else
                        {
                            changeRow["Recommended"] = false;
                            changeRow["Include"] = false;
                        }
                        // StateSpecific is "T" only for a positive StateID; a null or 0 StateID
                        // gives "F".
                        if (chosenContentRow["StateID"] != System.DBNull.Value && System.Convert.ToInt32(chosenContentRow["StateID"]) > 0)
                            changeRow["StateSpecific"] = "T";
                        else
                            changeRow["StateSpecific"] = "F";
                        // Texts stay null when the content has none. UpdateBookPolicise then
                        // stores the encoding of an empty string, since DBNull's ToString() is
                        // empty.
                        if (chosenContentRow["ENPolicy"] !=  System.DBNull.Value && chosenContentRow["ENPolicy"] != null)
                            changeRow["ENPolicy"] = Util.EncodingtoString((byte[])chosenContentRow["ENPolicy"]);
                        if (System.DBNull.Value != chosenContentRow["ESPolicy"])
                            changeRow["ESPolicy"] = Util.EncodingtoString((byte[])chosenContentRow["ESPolicy"]);
                        if (System.DBNull.Value != chosenContentRow["Notes"])
                            changeRow["Notes"] = Util.EncodingtoString((byte[])chosenContentRow["Notes"]);
                        changeRow["SubHead"] = chosenContentRow["SubHead"].ToString();
                        // Unlike in GetUpdatedBookPolicy, version and date here come from the
                        // content row.
                        changeRow["PolicyVersion"] = chosenContentRow["PolicyVersion"].ToString();
                        changeRow["LastUpdated"] = System.Convert.ToDateTime(chosenContentRow["LastUpdated"]);
                        // PolicySort is the policy's own sort value plus 1000, so 7 gives 1007.
                        changeRow["PolicySort"] = System.Convert.ToInt32(drDisplayPC["SortORder"]) + 1000;
                        changeRow["TemplateChanged"] = false;
                        changesTable.Rows.Add(changeRow);
                        changesTable.AcceptChanges();
                    }
                }
            }//end of foreach (DataRow drDisplayPC in dtPolicy.Rows)

            //Build temp dtCopyBookPolicies from Changes table and original dtBookPolicy table
            //that identifies how it compares to the existing Book PolicyManual
            //find book policies that aren't in changes table, any that the content areas
            //are different.
            dtBookPolicies.Select("BookID =" + drBook["BookID"].ToString());
            DataRow copyBookPoliciesRow = null;
            // Compares each change row with the book policy of the same PolicyID and BookID; only
            // the first such book policy is used.
            foreach (DataRow drChange in changesTable.Rows)
            {
                drFound = dtBookPolicies.Select("PolicyID=" + drChange["PolicyID"] + " and BookID=" + drBook["bookID"]);
                // No book policy exists yet: a New Policy row (SortOrder 1) carries the new texts
                // and a reason taken from the content's PolicyDisplay.
                if (drFound.Length == 0)
                {
                    //if cannot find PolicyID in BookPolicies then it is a new Book Policy
                    copyBookPoliciesRow = dtCopyBookPolicies.NewRow();
                    copyBookPoliciesRow["SortOrder"] = 1;
                    copyBookPoliciesRow["Action"] = "New Policy";
                    copyBookPoliciesRow["ENPolicyName"] = drChange["ENPolicyName"];
                    copyBookPoliciesRow["ESPolicyName"] = drChange["ESPolicyName"];
                    copyBookPoliciesRow["PolicyID"] = drChange["PolicyID"];
                    copyBookPoliciesRow["ContentID"] = drChange["ContentID"];
                    copyBookPoliciesRow["NewENPolicy"] = drChange["ENPolicy"];
                    copyBookPoliciesRow["NewESPolicy"] = drChange["ESPolicy"];
                    copyBookPoliciesRow["AcceptChange"] = true;
                    drFound = dtSupContent.Select("Sup_ContentID=" + drChange["ContentID"]);
                    if (drFound.Length > 0)
                    {
                        copyBookPoliciesRow["NewReason"] = GetReason(drFound[0]["PolicyDisplay"].ToString());
                    }

                    dtCopyBookPolicies.Rows.Add(copyBookPoliciesRow);
                    dtCopyBookPolicies.AcceptChanges();
                }
                else
                {
                    //check for found book policies whose content has changed
                    bookPolicyRow = drFound[0];
                    // A Change row (SortOrder 2) is made only when the ContentIDs differ and the
                    // BookPolicyID is not in bookPolicyIDsExclude; GetUpdatedBookPolicy passes the
                    // IDs it has just handled. If the ContentID is the same, no row is made even
                    // when the texts differ.
                    if (!(bookPolicyIDsExclude.IndexOf(System.Convert.ToInt32(bookPolicyRow["BookPolicyID"])) > -1) && System.Convert.ToInt32(bookPolicyRow["ContentID"]) != System.Convert.ToInt32(drChange["ContentID"]))
                    {
                        //If the BookPolicies.ContentID <> ContentID then checks have to be made.
                        //It could be a previous state policy that needs to be changed to a new state
                        copyBookPoliciesRow = dtCopyBookPolicies.NewRow();
                        copyBookPoliciesRow["SortOrder"] = 2;
                        copyBookPoliciesRow["Action"] = "Change";
                        copyBookPoliciesRow["ENPolicyName"] = drChange["ENPolicyName"];
                        copyBookPoliciesRow["ESPolicyName"] = drChange["ESPolicyName"];
                        copyBookPoliciesRow["PolicyID"] = drChange["PolicyID"];
                        copyBookPoliciesRow["ContentID"] = drChange["ContentID"];
                        copyBookPoliciesRow["NewENPolicy"] = drChange["ENPolicy"];
                        copyBookPoliciesRow["NewESPolicy"] = drChange["ESPolicy"];
                        copyBookPoliciesRow["OldENPolicy"] = Util.EncodingtoString((byte[])bookPolicyRow["ENPolicy"]);
                        copyBookPoliciesRow["OldESPolicy"] = Util.EncodingtoString((byte[])bookPolicyRow["ESPolicy"]);
                        copyBookPoliciesRow["BookPolicyID"] = bookPolicyRow["BookPolicyID"];
                        copyBookPoliciesRow["AcceptChange"] = true;
                        drFound = dtSupContent.Select("Sup_ContentID=" + bookPolicyRow["ContentID"]);
                        if (drFound.Length > 0)
                        {
                            copyBookPoliciesRow["OldReason"] = this.GetReason(drFound[0]["PolicyDisplay"].ToString());
                        }
                        drFound = dtSupContent.Select("Sup_ContentID=" + drChange["ContentID"]);
                        if (drFound.Length > 0)
                        {                            
                            copyBookPoliciesRow["NewReason"] = this.GetReason(drFound[0]["PolicyDisplay"].ToString()); 
                        }
                        dtCopyBookPolicies.Rows.Add(copyBookPoliciesRow);
                        dtCopyBookPolicies.AcceptChanges();
                    }
                }
            }
            string strENPolicyName = null;
            string strESPolicyName = null;
            // Looks for book policies of this book that have no change row; these become Delete
            // rows (SortOrder 3).
            foreach (DataRow drBookPolicy in dtBookPolicies.Rows)
            {
                //Find the Book Policies that are not found in the Book Policy Changes and add them to the table
                if (drBookPolicy["bookID"].ToString().Equals(drBook["bookID"].ToString()))
                {
                    // Only PolicyID values below 5000 can be deleted here. Book policies with
                    // PolicyID 5000 or more are kept even without a change row.
                    if (System.Convert.ToInt32(drBookPolicy["PolicyID"]) < 5000)
                    {
                        drFound = changesTable.Select("PolicyID=" + drBookPolicy["PolicyID"]);
                        if (drFound.Length == 0)
                        {
                            //Missing PolicyID in Book Policy changed Table
                            //Add it to Copy Book Policies table
                            copyBookPoliciesRow = dtCopyBookPolicies.NewRow();
                            copyBookPoliciesRow["SortOrder"] = 3;
                            copyBookPoliciesRow["Action"] = "Delete";
                            copyBookPoliciesRow["OldENPolicy"] = Util.EncodingtoString((byte[])drBookPolicy["ENPolicy"]);
                            copyBookPoliciesRow["OldESPolicy"] = Util.EncodingtoString((byte[])drBookPolicy["ESPolicy"]);
                            copyBookPoliciesRow["BookPolicyID"] = drBookPolicy["BookPolicyID"];
                            drFound = dtPolicy.Select("PolicyID=" + drBookPolicy["PolicyID"]);
                            // Only the name for the current language is looked up. The variable
                            // for the other language is never assigned, so that column gets null.
                            if (drFound != null && drFound.Length == 1)
                            {
                                policyRow = drFound[0];
                                if (Language.type == Language.language.English)
                                {
                                    strENPolicyName = policyRow["ENPolicyName"].ToString();
                                }
                                if (Language.type == Language.language.Spanish)
                                {
                                    strESPolicyName = policyRow["ESPolicyName"].ToString();
                                }
                            }
                            copyBookPoliciesRow["ENPolicyName"] = strENPolicyName;
                            copyBookPoliciesRow["ESPolicyName"] = strESPolicyName;
                            // PolicyID is assigned as text here, and the Int32 PolicyID column of
                            // the action table converts it back to a number.
                            copyBookPoliciesRow["PolicyID"] = drBookPolicy["PolicyID"].ToString();
                            copyBookPoliciesRow["ContentID"] = drBookPolicy["ContentID"];
                            copyBookPoliciesRow["AcceptChange"] = true;
                            drFound = dtSupContent.Select("Sup_ContentID=" + drBookPolicy["ContentID"]);
                            if (drFound.Length > 0)
                            {
                                copyBookPoliciesRow["OldReason"] = this.GetReason(drFound[0]["PolicyDisplay"].ToString());
                            }
                            dtCopyBookPolicies.Rows.Add(copyBookPoliciesRow);
                            dtCopyBookPolicies.AcceptChanges();
                        }
                    }
                }
            }



            // silentUpdate skips the dialog. The result of ShowDialog is not read, so closing the
            // dialog with Cancel still lets UpdateBookPolicise apply every row whose AcceptChange
            // is true.
            if (dtCopyBookPolicies.Rows.Count > 0 && dtBookPolicies.Rows.Count > 0
                && !silentUpdate)
            {

                using (frmPolicyAlertChange F = new frmPolicyAlertChange())
                {
                    F.changeTable = dtCopyBookPolicies;
                    F.ShowDialog();
                }
            }

            // Applies the accepted New, Change and Delete rows to bookPolicies.
            this.UpdateBookPolicise(dtCopyBookPolicies, bookSet, changesTable);
        }

        /// <summary>
        /// For each PublishedMarks row, finds the text fields whose Name equals BookMarkName and
        /// stores in pageNumber the page where the field starts. With several matches the last one
        /// wins, and a row with no match keeps its old page number. The document's caret is moved
        /// as a side effect.
        /// </summary>
        public void fillPageMark(DataSet bookSet, TextControl publishBook)
        {

            int i = 0;
            DataTable dtTOCmarks = bookSet.Tables["PublishedMarks"];

            TextField textField;
            foreach (DataRow row in dtTOCmarks.Rows)
            {
                string bookMarkName = row["BookMarkName"].ToString();

                i = 0;
                while (i < publishBook.TextFields.Count)
                {
                    textField = publishBook.TextFields.GetItem(i);
                    if (textField.Name.Equals(bookMarkName))
                    {
                        // A zero-length selection at the field start is what makes
                        // InputPosition.Page report that field's page.
                        publishBook.Select(textField.Start, 0);

                        row.BeginEdit();
                        row["pageNumber"] = publishBook.InputPosition.Page;
                        Console.Write(publishBook.InputPosition.Page);
                        row.EndEdit();
                        dtTOCmarks.AcceptChanges();
                    }
                    i++;

                }
            }
        }

        /// <summary>
        /// This method returns the reason for including a policy.
        /// Currently that reason is being stored in the PolicyDisplay
        /// field.  
        /// </summary>
        /// <param name="sReason">The current version of the reason for including a policy</param>
        /// <returns>Converts text in a standard that can be interpretted by uses of the
        /// Update class.</returns>
        public string GetReason(string sReason)
        {
            string sReturn = "";

            // Only a leading "_Default" is replaced: "_Default Rule" gives "All States Rule", and
            // "_Default" alone gives "All States". A string shorter than 8 characters, or with any
            // other start, is returned unchanged. A null argument would throw; the callers pass
            // ToString() results, which are never null.
            if (sReason.Length >= 8 && sReason.Substring(0, 8).Equals("_Default"))
                sReturn = "All States" + sReason.Substring(8, sReason.Length - 8);
            else
                sReturn = sReason;
            return sReturn;
        }


        /// <summary>
        /// Applies the review rows to the bookPolicies table: SortOrder 1 adds a book policy built
        /// from the matching change row, 2 overwrites the content of the existing book policy, and
        /// 3 removes it. Rows with AcceptChange false are skipped.
        /// </summary>
        public DataTable UpdateBookPolicise(DataTable copyBookPoliciesTable, DataSet bookSet, DataTable changesTable)
        {
            //called in:
            //Application.GetChangeBookPolicy,	Application.GetUpdatedBookPolicy

            DataRow dataRow;
            DataRow copyBookPoliciesRow = null;
            DataRow updatePolicy = null;
            DataRow drRemovePolicy = null;
            DataRow[] drFound = null;
            DataTable dtPolicy = bookSet.Tables["policies"];
            DataTable dtSupContent = bookSet.Tables["Sup_Content"];
            DataTable dtBookPolicy = bookSet.Tables["bookPolicies"];
            string strPolicyName = null;
            int i = 0;
            // Index loop over the action rows. Every path through the body adds 1 to i exactly
            // once, either before a continue or at the end.
            while (i < copyBookPoliciesTable.Rows.Count)
            {
                //ENPolicyName....
                copyBookPoliciesRow = copyBookPoliciesTable.Rows[i];
                // Looks up the display name used in messages. If the policy is not found exactly
                // once, strPolicyName keeps the value from an earlier row, which is null on the
                // first.
                drFound = dtPolicy.Select("PolicyID=" + copyBookPoliciesRow["PolicyID"].ToString());
                if (drFound != null && drFound.Length == 1)
                {
                    dataRow = drFound[0];
                    if (Language.type == Language.language.English)
                    {
                        strPolicyName = dataRow["ENPolicyName"].ToString();
                    }
                    if (Language.type == Language.language.Spanish)
                    {
                        strPolicyName = dataRow["ESPolicyName"].ToString();
                    }
                }
                // New and Change rows need the change row with the same PolicyID, which is taken
                // as updatePolicy. If none is found, a message is shown and the row is skipped;
                // because this check comes first, that also happens when AcceptChange is false.
                if (System.Convert.ToInt32(copyBookPoliciesRow["SortOrder"]) < 3)
                {
                    drFound = changesTable.Select("PolicyID=" + copyBookPoliciesRow["PolicyID"].ToString());
                    if (drFound.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to find policy" +
                               strPolicyName + " for update.  Skiping record.");
                        i += 1;
                        continue;
                    }
                    updatePolicy = drFound[0];
                }
                // AcceptChange is stored as text such as "True" and parsed by Convert.ToBoolean; a
                // false value leaves the row unapplied.
                if (!System.Convert.ToBoolean(copyBookPoliciesRow["AcceptChange"]) || System.DBNull.Value == copyBookPoliciesRow["AcceptChange"])
                {
                    i += 1;
                    continue;
                }
                // New: the BookPolicyID is the counter plus 1, so with 57 as the highest existing
                // ID the row gets 58. Both callers seed the counter with GetLastID before building
                // the action rows.
                if (System.Convert.ToInt32(copyBookPoliciesRow["SortOrder"]) == 1)
                {
                    //new book policy
                    nBookPolicyID += 1;
                    dataRow = dtBookPolicy.NewRow();
                    dataRow["BookPolicyID"] = nBookPolicyID;
                    dataRow["BookID"] = updatePolicy["BookID"];
                    dataRow["CategorySort"] = updatePolicy["CategorySort"];
                    dataRow["CategoryID"] = updatePolicy["CategoryID"];
                    dataRow["PolicyID"] = updatePolicy["PolicyID"];
                    dataRow["ContentID"] = updatePolicy["ContentID"];
                    dataRow["Recommended"] = updatePolicy["Recommended"];
                    // Include is written twice; the later write, taken from the change row's
                    // Include, is the one kept.
                    dataRow["Include"] = updatePolicy["Recommended"];
                    dataRow["SubHead"] = updatePolicy["SubHead"];
                    dataRow["Include"] = System.Convert.ToBoolean(updatePolicy["Include"]);
                    dataRow["StateSpecific"] = updatePolicy["StateSpecific"];
                    // Texts are re-encoded from the change row's strings. A null text becomes the
                    // encoding of an empty string.
                    dataRow["ENPolicy"] = Util.EncodingtoByte(updatePolicy["ENPolicy"].ToString());
                    dataRow["ESPolicy"] = Util.EncodingtoByte(updatePolicy["ESPolicy"].ToString());
                    dataRow["Notes"] = Util.EncodingtoByte(updatePolicy["Notes"].ToString());
                    dataRow["PolicyVersion"] = updatePolicy["PolicyVersion"];
                    dataRow["LastUpdated"] = updatePolicy["LastUpdated"];
                    dataRow["PolicySort"] = System.Convert.ToInt32(updatePolicy["PolicySort"]);
                    dataRow["TemplateChanged"] = updatePolicy["TemplateChanged"];
                    dtBookPolicy.Rows.Add(dataRow);
                    dtBookPolicy.AcceptChanges();
                }
                // Change: overwrites the content, texts, PolicyID, version, date and StateSpecific
                // of the book policy named by BookPolicyID. Recommended, Include and the sort
                // values stay as they were.
                if (System.Convert.ToInt32(copyBookPoliciesRow["SortOrder"]) == 2)
                {
                    //changed book policy
                    drFound = dtBookPolicy.Select("BookPolicyID=" + copyBookPoliciesRow["BookPolicyID"]);
                    if (drFound != null && drFound.Length > 0)
                    {
                        //If found update the book policy
                        dataRow = drFound[0];
                        dataRow.BeginEdit();
                        dataRow["ContentID"] = updatePolicy["ContentID"];
                        dataRow["ENPolicy"] = Util.EncodingtoByte(updatePolicy["ENPolicy"].ToString());
                        dataRow["ESPolicy"] = Util.EncodingtoByte(updatePolicy["ESPolicy"].ToString());
                        dataRow["PolicyID"] = updatePolicy["PolicyID"];
                        dataRow["Notes"] = Util.EncodingtoByte(updatePolicy["Notes"].ToString());
                        dataRow["PolicyVersion"] = updatePolicy["PolicyVersion"];
                        dataRow["LastUpdated"] = updatePolicy["LastUpdated"];
                        dataRow["StateSpecific"] = updatePolicy["StateSpecific"];
                        dataRow.EndEdit();
                        dtBookPolicy.AcceptChanges();
                    }
                    else
                    {
                        //Else this should not happen since it is a change record
                        //If not found then report the missing book policy
                        if (Language.type == Language.language.English)
                        {
                            strPolicyName = copyBookPoliciesRow["ENPolicyName"].ToString();
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            strPolicyName = copyBookPoliciesRow["ESPolicyName"].ToString();
                        }
                        System.Windows.Forms.MessageBox.Show("Unable to find policy " +
                                                             strPolicyName + " for update.  Policy not updated.");
                    }
                }
                // Delete: removes every row with that BookPolicyID. Delete() marks each row, and
                // Rows.Remove then takes it out of the table, so nothing of it is left for a later
                // save.
                if (System.Convert.ToInt32(copyBookPoliciesRow["SortOrder"]) == 3)
                {
                    //delete book policy
                    drFound = dtBookPolicy.Select("BookPolicyID=" + copyBookPoliciesRow["BookPolicyID"]);
                    if (drFound.Length > 0)
                    {
                        //If found delete the book policy
                        int j = 0;
                        while (j < drFound.Length)
                        {
                            drRemovePolicy = drFound[j];
                            drRemovePolicy.Delete();
                            dtBookPolicy.Rows.Remove(drRemovePolicy);
                            dtBookPolicy.AcceptChanges();
                            j++;
                        }
                    }
                    else
                    {
                        // The message uses strPolicyName from the lookup at the top of the loop.
                        System.Windows.Forms.MessageBox.Show("Unable to find policy" +
                                                             strPolicyName + "for deletion.  Policy not deleted.");
                    }
                }
                i++;                
            }
            // Remembers the first remaining row as currentBookPolicyRow; if the table is empty,
            // the old value is kept.
            if (dtBookPolicy.Rows.Count > 0)
            {
                currentBookPolicyRow = dtBookPolicy.Rows[0];
            }
            // Returns the DataSet's own bookPolicies table, the same object the callers already
            // hold.
            return dtBookPolicy;

        }


        /// <summary>
        /// Runs when the user moves to editing policies. If the book profile has changed, it
        /// recomputes the policy set with the dialog, rebuilds the policy tree with the first
        /// policy selected and clears bDemoGraphicsChanged. In every case it then focuses the tree
        /// and shows the step hint unless the user has turned the hint off.
        /// </summary>
        public void Step2(DataSet bookSet, TreeView treeViewEditPolicies, string fileName)
        {
            //making a choice to regenerate the TreeView

            if (bDemoGraphicsChanged)
            {
                // An empty exclusion list lets every book policy whose ContentID differs become a
                // Change row.
                this.GetChangeBookPolicy(bookSet, false, new List<int>());                
                bookSet.Tables["Book"].Rows[0][0].ToString();

                fillTreeViewStep3(treeViewEditPolicies, checkFlag, bookSet, null);
                bDemoGraphicsChanged = false;
            }
            treeViewEditPolicies.Focus();
            ShowForm("ShowHintStepThree", "Step 2 - Edit Policies", "HintStepThree", 270);
        }


        /// <summary>
        /// Writes the whole DataSet to fileName through XmlToDataSet, passing
        /// ConstantValue.cExtension as the extension argument.
        /// </summary>
        public void SaveAllFiles(DataSet bookSet, string fileName)
        {
            new XmlToDataSet().Save(bookSet, fileName, ConstantValue.cExtension);
        }

        /// <summary>
        /// Rebuilds the policy tree from bookPolicies: one root per category in CategorySort,
        /// PolicySort order with policy children, followed by roots for categories that have no
        /// book policies. Book policies whose category is absent from Categories are deleted from
        /// bookPolicies. Category nodes get Tag "C" + CategoryID and policy nodes "P" +
        /// BookPolicyID. Afterwards the node whose Tag matches currentNode's is selected, or the
        /// first policy when currentNode is null.
        /// </summary>
        public void fillTreeViewStep3(TreeView treeViewEditPolicies, bool checkFlag, DataSet bookSet, TreeNode currentNode)
        {
            DataTable dt = bookSet.Tables["bookPolicies"];
            DataTable dtCategories = bookSet.Tables["categories"];
            DataTable dtPolicyNames = bookSet.Tables["Policies"];
            DataRow[] drPolicies = null;
            TreeNode oNode = null;
            TreeNode oCategoryNode = null;
            string nodeName = null;

            if (currentNode != null)
            {
                // Only the Tag is kept, because the old nodes are cleared below; currentNode must
                // have a non-null Tag.
                nodeName = currentNode.Tag.ToString();
            }

            // Starts with every CategoryID. Categories that receive a policy are removed from it,
            // and the rest are added as empty roots at the end.
            List<int> listWithAllCategoriesInDataTable = new List<int>();
            List<string> listBookPolicyIDsToDelete = new List<string>();

            treeViewEditPolicies.Nodes.Clear();

            DataView dv = new DataView(dt);
            dv.Sort = "CategorySort ,PolicySort ASC";
            DataView dvCategory = new DataView(dtCategories);
            dvCategory.Sort = "CategoryID";
            foreach (DataRowView drv in dvCategory)
            {
                listWithAllCategoriesInDataTable.Add(System.Convert.ToInt32(drv["CategoryID"]));

            }
            // i holds the last CategoryID that started a root, and 0 makes the first row start
            // one. Comparing strings such as "12" with "12" detects a category change between
            // consecutive sorted rows.
            int i = 0;
            foreach (DataRowView dr in dv)
            {
                if (dr["categoryID"].ToString() != i.ToString())
                {
                    dvCategory.RowFilter = "CategoryID=" + dr["categoryID"];
                    // Unknown category: the book policy is queued for deletion and gets no node. i
                    // is not updated, so later rows of the same category are queued too.
                    if (dvCategory.Count == 0)
                    {
                        listBookPolicyIDsToDelete.Add(dr["bookpolicyid"].ToString());
                        continue;
                    }

                    string enCateName = dvCategory[0]["ENCategoryName"].ToString();
                    string esCateName = dvCategory[0]["ESCategoryName"].ToString();
                    //English policy manual shows English category, Spanish policy manual shows Spanish category
                    i = System.Convert.ToInt32(dvCategory[0]["CategoryID"]);
                    oCategoryNode = new TreeNode();
                    if (Language.type == Language.language.English)
                    {
                        oCategoryNode.Name = enCateName;
                        oCategoryNode.Text = enCateName;
                    }

                    if (Language.type == Language.language.Spanish)
                    {
                        oCategoryNode.Name = esCateName;
                        oCategoryNode.Text = esCateName;
                    }
                    // A category whose name is empty in the current language is not added to the
                    // tree, yet its policies are still attached to this node object, so they are
                    // not shown either.
                    if (!oCategoryNode.Name.Equals("") && !oCategoryNode.Text.Equals(""))
                    {
                        treeViewEditPolicies.Nodes.Add(oCategoryNode);

                    }
                    oCategoryNode.Tag = "C" + i;
                    // Marks the category as having policies, so it is not added again as an empty
                    // root.
                    listWithAllCategoriesInDataTable.Remove(i);
                }

                string enPolicyName = null;
                string esPolicyName = null;


                oNode = new TreeNode();


                // Policy names come from Policies; a PolicyID found zero or several times gives a
                // node without a name.
                drPolicies = dtPolicyNames.Select("PolicyID =" + dr["PolicyID"].ToString());
                if (drPolicies != null && drPolicies.Length == 1)
                {
                    DataRow drPolicy = drPolicies[0];
                    enPolicyName = drPolicy["ENPolicyName"].ToString();
                    esPolicyName = drPolicy["ESPolicyName"].ToString();
                }

                if (Language.type == Language.language.English)
                {
                    oNode.Text = enPolicyName;
                    oNode.Name = enPolicyName;

                }

                if (Language.type == Language.language.Spanish)
                {
                    oNode.Text = esPolicyName;
                    oNode.Name = esPolicyName;

                }


                // checkFlag true: only included policies are attached and tagged. The node for an
                // excluded policy is built and given an image but is never added.
                if (checkFlag)
                {
                    if (Convert.ToBoolean(dr["Include"]))
                    {
                        oCategoryNode.Nodes.Add(oNode);
                        oNode.Tag = "P" + dr["BookPolicyID"].ToString();

                        oNode.Checked = Convert.ToBoolean(dr["Include"]);
                    }
                    // Image 1 marks a state-specific policy ("T", ignoring surrounding spaces);
                    // image 0 marks any other.
                    if (dr["StateSpecific"].ToString().Trim().Equals("T"))
                    {
                        oNode.ImageIndex = 1;
                        oNode.SelectedImageIndex = 1;
                    }
                    else
                    {
                        oNode.ImageIndex = 0;
                        oNode.SelectedImageIndex = 0;
                        oNode.SelectedImageIndex = oNode.ImageIndex;
                    }

                }
                else //if checkFlag is false
                {
                    // checkFlag false: every book policy is shown, with the check mark taken from
                    // Include.
                    oCategoryNode.Nodes.Add(oNode);
                    oNode.Tag = "P" + dr["BookPolicyID"].ToString();
                    oNode.Checked = Convert.ToBoolean(dr["Include"]);
                    if (dr["StateSpecific"].ToString().Trim().Equals("T"))
                    {
                        oNode.ImageIndex = 1;
                        oNode.SelectedImageIndex = 1;
                    }
                    else
                    {
                        oNode.ImageIndex = 0;
                        oNode.SelectedImageIndex = 0;
                        oNode.SelectedImageIndex = oNode.ImageIndex;
                    }

                }
            }

            // Rows are collected during the view loop and removed only after it has ended, so the
            // view is not changed while it is being enumerated.
            if (listBookPolicyIDsToDelete.Count > 0)
            {
                DataColumn[] primaryKeyColumns;

                primaryKeyColumns = new DataColumn[1];
                primaryKeyColumns[0] = dt.Columns["bookpolicyid"];

                // A temporary primary key on BookPolicyID lets Rows.Find look rows up; setting it
                // throws if the column holds duplicates or nulls. The key is cleared again
                // afterwards, so the table keeps no key.
                dt.PrimaryKey = primaryKeyColumns;

                foreach (string s in listBookPolicyIDsToDelete)
                {
                    DataRow dr = dt.Rows.Find(s);
                    if (dr != null)
                    {
                        dt.Rows.Remove(dr);
                    }
                }
                primaryKeyColumns = new DataColumn[0];
                dt.PrimaryKey = primaryKeyColumns;
            }


            //add categories which do not have any policies
            foreach (int k in listWithAllCategoriesInDataTable)
            {
                // These IDs came from Categories, so the filtered view has at least one row for
                // dvCategory[0].
                dvCategory.RowFilter = "CategoryID=" + k;
                string enCateName = dvCategory[0]["ENCategoryName"].ToString();
                string esCateName = dvCategory[0]["ESCategoryName"].ToString();


                oCategoryNode = new TreeNode();
                if (Language.type == Language.language.English)
                {
                    oCategoryNode.Name = enCateName;
                    oCategoryNode.Text = enCateName;
                }

                if (Language.type == Language.language.Spanish)
                {
                    oCategoryNode.Name = esCateName;
                    oCategoryNode.Text = esCateName;
                }
                if (!oCategoryNode.Name.Equals("") && !oCategoryNode.Text.Equals(""))
                {
                    treeViewEditPolicies.Nodes.Add(oCategoryNode);

                }
                oCategoryNode.Tag = "C" + k.ToString();

            }
            // Category roots lose their check boxes. This needs the nodes to be in the tree
            // already, because it uses their window handles.
            RemoveCategoryCheckboxes(treeViewEditPolicies);
            treeViewEditPolicies.ExpandAll();

            // Reselects the previous node by its Tag, searching only the children of the roots. If
            // none matches, the method only focuses the tree.
            if (currentNode != null)
            {
                i = 0;
                for (; i < treeViewEditPolicies.Nodes.Count; i++)
                {
                    oNode = treeViewEditPolicies.Nodes[i];
                    foreach (TreeNode childNode in oNode.Nodes)
                    {
                        if (childNode.Tag.ToString() == nodeName)
                        {
                            treeViewEditPolicies.SelectedNode = childNode;
                            return;
                        }
                    }
                }
            }
            else//below code: the first policy in the tree view is selected
            {
                // Without a previous node, the first policy node under the first category that has
                // any children is selected.
                i = 0;
                for (; i < treeViewEditPolicies.Nodes.Count; i++)
                {
                    oNode = treeViewEditPolicies.Nodes[i];
                    if (oNode.Tag.ToString().Substring(0, 1).Equals("C"))
                    {
                        foreach (TreeNode childNode in oNode.Nodes)
                        {
                            if (childNode != null)
                            {
                                treeViewEditPolicies.SelectedNode = childNode;
                                return;
                            }
                        }
                    }
                }
            }
            treeViewEditPolicies.Focus();
        }

        /// <summary>
        /// Removes the check box from every root node by sending TVM_SETITEM with a state image
        /// index of 0; child nodes keep theirs. For each call a TVITEM is copied into unmanaged
        /// memory, which is freed after the synchronous SendMessage returns.
        /// </summary>
        public static void RemoveCategoryCheckboxes(TreeView treeViewEditPolicies)
        {
            //Removes the checkboxes from the category nodes
            //This code needs to run after the checkbox nodes are created


            for (int i = 0; i < treeViewEditPolicies.Nodes.Count; i++)
            {
                TreeNode oNode = treeViewEditPolicies.Nodes[i];
                TVITEM item = new TVITEM();
                // Reading Handle requires the node to be in a tree whose window exists.
                item.hItem = oNode.Handle;
                item.mask = TVIF_STATE;
                item.stateMask = TVIS_STATEIMAGEMASK;
                // State 0 under the state-image mask sets the image index to 0, which means no
                // state image, so no check box is drawn.
                item.state = 0;

                // Allocating memory
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(item));

                // Copy the TVITEM structur from managed code to the unmanaged memory
                Marshal.StructureToPtr(item, ptr, false);

                // Sending a message to TreeView, telling it to clear the state image of the given node
                SendMessage(treeViewEditPolicies.Handle, TVM_SETITEM, IntPtr.Zero, ptr);
                // Freed only after SendMessage has returned, because the tree reads the structure
                // during the call.
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Sorts a list of string[] pairs in place by the integer in element 0, ascending, using a
        /// bubble sort, and returns the same list. Element 0 must parse as an Int32. Only strictly
        /// greater keys are swapped, so equal keys keep their order.
        /// </summary>
        public ArrayList HeadersAndFootersSort(ArrayList ArrayTmpHeaders)
        {

            int j = 0;
            int i = 0;
            string[] strTemp;


            bool noneSwitched = false;
            // Pass j moves the largest remaining key to position Count - j, and the loop stops
            // after a pass with no swap. For keys 40, 5 and 12, the first pass gives 5, 12, 40;
            // the second pass finds no swap and ends the sort.
            for (j = 1; j < ArrayTmpHeaders.Count && !noneSwitched; j++)
            {
                noneSwitched = true;
                for (i = 0; i < ArrayTmpHeaders.Count - j; i++)
                {
                    if (Convert.ToInt32(((string[])ArrayTmpHeaders[i])[0]) > Convert.ToInt32(((string[])ArrayTmpHeaders[i + 1])[0]))
                    {
                        noneSwitched = false;
                        strTemp = (string[])ArrayTmpHeaders[i];
                        ArrayTmpHeaders[i] = ArrayTmpHeaders[i + 1];
                        ArrayTmpHeaders[i + 1] = strTemp;
                    }
                }
            }

            return ArrayTmpHeaders;
        }


        /// <summary>
        /// Lays out the whole book in publishBook. A book whose Status is Published is loaded from
        /// its stored copy and shown. Otherwise header and footer, margins and page size, title
        /// page, table of contents and policy body are written in that order. Inserts are then
        /// replaced by their values, and TOC page numbers and total-page fields are filled in once
        /// all the text is in place. The document is hidden during the build while the two labels
        /// show progress, and the result is left read-only with the caret at the start.
        /// </summary>
        public void Step4(DataSet bookSet, TextControl publishBook, TextControl RichEditScratch, TextControl WPRTPublishTemp, Label lblBuild, Label lblWait)
        {
            TXTextControl.HorizontalAlignment alignFooter = TXTextControl.HorizontalAlignment.Left;
            TXTextControl.HorizontalAlignment alignHeader = TXTextControl.HorizontalAlignment.Left;

            // The document is hidden while it is filled; it is shown again at each of the two ends
            // of this method.
            publishBook.Visible = false;
            publishBook.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;

            lblBuild.Visible = true;
            lblBuild.Refresh();

            lblWait.Visible = true;
            lblWait.Refresh();

            ArrayList arrayListTOCfromPolicies = new ArrayList();
            DataTable dtBook = bookSet.Tables["book"];
            DataRow[] drFound = null;
            DataTable dtPublishedMarks = bookSet.Tables["PublishedMarks"];
            DataTable dtParamValue = bookSet.Tables["paramvalue"];
            DataTable dtParameters = bookSet.Tables["Parameters"];
            DataTable dtPublished = bookSet.Tables["published"];
            DataTable dtBookPolicies = bookSet.Tables["bookPolicies"];
            DataTable dtCategory = bookSet.Tables["categories"];
            DataTable dtPolicyNames = bookSet.Tables["Policies"];
            DataRow dataRow = null;
            int myValueID = 0;
            string str = "";
            string tempStr = "";
            int nPageMarkCount = 0;

            // Clears the document's text before building; header and footer are handled separately
            // below.
            publishBook.Text = "";

            int pageMarkIndex = 0;

            DataRow drBook = dtBook.Rows[0];
            //if published version exists, display it and return, else publishes
            if (drBook["Status"] != DBNull.Value && drBook["Status"].ToString().Equals("Published"))
            {
                // A Published book is shown from the Published row for its BookID and Version. If
                // no row is found, the document stays empty but is still shown read-only.
                drFound = dtPublished.Select("BookID=" + drBook["BookID"].ToString() + "and Version=" + drBook["Version"].ToString());

                if (drFound.Length > 0)
                {
                    dataRow = drFound[0];
                    tempStr = Util.EncodingtoString((byte[])dataRow["Book"]);

                    publishBook.Load(tempStr, StringStreamType.RichTextFormat);
                }
                lblBuild.Visible = false;
                lblWait.Visible = false;
                publishBook.Visible = true;
                publishBook.UseWaitCursor = false;
                publishBook.Update();

                publishBook.Select(0, 0);
                publishBook.EditMode = EditMode.ReadOnly;

                return;
            }

            // These flags and ID lists record the total-pages fields, so they can be set to the
            // final page count after the body is written.
            bool existHeaderTotalPages = false;

            bool existFooterTotalPages = false;

            ArrayList arrayListHeaderTotalPagesIDs = new ArrayList();
            ArrayList arrayListFooterTotalPagesIDs = new ArrayList();

            // Each TotalPages marker gets a text field with the next ID from these seeds; for
            // example, three header markers get 9900, 9901 and 9902.
            int headerTotalPagesIdSeed = 9900; //the id of the header total pages fields
            int footerTotalPagesIdSeed = 9800; //the id of the footer total pages fields

            
            // Header and footer are built only when PrintHeader is true, and both come from the
            // odd-page templates.
            if (drBook["PrintHeader"] != DBNull.Value && Convert.ToBoolean(drBook["PrintHeader"]))
            {
                ArrayList arrayListHeadersFromPagination = new ArrayList();
                string tmpHeaderStr = Util.EncodingtoString((byte[])drBook["HeaderOdd"]);
                tempStr = tmpHeaderStr;
              
                // A hidden scratch control turns the header RTF into plain text, where the markers
                // are searched. It also gives the alignment of the first paragraph, which is
                // applied to the rebuilt header at the end.
                TextControl RTPagination = new TextControl();
                RTPagination.CreateControl();
                RTPagination.Text = "";
                RTPagination.Selection.Start = 0;
                RTPagination.Selection.Length = RTPagination.Selection.Text.Length;
                RTPagination.Selection.Load(tmpHeaderStr, StringStreamType.RichTextFormat);

                RTPagination.HeadersAndFooters.Add(HeaderFooterType.Header);
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Start = 0;
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Length = RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text.Length;
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Load(tmpHeaderStr, StringStreamType.RichTextFormat);

                RTPagination.Selection.Start = 0;
                alignHeader = RTPagination.Selection.ParagraphFormat.Alignment;
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Start = 0;
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Length = tmpHeaderStr.Length;
                RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.ParagraphFormat.Alignment = alignHeader;
                alignHeader = RTPagination.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.ParagraphFormat.Alignment;


                str = RTPagination.Text;
                RTPagination.Dispose();
                // A blank header template removes any header and adds an empty one. Otherwise the
                // existing header and first-page header are replaced.
                if (str.Trim().Length > 0)
                {
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.Header);
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.FirstPageHeader);

                    publishBook.HeadersAndFooters.Add(HeaderFooterType.Header);
                    // With a title page, an empty first-page header is added as well.
                    if (drBook["PrintTitlePage"] != DBNull.Value && Convert.ToBoolean(drBook["PrintTitlePage"]))
                    {
                        publishBook.HeadersAndFooters.Add(HeaderFooterType.FirstPageHeader);
                    }

                    // Each of these loops finds every occurrence of one marker and records
                    // [position, marker]; sorting afterwards puts all markers in text order. The
                    // next search starts after the marker just found, 16 characters further on for
                    // <**PageNumber**>.
                    int searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**PageNumber**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**PageNumber**>", searchIndex).ToString();
                            tempHeader[1] = "<**PageNumber**>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**PageNumber**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**TotalPages**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**TotalPages**>", searchIndex).ToString();
                            tempHeader[1] = "<**TotalPages**>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**TotalPages**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**ShortDate**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**ShortDate**>", searchIndex).ToString();
                            tempHeader[1] = "<**ShortDate**>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**ShortDate**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**ShortTime**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**ShortTime**>", searchIndex).ToString();
                            tempHeader[1] = "<**ShortTime**>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**ShortTime**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    // Company and handbook name markers are collected the same way; each search
                    // resumes after the occurrence just found.
                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<****INSERT Company Name****>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<****INSERT Company Name****>", searchIndex).ToString();
                            tempHeader[1] = "<****INSERT Company Name****>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<****INSERT Company Name****>", searchIndex) + 30;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<****INSERT Handbook Name****>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<****INSERT Handbook Name****>", searchIndex).ToString();
                            tempHeader[1] = "<****INSERT Handbook Name****>";
                            arrayListHeadersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<****INSERT Handbook Name****>", searchIndex) + 31;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    // Sorted by position, so the pieces can be rebuilt from left to right.
                    arrayListHeadersFromPagination = this.HeadersAndFootersSort(arrayListHeadersFromPagination);

                    // Without markers, the header is loaded from the template's RTF and keeps its
                    // formatting. With markers, it is rebuilt from plain text fields, which keep
                    // only the alignment applied at the end.
                    if (arrayListHeadersFromPagination.Count == 0)
                    {
                        publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Load(tempStr, StringStreamType.RichTextFormat);
                    }
                    else
                    {
                        // For "Page <**PageNumber**> of <**TotalPages**>" the list is [5,
                        // PageNumber], [25, TotalPages]. The loop adds "Page ", a page number
                        // field, the text between, Substring(5 + 16, 25 - 5 - 16) = " of ", and
                        // then a total-pages field. The tail from position 41 is empty and
                        // skipped. A space is typed after every piece that is added.
                        for (int i = 0; i < arrayListHeadersFromPagination.Count; i++)
                        {
                            if (i == 0)
                            {
                                // Text before the first marker; an empty prefix adds nothing.
                                TextField textField = new TextField(str.Substring(0, Convert.ToInt32(((string[])arrayListHeadersFromPagination[i])[0])));
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                                }
                            }
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<**PageNumber**>")
                            {
                                // A page number field that shows each page's own number in Arabic
                                // digits, starting at 1.
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).PageNumberFields.Add(new PageNumberField(1, NumberFormat.ArabicNumbers));
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<**TotalPages**>")
                            {
                                existHeaderTotalPages = true;
                                // Placeholder text "99" until the page count is known at the end
                                // of the build.
                                TextField textField = new TextField("99");
                                textField.ID = headerTotalPagesIdSeed;
                                arrayListHeaderTotalPagesIDs.Add(headerTotalPagesIdSeed.ToString());
                                headerTotalPagesIdSeed += 1;
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<**ShortDate**>")
                            {
                                TextField textField = new TextField(System.DateTime.Now.ToShortDateString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<**ShortTime**>")
                            {
                                TextField textField = new TextField(System.DateTime.Now.ToShortTimeString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            // Company name from the Book row: CompanyName for English,
                            // ESCompanyName for any other language.
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<****INSERT Company Name****>")
                            {
                                string tmpStr = "";
                                if (Language.type == Language.language.English)
                                {
                                    tmpStr = dtBook.Rows[0]["CompanyName"].ToString();
                                }
                                else
                                {
                                    tmpStr = dtBook.Rows[0]["ESCompanyName"].ToString();
                                }
                                TextField textField = new TextField(tmpStr);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            if (((string[])arrayListHeadersFromPagination[i])[1] == "<****INSERT Handbook Name****>")
                            {
                                // The book name is the same in either language.
                                TextField textField = new TextField(dtBook.Rows[0]["BookName"].ToString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                            }
                            // The last marker is followed by the rest of the text; every other
                            // marker is followed by the text up to the next marker's position.
                            if (i == (arrayListHeadersFromPagination.Count - 1))
                            {
                                TextField textField = new TextField(
                                    str.Substring(Convert.ToInt32(((string[])arrayListHeadersFromPagination[i])[0]) + ((string[])arrayListHeadersFromPagination[i])[1].Length)
                                    );
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                                }
                            }
                            else
                            {
                                TextField textField = new TextField(
                                    str.Substring(Convert.ToInt32(((string[])arrayListHeadersFromPagination[i])[0]) + ((string[])arrayListHeadersFromPagination[i])[1].Length,
                                    Convert.ToInt32(((string[])arrayListHeadersFromPagination[i + 1])[0]) -
                                    Convert.ToInt32(((string[])arrayListHeadersFromPagination[i])[0]) - ((string[])arrayListHeadersFromPagination[i])[1].Length)
                                    );
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = " ";
                                }
                            }
                        }
                    }

                }
                else
                {
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.Header);
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.FirstPageHeader);
                    publishBook.HeadersAndFooters.Add(HeaderFooterType.Header);
                }

                // The footer repeats the same marker handling on FooterOdd. Its TotalPages fields
                // use IDs from 9800 and the placeholder "98".
                ArrayList arrayListFootersFromPagination = new ArrayList();

                str = "";
                str = Util.EncodingtoString((byte[])drBook["FooterOdd"]);
                tempStr = str;


                // Same scratch-control steps as for the header: plain text for the marker search,
                // and the first paragraph's alignment for the end.
                TextControl RTFooters = new TextControl();
                RTFooters.CreateControl();
                RTFooters.Text = "";
                RTFooters.Selection.Start = 0;
                RTFooters.Selection.Length = RTFooters.Selection.Text.Length;
                RTFooters.Selection.Load(str, StringStreamType.RichTextFormat);

                RTFooters.HeadersAndFooters.Add(HeaderFooterType.Footer);
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Start = 0;
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Length = RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text.Length;
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Load(str, StringStreamType.RichTextFormat);

                RTFooters.Selection.Start = 0;
                alignFooter = RTFooters.Selection.ParagraphFormat.Alignment;
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Start = 0;
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Length = str.Length;
                RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.ParagraphFormat.Alignment = alignFooter;
                alignFooter = RTFooters.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.ParagraphFormat.Alignment;


                str = RTFooters.Text;
                RTFooters.Dispose();
                // A non-blank footer template replaces the existing footer and first-page footer.
                // A blank template still gets a footer, plus a first-page footer with a title
                // page, holding only a page number field.
                if (str.Trim().Length > 0)
                {

                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.Footer);
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.FirstPageFooter);
                    publishBook.HeadersAndFooters.Add(HeaderFooterType.Footer);
                    if (drBook["PrintTitlePage"] != DBNull.Value && Convert.ToBoolean(drBook["PrintTitlePage"]))
                    {
                        publishBook.HeadersAndFooters.Add(HeaderFooterType.FirstPageFooter);
                    }

                    int searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**PageNumber**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**PageNumber**>", searchIndex).ToString();
                            tempHeader[1] = "<**PageNumber**>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**PageNumber**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**TotalPages**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**TotalPages**>", searchIndex).ToString();
                            tempHeader[1] = "<**TotalPages**>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**TotalPages**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**ShortDate**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**ShortDate**>", searchIndex).ToString();
                            tempHeader[1] = "<**ShortDate**>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**ShortDate**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<**ShortTime**>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<**ShortTime**>", searchIndex).ToString();
                            tempHeader[1] = "<**ShortTime**>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<**ShortTime**>", searchIndex) + 16;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<****INSERT Company Name****>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<****INSERT Company Name****>", searchIndex).ToString();
                            tempHeader[1] = "<****INSERT Company Name****>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<****INSERT Company Name****>", searchIndex) + 30;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    searchIndex = 0;
                    while (searchIndex < str.Trim().Length)
                    {
                        if (str.IndexOf("<****INSERT Handbook Name****>", searchIndex) > -1)
                        {
                            string[] tempHeader = new string[2];
                            tempHeader[0] = str.IndexOf("<****INSERT Handbook Name****>", searchIndex).ToString();
                            tempHeader[1] = "<****INSERT Handbook Name****>";
                            arrayListFootersFromPagination.Add(tempHeader);

                            searchIndex = str.IndexOf("<****INSERT Handbook Name****>", searchIndex) + 31;
                        }
                        else
                        {
                            searchIndex = str.Trim().Length;
                        }
                    }

                    // Sorted so that the footer is rebuilt from left to right.
                    arrayListFootersFromPagination = this.HeadersAndFootersSort(arrayListFootersFromPagination);

                    if (arrayListFootersFromPagination.Count == 0)
                    {
                        publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Load(tempStr, StringStreamType.RichTextFormat);
                    }
                    else
                    {
                        for (int i = 0; i < arrayListFootersFromPagination.Count; i++)
                        {
                            if (i == 0)
                            {
                                TextField textField = new TextField(str.Substring(0, Convert.ToInt32(((string[])arrayListFootersFromPagination[i])[0])));
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                                }
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<**PageNumber**>")
                            {
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).PageNumberFields.Add(new PageNumberField(1, NumberFormat.ArabicNumbers));
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<**TotalPages**>")
                            {
                                existFooterTotalPages = true;
                                // Placeholder "98" until the page count is known.
                                TextField textField = new TextField("98");
                                textField.ID = footerTotalPagesIdSeed;
                                arrayListFooterTotalPagesIDs.Add(footerTotalPagesIdSeed.ToString());
                                footerTotalPagesIdSeed += 1;
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<**ShortDate**>")
                            {
                                TextField textField = new TextField(System.DateTime.Now.ToShortDateString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<**ShortTime**>")
                            {
                                TextField textField = new TextField(System.DateTime.Now.ToShortTimeString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<****INSERT Company Name****>")
                            {
                                string tmpStr = "";
                                if (Language.type == Language.language.English)
                                {
                                    tmpStr = dtBook.Rows[0]["CompanyName"].ToString();
                                }
                                else
                                {
                                    tmpStr = dtBook.Rows[0]["ESCompanyName"].ToString();
                                }
                                TextField textField = new TextField(tmpStr);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (((string[])arrayListFootersFromPagination[i])[1] == "<****INSERT Handbook Name****>")
                            {
                                TextField textField = new TextField(dtBook.Rows[0]["BookName"].ToString());
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                            }
                            if (i == (arrayListFootersFromPagination.Count - 1))
                            {
                                TextField textField = new TextField(
                                    str.Substring(Convert.ToInt32(((string[])arrayListFootersFromPagination[i])[0]) + ((string[])arrayListFootersFromPagination[i])[1].Length)
                                    );
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                                }
                            }
                            else
                            {
                                TextField textField = new TextField(
                                    str.Substring(Convert.ToInt32(((string[])arrayListFootersFromPagination[i])[0]) + ((string[])arrayListFootersFromPagination[i])[1].Length,
                                    Convert.ToInt32(((string[])arrayListFootersFromPagination[i + 1])[0]) -
                                    Convert.ToInt32(((string[])arrayListFootersFromPagination[i])[0]) -
                                    ((string[])arrayListFootersFromPagination[i])[1].Length)
                                    );
                                if (textField.Text != "")
                                {
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Add(textField);
                                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text = " ";
                                }
                            }
                        }
                    }

                }
                else
                {
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.Footer);
                    publishBook.HeadersAndFooters.Remove(HeaderFooterType.FirstPageFooter);
                    publishBook.HeadersAndFooters.Add(HeaderFooterType.Footer);
                    if (drBook["PrintTitlePage"] != DBNull.Value && Convert.ToBoolean(drBook["PrintTitlePage"]))
                    {
                        publishBook.HeadersAndFooters.Add(HeaderFooterType.FirstPageFooter);
                    }

                    // A book that prints headers therefore always shows page numbers in the footer
                    // when the footer template is blank.
                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).PageNumberFields.Add(new PageNumberField(1, NumberFormat.ArabicNumbers));
                }
            }
            else
            {
                // Without header printing, a header or footer left from an earlier build is removed.
                publishBook.HeadersAndFooters.Remove(HeaderFooterType.All);
            }

            // Margins and page size are passed from the Book row to the control unchanged.
            publishBook.PageMargins.Bottom = Convert.ToInt32(drBook["MarginBottom"]);
            publishBook.PageMargins.Top = Convert.ToInt32(drBook["MarginTop"]);
            publishBook.PageMargins.Left = Convert.ToInt32(drBook["MarginLeft"]);
            publishBook.PageMargins.Right = Convert.ToInt32(drBook["MarginRight"]);


            // Landscape "Y" swaps the stored sizes: width 100 and height 150 give a page 150 wide
            // and 100 high.
            if (drBook["Landscape"] != null && drBook["Landscape"].ToString().Equals("Y"))
            {
                publishBook.PageSize = new Size(Convert.ToInt32(drBook["PageSizeHeight"]), Convert.ToInt32(drBook["PageSizeWidth"]));
            }
            else
            {
                publishBook.PageSize = new Size(Convert.ToInt32(drBook["PageSizeWidth"]), Convert.ToInt32(drBook["PageSizeHeight"]));
            }

            //Title page
            if (drBook["PrintTitlePage"] != DBNull.Value && Convert.ToBoolean(drBook["PrintTitlePage"]) == true && (!drBook["TitlePage"].Equals(DBNull.Value)))
            {
                // The title page RTF is loaded into the empty document and followed by a form-feed
                // text field; this method inserts such fields wherever a new page must start.
                str = "";
                str = Util.EncodingtoString((byte[])drBook["TitlePage"]);
                publishBook.Selection.Load(str, StringStreamType.RichTextFormat);
                publishBook.TextFields.Add(new TextField("\u000C"));
            }

            // In both passes nLastCategoryID holds the last CategoryID written; 0 means none has been written
            // yet.
            int nLastCategoryID = 0;
            // Both the TOC pass and the body pass walk the book policies in CategorySort, then
            // policySort order.
            DataView dv = new DataView(dtBookPolicies);
            dv.Sort = "CategorySort ,policySort ASC";
            string enPolicyName = null;
            string esPolicyName = null;

            //Table of contents
            if (Convert.ToBoolean(drBook["PrintTOC"]))
            {
                // Table of contents: each included policy gets a line with its name, a tab and a
                // page field, and a category heading line comes first whenever the category
                // changes. Excluded policies produce no line.
                foreach (DataRowView drDisplayPC in dv)
                {
                    // Only the variable for the current language's name is updated.
                    drFound = dtPolicyNames.Select("PolicyID=" + drDisplayPC["PolicyID"].ToString());
                    if (drFound != null && drFound.Length == 1)
                    {
                        DataRow drPolicy = drFound[0];
                        if (Language.type == Language.language.English)
                        {
                            enPolicyName = drPolicy["ENPolicyName"].ToString();
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            esPolicyName = drPolicy["ESPolicyName"].ToString();
                        }
                    }
                    if (Convert.ToBoolean(drDisplayPC["Include"]))
                    {
                        bool bPageNumberKnown = false;

                        // Category change: at the very first category a Welcome policy may be
                        // printed ahead of the table, and later categories get a blank line first.
                        if (drDisplayPC["CategoryID"] != DBNull.Value && nLastCategoryID != Convert.ToInt32(drDisplayPC["CategoryID"]))
                        {
                            //    Welcome TOC Rule
                            //    A leading Welcome (Bienvenido) policy is printed ahead of the table of contents
                            bool bWelcomePolicy = true;
                            // The policy counts as Welcome unless its name is known and differs,
                            // ignoring case, from WELCOME (English) or BIENVENIDO (Spanish). A
                            // null name counts as Welcome.
                            if (Language.type == Language.language.English && enPolicyName != null && !enPolicyName.ToUpper().Equals("WELCOME"))
                            {
                                bWelcomePolicy = false;
                            }
                            if (Language.type == Language.language.Spanish && esPolicyName != null && !esPolicyName.ToUpper().Equals("BIENVENIDO"))
                            {
                                bWelcomePolicy = false;
                            }
                            if (nLastCategoryID == 0)
                            {
                                if (bWelcomePolicy)
                                {
                                    // The welcome title, in the category font, and the welcome
                                    // text are written before the TOC lines. Its page is recorded
                                    // at once, so its TOC entry needs no lookup later.
                                    publishBook.TextFields.Add(new TextField("\r\n"));
                                    string welcomePolicy = "";
                                    if (Language.type == Language.language.English)
                                    {
                                        if (((byte[])drDisplayPC["ENPolicy"]).Length > 0)
                                        {
                                            welcomePolicy = Util.EncodingtoString((byte[])drDisplayPC["ENPolicy"]);
                                        }
                                    }
                                    else if (((byte[])drDisplayPC["ESPolicy"]).Length > 0)
                                    {
                                        welcomePolicy = Util.EncodingtoString((byte[])drDisplayPC["ESPolicy"]);
                                    }
                                    pageMarkIndex = publishBook.InputPosition.TextPosition;
                                    TextField welcomeTitle = new TextField();
                                    if (Language.type == Language.language.English)
                                    {
                                        welcomeTitle.Text = enPolicyName;
                                    }
                                    if (Language.type == Language.language.Spanish)
                                    {
                                        welcomeTitle.Text = esPolicyName;
                                    }
                                    publishBook.TextFields.Add(welcomeTitle);
                                    // Selects from the start of the welcome title to the end of
                                    // the text and applies the category font. The size is the
                                    // stored value times 20, so 14 gives 280.
                                    publishBook.Select(pageMarkIndex, publishBook.Text.Length - pageMarkIndex);
                                    publishBook.Selection.Bold = false;
                                    publishBook.Selection.FontSize = Convert.ToInt32(drBook["CategoryFontSize"]) * 20;
                                    publishBook.Selection.ForeColor = Color.Black;
                                    publishBook.Selection.Italic = false;
                                    publishBook.Selection.Underline = FontUnderlineStyle.None;
                                    if (drBook["CategoryFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontBold"]))
                                    {
                                        publishBook.Selection.Bold = true;
                                    }
                                    if (drBook["CategoryFontUnderline"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontUnderline"]))
                                    {
                                        publishBook.Selection.Underline = FontUnderlineStyle.Single;
                                    }
                                    if (drBook["CategoryFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontItalic"]))
                                    {
                                        publishBook.Selection.Italic = true;
                                    }
                                    publishBook.Selection.FontName = drBook["CategoryFontName"].ToString();
                                    publishBook.Selection.ParagraphFormat.LeftIndent = 0;
                                    publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                                    publishBook.TextFields.Add(new TextField("\r\n"));
                                    if (welcomePolicy.Length > 0)
                                    {
                                        publishBook.Selection.Load(welcomePolicy, StringStreamType.RichTextFormat);
                                    }
                                    publishBook.Selection.Start = pageMarkIndex;
                                    publishBook.Selection.Length = 0;
                                    string[] welcomeEntry = new string[2];
                                    // TOC entries hold [field ID text, page]. "123" + PolicyID is
                                    // the ID of the policy's TOC page field, so PolicyID 45 gives
                                    // "12345".
                                    welcomeEntry[0] = "123" + drDisplayPC["PolicyID"].ToString();
                                    welcomeEntry[1] = publishBook.InputPosition.Page.ToString();
                                    arrayListTOCfromPolicies.Add(welcomeEntry);
                                    bPageNumberKnown = true;
                                    // The first numbered list of the welcome text restarts at 1.
                                    ResetNumbering(pageMarkIndex, publishBook);
                                    publishBook.Selection.Start = publishBook.Text.Length;
                                    publishBook.Selection.Length = 0;
                                    // A page break after the welcome page, so the table starts on
                                    // a new page.
                                    publishBook.TextFields.Add(new TextField("\u000C"));
                                }
                            }
                            if (nLastCategoryID > 0)
                            {
                                publishBook.TextFields.Add(new TextField("\r\n"));
                            }

                            // Category heading line in the TOC category font, with no indent or
                            // frame.
                            pageMarkIndex = publishBook.InputPosition.TextPosition;
                            drFound = dtCategory.Select("CategoryID=" + drDisplayPC["CategoryID"].ToString());
                            dataRow = drFound[0];
                            pageMarkIndex = publishBook.InputPosition.TextPosition;
                            TextField textField = new TextField();
                        
                            if (Language.type == Language.language.English)
                            {
                                textField.Text = dataRow["ENCategoryName"].ToString();
                            }
                            if (Language.type == Language.language.Spanish)
                            {
                                textField.Text = dataRow["ESCategoryName"].ToString();
                            }
                            publishBook.TextFields.Add(textField);
                            publishBook.Select(pageMarkIndex, publishBook.InputPosition.TextPosition - pageMarkIndex);
                            publishBook.Selection.ForeColor = Color.Black;
                            publishBook.Selection.Bold = false;
                            publishBook.Selection.Italic = false;
                            publishBook.Selection.Underline = FontUnderlineStyle.None;
                            if (drBook["TOCCategoryFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["TOCCategoryFontBold"]))
                            {
                                publishBook.Selection.Bold = true;
                            }
                            if (drBook["TOCCategoryFontUnderline"] != DBNull.Value && Convert.ToBoolean(drBook["TOCCategoryFontUnderline"]))
                            {
                                publishBook.Selection.Underline = FontUnderlineStyle.Single;
                            }
                            if (drBook["TOCCategoryFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["TOCCategoryFontItalic"]))
                            {
                                publishBook.Selection.Italic = true;
                            }
                            publishBook.Selection.FontSize = Convert.ToInt32(drBook["TOCCategoryFontSize"]) * 20;
                            publishBook.Selection.FontName = drBook["TOCCategoryFontName"].ToString();
                            publishBook.Selection.ParagraphFormat.LeftIndent = 0;
                            publishBook.Selection.ParagraphFormat.Frame = Frame.None;
                            publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                            // Remembering the category means the next policies of the same
                            // category skip this block.
                            nLastCategoryID = Convert.ToInt32(drDisplayPC["CategoryID"]);
                        }

                        publishBook.TextFields.Add(new TextField("\r\n"));

                        // Policy line: its name in the TOC policy font, indented by 180. A policy
                        // with SubHead "T" gets a leading space.
                        pageMarkIndex = publishBook.InputPosition.TextPosition;
                        TextField tocPolicyField = new TextField();
                        if (Language.type == Language.language.English)
                        {//according to english or spanish, set text to be shown
                            tocPolicyField.Text = enPolicyName;
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            tocPolicyField.Text = esPolicyName;
                        }
                        if (drDisplayPC["SubHead"].ToString().Equals("T"))
                        {
                            tocPolicyField.Text = " " + tocPolicyField.Text;
                        }
                        publishBook.TextFields.Add(tocPolicyField);
                        publishBook.Select(pageMarkIndex, publishBook.InputPosition.TextPosition - pageMarkIndex);
                        publishBook.Selection.Bold = false;
                        publishBook.Selection.Italic = false;
                        publishBook.Selection.Underline = FontUnderlineStyle.None;
                        if (drBook["TOCPolicyFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontBold"]))
                        {
                            publishBook.Selection.Bold = true;
                        }

                        if (drBook["TOCPolicyFontUnderline"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontUnderline"]))
                        {
                            publishBook.Selection.Underline = FontUnderlineStyle.Single;
                        }
                        if (drBook["TOCPolicyFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontItalic"]))
                        {
                            publishBook.Selection.Italic = true;
                        }
                        publishBook.Selection.FontName = drBook["TOCPolicyFontName"].ToString();
                        publishBook.Selection.FontSize = Convert.ToInt32(drBook["TOCPolicyFontSize"]) * 20;
                        publishBook.Selection.ForeColor = Color.Black;
                        publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                        publishBook.Selection.ParagraphFormat.LeftIndent = 180;
                        publishBook.Selection.ParagraphFormat.Frame = Frame.None;
                        pageMarkIndex = publishBook.InputPosition.TextPosition;
                    
                        nPageMarkCount++;

                        // Each TOC line adds a PublishedMarks row naming the policy and numbering
                        // the mark; the third line, for example, gives "Pagemark3".
                        DataRow dr = dtPublishedMarks.NewRow();
                        if (Language.type == Language.language.English)
                        {
                            dr["BookMarkName"] = enPolicyName;
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            dr["BookMarkName"] = esPolicyName;
                        }
                        dr["PageMark"] = "Pagemark" + nPageMarkCount.ToString();
                        dtPublishedMarks.Rows.Add(dr);
                        dtPublishedMarks.AcceptChanges();

                        using (Font measureFont = new Font(publishBook.Selection.FontName, publishBook.Selection.FontSize))
                        {
                            Size size = TextRenderer.MeasureText("LabelText", measureFont);
                        }


                        //This textField holds the page number of the policy; it is refreshed to the real page number later.
                        TextField tocPageNumberField = new TextField("0");
                        // The ID is "123" + PolicyID as an Int32, so PolicyID 45 gives 12345. A
                        // PolicyID of eight or more digits makes the number too large for Int32,
                        // and Convert.ToInt32 throws.
                        tocPageNumberField.ID = Convert.ToInt32("123" + drDisplayPC["PolicyID"].ToString());

                        if (Language.type == Language.language.English)
                        {
                            tocPageNumberField.Name = "SupHandBook" + enPolicyName;//Set the name of each text  
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            tocPageNumberField.Name = "SupHandBook" + esPolicyName;
                        }

                        //<tab>+number
                        publishBook.TextFields.Add(new TextField("\t"));
                        publishBook.TextFields.Add(tocPageNumberField);
                        // Pages are looked up later for every entry except a welcome entry, whose
                        // page is already known.
                        if (!bPageNumberKnown)
                        {
                            string[] tocEntry = new string[2];
                            tocEntry[0] = "123" + drDisplayPC["PolicyID"].ToString();
                            arrayListTOCfromPolicies.Add(tocEntry);
                        }

                        // The tab before the page field is given a right tab stop for this
                        // paragraph.
                        publishBook.Selection.ParagraphFormat.TabPositions = new int[14];
                        publishBook.Selection.ParagraphFormat.TabTypes = new TabType[] { TabType.RightTab };

                    }

                    // Lets the window repaint during the long build; the wait cursor is set again
                    // afterwards.
                    System.Windows.Forms.Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                }

                // After the last line, the final entry's range is formatted once more, and a page
                // break ends the table.
                publishBook.TextFields.Add(new TextField("\r\n"));
                publishBook.Select(pageMarkIndex, publishBook.InputPosition.TextPosition - pageMarkIndex);
                publishBook.Selection.Bold = false;
                publishBook.Selection.Italic = false;
                publishBook.Selection.Underline = FontUnderlineStyle.None;
                if (drBook["TOCPolicyFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontBold"]))
                {
                    publishBook.Selection.Bold = true;
                }
                if (drBook["TOCPolicyFontUnderline"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontUnderline"]))
                {
                    publishBook.Selection.Underline = FontUnderlineStyle.Single;
                }
                if (drBook["TOCPolicyFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["TOCPolicyFontItalic"]))
                {
                    publishBook.Selection.Italic = true;
                }
                publishBook.Selection.FontName = drBook["TOCPolicyFontName"].ToString();
                publishBook.Selection.FontSize = Convert.ToInt32(drBook["TOCPolicyFontSize"]) * 20;
                publishBook.Selection.ForeColor = Color.Black;
                publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                publishBook.Selection.ParagraphFormat.LeftIndent = 180;
                publishBook.Selection.ParagraphFormat.Frame = Frame.None;
                publishBook.TextFields.Add(new TextField("\u000C"));
            }

            // Used only when the TOC page numbers are filled in after the inserts.
            int nTitleStart = 0;
            int nTocFieldID = 0;

            //Body of the book: category pages and policies
            nLastCategoryID = 0;

            // Body: category headings on new pages, then each included policy with its title and
            // text. nLastCategoryID was reset, so the first printed category gets no page break in
            // front.
            foreach (DataRowView drDisplayPC in dv)
            {
                drFound = dtPolicyNames.Select("PolicyID=" + drDisplayPC["PolicyID"].ToString());

                if (drFound != null && drFound.Length == 1)
                {
                    DataRow drPolicy = drFound[0];
                    if (Language.type == Language.language.English)
                    {
                        enPolicyName = drPolicy["ENPolicyName"].ToString();
                    }
                    if (Language.type == Language.language.Spanish)
                    {
                        esPolicyName = drPolicy["ESPolicyName"].ToString();
                    }
                }

                Console.Write(drDisplayPC["CategorySort"].ToString());

                // Only rows with Include true are printed; a null Include counts as excluded.
                if (drDisplayPC["Include"] != DBNull.Value && Convert.ToBoolean(drDisplayPC["Include"])==true)
                {
                    //    Welcome TOC Rule: the welcome policy was already printed ahead of the table of contents

                    bool bWelcomePolicy = true;

                    if (Language.type == Language.language.English && enPolicyName != null && !enPolicyName.ToUpper().Equals("WELCOME"))
                    {
                        bWelcomePolicy = false;
                    }
                    if (Language.type == Language.language.Spanish && esPolicyName != null && !esPolicyName.ToUpper().Equals("BIENVENIDO"))
                    {
                        bWelcomePolicy = false;
                    }

                    // With a TOC, a Welcome policy at the start was already printed before the
                    // table, so it is skipped here. nLastCategoryID stays 0, so the next policy
                    // still opens the first category without a page break.
                    if(nLastCategoryID == 0)
                    {
                        if (bWelcomePolicy)
                        {
                            if (Convert.ToBoolean(drBook["PrintTOC"]))
                            {
                                continue;
                            }
                        }
                    }

                    // A new category starts on a new page, except the first one, with its name in
                    // the category font followed by a line break.
                    if (drDisplayPC["CategoryID"] != DBNull.Value && nLastCategoryID != Convert.ToInt32(drDisplayPC["CategoryID"].ToString()))
                    {
                        //category page (not title page)
                        if (nLastCategoryID > 0)
                        {
                            publishBook.TextFields.Add(new TextField("\u000C"));
                        }

                        drFound = dtCategory.Select("CategoryID=" + drDisplayPC["CategoryID"].ToString());
                        DataRow drCategory = drFound[0];

                        pageMarkIndex = publishBook.InputPosition.TextPosition;
                        TextField textField = new TextField();
                        if (Language.type == Language.language.English)
                        {
                            textField.Text = drCategory["ENCategoryName"].ToString();
                        }
                        if (Language.type == Language.language.Spanish)
                        {
                            textField.Text = drCategory["ESCategoryName"].ToString();
                        }
                        publishBook.TextFields.Add(textField);
                        publishBook.Select(pageMarkIndex, publishBook.Text.Length - pageMarkIndex);
                        publishBook.Selection.Bold = false;
                        publishBook.Selection.FontSize = Convert.ToInt32(drBook["CategoryFontSize"]) * 20;
                        publishBook.Selection.ForeColor = Color.Black;
                        publishBook.Selection.Italic = false;
                        publishBook.Selection.Underline = FontUnderlineStyle.None;
                        if (drBook["CategoryFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontBold"]))
                            publishBook.Selection.Bold = true;
                        if (drBook["CategoryFontUnderline"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontUnderline"]))
                            publishBook.Selection.Underline = FontUnderlineStyle.Single;
                        if (drBook["CategoryFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["CategoryFontItalic"]))
                            publishBook.Selection.Italic = true;
                        publishBook.Selection.ParagraphFormat.LeftIndent = 0;
                        publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                        publishBook.Selection.ParagraphFormat.Frame = Frame.None;

                        publishBook.TextFields.Add(new TextField("\r\n"));
                    }

                    drFound = dtCategory.Select("CategoryID=" + drDisplayPC["CategoryID"].ToString());
                    DataRow dataRow1 = drFound[0];

                    publishBook.Selection.Bold = false;
                    publishBook.Selection.Italic = false;
                    publishBook.Selection.Underline = FontUnderlineStyle.None;
                    publishBook.TextFields.Add(new TextField("\r\n"));
                    publishBook.Selection.FontName = drBook["PolicyFontName"].ToString();
                    pageMarkIndex = publishBook.InputPosition.TextPosition;

                    //add field
                    TextField titleField = new TextField();
                    // The title field's ID is "1123" + PolicyID, which is "1" + the TOC field ID;
                    // PolicyID 45 gives 112345. The page lookup after the inserts finds titles by
                    // this rule. PolicyIDs of seven or more digits overflow Int32 here.
                    titleField.ID = Convert.ToInt32("1123" + drDisplayPC["PolicyID"].ToString());
                    if (Language.type == Language.language.English)
                    {
                        titleField.Text = enPolicyName;
                    }
                    if (Language.type == Language.language.Spanish)
                    {
                        titleField.Text = esPolicyName;
                    }
                    publishBook.TextFields.Add(titleField);

                    publishBook.TextFields.Add(new TextField("\r\n"));

                    // Title and the line after it are set in the policy font; pageMarkIndex then
                    // marks where the policy text begins.
                    publishBook.Select(pageMarkIndex, publishBook.Text.Length - pageMarkIndex);
                    publishBook.Selection.Bold = false;
                    publishBook.Selection.Italic = false;
                    publishBook.Selection.FontSize = Convert.ToInt32(drBook["PolicyFontSize"]) * 20;
                    publishBook.Selection.ForeColor = Color.Black;
                    publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                    publishBook.Selection.ParagraphFormat.LeftIndent = 0;
                    if (drBook["PolicyFontBold"] != DBNull.Value && Convert.ToBoolean(drBook["PolicyFontBold"]))
                    {
                        publishBook.Selection.Bold = true;
                    }
                    if (drBook["PolicyFontUnderline"] != System.DBNull.Value && Convert.ToBoolean(drBook["PolicyFontUnderline"]))
                    {
                        publishBook.Selection.Underline = FontUnderlineStyle.Single;
                    }
                    if (drBook["PolicyFontItalic"] != DBNull.Value && Convert.ToBoolean(drBook["PolicyFontItalic"]))
                    {
                        publishBook.Selection.Italic = true;
                    }
                    publishBook.Selection.FontName = drBook["PolicyFontName"].ToString();
                    pageMarkIndex = publishBook.InputPosition.TextPosition;

                    //actually Add line feed here
                    publishBook.TextFields.Add(new TextField("\r\n"));                  
                    // The policy text for the current language is loaded as RTF at the caret. An
                    // empty byte array writes nothing, and the cast needs a non-null value.
                    str = "";
                    //two policies, each one is in a language english or spanish
                    if (Language.type == Language.language.English)
                    {
                        if (((byte[])drDisplayPC["ENPolicy"]).Length > 0)
                        {
                            str = Util.EncodingtoString((byte[])drDisplayPC["ENPolicy"]);
                            publishBook.Selection.Load(str, StringStreamType.RichTextFormat);
                        }
                    }

                    if (Language.type == Language.language.Spanish)
                    {
                        if (((byte[])drDisplayPC["ESPolicy"]).Length > 0)
                        {
                            str = Util.EncodingtoString((byte[])drDisplayPC["ESPolicy"]);
                            publishBook.Selection.Load(str, StringStreamType.RichTextFormat);
                        }

                    }

                    // The first numbered list of this policy restarts at 1 instead of continuing
                    // from an earlier policy.
                    ResetNumbering(pageMarkIndex, publishBook);

                    publishBook.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;

                    // Records the category, so the next policy of the same category gets no new
                    // heading or page break.
                    nLastCategoryID = Convert.ToInt32(drDisplayPC["CategoryID"]);

                }


                System.Windows.Forms.Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
            }

            //Insert policy manual parameter values.
            int nReplaceLength = 0;
            pageMarkIndex = 0;
           
            // nScan walks forward from a match to find the end of a long insert.
            int nScan = 0;
            string strPlainValue = null;
            // Insert replacement runs after the whole book is written: every occurrence of each
            // ParamValue name in the document is replaced by that row's value.
            foreach(DataRow drParam in dtParamValue.Rows)
            {
                str = null;

                str = drParam["ParamName"].ToString();
                myValueID = Convert.ToInt32(drParam["ParamValueID"]);

                RichEditScratch.Text = "";

                // For company and handbook names, the other language's value is loaded first and
                // then overwritten by the current language's value when that is non-empty, so an
                // empty value falls back to the other language. Other inserts use only the current
                // language, and the scratch text stays empty when there is no value.
                if (Language.type == Language.language.English)
                {
                    if (str.ToUpper().Equals("<****INSERT COMPANY NAME****>") == true || str.ToUpper().Equals("<****INSERT HANDBOOK NAME****>") == true)
                    {
                        if (drParam["ESParamValue"] != DBNull.Value && (((byte[])drParam["ESParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                        }
                        if (drParam["ENParamValue"] != DBNull.Value && (((byte[])drParam["ENParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                        }

                    }
                    else
                    {
                        if (drParam["ENParamValue"] != DBNull.Value && (((byte[])drParam["ENParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                        }
                    }
                }


                if (Language.type == Language.language.Spanish)
                {
                    if (str.ToUpper().Equals("<****INSERT COMPANY NAME****>") == true || str.ToUpper().Equals("<****INSERT HANDBOOK NAME****>") == true)
                    {
                        if (drParam["ENParamValue"] != DBNull.Value && (((byte[])drParam["ENParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                        }
                        if (drParam["ESParamValue"] != DBNull.Value && (((byte[])drParam["ESParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                        }

                    }
                    else
                    {
                        if (drParam["ESParamValue"] != DBNull.Value && (((byte[])drParam["ESParamValue"]).Length > 0))
                        {
                            RichEditScratch.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                        }
                    }

                }


                strPlainValue = null;

                //remove "\r\n" from the end of the value
                if (RichEditScratch.Text.Length > 1 && RichEditScratch.Text.Substring(RichEditScratch.Text.Length - 2, 2).Equals("\r\n"))
                {
                    // A value ending in CR LF loses those two characters, so the plain value ends
                    // where its text ends.
                    strPlainValue = RichEditScratch.Text.Substring(0, RichEditScratch.Text.Length - 2);
                }
                else
                {
                    strPlainValue = RichEditScratch.Text;
                }

                // Stored names longer than 97 characters were cut to 97 + "...." when collected,
                // so the full text cannot be searched for. Only the first 96 characters are
                // searched, and the real end of each match must be found by scanning for
                // "****>".
                if (str.Length > 97)
                {
                    nReplaceLength = 0;
                    // A stored name of 101 characters, the first 97 plus four dots, is searched by
                    // its first 96 characters.
                    str = str.Substring(0, 96);
                }
                else
                {
                    nReplaceLength = 1;
                }

                pageMarkIndex = 0;
                // Each pass finds the next occurrence from pageMarkIndex. After a replacement, the
                // search goes on from the caret position left by that replacement rather than from
                // the match.
                while (publishBook.Find(str, pageMarkIndex, FindOptions.NoMessageBox) >= 0)
                {
                    pageMarkIndex = publishBook.Find(str, pageMarkIndex, FindOptions.NoMessageBox);
                    if (drParam["ParamName"].ToString().Length > 97)
                    {
                        nScan = pageMarkIndex;
                        // Scans 5-character windows from the match for "****>". A match at 200
                        // with the end marker at 260 gives 260 + 5 - 200 = 65 characters to
                        // replace.
                        for (; nScan < publishBook.Text.Length - 4; nScan++)
                        {
                            publishBook.Select(nScan, 5);
                            if (publishBook.Selection.Text.Equals("****>"))
                            {
                                nReplaceLength = nScan + 5 - pageMarkIndex;
                                break;
                            }
                        }

                    }
                    else
                    {
                        nReplaceLength = str.Length;
                    }

                    // The first Parameters row using this value decides the format.
                    // UsePolicyFormat true puts in plain text that takes the surrounding
                    // formatting, while false loads the value's own RTF over the match. When there
                    // is no Parameters row, plain text is used.
                    drFound = dtParameters.Select("ParamValueID=" + myValueID);
                    if (drFound != null && drFound.Length > 0)
                    {
                        dataRow = drFound[0];
                        if ((DBNull.Value != dataRow["UsePolicyFormat"]) && Convert.ToBoolean(dataRow["UsePolicyFormat"]))
                        {
                            publishBook.Select(pageMarkIndex, nReplaceLength);
                            publishBook.Selection.Text = strPlainValue;
                        }
                        else
                        {
                            publishBook.Select(pageMarkIndex, nReplaceLength);
                            if (Language.type == Language.language.English)
                            {
                                if (str.ToUpper().Equals("<****INSERT COMPANY NAME****>") == true || str.ToUpper().Equals("<****INSERT HANDBOOK NAME****>") == true)
                                {
                                    if (drParam["ESParamValue"] != DBNull.Value && ((byte[])drParam["ESParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                                    }
                                    if (((byte[])drParam["ENParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                                    }

                                }
                                else
                                {
                                    if (((byte[])drParam["ENParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                                    }
                                }
                            }
                            if (Language.type == Language.language.Spanish)
                            {
                                if (str.ToUpper().Equals("<****INSERT COMPANY NAME****>") == true || str.ToUpper().Equals("<****INSERT HANDBOOK NAME****>") == true)
                                {
                                    if (drParam["ENParamValue"] != DBNull.Value && ((byte[])drParam["ENParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ENParamValue"]), StringStreamType.RichTextFormat);
                                    }

                                    if (((byte[])drParam["ESParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                                    }

                                }
                                else
                                {
                                    if (((byte[])drParam["ESParamValue"]).Length > 0)
                                    {
                                        publishBook.Selection.Load(Util.EncodingtoString((byte[])drParam["ESParamValue"]), StringStreamType.RichTextFormat);
                                    }
                                }
                            }


                        }
                    }
                    else
                    {
                        // No link row: the plain value replaces the match.
                        publishBook.Select(pageMarkIndex, nReplaceLength);
                        publishBook.Selection.Text = strPlainValue;
                    }

                    pageMarkIndex = publishBook.InputPosition.TextPosition;
                }
                System.Windows.Forms.Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

            }


            //Establish TOC page numbers
            foreach (string[] tocEntry in arrayListTOCfromPolicies)
            {
                // Fills in the pages still unknown. The title field's ID is "1" + the entry's ID,
                // so "12345" gives 112345. The caret is put at that title and its page is read; if
                // the title is not found, the caret's current position is used.
                int tmpTextFieldId = 0;
                tmpTextFieldId = Convert.ToInt32("1" + tocEntry[0]);
                if (tocEntry[1] == null)
                {
                    if (publishBook.TextFields.GetItem(tmpTextFieldId) != null)
                    {
                        nTitleStart = publishBook.TextFields.GetItem(tmpTextFieldId).Start;
                    }
                    else
                    {
                        nTitleStart = publishBook.InputPosition.TextPosition;
                    }

                    publishBook.Select(nTitleStart, 0);
                    tocEntry[1] = publishBook.InputPosition.Page.ToString();
                }
            }

            
            // Replaces the "0" placeholder of each TOC page field with its page, so "0" becomes
            // "7". Fields that are not found are left alone.
            foreach (string[] tocEntry in arrayListTOCfromPolicies)
            {
                nTocFieldID = Convert.ToInt32(tocEntry[0]);
                if (publishBook.TextFields.GetItem(nTocFieldID) != null)
                {
                    publishBook.TextFields.GetItem(nTocFieldID).Text = publishBook.TextFields.GetItem(nTocFieldID).Text.Replace("0", tocEntry[1]);
                }
            }

            // The header and footer exist only when they are printed.
            if (drBook["PrintHeader"] != DBNull.Value && Convert.ToBoolean(drBook["PrintHeader"]))
            {
                // Reapplies the template alignment to the whole header and footer, since the
                // rebuilt text fields were added without it, and then collapses the selection to
                // the start.
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Start = 0;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Length = publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text.Length;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.ParagraphFormat.Alignment = alignHeader;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Start = 0;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Length = 0;

                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Start = 0;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Length = publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Text.Length;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.ParagraphFormat.Alignment = alignFooter;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Start = 0;
                publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Length = 0;
            }

 

            // With the layout complete, every TotalPages field is set to the document's page
            // count, so "99" becomes, for example, "12".
            if (existHeaderTotalPages && publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.Count > 0)
            {
                for (int i = 0; i < arrayListHeaderTotalPagesIDs.Count; i++)
                {
                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Header).TextFields.GetItem(Convert.ToInt32(arrayListHeaderTotalPagesIDs[i])).Text = publishBook.Pages.ToString();
                }
            }

            if (existFooterTotalPages && publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.Count > 0)
            {
                for (int i = 0; i < arrayListFooterTotalPagesIDs.Count; i++)
                {
                    publishBook.HeadersAndFooters.GetItem(HeaderFooterType.Footer).TextFields.GetItem(Convert.ToInt32(arrayListFooterTotalPagesIDs[i])).Text = publishBook.Pages.ToString();
                }
            }



            // Shows the result read-only with the caret at the start.
            lblBuild.Visible = false;
            lblWait.Visible = false;
            publishBook.Visible = true;
            publishBook.UseWaitCursor = false;
            publishBook.Update();

            publishBook.Select(0, 0);
            publishBook.EditMode = EditMode.ReadOnly;

        }


        /// <summary>
        /// Prepares the insert-editing step. It seeds the ID counters, refreshes the Book-filled
        /// inserts, rebuilds ParamValue and Parameters from the included policies, fills the insert
        /// tree and selects the first insert that still lacks a valid value. It returns true only
        /// when gotoStep4 is set.
        /// </summary>
        public bool ShowStep3(DataSet pbookSet, TextControl ptextControlTemp1, TextControl ptextControlTemp2, TreeView pTreeViewParameters, CheckBox pchkShowAllParameters, Panel ppnlParamTree, Panel ppnlEditParameters, Splitter psplitter, TextControl ParametersDoneMessage)
        {
            bBuilding = true;

            bool returnFlag = false;


            try
            {
                TreeNode oParent = null;
                TreeNode oNode = null;
                TreeNode oChild = null;
                // The counters must be seeded before BuildParameters, which numbers new ParamValue
                // and Parameters rows from them.
                nBookID = GetLastID(pbookSet.Tables["Book"], "BookID");
                nBookPolicyID = GetLastID(pbookSet.Tables["BookPolicies"], "BookPolicyID");
                nParameterID = GetLastID(pbookSet.Tables["Parameters"], "ParameterID");
                nParamValueID = GetLastID(pbookSet.Tables["ParamValue"], "ParamValueID");
                nPublishedID = GetLastID(pbookSet.Tables["Published"], "PublishedID");
                UpdateFixedParameters(pbookSet, ptextControlTemp1);
                BuildParameters(pbookSet, ptextControlTemp1, ptextControlTemp2);
                FillParameterTree(pbookSet, pTreeViewParameters, pchkShowAllParameters, ppnlParamTree, ppnlEditParameters, psplitter, ParametersDoneMessage);
                oChild = ScanNodesForShowStep3(pTreeViewParameters.Nodes);


                // With no red insert, the first insert of the first category is selected.
                // FirstNode is read twice without null checks, so the first root must have a child
                // that itself has a child.
                if (oChild == null && pTreeViewParameters.Nodes.Count > 0)
                {
                    oParent = pTreeViewParameters.Nodes[0];
                    oNode = oParent.FirstNode;
                    oChild = oNode.FirstNode;
                }

                if (oChild != null)
                {
                    pTreeViewParameters.SelectedNode = oChild;
                    // Scrolls so that the insert's category is the top node.
                    pTreeViewParameters.TopNode = oChild.Parent.Parent;
                    // FillParameterTree has already ended its own BeginUpdate; this EndUpdate is an extra call.
                    pTreeViewParameters.EndUpdate();
                }

                // ShowParametersComplete returns true only with the show-all box checked and no
                // red nodes; otherwise the step hint is offered.
                if (!ShowParametersComplete(pTreeViewParameters, pchkShowAllParameters, ParametersDoneMessage))
                {
                    ShowForm("ShowHintStepFour", "Step 3 - Edit Inserts", "HintStepFour", 150);
                }

                if (gotoStep4)
                {
                    returnFlag = true;
                }

                return returnFlag;
            }
            finally
            {
                bBuilding = false;
            }


        }

        /// <summary>
        /// Converts the Book row's company name, the book name and today's date into RTF through
        /// textControlTemp. It stores them as the values of the matching inserts for the current
        /// language, comparing names in upper case. The date insert is set, in both languages, only
        /// when the language is English.
        /// </summary>
        private void UpdateFixedParameters(DataSet pbookSet, TextControl textControlTemp)
        {
            string tempStr = "";

            //If it is the 'CompanyName' parameter then update it with its CompanyName value
            textControlTemp.Text = pbookSet.Tables["Book"].Rows[0]["CompanyName"].ToString();

            // Save gives the control's text as an RTF string, the form in which insert values are
            // kept.
            textControlTemp.Save(out tempStr, StringStreamType.RichTextFormat);

            if (Language.type == Language.language.English)
            {
                for (int i = 0; i < pbookSet.Tables["ParamValue"].Rows.Count; i++)
                {
                    if (pbookSet.Tables["ParamValue"].Rows[i]["ParamName"].ToString().ToUpper() == "<****INSERT COMPANY NAME****>")
                    {
                        pbookSet.Tables["ParamValue"].Rows[i]["ENParamValue"] = Util.EncodingtoByte(tempStr);
                    }
                }
            }
            else
            {
                for (int i = 0; i < pbookSet.Tables["ParamValue"].Rows.Count; i++)
                {
                    if (pbookSet.Tables["ParamValue"].Rows[i]["ParamName"].ToString().ToUpper() == "<****INSERT COMPANY NAME****>")
                    {
                        pbookSet.Tables["ParamValue"].Rows[i]["ESParamValue"] = Util.EncodingtoByte(tempStr);
                    }
                }

            }
            // Clear empties the control before the next value is set.
            textControlTemp.Clear();
            tempStr = "";

            //If it is the 'Policy Manual Name' parameter then update it with its 'HandBook Name' value
            textControlTemp.Text = pbookSet.Tables["Book"].Rows[0]["BookName"].ToString();

            textControlTemp.Save(out tempStr, StringStreamType.RichTextFormat);
            if (Language.type == Language.language.English)
            {
                for (int i = 0; i < pbookSet.Tables["ParamValue"].Rows.Count; i++)
                {

                    if (pbookSet.Tables["ParamValue"].Rows[i]["ParamName"].ToString().ToUpper() == "<****INSERT HANDBOOK NAME****>")
                    {
                        pbookSet.Tables["ParamValue"].Rows[i]["ENParamValue"] = Util.EncodingtoByte(tempStr);
                       
                    }
                }
            }
            else
            {
                for (int i = 0; i < pbookSet.Tables["ParamValue"].Rows.Count; i++)
                {
                    if (pbookSet.Tables["ParamValue"].Rows[i]["ParamName"].ToString().ToUpper() == "<****INSERT HANDBOOK NAME****>")
                    {
                        pbookSet.Tables["ParamValue"].Rows[i]["ESParamValue"] = Util.EncodingtoByte(tempStr);
                       
                    }
                }

            }

            textControlTemp.Clear();
            tempStr = "";
            
            //If it is the date parameter then update it with its date value
            textControlTemp.Text = System.DateTime.Today.ToShortDateString();
            textControlTemp.Save(out tempStr, StringStreamType.RichTextFormat);
            if (Language.type == Language.language.English)
            {
                for (int i = 0; i < pbookSet.Tables["ParamValue"].Rows.Count; i++)
                {
                    if (pbookSet.Tables["ParamValue"].Rows[i]["ParamName"].ToString().ToUpper() == "<**SHORTDATE**>")
                    {
                        pbookSet.Tables["ParamValue"].Rows[i]["ENParamValue"] = Util.EncodingtoByte(tempStr);
                        pbookSet.Tables["ParamValue"].Rows[i]["ESParamValue"] = Util.EncodingtoByte(tempStr);
                    }
                }
            }
        }


        /// <summary>
        /// Collects the inserts of every included book policy into ParamValue, one row per insert
        /// name, and Parameters, one row per book policy and insert. It then removes links and
        /// values that are no longer used and makes sure the four built-in inserts exist with
        /// current values. Templates are scanned in the current language, and new rows take IDs
        /// from nParamValueID and nParameterID, which must be seeded first.
        /// </summary>
        public  void BuildParameters(DataSet pbookSet, TextControl textControlTemp, TextControl textControlTemp2)//called in ShowStep3
        {
            int loc = 0;
            int nSearchFrom;
            int nInsertEnd;
            int paramValueID = 0;
            string str;
            string strPolicyTemplate = "";


            //Collect the inserts of the included policies
            for (int i = 0; i < pbookSet.Tables["BookPolicies"].Rows.Count; i++)
            {
                // Only rows whose Include is true are handled; a null Include is skipped. The
                // (bool) cast needs a Boolean column.
                if (pbookSet.Tables["BookPolicies"].Rows[i]["Include"] != DBNull.Value && (bool)pbookSet.Tables["BookPolicies"].Rows[i]["Include"] == true)
                {
                    //so we show <policy> insert based on current language
                    if (Language.type == Language.language.English)
                    {
                        if (pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"] != DBNull.Value && ((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"]).Length > 0)
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"]);
                        }
                        else
                        {
                            strPolicyTemplate = "";
                        }
                    }
                    else
                    {
                        if (pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"] != DBNull.Value && ((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"]).Length > 0)
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"]);
                        }
                        else
                        {
                            strPolicyTemplate = "";
                        }
                    }

                    if (strPolicyTemplate != "")
                    {
                        textControlTemp.Load(strPolicyTemplate, StringStreamType.RichTextFormat);
                    }

                    //new DataRows from the tables paramvalue and parameters
                    DataRow drParamValue = pbookSet.Tables["ParamValue"].NewRow();
                    DataRow drParameters = pbookSet.Tables["Parameters"].NewRow();

                    str = "First Check";
                    nSearchFrom = 0;

                    // "First Check" only makes the loop run once. Each pass sets str to the insert
                    // found, and the loop ends when none is found.
                    while (str != "")
                    {
                        loc = textControlTemp.Find("<***", nSearchFrom, FindOptions.NoMessageBox);

                        str = "";
                        if (loc <= -1)
                        {
                            break;
                        }
                        // The end marker is searched from loc + 3, so it may share the last '*' of "<***";
                        // the shortest insert is "<*****>". A missing end marker gives -1 + 4 = 3,
                        // which ends the scan when loc is 3 or more.
                        nInsertEnd = textControlTemp.Find("***>", loc + 3, FindOptions.NoMessageBox) + 4;
                        if (loc >= nInsertEnd)
                        {
                            break;
                        }
                        // The selected text from "<***" through "***>" is the insert name, for
                        // example "<****POLICY****>".
                        textControlTemp.Select(loc, nInsertEnd - loc);
                        str = textControlTemp.Selection.Text;


                        //Parameter names longer than 97 characters are truncated
                        if (str.Length > 97)
                        {
                            // Names longer than 97 characters are stored as their first 97
                            // characters plus "....", 101 characters in all. Step4 and the check
                            // below search for them by their leading characters.
                            str = str.Substring(0, 97) + "....";
                        }

                        // Single quotes are doubled so the name can sit inside the filter's quoted
                        // string.
                        DataRow[] drFoundParamValue = pbookSet.Tables["ParamValue"].Select("ParamName = '" + str.Replace("'", "''") + "'");
                        drParamValue = pbookSet.Tables["ParamValue"].NewRow();
                        // A new name gets the next ParamValueID and starts without a valid value.
                        // The exception is <****POLICY****>, which gets "Policy" as RTF in the
                        // current language.
                        if (drFoundParamValue.Length < 1)
                        {
                            pbookSet.Tables["ParamValue"].Rows.Add(drParamValue);
                            nParamValueID += 1;
                            paramValueID = nParamValueID;
                            drParamValue["BookID"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["BookID"];
                            drParamValue["ParamValueID"] = paramValueID;
                            drParamValue["ParamName"] = str;
                            drParamValue["ValidValue"] = false;
                            if (str.ToUpper() == "<****POLICY****>")
                            {
                                drParamValue["ValidValue"] = true;
                                textControlTemp2.Text = "Policy";
                                strPolicyTemplate = "";
                                textControlTemp2.Save(out strPolicyTemplate, StringStreamType.RichTextFormat);
                                if (Language.type == Language.language.English)
                                {
                                    drParamValue["ENParamValue"] = Util.EncodingtoByte(strPolicyTemplate);
                                }
                                else
                                {
                                    drParamValue["ESParamValue"] = Util.EncodingtoByte(strPolicyTemplate);
                                }
                            }
                        
                            pbookSet.Tables["ParamValue"].AcceptChanges();
                        }
                        else
                        {
                            drParamValue = drFoundParamValue[0];
                            paramValueID = (int)drParamValue["ParamValueID"];
                        }
                        // One Parameters row links this book policy to this value. A new one gets
                        // the next ParameterID and UsePolicyFormat true, so Step4 inserts the
                        // value as plain text.
                        DataRow[] drFoundParameter = pbookSet.Tables["Parameters"].Select(
                            "BookPolicyID = " + (int)pbookSet.Tables["BookPolicies"].Rows[i]["BookPolicyID"] +
                            " and ParamValueID = " + paramValueID);
                        drParameters = pbookSet.Tables["Parameters"].NewRow();
                        if (drFoundParameter.Length < 1)
                        {
                            nParameterID += 1;
                            pbookSet.Tables["Parameters"].Rows.Add(drParameters);
                            drParameters["BookID"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["BookID"];
                            drParameters["BookPolicyID"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["BookPolicyID"];
                            drParameters["ParameterID"] = nParameterID;
                            drParameters["UsePolicyFormat"] = true;
                            drParameters["ParamValueID"] = paramValueID;
                            pbookSet.Tables["Parameters"].AcceptChanges();
                        }
                        else
                        {
                            drParameters = drFoundParameter[0];
                        }

                        // Category, policy and sort values are copied from the book policy every
                        // time, existing links included.
                        drParameters["CategoryID"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["CategoryID"];
                        drParameters["PolicyID"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["PolicyID"];
                        drParameters["CategorySort"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["CategorySort"];
                        drParameters["PolicySort"] = (int)pbookSet.Tables["BookPolicies"].Rows[i]["PolicySort"];
                        

                        strPolicyTemplate = "";
                        if (Language.type == Language.language.English)
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"]);
                        }
                        else
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"]);
                        }
                        // The POLICY branch reuses strPolicyTemplate, so the template is read from
                        // the row again before the control is reloaded. The next search starts
                        // after this insert.
                        textControlTemp.Load(strPolicyTemplate, StringStreamType.RichTextFormat);
                        nSearchFrom = nInsertEnd;
                    }

                    // Reloads the template once more to check this policy's existing links against
                    // it.
                    if (Language.type == Language.language.English)
                    {
                        if (((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"]).Length > 0)
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ENPolicy"]);
                            if (strPolicyTemplate.Trim() != "")
                            {
                                textControlTemp.Load(strPolicyTemplate, StringStreamType.RichTextFormat);
                            }
                        }
                        else
                        {
                            strPolicyTemplate = "";
                            textControlTemp.Text = "";
                        }
                    }
                    else
                    {
                        if (pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"] != DBNull.Value && ((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"]).Length > 0)
                        {
                            strPolicyTemplate = Util.EncodingtoString((byte[])pbookSet.Tables["BookPolicies"].Rows[i]["ESPolicy"]);
                            if (strPolicyTemplate.Trim() != "")
                            {
                                textControlTemp.Load(strPolicyTemplate, StringStreamType.RichTextFormat);
                            }
                        }
                        else
                        {
                            strPolicyTemplate = "";
                            textControlTemp.Text = "";
                        }
                    }

                    //Remove the parameters of this policy that are no longer found
                    foreach (DataRow drParam in pbookSet.Tables["Parameters"].Select("BookPolicyID = " + Convert.ToInt32(pbookSet.Tables["BookPolicies"].Rows[i]["BookPolicyID"])))
                    {
                        // A link whose value row is gone, or whose name no longer occurs in the
                        // template, is deleted at once.
                        DataRow[] drLinkValue = pbookSet.Tables["ParamValue"].Select("ParamValueID = " + Convert.ToInt32(drParam["ParamValueID"]));
                        if (drLinkValue.Length == 0)
                        {
                            loc = -1;
                        }
                        else if (drLinkValue[0]["ParamName"].ToString().Length > 97)
                        {
                            // A long name is stored as its first 97 characters + "....", so those
                            // 97 characters are searched for.
                            str = drLinkValue[0]["ParamName"].ToString().Substring(0, 97);
                            loc = textControlTemp.Find(str, 0, FindOptions.NoMessageBox);
                        }
                        else
                        {
                            str = drLinkValue[0]["ParamName"].ToString();
                            loc = textControlTemp.Find(str, 0, FindOptions.NoMessageBox);
                        }
                        if (loc == -1)
                        {
                            drParam.Delete();
                            pbookSet.Tables["Parameters"].AcceptChanges();
                        }
                    }

                }
            }


            //Remove parameters of policies that are not included
            int parametersRowCount = pbookSet.Tables["Parameters"].Rows.Count;
            // Walks backwards because Delete followed by AcceptChanges removes the row and shifts
            // the later indexes; counting down means no row is skipped.
            for (int i = parametersRowCount; i > 0; i--)
            {
                // Links whose book policy is not found with Include true are deleted.
                if (pbookSet.Tables["BookPolicies"].Select("BookPolicyID = " + Convert.ToInt32(pbookSet.Tables["Parameters"].Rows[i - 1]["BookPolicyID"])
                                                           + " and Include = 'true'").Length < 1)
                {
                    pbookSet.Tables["Parameters"].Rows[i - 1].Delete();
                    pbookSet.Tables["Parameters"].AcceptChanges();
                }
            }

            // Values no longer used by any link are deleted next, again starting from the end.
            int paramRowCount = pbookSet.Tables["ParamValue"].Rows.Count;
            for (int i = paramRowCount; i > 0; i--)
            {
                if (pbookSet.Tables["Parameters"].Select("ParamValueID = " + Convert.ToInt32(pbookSet.Tables["ParamValue"].Rows[i - 1]
                    ["ParamValueID"])).Length < 1)
                {
                    pbookSet.Tables["ParamValue"].Rows[i - 1].Delete();
                    pbookSet.Tables["ParamValue"].AcceptChanges();
                }
            }

            int bookID = Convert.ToInt32(pbookSet.Tables["Book"].Rows[0]["BookID"]);
            // The four built-in inserts always exist with their current values, whether or not any
            // policy uses them.
            AddParamIfMissing(bookID, "<****INSERT COMPANY NAME****>", pbookSet.Tables["Book"].Rows[0]["CompanyName"].ToString(), pbookSet, ref paramValueID, textControlTemp);
            AddParamIfMissing(bookID, "<****INSERT HANDBOOK NAME****>", pbookSet.Tables["Book"].Rows[0]["BookName"].ToString(), pbookSet, ref paramValueID, textControlTemp);
            AddParamIfMissing(bookID, "<****POLICY****>", "Policy", pbookSet, ref paramValueID, textControlTemp);
            AddParamIfMissing(bookID, "<**ShortDate**>", DateTime.Today.ToShortDateString(), pbookSet, ref paramValueID, textControlTemp);
        }

        /// <summary>
        /// Makes sure a ParamValue row with this BookID and name exists. A row that is not found is
        /// added through AddValidParamValue with the next ParamValueID, which is also returned in
        /// pnMyValueID. Otherwise the first match gets the value as RTF for the current language
        /// and is marked valid. The name goes into the filter unescaped, so it must not contain a
        /// quote.
        /// </summary>
        private void AddParamIfMissing(int aBookID, string aParamName, string aParamValue,
                                       DataSet pbookSet, ref int pnMyValueID,
                                       TextControl textControlTemp)
        {
            DataRow[] dr;
            string strTempString;
            if ((pbookSet.Tables["ParamValue"]).Select("BookID = " + aBookID + " and ParamName ='" + aParamName + "'").Length < 1)
            {
                nParamValueID += 1;
                pnMyValueID = nParamValueID;
                AddValidParamValue(aBookID, pnMyValueID, aParamName, aParamValue, pbookSet, textControlTemp);
            }
            else
            {
                dr = (pbookSet.Tables["ParamValue"]).Select("BookID = " + aBookID + " and ParamName ='" + aParamName + "'");

                //Load the value into the text control to get it as rich text
                textControlTemp.Clear();
                textControlTemp.Text = aParamValue;

                //save it as string out of the text control
                strTempString = "";
                textControlTemp.Save(out strTempString, StringStreamType.RichTextFormat);

                //If we are using english then set the english parm value
                if (Language.type == Language.language.English)
                {
                    dr[0]["ENParamValue"] = Util.EncodingtoByte(strTempString);
                }
                else
                {
                    dr[0]["ESParamValue"] = Util.EncodingtoByte(strTempString);
                }

                dr[0]["ValidValue"] = true;
                pbookSet.Tables["ParamValue"].AcceptChanges();
            }
        }

        /// <summary>
        /// Adds a ParamValue row marked valid whose current-language value is aParamValue saved as
        /// RTF; the other language's value stays null.
        /// </summary>
        private void AddValidParamValue(int aBookID, int aParamValueId, string aParamName, string aParamValue, DataSet pbookSet, TextControl textControlTemp)
        {
            DataRow dr;

            dr = pbookSet.Tables["ParamValue"].NewRow();
            dr["BookID"] = aBookID;
            dr["ParamValueID"] = aParamValueId;
            dr["ParamName"] = aParamName;
            dr["ValidValue"] = true;

            textControlTemp.Clear();
            textControlTemp.Text = aParamValue;

            string strTmp = "";
            textControlTemp.Save(out strTmp, StringStreamType.RichTextFormat);


            if (Language.type == Language.language.English)
            {
                dr["ENParamValue"] = Util.EncodingtoByte(strTmp);
            }
            else
            {
                dr["ESParamValue"] = Util.EncodingtoByte(strTmp);
            }

            pbookSet.Tables["ParamValue"].Rows.Add(dr);
            pbookSet.Tables["ParamValue"].AcceptChanges();
        }



        /// <summary>
        /// Rebuilds the insert tree from Parameters in table order: category roots named "CC" +
        /// CategoryID, policy nodes "PL" + BookPolicyID and insert nodes "PP" + ParamValueID.
        /// Built-in inserts are left out, and valid inserts appear only when the show-all box is
        /// checked. An invalid insert turns its policy and category red. When Parameters is empty,
        /// the tree and panels are left untouched.
        /// </summary>
        public void FillParameterTree(DataSet pbookSet, TreeView pTreeViewParameters, CheckBox pchkShowAllParameters, Panel ppnlParamTree, Panel ppnlEditParameters, Splitter psplitter, TextControl ParametersDoneMessage)
        {
            int nCurrentNodeBookPolicyID;
            int nCurrentCategoryID;
            TreeNode policyNode = null;
            TreeNode categoryNode = null;
            TreeNode oNode = null;
            DataRow[] drCategories;


            // The next bit is because otherwise when we have, say, 100 Parameters to show 
            // the TreeView will flicker repeatedly and it looks really bad.

            //BeginUpdate instructs the TreeView to stop repainting the TreeView until we say otherwise 
            //this code must end with the comparable pTreeViewParameters.EndUpdate()
            if (pbookSet.Tables["Parameters"].Rows.Count > 0)
            {
                pTreeViewParameters.BeginUpdate();
                try
                {
                    nCurrentCategoryID = 0;
                    nCurrentNodeBookPolicyID = 0;
                    pTreeViewParameters.Nodes.Clear();
                    foreach (DataRow drParameter in pbookSet.Tables["Parameters"].Rows)
                    {
                        // The value row gives the insert's name and ValidValue; a link without a
                        // value row is passed over.
                        DataRow[] drFoundValue = pbookSet.Tables["ParamValue"].Select("ParamValueID = " + Convert.ToInt32(drParameter["ParamValueID"]));

                        //There is at least one datarow in in drFoundValue and the parameter is not to be ignored.
                        //IgnoreParameter means they are the Insert Handbook Name parameter, the Policy parameter, the Short Date parameter,
                        //and the Insert Company Name parameter.
                        if (drFoundValue.Length > 0 && IgnoreParameter(drFoundValue[0]["ParamName"].ToString().ToUpper()) == false)
                        {
                            if (Convert.ToBoolean(drFoundValue[0]["ValidValue"]) == false
                                || pchkShowAllParameters.Checked)
                            {
                                // An existing root for the category is reused, so a category keeps
                                // one root even when its rows are not consecutive.
                                if (nCurrentCategoryID != Convert.ToInt32(drParameter["CategoryID"]))
                                {
                                    categoryNode = GetLastCategoryTreeNode(Convert.ToInt32(drParameter["CategoryID"]), pTreeViewParameters);
                                    nCurrentCategoryID = Convert.ToInt32(drParameter["CategoryID"]);
                                    if (categoryNode == null)
                                    {
                                        drCategories = pbookSet.Tables["Categories"].Select("CateGoryID = " + nCurrentCategoryID);
                                        if (drCategories.Length > 0)
                                        {

                                            //according to English or Spanish set node text
                                            if (Language.type == Language.language.English)
                                            {
                                                categoryNode = pTreeViewParameters.Nodes.Add(drCategories[0]["ENCategoryName"].ToString());
                                            }
                                            else
                                            {
                                                categoryNode = pTreeViewParameters.Nodes.Add(drCategories[0]["ESCategoryName"].ToString());
                                            }
                                            if (categoryNode.Text.IndexOf("&") > -1)
                                            {
                                                categoryNode.Text = categoryNode.Text.Replace("&", "&&");
                                            }
                                            categoryNode.Name = "CC" + nCurrentCategoryID.ToString();
                                            categoryNode.ImageIndex = (int)TreeImages.imgOpenGreen;
                                            categoryNode.SelectedImageIndex = -1;
                                        }
                                    }
                                }
                                // A new policy node starts whenever BookPolicyID differs from the
                                // previous row shown, so the rows of one policy must be
                                // consecutive to share a node.
                                if (nCurrentNodeBookPolicyID != Convert.ToInt32(drParameter["BookPolicyID"]))
                                {
                                    nCurrentNodeBookPolicyID = Convert.ToInt32(drParameter["BookPolicyID"]);
                                    DataRow[] drPolicy = pbookSet.Tables["Policies"].Select("PolicyID = " + Convert.ToInt32(drParameter["PolicyID"]));
                                    if (drPolicy.Length > 0)
                                    {
                                        //add the policy node to categoryNode according to the language
                                        if (Language.type == Language.language.English)
                                        {
                                            policyNode = categoryNode.Nodes.Add(drPolicy[0]["ENPolicyName"].ToString());
                                        }
                                        else
                                        {
                                            policyNode = categoryNode.Nodes.Add(drPolicy[0]["ESPolicyName"].ToString());
                                        }
                                        policyNode.Name = "PL" + nCurrentNodeBookPolicyID.ToString();
                                        policyNode.ImageIndex = (int)TreeImages.imgOpenGreen;
                                        policyNode.SelectedImageIndex = -1;
                                    }
                                }


                                // policyNode is the last policy node created, so the row is expected
                                // to come after its policy's node in this pass.
                                oNode = policyNode.Nodes.Add(drFoundValue[0]["ParamName"].ToString());
                               
                                oNode.Name = "PP" + drFoundValue[0]["ParamValueID"].ToString();
                                // An invalid value marks the insert, its policy and its category
                                // red, while valid ones are green. A policy or category already
                                // marked red stays red.
                                if (Convert.ToBoolean(drFoundValue[0]["ValidValue"]) == false)
                                {
                                    oNode.ImageIndex = (int)TreeImages.imgOpenRed;
                                    oNode.Parent.ImageIndex = (int)TreeImages.imgOpenRed;
                                    oNode.Parent.SelectedImageIndex = (int)TreeImages.imgOpenRed;
                                    oNode.Parent.Parent.ImageIndex = (int)TreeImages.imgOpenRed;
                                    oNode.Parent.Parent.SelectedImageIndex = (int)TreeImages.imgOpenRed;
                                }
                                else
                                {
                                    oNode.ImageIndex = (int)TreeImages.imgOpenGreen;
                                }
                                oNode.SelectedImageIndex = -1;
                            }
                        }
                    }
                    // Shows the tree panels when any node was added, otherwise the done message.
                    ShowControls((pTreeViewParameters.Nodes.Count > 0), ppnlParamTree, ppnlEditParameters, psplitter, ParametersDoneMessage);
                    pTreeViewParameters.ExpandAll();
                    // Scrolls so that the category of the last insert added is at the top.
                    if (oNode != null)
                    {
                        if (oNode.Name.Substring(0, 2) == "PP")
                        {
                            pTreeViewParameters.TopNode = oNode.Parent.Parent;
                        }
                        else
                        {
                            pTreeViewParameters.TopNode = oNode;
                        }
                    }
                }
                finally
                {
                    pTreeViewParameters.EndUpdate();
                }
            }

        }


        /// <summary>
        /// Returns the first root whose Name, after its two-letter prefix, parses as this
        /// CategoryID, such as "CC12" for 12, or null when there is none. Every root must have a
        /// name of that form, or Convert.ToInt32 throws.
        /// </summary>
        private TreeNode GetLastCategoryTreeNode(int CategoryID, TreeView pTreeViewParameters)
        {
            for (int i = 0; i < pTreeViewParameters.Nodes.Count; i++)
            {
                if (Convert.ToInt32(pTreeViewParameters.Nodes[i].Name.Substring(2)) == CategoryID)
                {
                    return pTreeViewParameters.Nodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writes "N of M Completed", where M counts the insert nodes ("PP" names) anywhere in the
        /// tree and N those with the green image, for example "3 of 5 Completed".
        /// </summary>
        public void SetCompletedlabel(TreeView pTreeViewParameters,  Label plblNofNComplete)
        {
            int pTotItemCount = 0;
            int pCompletedCount = 0;
            ScanNodesForSetCompletedlabel(pTreeViewParameters.Nodes, ref pTotItemCount, ref pCompletedCount);
            plblNofNComplete.Text= pCompletedCount + " of " + pTotItemCount + " Completed";
        }

        /// <summary>
        /// Counts recursively over the whole subtree. Every node name needs at least two characters
        /// for Substring(0, 2).
        /// </summary>
        private void ScanNodesForSetCompletedlabel(TreeNodeCollection ANodes, ref int plTotItemCount, ref int plCompletedCount)
        {
            if (ANodes == null)
            {
                return;
            }
            foreach (TreeNode myNode in ANodes)
            {
                if (myNode.Name.Substring(0, 2) == "PP")
                {
                    plTotItemCount = plTotItemCount + 1;
                    if (myNode.ImageIndex == (int)TreeImages.imgOpenGreen)
                    {
                        plCompletedCount = plCompletedCount + 1;
                    }
                }
                ScanNodesForSetCompletedlabel(myNode.Nodes, ref plTotItemCount, ref plCompletedCount);
            }
        }


        /// <summary>
        /// Depth-first search in tree order for the first insert node with the red image; returns
        /// null when there is none.
        /// </summary>
        private TreeNode ScanNodesForShowStep3(TreeNodeCollection ANodes)
        {
            TreeNode tmpNode = null;
            if (ANodes == null)
            {
                return tmpNode;
            }
            foreach (TreeNode myNode in ANodes)
            {
                if (myNode.Name.Substring(0, 2) == "PP" && myNode.ImageIndex == (int)TreeImages.imgOpenRed)
                {
                    tmpNode = myNode;
                    break;
                }
                tmpNode = ScanNodesForShowStep3(myNode.Nodes);
                if (tmpNode != null)
                {
                    break;
                }
            }
            return tmpNode;
        }

        /// <summary>
        /// True for the four inserts filled from the Book row or from set text, compared in upper
        /// case; this keeps them out of the insert tree.
        /// </summary>
        private bool IgnoreParameter(string aParamName)
        {
            if (aParamName.ToUpper() == "<****INSERT COMPANY NAME****>" ||
                aParamName.ToUpper() == "<****INSERT HANDBOOK NAME****>" ||
                aParamName.ToUpper() == "<****POLICY****>" ||
                aParamName.ToUpper() == "<**SHORTDATE**>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows either the tree and edit panels with their splitter, or the done message, never
        /// both.
        /// </summary>
        private void ShowControls(bool aShow, Panel ppnlParamTree, Panel ppnlEditParameters, Splitter psplitter, TextControl ParametersDoneMessage)
        {
            ParametersDoneMessage.Visible = !aShow;
            ppnlParamTree.Visible = aShow;
            ppnlEditParameters.Visible = aShow;
            psplitter.Visible = aShow;
        }


        /// <summary>
        /// Returns the largest value in the column, skipping nulls, or 0 for an empty table or when
        /// no value is above 0. For IDs 3, 7 and 5 it returns 7, so the next new row would take 8.
        /// </summary>
        public int GetLastID(DataTable MyTable, string sIDName)//get max value of *ID 
        {
            int nMaxID = 0;
            for (int i = 0; i < MyTable.Rows.Count; i++)
            {
                if (MyTable.Rows[i][sIDName] != DBNull.Value && nMaxID < Convert.ToInt32(MyTable.Rows[i][sIDName]))
                {
                    nMaxID = Convert.ToInt32(MyTable.Rows[i][sIDName]);
                }
            }
            return nMaxID;
        }


        /// <summary>
        /// Shows a hint dialog unless the user has turned it off. Ticking "Don't show this again"
        /// stores false for the hint. Returns false only when the dialog was shown and not
        /// confirmed.
        /// </summary>
        public bool ShowForm(string sIniName, string sCaption, string sHintFile, int nFormHeight)
        {
            if (ShowAgain(sIniName, true))
            {
                frmDisplayMessage F = new frmDisplayMessage();
                try
                {
                    F.Text = sCaption;
                    F.strHintFile = sHintFile;
                    F.Height = nFormHeight;

                    // Welcome and Disclaimer hints are centred on the screen; all others are
                    // centred on the parent form.
                    if (sCaption.ToUpper() == "WELCOME" || sCaption.ToUpper() == "DISCLAIMER")
                    {
                        F.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else
                    {
                        F.StartPosition = FormStartPosition.CenterParent;
                    }

                    // ShowAgain always returns true for the product-key hint, so it is shown every
                    // time.
                    if (sIniName == "ShowHintProductKey")
                    {
                        F.chkDontShowTemp = false;
                    }
                    F.ShowDialog();
                    if (F.dialogOK == true)
                    {
                        if (F.DontShowAgain == true)
                        {
                            ShowAgain(sIniName, false);
                        }
                    }
                    else
                    {
                        return false;
                    }
                    return true;
                }
                finally
                {
                    // Close and Dispose run on every exit from the try, including the early
                    // return.
                    F.Close();
                    F.Dispose();
                }
            }
            else return true;
        }



        /// <summary>
        /// Reads the "show again" flag of a hint from the shared ini file, or stores "false" for it.
        /// </summary>
        /// <param name="sForm">Name of the hint entry</param>
        /// <param name="bShowAgain">true to read the flag, false to write "false"</param>
        /// <returns>Whether the hint should be shown again</returns>
        public bool ShowAgain(string sForm, bool bShowAgain)
        {
            bool bReturn = true;
            string strShowAgain = null;
            // The product-key hint is never read from or written to the ini file.
            if (sForm == "ShowHintProductKey")
            {
                return bReturn;
            }

            // The ini file sits in the common application data folder, under a set subfolder and
            // file name.
            IniFile hInitialization = new IniFile(Util.GetSpecialFolderPath(
                           IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\" + ConstantValue.C_IniName);

            if (bShowAgain)
            {
                // IniFile gives "" for a missing entry, so a missing or empty entry means the hint
                // is shown. Text that is not "true" or "false" makes Convert.ToBoolean throw.
                if (hInitialization.IniReadValue("Program", sForm) != null)
                {
                    strShowAgain = hInitialization.IniReadValue("Program", sForm);
                    if (strShowAgain.Length == 0)
                    {
                        strShowAgain = "true";
                    }
                    bReturn = Convert.ToBoolean(strShowAgain);
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                // Writing stores "false" for the hint, and the method returns true.
                hInitialization.IniWriteValue("Program", sForm, "false");
            }
            return bReturn;
        }


        /// <summary>
        /// Reports whether all inserts are done, but only with the show-all box checked; otherwise
        /// it returns false. When all are done, a hint is shown and a message is loaded into
        /// ParametersDoneMessage from the Hint folder beside the program. With no inserts at all,
        /// confirming the hint sets gotoStep4.
        /// </summary>
        public bool ShowParametersComplete(TreeView pTreeViewParameters, CheckBox pchkShowAllParameters, TextControl ParametersDoneMessage)
        {
            bool returnFlag;
            if (pchkShowAllParameters.Checked)
            {
                returnFlag = ScanNodesShowParametersComplete(pTreeViewParameters.Nodes);
                if (returnFlag)
                {
                    if (pTreeViewParameters.Nodes.Count > 0)
                    {
                        ShowForm("HintAllParameters", "All Inserts have been entered", "HintParametersDone", 100);
                        ParametersDoneMessage.Load(System.Windows.Forms.Application.StartupPath + "\\Hint\\HintParametersDone.RTF", StreamType.RichTextFormat);
                    }
                    else
                    {
                        if (ShowForm("HintAllParameters", "No Inserts to be entered", "HintNoParameters", 100))
                        {
                            gotoStep4 = true;
                        }
                        ParametersDoneMessage.Load(System.Windows.Forms.Application.StartupPath + "\\Hint\\HintNoParameters.RTF", StreamType.RichTextFormat);
                    }
                }
            }
            else
            {
                returnFlag = false;
            }
            return returnFlag;
        }

        /// <summary>
        /// Returns false when a node with image 0 is met in this collection. A false from a node's
        /// children is kept only for the last node, because the next sibling's result replaces it.
        /// An empty collection counts as complete.
        /// </summary>
        private bool ScanNodesShowParametersComplete(TreeNodeCollection ANodes)
        {
            bool bComplete = true;
            if (ANodes == null)
            {
                return true;
            }
            foreach (TreeNode myNode in ANodes)
            {
                if (myNode.ImageIndex == (int)TreeImages.imgOpenRed)
                {
                    bComplete = false;
                    break;
                }
                bComplete = ScanNodesShowParametersComplete(myNode.Nodes);
            }
            return bComplete;
        }
        
        /// <summary>
        /// Returns true when the book may be edited, which is at once for a book that is not
        /// Published. For a Published book the user is asked: Yes turns it into a Draft and raises
        /// Version by one, so "3" becomes "4", while No returns false and changes nothing.
        /// </summary>
        public bool CheckPublished(DataSet pBookSet, string pstrSelectedFile)
        {
            DataTable dtBook = pBookSet.Tables["Book"];
            if (dtBook.Rows[0]["Status"].ToString() != "Published")
            {
                return true;
            }
            if (DialogResult.No == MessageBox.Show("This policy manual is currently Published.\nMaking changes to the policy manual will set the policy manual to Status Draft\nDo you want to make changes to your policy manual?",
                    ConstantValue.C_AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            dtBook.Rows[0].BeginEdit();
            dtBook.Rows[0]["Status"] = "Draft";
            dtBook.Rows[0]["Version"] = Convert.ToString(Convert.ToInt32(dtBook.Rows[0]["Version"]) + 1);
            dtBook.Rows[0].EndEdit();
            dtBook.AcceptChanges();
            return true;

        }

        /// <summary>
        /// Makes the first numbered list from startIndex onwards restart at 1. The first numbered
        /// line at or after startIndex gets RestartNumbering true, the next numbered line gets
        /// false, and the walk stops there. The caret is left at the end of the text.
        /// </summary>
        private void ResetNumbering(int startIndex, TextControl publishBook)
        {
            int num = 0;
            publishBook.Selection.Start = publishBook.Text.Length;
            publishBook.Selection.Length = 0;
            foreach (Line line in publishBook.Lines)
            {
                if (line.Start >= startIndex)
                {
                    // Line.Start is 1-based and InputPosition 0-based, so line.Start - 1 is this line's
                    // first character; the list format read is the one at that position.
                    publishBook.InputPosition = new InputPosition(line.Start - 1);
                    if (publishBook.Selection.ListFormat.Type == ListType.Numbered)
                    {
                        if (num == 0)
                        {
                            publishBook.Selection.ListFormat.RestartNumbering = true;
                            num = 1;
                        }
                        else if (num == 1)
                        {
                            publishBook.Selection.ListFormat.RestartNumbering = false;
                            break;
                        }
                    }
                }
            }
            publishBook.Selection.Start = publishBook.Text.Length;
            publishBook.Selection.Length = 0;
        }
    }
}
