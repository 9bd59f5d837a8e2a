/*
 * Runs the main policy-manual window, a four-step wizard on a tab control with hidden headers, all
 * working on one DataSet, bookSet, that holds the manual being edited. SelectBook repeats a start
 * dialog until import, new, open, copy or close completes. Open and copy read a deflate-compressed
 * XML file into bookSet; new and import rebuild it from a template through XmlToDataSet.Load and
 * HandBook.CreateNewBook. Each path then calls SetInitializeField, which fills the step-one
 * controls and hooks RowChanged so any row edit sets bChanged; SaveAllFiles clears that flag after
 * writing the set to strSelectedFile. ShowStep and ShowStepMenu keep the step buttons and per-step
 * views in line with the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.XPath;
using System.Xml.Xsl;

using System.Resources;

using System.IO;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using TXTextControl;
using System.IO.Compression;

using SupHandBook.ShareLib;

namespace SupHandBook
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds new manuals: on the new and import paths, CreateNewBook fills bookSet and the
		/// publish editor with its rulers.
		/// </summary>
		private ShareLib.HandBook handbook = new ShareLib.HandBook();
		/// <summary>
		/// The manual being edited. New and import replace it outright with the object from
		/// XmlToDataSet.Load, so handlers hooked to the old object stay on that object;
		/// SetInitializeField hooks whichever set is current.
		/// </summary>
		private DataSet bookSet = new DataSet();

		/// <summary>
		/// Path of the file last chosen in open, copy or import; SaveAllFiles writes to it and step
		/// two receives it.
		/// </summary>
		private string strSelectedFile = "";
		private string strSelectedFileName = "";

		private DataTableControl datatablecontrol = new DataTableControl();
		/// <summary>
		/// Runs the step bodies, hint forms and policy check that this form calls.
		/// </summary>
		private ShareLib.Application app = new SupHandBook.ShareLib.Application();

		private String currentPolicyID = "";

		private Font tagFont = new Font("MS Sans Serif", 8.0f, FontStyle.Regular);

		/// <summary>
		/// When a first command-line argument is present, it is stored in filePath before the
		/// designer builds the controls.
		/// </summary>
		public frmMain(string[] args)
		{
			if ((args != null) && (args.Length > 0))
			{
				this.filePath = args[0];
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Ties the publish editor to its horizontal and vertical rulers.
			WPRTPublish.RulerBar = rulerBarParallel;
			WPRTPublish.VerticalRulerBar = rulerBarVertical;

			// A fixed tab size with a one-pixel height hides the tab headers, so steps change only
			// through code such as SelectTab and the step buttons.
			pcWizard.SizeMode = TabSizeMode.Fixed;
			pcWizard.ItemSize = new Size(0, 1);
		}

		/// <summary>
		/// Returns false only when the key dialog is shown and closed without OK. A valid non-demo
		/// key, a demo or expired key at startup, and the hint path all return true. For example,
		/// an expired licence with bStartUP false and bHide true shows the hint form and still
		/// returns true.
		/// </summary>
		public bool showProductKey(bool bStartUP, bool bHide)
		{
			// Util.isRegister runs before the Util.License flags are read, and the demo-or-expired
			// result is stored in bInDemoOrExpired.
			Util.isRegister();
			this.bInDemoOrExpired = Util.License.Demo || Util.License.Expired;
			if (!this.bInDemoOrExpired && (Util.License.License != Util.KeyCodeType.Error))
			{
				return true;
			}
			// A demo or expired licence prompts for a key only when this is not the startup check,
			// while an error or empty key always prompts.
			if ((this.bInDemoOrExpired && !bStartUP) || ((Util.License.License == Util.KeyCodeType.Error) || (Util.License.License == Util.KeyCodeType.Empty)))
			{
				if (bHide)
				{
					app.ShowForm("ShowHintProductKey", "Product key required for this feature", "HintProductKey", 240);

				}
				else
				{
					frmShowProductKey fr = new frmShowProductKey();

					if (fr.ShowDialog() == DialogResult.OK)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Writes bookSet through XmlToDataSet.Save to strSelectedFile with the handbook extension,
		/// then clears bChanged, the flag that setChangedValue raises on any hooked row change.
		/// </summary>
		public void SaveAllFiles()
		{
			SupHandBook.ShareLib.XmlToDataSet x2dSet = new SupHandBook.ShareLib.XmlToDataSet();


			x2dSet.Save(this.bookSet, strSelectedFile, ConstantValue.cExtension);
			this.bChanged = false;
		}

		/// <summary>
		/// Builds a new manual from an exported one. The chosen file is read as deflate-compressed
		/// XML into an Import set. After isValidImport passes, bookSet is rebuilt from the template
		/// and the Book header is copied across. Each new-book policy that matches an included
		/// imported policy gets that policy's text, with its inserts filled in, as employee text
		/// for the current language. Returns false when the dialog is cancelled, reading fails or
		/// validation fails.
		/// </summary>
		public bool importHandbook()
		{
			int srcPolicyID = 0;
			int bookContentID = 0;
			int policyContentID;

			Import hbImport = new Import();

			String strPolicy = null, strParam = null, strReplace = null, strExisting;

			DataRow[] drsc;

			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.InitialDirectory = Util.GetHandbookFilePath();
			openDlg.Filter = ConstantValue.ImportHandbookDialogfilter;
			openDlg.FilterIndex = 1;
			openDlg.RestoreDirectory = true;

			if (openDlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (openDlg.FileName != "")
					{
						this.strSelectedFile = openDlg.FileName;

						FileStream fs = new FileStream(strSelectedFile, FileMode.Open, FileAccess.Read);
						// The file is a raw deflate stream, not a zip archive. Closing both
						// streams in the finally releases the file even when ReadXml or loadData
						// throws.
						DeflateStream zipStream = new DeflateStream(fs, CompressionMode.Decompress, false);
						try
						{
							hbImport.ReadXml(zipStream);
							hbImport.loadData();
						}
						finally
						{
							zipStream.Close();
							fs.Close();
						}
					}
				}
				catch (Exception w)
				{
					// Any failure while opening, decompressing or loading is reported here and
					// ends the import with false.
					MessageBox.Show("Error: Could not read file from disk. Original error: " + w.Message, ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			else
			{
				return false;
			}

			// A BookID above 32767 overflows Int16.
			int ID = Convert.ToInt16(hbImport.Tables["Book"].Rows[0]["BookID"]);

			this.strSelectedFileName = hbImport.Tables["Book"].Rows[0]["BookName"].ToString();

			if (!hbImport.isValidImport())
				return false;

			// create a new bookset from xml schema
			handbook.CreateNewBook(bookSet, WPRTPublish, rulerBarParallel, rulerBarVertical);

			// Set the title information of imported file
			DataRow bookRow = hbImport.Tables["Book"].Rows[0];
			// BeginEdit and EndEdit group the header changes into one row change, and
			// AcceptChanges makes them the table's unchanged state. The name gets a prefix, so a
			// book called Payroll becomes "import of Payroll".
			bookSet.Tables["Book"].Rows[0].BeginEdit();
			bookSet.Tables["Book"].Rows[0]["bookName"] = "import of " + bookRow["bookName"].ToString();
			bookSet.Tables["Book"].Rows[0]["CompanyName"] = bookRow["CompanyName"].ToString();
			bookSet.Tables["Book"].Rows[0]["EmpCountID"] = bookRow["EmpCountID"];
			bookSet.Tables["Book"].Rows[0]["A75MileCountID"] = bookRow["A75MileCountID"];
			bookSet.Tables["Book"].Rows[0]["ManualLabor"] = bookRow["ManualLabor"];
			bookSet.Tables["Book"].Rows[0]["GovernMent"] = bookRow["GovernMent"];
			bookSet.Tables["Book"].Rows[0]["IndustryID"] = bookRow["IndustryID"];
			bookSet.Tables["Book"].Rows[0]["StateID"] = bookRow["StateID"];
			bookSet.Tables["Book"].Rows[0]["Import"] = true;
			bookSet.Tables["Book"].Rows[0].EndEdit();
			bookSet.Tables["Book"].AcceptChanges();

			//Make sure everything loaded correctly
			app.GetChangeBookPolicy(bookSet, true, new List<int>());

			// show progress bar for this process
			frmProgress frmprogress = new frmProgress();
			try
			{
				// initialize progress bar
				frmprogress.initializeProgress(bookSet.Tables["bookPolicies"].Rows.Count, "importing  " + bookSet.Tables["Book"].Rows[0]["BookName"].ToString(), "");
				frmprogress.Show();

				int nProgress = 0;

				// Imported policy rows, searched by content ID first and by policy ID second.
				DataTable importPolicies = hbImport.Tables["bookPolicies"];
				// for each policies in the book
				foreach (DataRow bookPolicyRow in bookSet.Tables["bookPolicies"].Rows)
				{
					nProgress++;
					frmprogress.setProgress(nProgress);

					// find content ID associated with policy
					bookContentID = Convert.ToInt32(bookPolicyRow["ContentID"]);
					drsc = bookSet.Tables["Sup_content"].Select("Sup_ContentID=" + bookContentID);
					if ((drsc != null) && (drsc.Length >0))
					{
						// now match policy in original book to imported book
						policyContentID = Convert.ToInt32(drsc[0]["Sup_ContentID"]);

						// lok up target book policy by content ID
						bool bFound = false;
						drsc = importPolicies.Select("ContentID=" + policyContentID);
						DataRow importPolicyRow = null;
						// Only exactly one hit counts. With no hits or several, getPolicyID maps
						// the content ID to a source policy ID, which must also match exactly one
						// imported row.
						if ((drsc != null) && (drsc.Length == 1))
						{
							importPolicyRow = drsc[0];
							bFound = true;
						}
						// if not found, use policyID
						else if (hbImport.getPolicyID(policyContentID.ToString(), ref srcPolicyID))
						{
							drsc = importPolicies.Select("PolicyID=" + srcPolicyID);
							if ((drsc != null) && (drsc.Length == 1))
							{
								importPolicyRow = drsc[0];
								bFound = true;

							}
						}

						// An unmatched policy keeps the template's employee text, because nothing
						// is written for it.
						if (bFound)
						{
							// if this policy in the original match manual was included
							if ((importPolicyRow["Include"] != System.DBNull.Value) && (Convert.ToBoolean(importPolicyRow["Include"])))
							{
								// for each params of this match policy
								string matchBookPolicyID = importPolicyRow["BookPolicyID"].ToString();

								// Parameter rows that belong to the matched imported policy, found
								// by its BookPolicyID.
								drsc = hbImport.Tables["Parameters"].Select("bookPolicyID=" + matchBookPolicyID);

								//Get the policy
								//Decided to go with Sups policy rather than try to synch with content id's
								if (Language.type == Language.language.English)
								{
									strPolicy = Util.EncodingtoString((byte[])importPolicyRow["ENPolicy"]); // just take policy rtcontents
								}
								else
								{
									strPolicy = Util.EncodingtoString((byte[])importPolicyRow["ESPolicy"]); // just take policy rtcontents
								}

								// Clearing first ensures nothing from the previous policy is left
								// before the load.
								richEditScratch3.Text = "";
								//Get the policy into the text box
								richEditScratch3.Load(strPolicy, TXTextControl.StringStreamType.RichTextFormat);

								foreach (DataRow parameterRow in drsc)
								{
									// getParamValue gives the insert name to search for and the
									// value to put in its place. A parameter it does not resolve
									// stays in the text as it is.
									if (hbImport.getParamValue(parameterRow["parameterID"].ToString(), ref strParam, ref strReplace))
									{
										richEditScratch2.Text = "";
										//Sups sometimes have extra returns
										if ((strReplace.Length > 1) && ((strReplace.Substring(strReplace.Length - 2, 2)).Equals("\r\n")))
										{
											strReplace = strReplace.Substring(0, strReplace.Length - 2);
										}

										int nFindPos = 0;
										//some policies redefine same param like "{definedterm | includes | type }".
										strExisting = strParam.Substring(0, Math.Min(strParam.Length, 99)); //get the first part, at most 99 chars, of the insert name for doing scanning
										// Each pass finds the next occurrence from nFindPos,
										// selects the full insert name there and overwrites it
										// with the value. For example, a 9-character insert at 40
										// replaced by the 4-character "ABCD" fills positions 40 to
										// 43, and the next search starts at 43. The loop ends when
										// the prefix no longer occurs from nFindPos on.
										while (richEditScratch3.Find(strExisting, nFindPos, TXTextControl.FindOptions.MatchCase) >= 0)
										{
											int nPos = richEditScratch3.Find(strParam, nFindPos, TXTextControl.FindOptions.MatchCase);

											//Fix for [519308]
											richEditScratch3.Select(nPos, strParam.Length);
											richEditScratch3.Selection.Text = strReplace;

											nFindPos = nPos + strReplace.Length - 1;
										}
									}

								}
							}
							else
							{
								// A policy the old handbook left out brings no employee text over.
								continue;
							}

							// put policy back in target handbook
							bookPolicyRow.BeginEdit();
							// The scratch control's current contents, the matched policy with its
							// inserts filled in, are saved into the employee-policy column for the
							// current language.
							string strEmp = null;
							richEditScratch3.Save(out strEmp, TXTextControl.StringStreamType.RichTextFormat);
							if (Language.type == Language.language.English)
							{
								bookPolicyRow["ENEMPPolicy"] = Util.EncodingtoByte(strEmp);
							}
							else
							{
								bookPolicyRow["ESEMPPolicy"] = Util.EncodingtoByte(strEmp);
							}

							bookPolicyRow.EndEdit();
							// Committing each row at once leaves bookPolicies with no pending
							// changes once the import finishes.
							bookSet.Tables["bookPolicies"].AcceptChanges();
						}
					}
				}
			}
			finally
			{
				// The progress window is disposed even when a policy throws; the exception then
				// passes out of importHandbook to its caller.
				frmprogress.Dispose();
			}
			return true;
		}

		/// <summary>
		/// Shows the start dialog until a choice completes. A branch that fails or is cancelled
		/// sets nResult back to None, which shows the dialog again; a successful branch leaves its
		/// number in nResult and ends the loop. A licence that is both demo and expired exits the
		/// application before the dialog appears.
		/// </summary>
		public void SelectBook()
		{
			Util.isRegister();
			this.bInDemoOrExpired = Util.License.Demo || Util.License.Expired;
			if (ShareLib.Util.License.Demo && ShareLib.Util.License.Expired)
			{
				System.Windows.Forms.Application.Exit();
				return;
			}


			int nResult;
			frmStart FrmStart = new frmStart();
			try
			{
				do
				{
					// Each pass resets the dialog's result and edit setting before it is shown
					// again. Import is offered only when Import.empHandbookInstalled returns true.
					nResult = (int)DialogResult.None;
					FrmStart.FormResult = nResult;
					FrmStart.EditAllowed = false;
					bool importAllowed = Import.empHandbookInstalled();
					FrmStart.SetImportAllowed(importAllowed);

					FrmStart.ShowDialog(this);
					nResult = FrmStart.FormResult;
					// The raw start-form result is kept in nStartResult.
					this.nStartResult = FrmStart.FormResult;
					switch (nResult)
					{
						// bookSet is replaced with the template set first, because importHandbook
						// builds the new book into it.
						case 1: // import
							{
								pcWizard.TabPages[3].Show();

								SupHandBook.ShareLib.XmlToDataSet x2dSet = new SupHandBook.ShareLib.XmlToDataSet();

								this.bookSet.Clear();
								this.bookSet = x2dSet.Load();

								if (importHandbook())
								{
									SetInitializeField();
									setFormTitle("NEW");

									// After an import the step-one header fields are locked, since
									// their values were copied from the imported book.
									comboEmpCountID.Enabled = false;
									comboStateID.Enabled = false;
									comboIndustry.Enabled = false;
									edtCompanyName.Enabled = false;
									edtESCompanyName.Enabled = false;
									rgGovernmentYes.Enabled = false;
									rgGovernmentNo.Enabled = false;
									rgCompanyYes.Enabled = false;
									rgCompanyNo.Enabled = false;
								}
								else
								{
									nResult = (int)DialogResult.None;
								}
								break;
							}
						case 2: // new
							{
								newBook();
								break;
							}
						case 3: // open
							{
								OpenFileDialog openDlg = new OpenFileDialog();
								openDlg.InitialDirectory = Util.GetHandbookFilePath();
								openDlg.Filter = ConstantValue.HandbookDialogfilter;
								openDlg.FilterIndex = 1;
								openDlg.RestoreDirectory = true;

								if (openDlg.ShowDialog() == DialogResult.OK)
								{
									try
									{
										if (openDlg.FileName != "")
										{
											this.strSelectedFile = openDlg.FileName;

											// Open loads the file's XML into the cleared bookSet
											// in place of its former rows.
											FileStream fs = new FileStream(strSelectedFile, FileMode.Open, FileAccess.Read);
											DeflateStream zipStream = new DeflateStream(fs, CompressionMode.Decompress, false);
											try
											{
												bookSet.Clear();
												bookSet.ReadXml(zipStream);
											}
											finally
											{
												zipStream.Close();
												fs.Close();
											}

											// The opened book's ID is kept in nLastBookID and
											// written as nLastBookID to the templates INI file
											// under the common application data folder.
											nLastBookID = Convert.ToInt16(bookSet.Tables["Book"].Rows[0]["BookID"]);

											SupHandBook.ShareLib.IniFile ini = new ShareLib.IniFile(ShareLib.Util.GetSpecialFolderPath(this.Handle, ShareLib.Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\" + ConstantValue.C_IniName);

											ini.IniWriteValue("Book", "nLastBookID", Convert.ToString(nLastBookID));

											SetInitializeField();

											setFormTitle(strSelectedFile);
											processAnyUpdates("Sup_Handbook.xml");
										}
										else
										{
											nResult = (int)DialogResult.None;
										}
									}
									catch (Exception e)
									{
										MessageBox.Show("Error: Could not read file from disk. Original error: ", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										nResult = (int)DialogResult.None;
									}
								}
								else
								{
									nResult = (int)DialogResult.None;
								}
								break;
							}
						case 4: // close
							{
								// Closing leaves nResult at 4, which ends the loop.
								this.Close();
								base.Dispose();
								break;
							}
						// Copy reads the file the same way as open. It then renames the book to
						// "Copy of" plus the file name without path and extension, and titles the
						// form NEW. It does not write nLastBookID to the INI file.
						case 5: // copy
							{
								OpenFileDialog openDlg = new OpenFileDialog();
								openDlg.InitialDirectory = Util.GetHandbookFilePath();
								openDlg.Filter = ConstantValue.HandbookDialogfilter;
								openDlg.FilterIndex = 1;
								openDlg.RestoreDirectory = true;

								if (openDlg.ShowDialog() == DialogResult.OK)
								{
									try
									{
										if (openDlg.FileName != "")
										{
											this.strSelectedFile = openDlg.FileName;

											FileStream fs = new FileStream(strSelectedFile, FileMode.Open, FileAccess.Read);
											DeflateStream zipStream = new DeflateStream(fs, CompressionMode.Decompress, false);
											try
											{
												bookSet.Clear();
												bookSet.ReadXml(zipStream);
											}
											finally
											{
												zipStream.Close();
												fs.Close();
											}

											nLastBookID = Convert.ToInt16(bookSet.Tables["Book"].Rows[0]["BookID"]);

											//Change bookName to "Copy of" filename

											bookSet.Tables["Book"].Rows[0].BeginEdit();
											bookSet.Tables["Book"].Rows[0]["BookName"] = "Copy of " + getFileName(openDlg.FileName);
											bookSet.Tables["Book"].Rows[0].EndEdit();
											bookSet.Tables["Book"].AcceptChanges();

											SetInitializeField();

											setFormTitle("NEW");
											processAnyUpdates("Sup_Handbook.xml");
										}
										else
										{
											nResult = (int)DialogResult.None;
										}
									}
									catch (Exception e)
									{
										MessageBox.Show("Error: Could not read file from disk. Original error: ", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										nResult = (int)DialogResult.None;
									}
								}
								else
								{
									nResult = (int)DialogResult.None;
								}
								break;
							}
						// Any other dialog result, including the reset value, shows the dialog
						// again.
						default:
							{
								nResult = (int)DialogResult.None;
								break;
							}
					}
				}
				while (nResult == (int)DialogResult.None);
			}
			finally
			{
				FrmStart.Dispose();
			}
		}

		/// <summary>
		/// Copies the Book row's header values into the step-one controls, binds the lookup combos
		/// and title labels, and hooks RowChanged on the manual's tables. Call it after bookSet is
		/// replaced or reloaded, because the handlers and bindings attach to whichever set is
		/// current at call time.
		/// </summary>
		public void SetInitializeField()
		{
			edtBookName.Text = bookSet.Tables["Book"].Rows[0]["BookName"].ToString();
			edtCompanyName.Text = bookSet.Tables["Book"].Rows[0]["CompanyName"].ToString();

			// Reading a column that the loaded data lacks would throw, so ESCompanyName is added
			// as a string column first.
			if (bookSet.Tables["Book"].Columns.IndexOf("ESCompanyName") == -1)
			{
				bookSet.Tables["Book"].Columns.Add("ESCompanyName", System.Type.GetType("System.String"));
			}
			edtESCompanyName.Text = bookSet.Tables["Book"].Rows[0]["ESCompanyName"].ToString();

			comboEmpCountID.DataSource = bookSet.Tables["EmpCount"];
			comboEmpCountID.DisplayMember = "Display";
			comboEmpCountID.ValueMember = "EmpCountID";
			comboEmpCountID.DropDownStyle = ComboBoxStyle.DropDownList;
			// A DBNull or empty value turns into an empty string and leaves the combo blank. Any
			// other value selects the entry whose ValueMember matches its text.
			comboEmpCountID.Text = null;
			if (bookSet.Tables["Book"].Rows[0]["EmpCountID"].ToString().Length == 0)
			{
				comboEmpCountID.Text = "";
			}
			else
			{
				comboEmpCountID.SelectedValue = bookSet.Tables["Book"].Rows[0]["EmpCountID"].ToString();
			}

			// States and industries are shown through sorted views, so each list is alphabetical
			// by name.
			DataView stateView = new DataView(bookSet.Tables["States"]);
			stateView.Sort = "StateName";
			comboStateID.DataSource = stateView;
			comboStateID.DisplayMember = "StateName";
			comboStateID.ValueMember = "StateID";
			comboStateID.DropDownStyle = ComboBoxStyle.DropDownList;
			comboStateID.Text = null;
			if (bookSet.Tables["Book"].Rows[0]["StateID"].ToString().Length == 0)
			{
				comboStateID.Text = "";
			}
			else
			{
				comboStateID.SelectedValue = bookSet.Tables["Book"].Rows[0]["StateID"].ToString();
			}

			// An empty or null flag leaves both radio buttons as they were.
			if (bookSet.Tables["Book"].Rows[0]["ManualLabor"].ToString().Length != 0)
			{
				if (Convert.ToBoolean(bookSet.Tables["Book"].Rows[0]["ManualLabor"]))
				{
					rgCompanyYes.Checked = true;
					rgCompanyNo.Checked = false;
				}
				else
				{
					rgCompanyYes.Checked = false;
					rgCompanyNo.Checked = true;
				}
			}
			if (bookSet.Tables["Book"].Rows[0]["Government"].ToString().Length != 0)
			{
				if (Convert.ToBoolean(bookSet.Tables["Book"].Rows[0]["Government"]))
				{
					rgGovernmentYes.Checked = true;
					rgGovernmentNo.Checked = false;
				}
				else
				{
					rgGovernmentYes.Checked = false;
					rgGovernmentNo.Checked = true;
				}

			}

			DataView industryView = new DataView(bookSet.Tables["Industries"]);
			industryView.Sort = "Industry";
			comboIndustry.DataSource = industryView;
			comboIndustry.DisplayMember = "Industry";
			comboIndustry.ValueMember = "IndustryID";
			comboIndustry.DropDownStyle = ComboBoxStyle.DropDownList;
			comboIndustry.Text = null;
			if (bookSet.Tables["Book"].Rows[0]["IndustryID"].ToString().Length == 0)
			{
				comboIndustry.Text = "";
			}
			else
			{
				comboIndustry.SelectedValue = bookSet.Tables["Book"].Rows[0]["IndustryID"].ToString();
			}


			//Binding the book's text title
			BindingSource bsBook = new BindingSource();
			bsBook.DataSource = bookSet;
			bsBook.DataMember = "Book";


			// Clearing before Add keeps repeated calls from binding Text a second time.
			lblBookName.DataBindings.Clear();
			lblBookName.DataBindings.Add("Text", bsBook, "BookName");
			lblStatus.DataBindings.Clear();
			lblStatus.DataBindings.Add("Text", bsBook, "Status");

			// Each hooked table sets bChanged on any row change. DataSet table lookups ignore case
			// when no two names differ only by case, so BookPolicies reaches the bookPolicies
			// table that the import uses.
			bookSet.Tables["Categories"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["A75MileCount"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["EmpCount"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["Industries"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["Policies"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["States"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["Published"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["PublishedMarks"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["ParamValue"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["Parameters"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["BookPolicies"].RowChanged += new DataRowChangeEventHandler(setChangedValue);
			bookSet.Tables["Book"].RowChanged += new DataRowChangeEventHandler(setChangedValue);

			// Reset last so that the manual starts out unchanged once setup is done.
			bChanged = false;
		}

		void setChangedValue(object sender, DataRowChangeEventArgs e)
		{
			this.bChanged = true;
		}

		/// <summary>
		/// Replaces bookSet with the template set and has CreateNewBook fill it, then refreshes the
		/// step-one controls and titles the form NEW.
		/// </summary>
		private void newBook()
		{
			pcWizard.TabPages[3].Show();

			SupHandBook.ShareLib.XmlToDataSet x2dSet = new SupHandBook.ShareLib.XmlToDataSet();

			this.bookSet.Clear();
			this.bookSet = x2dSet.Load();

			// create a new bookset from xml schema
			handbook.CreateNewBook(bookSet, WPRTPublish, rulerBarParallel, rulerBarVertical);

			SetInitializeField();
			setFormTitle("NEW");
		}

		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The save prompt of Select, then a new manual as the start dialog's New makes it.
			if (!askToSave())
				return;
			newBook();
			pcWizard.SelectTab("tsStep1");
			ShowStepMenu(0);
		}

		private void publishedHistoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The history dialog opens only when the Published table has rows.
			if (bookSet.Tables["Published"].Rows.Count == 0)
			{
				MessageBox.Show("No History exists for this policy manual", ConstantValue.C_AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			frmHistory publishedFrm = new frmHistory(bookSet);
			publishedFrm.ShowDialog(this);
			publishedFrm.Dispose();
		}

		private string getFileName(string fileName)
		{
			// The backward scan stops at the last directory separator, or at -1 when there is none. The
			// slice then drops four trailing characters, so "C:\dir\book.xyz" gives "book". Names
			// shorter than four characters after the path make Substring throw.
			int nLen = fileName.Length - 1;
			for (; nLen >= 0; nLen--)
			{
				if (fileName[nLen] == '\\' || fileName[nLen] == Path.DirectorySeparatorChar)
				{
					break;
				}
			}
			return fileName.Substring(nLen + 1, fileName.Length - nLen - 5);
		}

		/// <summary>
		/// Refreshes the view for the selected tab. bBuilding is true for the whole call and is
		/// reset in the finally. The step-three branch can move to tsStep4 and call ShowStep again;
		/// that inner call resets bBuilding to false on its way out, before the outer call
		/// finishes.
		/// </summary>
		private void ShowStep()
		{
			Cursor.Current = Cursors.WaitCursor;
			pcWizard.Update();
			this.bBuilding = true;

			try
			{
				if (pcWizard.SelectedTab.Name == "tsStep4")
					btnNextStep.Visible = false;
				else
					btnNextStep.Visible = true;

				if (pcWizard.SelectedTab.Name == "tsStep1")
					btnPreviousStep.Visible = false;
				else
					btnPreviousStep.Visible = true;
				ShowStepMenu(pcWizard.SelectedIndex);

				switch (pcWizard.SelectedTab.Name)
				{
					case ("tsStep1"):
						// The step-one hint appears only when tsStep1 is the first tab.
						if (pcWizard.SelectedIndex == 0)
						{
							app.ShowForm("ShowHintStepOne", "Step 1 - Set up Policy Manual", "HintStepOne", 175);
						}
						break;
					case ("tsStep2"):
						{
							app.Step2(bookSet, treeViewEditPolicies, strSelectedFile);
							if (Language.type == Language.language.English)
							{
								radioEnglish.Checked = true;
								radioSpanish.Checked = false;
							}
							else
							{
								radioEnglish.Checked = false;
								radioSpanish.Checked = true;
							}

							break;
						}
					case ("tsStep3"):
						{
							// When ShowStep3 returns true, the wizard jumps straight to step four
							// and builds it through the recursive call.
							if (app.ShowStep3(bookSet, textControlTemp1, textControlTemp2, TreeViewParameters, chkShowAllParameters, pnlParamTree, pnlEditParameters, splitterStep3, ParametersDoneMessage))
							{
								pcWizard.TabPages["tabHints"].Show();
								pcWizard.TabPages["tsStep3"].Show();
								pcWizard.SelectTab("tsStep4");		//to solve bug of crystal reports tab is not shown
								this.ShowStep();
							}

							if (Language.type == Language.language.English)
							{
								radioStep3English.Checked = true;
								radioStep3Spanish.Checked = false;
							}
							else
							{
								radioStep3English.Checked = false;
								radioStep3Spanish.Checked = true;
							}
							break;
						}
					case ("tsStep4"):
						{
							lblBuild.Update();
							lblWait.Update();

							// Step4 builds the publish view with the scratch editors. The two
							// labels are repainted just before it so their text shows while the
							// build runs.
							app.Step4(bookSet, WPRTPublish, RichEditScratch, WPRTPublishTemp, lblBuild, lblWait);

							app.ShowForm("ShowHintStepFive", "Step 4 - View / Publish", "HintStepFive", 170);

							if (Language.type == Language.language.English)
							{
								radioStep4English.Checked = true;
								radioStep4Spanish.Checked = false;
							}
							else
							{
								radioStep4English.Checked = false;
								radioStep4Spanish.Checked = true;
							}
							break;
						}
				}
			}
			finally
			{
				this.bBuilding = false;
			}
		}

		/// <summary>
		/// Sets the toolbar for step index AStep from 0 to 3. Steps 1 to 3 show only their own
		/// menu, step 0 hides all three, and the chosen step's button takes its Down image. Other
		/// values leave the toolbar as it is. The Next and Previous buttons follow the selected
		/// tab's name, not AStep.
		/// </summary>
		private void ShowStepMenu(int AStep)
		{
			switch (AStep)
			{
				case 0:
					{
						StepEdit.Visible = false;
						StepEditInserts.Visible = false;
						StepViewPublish.Visible = false;
						btnStep1.ImageKey = "Step1Down";
						btnStep2.ImageKey = "Step2";
						btnStep3.ImageKey = "Step3";
						btnStep4.ImageKey = "Step4";
						break;
					}
				case 1:
					{
						StepEdit.Visible = true;
						StepEditInserts.Visible = false;
						StepViewPublish.Visible = false;
						btnStep1.ImageKey = "Step1";
						btnStep2.ImageKey = "Step2Down";
						btnStep3.ImageKey = "Step3";
						btnStep4.ImageKey = "Step4";
						break;
					}
				case 2:
					{
						StepEdit.Visible = false;
						StepEditInserts.Visible = true;
						StepViewPublish.Visible = false;
						btnStep1.ImageKey = "Step1";
						btnStep2.ImageKey = "Step2";
						btnStep3.ImageKey = "Step3Down";
						btnStep4.ImageKey = "Step4";
						break;
					}
				case 3:
					{
						StepEdit.Visible = false;
						StepEditInserts.Visible = false;
						StepViewPublish.Visible = true;
						btnStep1.ImageKey = "Step1";
						btnStep2.ImageKey = "Step2";
						btnStep3.ImageKey = "Step3";
						btnStep4.ImageKey = "Step4Down";
						break;
					}
			}

			if (pcWizard.SelectedTab.Name == "tsStep4")
				btnNextStep.Visible = false;
			else
				btnNextStep.Visible = true;

			if (pcWizard.SelectedTab.Name == "tsStep1")
				btnPreviousStep.Visible = false;
			else
				btnPreviousStep.Visible = true;
		}

	} // of class
} // of namespace
