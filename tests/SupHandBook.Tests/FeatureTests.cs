/*
 * Runs each feature of the program the way a user would. Each test builds an App, starts it and,
 * before the click or Start that opens a dialog, queues what that dialog should do with On,
 * OnFile, OnMessage and OnEditor. It then clicks controls by name and checks the manual's DataSet
 * in app.Book, the window titles collected in app.Seen and the texts in app.Messages. Reads and
 * writes of controls are wrapped in app.Do. The static Step4 helper takes a new manual through
 * steps 1 to 3, so later tests begin with the manual already built.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SupHandBook.ShareLib;
using Xunit;

namespace SupHandBook.Tests
{
	/// <summary>One test for each feature of the program, run as a user runs it.</summary>
	public class FeatureTests
	{
		/// <summary>
		/// The test runs twice, once accepting the disclaimer and once declining it.
		/// </summary>
		[Theory, InlineData(true), InlineData(false)]
		public void StartShowsNoticeDisclaimerAndStartDialog(bool accept)
		{
			using (App app = new App())
			{
				// The decline is queued before Start because the disclaimer appears during
				// start-up. When accepting, no handler is queued and Start goes on to a new
				// manual.
				if (!accept) app.On<frmDisplayMessage>(f => App.Click(f, "btnDecline"));
				app.Start(startNew: accept);
				// Take(2) fixes the order: the product key notice comes first, then the
				// disclaimer, whichever choice follows.
				Assert.Equal(new[] { "frmShowProductKey: Product Key", "frmDisplayMessage: Disclaimer" }, app.Seen.Take(2));
				// Accepting leads on to the start dialog; declining closes the program instead.
				Assert.Equal(accept, app.Seen.Any(s => s.StartsWith("frmStart:")));
				Assert.Equal(!accept, app.Closed);
			}
		}

		[Fact]
		public void NewManualAndStep1()
		{
			// Start with no arguments goes through the start dialog to a new manual.
			using (App app = new App().Start())
			{
				Assert.Contains("[New Handbook]", app.Do(() => app.Form.Text));
				// Step2 fills in step 1 and moves on. The book name and company name are not
				// passed here, so Step2's defaults supply them.
				app.Step2("50 - 99", "California", government: true);
				Assert.Equal("tsStep2", app.Tab);
				// The single row of the Book table holds the step 1 profile.
				DataRow book = app.Book.Tables["Book"].Rows[0];
				// For these picks the row is expected to hold EmpCountID 4, StateID 5 and
				// IndustryID 1, with Government true.
				Assert.Equal(new object[] { "Shop Rules", "Acme Tools", 4, 5, 1, true },
					new[] { "BookName", "CompanyName", "EmpCountID", "StateID", "IndustryID", "Government" }.Select(c => book[c]));
			}
		}

		/// <summary>
		/// The same saved manual is opened four ways; "damaged" replaces its content first.
		/// </summary>
		[Theory, InlineData("open"), InlineData("copy"), InlineData("command line"), InlineData("damaged")]
		public void OpenCopyOrCommandLine(string how)
		{
			using (App app = new App())
			{
				// SavedManual writes a manual file with the book name and company that the
				// assertions below expect.
				string file = app.SavedManual();
				if (how == "damaged") // on the command line: the program says so and ends
				{
					// Plain text in place of the manual's data makes the file unreadable.
					File.WriteAllText(file, "not a manual");
					// false keeps Start from creating a new manual; the file path is passed as the
					// program's argument.
					app.Start(false, file);
					// WaitFor polls until the program has ended on its own. The read error must
					// then be the only message.
					app.WaitFor(() => app.Closed);
					Assert.Equal("Error: Could not read file from disk.", app.Messages.Single());
					return;
				}
				if (how == "command line")
					app.Start(false, file);
				else
				{
					// The start dialog's open or copy button is clicked, and OnFile supplies the
					// file to the file picker that follows.
					app.On<frmStart>(f => App.Click(f, how == "open" ? "btnOpen" : "btnCopy"));
					app.OnFile(file);
					app.Start(false);
				}
				// Reading the name box inside Do gives the name the form actually shows after
				// loading.
				string name = app.Do(() => app.F<TextBox>("edtBookName").Text);
				Assert.Equal("Acme Tools", app.Book.Tables["Book"].Rows[0]["CompanyName"]);
				// A copy gets "Copy of" in front of its name and a title marking it as new, so
				// later saves do not overwrite the source file.
				if (how == "copy")
				{
					Assert.Equal("Copy of Shop Rules", name);
					Assert.Contains("[New Handbook]", app.Do(() => app.Form.Text));
				}
				else
				{
					// Opening, or naming the file on the command line, keeps the name and records
					// the path in strSelectedFile.
					Assert.Equal("Shop Rules", name);
					Assert.Equal(file, app.F<string>("strSelectedFile"));
				}
			}
		}

		[Fact]
		public void ImportOlderHandbook()
		{
			using (App app = new App())
			{
				// A text file with the handbook extension gives the import an unreadable file.
				File.WriteAllText(Path.Combine(app.Docs, "notes.HBK"), "not a handbook");
				// The sample handbook is read so a copy with its profile blanked can be saved as
				// the second case.
				DataSet empty = App.ReadManual(Path.Combine(App.Bin, "Data/Sample.HBK")); // a handbook with no profile is refused
				DataRow emptyBook = empty.Tables["Book"].Rows[0];
				emptyBook["BookName"] = emptyBook["CompanyName"] = "";
				emptyBook["EmpCountID"] = emptyBook["StateID"] = emptyBook["IndustryID"] = 0;
				// Saving it through XmlToDataSet with the .HBK extension writes it in the format
				// the importer reads.
				new XmlToDataSet().Save(empty, Path.Combine(app.Docs, "empty.HBK"), ".HBK");
				// One start click and one file pick are queued per file, in the order notes,
				// empty, sample. Each refused import brings the start dialog back for the next
				// pair.
				foreach (string file in new[] { Path.Combine(app.Docs, "notes.HBK"), Path.Combine(app.Docs, "empty.HBK"), Path.Combine(App.Bin, "Data/Sample.HBK") })
				{
					app.On<frmStart>(f => App.Click(f, "btnImport"));
					app.OnFile(file);
				}
				app.Start(false);
				// Three start dialogs means the first two imports were refused and the third was
				// accepted.
				Assert.Equal(3, app.Seen.Count(s => s.StartsWith("frmStart:")));
				// Only the unreadable text file adds a message; the empty profile is refused
				// without adding one to Messages.
				Assert.StartsWith("Error: Could not read file from disk.", app.Messages.Single());
				DataRow book = app.Book.Tables["Book"].Rows[0];
				// The accepted sample carries its own profile, so the book name gains an "import
				// of" prefix and the Import flag is set.
				Assert.Equal(new object[] { "import of Employee Handbook", "Harbor Point Logistics, Inc.", 5, 10, true },
					new[] { "BookName", "CompanyName", "StateID", "IndustryID", "Import" }.Select(c => book[c]));
				// The state is taken from the imported file, so its combo box is locked.
				Assert.False(app.Do(() => app.F<ComboBox>("comboStateID").Enabled));
				Assert.True(app.Book.Tables["bookPolicies"].Rows.Count > 0);
			}
		}

		[Fact]
		public void Step2Policies()
		{
			// Start().Step2() returns the same App, so the chain can be used directly in the using
			// statement.
			using (App app = new App().Start().Step2())
			{
				Assert.NotNull(app.Node("treeViewEditPolicies", "Time Off and Leave"));
				Assert.Null(app.Node("treeViewEditPolicies", "Meal and Rest Breaks")); // excluded by the profile
				TreeNode welcome = app.Node("treeViewEditPolicies", "Welcome");
				// Unchecking a tree node writes Include false into the row that app.Policy returns
				// for id 1.
				app.Do(() => welcome.Checked = false);
				Assert.False((bool)app.Policy(1)["Include"]);
				// With show-only-selected turned on, unchecked policies drop out of the tree.
				app.Do(() => app.F<CheckBox>("chkShowEditOnlySelected").Checked = true);
				Assert.Null(app.Node("treeViewEditPolicies", "Welcome"));

				app.Select("treeViewEditPolicies", "Vacation");
				app.Click("btnEditPolicyStep3"); // the demo refuses it, with the hint that says so
				Assert.Contains("frmDisplayMessage: Product key required for this feature", app.Seen);
				// Licensed lifts the demo limit, so the next click opens the editor on Vacation's
				// text.
				app.Licensed();
				Assert.StartsWith("Full-time employees earn", app.Text("policyEditDisplay"));
				// OnEditor queues the text the editor will save when it opens.
				app.OnEditor("Vacation is granted by seniority.");
				app.Click("btnEditPolicyStep3");
				// Policy text is stored as bytes in ENPolicy and decoded with
				// Util.EncodingtoString. Vacation's row is the one with id 6.
				Assert.Contains("Vacation is granted by seniority.", Util.EncodingtoString((byte[])app.Policy(6)["ENPolicy"]));

				// a category's number is no policy's: a double click on it, or the employee editor, writes no policy; nor with no node
				object[] before = app.Policy(2).ItemArray;
				// The loop runs once with the Employment category node and once with no node at
				// all.
				foreach (TreeNode node in new[] { app.Node("treeViewEditPolicies", "Employment"), null })
				{
					app.Do(() => app.F<TreeView>("treeViewEditPolicies").SelectedNode = node);
					// App.Call invokes the form's double-click handler directly, with the form as
					// sender, because a real double click cannot be generated here.
					app.Do(() => App.Call(app.Form, "treeViewEditPolicies_DoubleClick", app.Form, EventArgs.Empty));
					app.Click("empPolicyDisplay");
				}
				// Comparing the whole ItemArray shows that no column of policy 2 was written.
				Assert.Equal(before, app.Policy(2).ItemArray);

				// a category selected, then no node at all: reload and edit act on no policy
				app.Select("treeViewEditPolicies", "Time Off and Leave");
				app.Click("reloadPolicyFromOrig");
				// Reload checks the node kind first and refuses a category with this message.
				Assert.Equal("This option is only valid for Policies.", app.Messages.Last());
				app.Do(() => app.F<TreeView>("treeViewEditPolicies").SelectedNode = null);
				app.Click("btnEditPolicyStep3");
				// Only one editor window appears in Seen, so the final edit click with no node
				// opened nothing.
				Assert.Equal(1, app.Seen.Count(s => s.StartsWith("frmPolicyEditor"))); // the editor of Vacation only
			}
		}

		[Fact]
		public void CustomCategoryAndPolicy()
		{
			using (App app = new App().Start().Step2())
			{
				// Each input dialog handler types the name into edtName and presses OK, in the
				// order the menu clicks below open the dialogs.
				app.On<frmInputQuery>(f => { App.Get<TextBox>(f, "edtName").Text = "Site Rules"; App.Click(f, "btnOK"); });
				app.Click("createCategories");
				DataRow category = app.Book.Tables["Categories"].Select("ENCategoryName='Site Rules'").Single();
				// The first custom category is expected to get CategoryID 50001.
				Assert.Equal(50001, category["CategoryID"]);

				app.Select("treeViewEditPolicies", "Site Rules");
				app.On<frmInputQuery>(f => { App.Get<TextBox>(f, "edtName").Text = "Ladders"; App.Click(f, "btnOK"); });
				app.Click("createNewPolicy");
				// The new policy is placed in the selected custom category and is included by
				// default.
				DataRow policy = app.Policy(50001);
				Assert.Equal(50001, policy["CategoryID"]);
				Assert.True((bool)policy["Include"]);
				app.On<frmInputQuery>(f => { App.Get<TextBox>(f, "edtName").Text = "Vacation"; App.Click(f, "btnOK"); });
				app.Click("createNewPolicy");
				// A name that already exists is refused with a message and adds nothing.
				Assert.Equal("Policy Vacation already exists.", app.Messages.Last());

				app.Select("treeViewEditPolicies", "Ladders");
				app.On<frmInputQuery>(f => { App.Get<TextBox>(f, "edtName").Text = "Ladder Safety"; App.Click(f, "btnOK"); });
				// Renaming changes the name in the Policies table and in the tree.
				app.Click("renamePolicy");
				Assert.Equal("Ladder Safety", app.Book.Tables["Policies"].Select("PolicyID=50001").Single()["ENPolicyName"]);
				Assert.NotNull(app.Node("treeViewEditPolicies", "Ladder Safety"));
				// OnMessage answers Yes to the delete confirmation.
				app.OnMessage("Yes");
				app.Click("deletePolicy");
				Assert.Null(app.Node("treeViewEditPolicies", "Ladder Safety"));

				// a drop renumbers CategorySort; a policy added later sorts with its category
				TreeNode vacation = app.Node("treeViewEditPolicies", "Vacation"), jury = app.Node("treeViewEditPolicies", "Jury Duty");
				// A drop is simulated by calling the DragDrop handler with a DragEventArgs
				// carrying screen coordinates. The point is two pixels inside Jury Duty's bounds,
				// and the data format is the TreeNode type name.
				app.Do(() =>
				{
					System.Drawing.Point at = jury.TreeView.PointToScreen(jury.Bounds.Location + new System.Drawing.Size(2, 2));
					App.Call(app.Form, "treeViewEditPolicies_DragDrop", jury.TreeView, new DragEventArgs(new DataObject("System.Windows.Forms.TreeNode", vacation), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
				});
				// Vacation's index after the first drop is kept to check the second drop against
				// it.
				int index = app.Do(() => vacation.Index);
				app.Do(() => // a drop on empty space moves nothing
				{
					// The point lies near the bottom of the tree's client area, below the nodes.
					System.Drawing.Point at = jury.TreeView.PointToScreen(new System.Drawing.Point(2, jury.TreeView.ClientSize.Height - 2));
					App.Call(app.Form, "treeViewEditPolicies_DragDrop", jury.TreeView, new DragEventArgs(new DataObject("System.Windows.Forms.TreeNode", vacation), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
				});
				Assert.Equal(index, app.Do(() => vacation.Index));
				// The new policy takes id 50001 again, since the earlier custom policy was
				// deleted.
				app.On<frmInputQuery>(f => { App.Get<TextBox>(f, "edtName").Text = "Sick Days"; App.Click(f, "btnOK"); });
				app.Click("createNewPolicy");
				// The new policy is expected to share Vacation's CategorySort, which the drop
				// renumbered.
				Assert.Equal(app.Policy(6)["CategorySort"], app.Policy(50001)["CategorySort"]);

				// no node selected: each menu says what it needs
				app.Do(() => app.F<TreeView>("treeViewEditPolicies").SelectedNode = null);
				// Messages shown earlier are counted so that only the five new ones are compared.
				int shown = app.Messages.Count;
				// Each menu item adds exactly one message, in the order listed.
				foreach (string item in new[] { "renamePolicy", "deletePolicy", "assignCategoriestoPolicy", "renameCategories", "deleteCategories" })
					app.Click(item);
				Assert.Equal(new[] { "A policy is not selected to rename.", "This option is only valid for Policies.", "This option is only valid for Policies.",
					"Errors encountered while trying to get category record.", "Before deleting, the Category cannot have Policies assigned to it." }, app.Messages.Skip(shown));
			}
		}

		[Fact]
		public void Step3Inserts()
		{
			using (App app = new App().Start().Step2())
			{
				app.Click("btnNextStep");
				Assert.Equal("tsStep3", app.Tab);
				// The editor's display is read after the empty entry; it names the insert that the
				// next entry fills.
				app.EnterInsert(""); // left empty: the editor shows the next insert, which takes the next value
				string shown = app.Text("txPolicyControlParameterValue").Trim();
				// Entering "12" should then be stored against that insert's ParamValue row.
				app.EnterInsert("12");
				// Insert names are stored wrapped as <****name****>, so the shown text is wrapped
				// the same way to find its row.
				Assert.Contains("12", Util.EncodingtoString((byte[])app.Book.Tables["ParamValue"].Select("ParamName='<****" + shown + "****>'").Single()["ENParamValue"]));
				// FillInserts enters the remaining inserts, numbering each "Value n", and returns
				// the values it typed; seven are expected.
				string[] values = app.FillInserts();
				Assert.Equal(7, values.Length);
				DataRow hours = app.Book.Tables["ParamValue"].Select("ParamName='<****Normal working hours****>'").Single();
				Assert.True((bool)hours["ValidValue"]);
				Assert.Contains("Value 1", Util.EncodingtoString((byte[])hours["ENParamValue"]));
				// Every insert is marked valid once all have been entered.
				Assert.True(app.Book.Tables["ParamValue"].Rows.Cast<DataRow>().All(r => (bool)r["ValidValue"]));
				Assert.Contains("frmDisplayMessage: All Inserts have been entered", app.Seen);

				// an insert taken out of a policy's text is no longer asked for
				app.Click("btnPreviousStep");
				app.Licensed();
				app.Select("treeViewEditPolicies", "Vacation");
				app.OnEditor("Full-time employees earn <****Number of vacation days****> days of paid vacation each year.");
				app.Click("btnEditPolicyStep3");
				app.Click("btnNextStep");
				// LIKE with * matches any insert mentioning vacation, so exactly one name left
				// means the rest are no longer asked for.
				Assert.Equal(new[] { "<****Number of vacation days****>" }, app.Book.Tables["ParamValue"].Select("ParamName LIKE '*vacation*'").Select(r => r["ParamName"]));
			}
		}

		/// <summary>Steps 1 to 3 done (step2 runs in Step 2): the manual is built in Step 4.</summary>
		static App Step4(string ini = null, Action<App> step2 = null)
		{
			// The step2 callback runs while the manual is still in step 2, so edits made there
			// reach step 3's inserts.
			App app = new App(ini).Start().Step2();
			// The steps run inside app.Guard, whose return value is the App.
			return app.Guard(() =>
			{
				if (step2 != null) step2(app);
				app.Click("btnNextStep");
				app.FillInserts();
				app.Click("btnNextStep");
				Assert.Equal("tsStep4", app.Tab);
			});
		}

		/// <summary>
		/// Used twice in one policy text to check that a long insert repeated in a policy is
		/// replaced each time.
		/// </summary>
		const string LongInsert = "<****Name of the person who keeps the first aid kit and the accident book for the whole site and its vans****>";

		[Theory]
		[InlineData(null, "Value 7")]
		// an insert of over 97 characters used twice and the policy insert; then the company name insert in its own format, as a manual may hold it
		[InlineData("Ask " + LongInsert + " about this <****Policy****>, then tell " + LongInsert + ".", "Ask Value 7 about this Policy, then tell Value 7.")]
		public void Step4BuildsTheManual(string safety, string expected)
		{
			// The edit licenses the program, selects Workplace Safety, queues the new text and
			// opens the editor.
			Action<App> edit = a => { a.Licensed(); a.Select("treeViewEditPolicies", "Workplace Safety"); a.OnEditor(safety); a.Click("btnEditPolicyStep3"); };
			// With no safety text the step 2 callback is null, and the manual is built from the
			// template text.
			using (App app = Step4(step2: safety == null ? null : edit))
			{
				if (safety != null)
				{
					app.Do(() =>
					{
						// The company name insert's ParamValueID is looked up and then used in the
						// Parameters filter.
						object company = app.Book.Tables["ParamValue"].Select("ParamName='<****INSERT COMPANY NAME****>'").Single()["ParamValueID"];
						// Clearing UsePolicyFormat on every link to that insert gives the company
						// name the format of its own.
						foreach (DataRow link in app.Book.Tables["Parameters"].Select("ParamValueID=" + company)) link["UsePolicyFormat"] = false;
					});
					// Going back a step and forward again rebuilds the manual with the changed
					// flags.
					app.Click("btnPreviousStep");
					app.Click("btnNextStep");
				}
				// The built manual's plain text should hold the profile, categories, policies and
				// filled inserts.
				string text = app.Text("WPRTPublish");
				// "earn Value 3 days" shows that the vacation days insert received the third value
				// FillInserts typed.
				foreach (string part in new[] { "Acme Tools", "Shop Rules", "Time Off and Leave", "Vacation", "earn Value 3 days", expected })
					Assert.Contains(part, text);
				// No insert marker or raw RTF should remain in the published text.
				Assert.DoesNotContain("<***", text);
				Assert.DoesNotContain("****>", text);
				Assert.DoesNotContain("{\\rtf", text);
				// A category heading comes before the text of its policies.
				Assert.True(text.IndexOf("Time Off and Leave") < text.IndexOf("Full-time employees earn"));
				app.Click("zoom200ToolStripMenuItem");
				// The zoom menu sets the text control's ZoomFactor to 200.
				Assert.Equal(200, app.Do(() => app.F<TXTextControl.TextControl>("WPRTPublish").ZoomFactor));
			}
		}

		[Fact]
		public void PageSettingsFontsAndLogo()
		{
			using (App app = Step4())
			{
				// A left margin of 1.5 in the dialog is expected as 150, both in the Book row and
				// in the control's margins.
				app.On<frmPageSettings>(f => { App.Get<NumericUpDown>(f, "numMarginLeft").Value = 1.5m; App.Click(f, "btnOK"); });
				app.Click("pageSettingToolStripMenuItem");
				Assert.Equal(150, app.Book.Tables["Book"].Rows[0]["MarginLeft"]);
				Assert.Equal(150, app.Do(() => app.F<TXTextControl.TextControl>("WPRTPublish").PageMargins.Left));
				// The built manual is shown read-only.
				Assert.Equal(TXTextControl.EditMode.ReadOnly, app.Do(() => app.F<TXTextControl.TextControl>("WPRTPublish").EditMode));
				// The fourth font group is picked, and a size of 16 is expected back in
				// PolicyFontSize.
				app.On<frmFontChange>(f => { App.Get<ListBox>(f, "lstFontGroup").SelectedIndex = 3; App.Get<NumericUpDown>(f, "numFontSize").Value = 16; App.Click(f, "btnOK"); });
				app.Click("fontChangeUtilityToolStripMenuItem");
				Assert.Equal(16, app.Book.Tables["Book"].Rows[0]["PolicyFontSize"]);

				app.On<frmPageSettings>(f => { App.Get<CheckBox>(f, "chkPrintHeader").Checked = false; App.Click(f, "btnOK"); });
				app.Click("pageSettingToolStripMenuItem");
				// The control is saved to an RTF string so the header text can be searched for.
				string rtf = app.Do(() => { string s; app.F<TXTextControl.TextControl>("WPRTPublish").Save(out s, TXTextControl.StringStreamType.RichTextFormat); return s; });
				Assert.DoesNotContain("Supervisor's Policy Manual", rtf); // the header is gone

				string bmp = Path.Combine(app.Home, "logo.bmp"); // a BMP, as the default logo itself is
				// A 20 by 10 bitmap is written as the logo the file picker will return.
				using (System.Drawing.Bitmap logo = new System.Drawing.Bitmap(20, 10)) logo.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
				app.OnFile(bmp);
				try
				{
					app.Click("setDefaultTitlePageLogoToolStripMenuItem");
					// The picked logo is copied into the program folder as DefaultTitle.bmp.
					Assert.True(File.Exists(Path.Combine(App.Bin, "DefaultTitle.bmp")));
					// The title page RTF then embeds a picture, marked by \pict.
					Assert.Contains("\\pict", Util.EncodingtoString((byte[])app.Book.Tables["Book"].Rows[0]["TitlePage"]));
				}
				finally
				{
					File.Delete(Path.Combine(App.Bin, "DefaultTitle.bmp")); // it is the default of every new manual
				}
			}
		}

		[Fact]
		public void PublishAndHistory()
		{
			using (App app = Step4())
			{
				// Publishing needs a licence; Yes answers its confirmation.
				app.Licensed();
				app.OnMessage("Yes");
				app.Click("publishToolStripMenuItem");
				Assert.Equal("Published", app.Book.Tables["Book"].Rows[0]["Status"]);
				// The Published table holds one row with the whole manual stored as bytes.
				Assert.Contains("Acme Tools", Util.EncodingtoString((byte[])app.Book.Tables["Published"].Rows.Cast<DataRow>().Single()["Book"]));
				string[] versions = null;
				// The history form's version list is read and the form closed; the first publish
				// is version 1.
				app.On<frmHistory>(f => { versions = App.Get<ListView>(f, "lvwPublished").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); f.Close(); });
				app.Click("publishedHistoryToolStripMenuItem");
				Assert.Equal(new[] { "1" }, versions);
			}
		}

		[Fact]
		public void PrintPdfAndRtf()
		{
			using (App app = Step4())
			{
				app.Licensed();
				string preview = null;
				// The print preview is recognised by a title ending in the book name and closed
				// through its Close button.
				app.On(f => f.Text.EndsWith("Shop Rules"), f => { preview = f.Text; App.Find<Button>(f, b => b.Text == "Close").PerformClick(); });
				app.Click("printToolStripMenuItem");
				Assert.Contains("preview", preview.ToLower());
				foreach (string kind in new[] { "PDF", "RTF" })
				{
					string file = Path.Combine(app.Home, "manual." + kind);
					app.OnFile(file);
					// The menu item name is built from the kind, as printToPDF or printToRTF, and
					// OnFile supplies the target file.
					app.Click("printTo" + kind + "ToolStripMenuItem");
					// Each file starts with its format's signature.
					Assert.StartsWith(kind == "PDF" ? "%PDF" : "{\\rtf", File.ReadAllText(file));
				}
			}
		}

		[Fact]
		public void CloseAsksToSave()
		{
			using (App app = new App().Start().Step2())
			{
				// Select: Yes to saving, then the Save As cancelled: the manual stays open
				app.On<frmCustomMessageBox>(f => App.Click(f, "btnYes"));
				// The save dialog is a form whose type is named DialogForm. It is cancelled by
				// clicking the cancelButton held in its owner field.
				app.On(f => f.GetType().Name == "DialogForm", f => ((Button)App.Get(App.Get(f, "owner"), "cancelButton")).PerformClick());
				app.On<frmStart>(f => App.Click(f, "btnNew"));
				app.Click("selectToolStripMenuItem");
				// Cancelling the save keeps the same manual loaded at the same step.
				Assert.Equal("Shop Rules", app.Book.Tables["Book"].Rows[0]["BookName"]);
				Assert.Equal("tsStep2", app.Tab);

				string file = Path.Combine(app.Docs, "closed.sbk");
				// On closing, Yes to saving leads to a file picker, because this manual has never
				// been saved.
				app.On<frmCustomMessageBox>(f => App.Click(f, "btnYes"));
				app.OnFile(file);
				app.Do(() => app.Form.Close());
				app.WaitFor(() => app.Closed);
				// The file written on close is read back to check the name and the number of
				// bookPolicies rows.
				DataSet saved = App.ReadManual(file);
				Assert.Equal("Shop Rules", saved.Tables["Book"].Rows[0]["BookName"]);
				Assert.Equal(app.Book.Tables["bookPolicies"].Rows.Count, saved.Tables["bookPolicies"].Rows.Count);
			}
		}

		[Theory, InlineData(false), InlineData(true)]
		public void NewAfterSavingOrDeletingTheOpenManual(bool delete)
		{
			using (App app = new App())
			{
				string file = app.SavedManual();
				app.Start(false, file);
				// A changed company name makes the manual need saving.
				app.Do(() => app.Book.Tables["Book"].Rows[0]["CompanyName"] = "Acme Hardware");
				app.On<frmCustomMessageBox>(f => App.Click(f, "btnYes")); // saved into the open file, with no Save As
				// OnMessage answers Yes to the delete confirmation; the new menu uses it only if
				// it asks.
				app.OnMessage("Yes");
				app.On<frmStart>(f => App.Click(f, "btnNew"));
				app.Click(delete ? "deleteCurrentPolicyManualToolStripMenuItem" : "newToolStripMenuItem");
				Assert.Equal("New Policy Manual", app.Book.Tables["Book"].Rows[0]["BookName"]);
				// When saved, the file holds the new company name; when deleted, the file no
				// longer exists.
				Assert.Equal(delete ? null : "Acme Hardware", File.Exists(file) ? App.ReadManual(file).Tables["Book"].Rows[0]["CompanyName"] : null);
			}
		}

		[Fact]
		public void PolicyListReport()
		{
			using (App app = new App())
			{
				app.Start(false, app.SavedManual());
				string report = null;
				app.On<frmReports>(f => { report = App.Get<RichTextBox>(f, "rtbReport").Text; f.Close(); });
				app.Click("policyList");
				// The report text is split into trimmed, non-empty lines; the first five are the
				// company, the title and the start of the policy tree.
				string[] lines = report.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
				Assert.Equal(new[] { "Acme Tools", "Shop Rules - Policy List", "Introduction", "Welcome", "Employment" }, lines.Take(5));
				Assert.Contains("Jury Duty", lines);
				Assert.DoesNotContain("Drug-Free Workplace", lines); // not included
			}
		}

		[Fact]
		public void PolicyUpdates()
		{
			using (App app = new App())
			{
				string file = app.SavedManual();
				DataSet old = App.ReadManual(file);
				// Policy 8 is removed from all three tables and the file resaved, so the manual
				// looks as if it predates that policy.
				foreach (string table in new[] { "Policies", "Sup_Content", "bookPolicies" })
					foreach (DataRow row in old.Tables[table].Select("PolicyID=8")) row.Delete();
				new XmlToDataSet().Save(old, file, ".sbk");
				app.Start(false, file);

				string[] offered = null;
				// The update dialog should offer only the removed policy; btnAdd adds it back.
				app.On<frmOldPolicyUpdate>(f => { offered = App.Get<ListView>(f, "lvwPolicies").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); App.Click(f, "btnAdd"); });
				app.Click("updateOldPoliciesToolStripMenuItem");
				Assert.Equal(new[] { "Jury Duty" }, offered);
				// The restored policy is expected to get ContentID 801.
				Assert.Equal(801, app.Policy(8)["ContentID"]);
				Assert.NotNull(app.Node("treeViewEditPolicies", "Jury Duty"));

				// Changing the state leads to an alert on leaving step 2 that lists the policies
				// this profile adds or changes.
				app.Pick("comboStateID", "California");
				string[] changes = null;
				app.On<frmPolicyAlertChange>(f => { changes = App.Get<ListView>(f, "lvwChanges").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray(); App.Click(f, "btnOK"); });
				app.Click("btnNextStep");
				Assert.Equal(new[] { "New Policy Meal and Rest Breaks", "Change Hours of Work and Overtime" }, changes);
				// After OK, the changed policies are expected to hold ContentIDs 402 and 502.
				Assert.Equal(402, app.Policy(4)["ContentID"]);
				Assert.Equal(502, app.Policy(5)["ContentID"]);
			}
		}

		[Fact]
		public void AWrongProductKeyIsRefused()
		{
			using (App app = new App().Start())
			{
				// The key stored in the ini file before the attempt is kept so it can be compared
				// afterwards.
				string demoKey = new IniFile(app.Ini).IniReadValue("Program", "ACCESS");
				string message = null;
				app.On<frmShowProductKey>(f =>
				{
					App.Get<TextBox>(f, "edtProductKey").Text = "QWERTYUIOPASDFGH";
					App.Click(f, "btnOK");
					// The refusal is read from the dialog's label before the dialog is cancelled.
					message = App.Get<Label>(f, "lblMessage").Text;
					App.Click(f, "btnCancel");
				});
				app.Click("enterProductKeyCodeToolStripMenuItem");
				Assert.Equal("The product key is not valid.", message);
				// A refused key leaves the stored key unchanged and the program in demo mode.
				Assert.Equal(demoKey, new IniFile(app.Ini).IniReadValue("Program", "ACCESS"));
				Assert.True(app.F<bool>("bInDemoOrExpired"));
			}
		}

		[Theory, InlineData("s3cret#1", true), InlineData("wrong", false)]
		public void PasswordAndLogin(string typed, bool opens)
		{
			// The ini file text holding the set password is carried from the first App into the
			// second.
			string ini;
			using (App app = new App().Start())
			{
				app.On<frmChangePassword>(f => { App.Get<TextBox>(f, "edtNewPassword").Text = "s3cret#1"; App.Get<TextBox>(f, "edtConfirmPassword").Text = "s3cret#1"; App.Click(f, "btnOK"); });
				app.Click("setPasswordToolStripMenuItem");
				ini = File.ReadAllText(app.Ini);
			}
			using (App app = new App(ini))
			{
				app.On<frmLogin>(f => { App.Get<TextBox>(f, "edtPassword").Text = typed; App.Click(f, "btnOK"); });
				// opens is passed to Start, so only a correct password goes on to a new manual.
				app.Start(opens);
				// The wait ends either when the program closes or when the start dialog appears.
				app.WaitFor(() => app.Closed || app.Seen.Any(s => s.StartsWith("frmStart")));
				Assert.Equal(!opens, app.Closed);
				// The disclaimer appears only after a successful login.
				Assert.Equal(opens, app.Seen.Contains("frmDisplayMessage: Disclaimer"));
			}
		}

		[Fact]
		public void HintsAndShowHintsAgain()
		{
			using (App app = new App())
			{
				string hint = null;
				// The step 1 hint is read, then turned off with its don't-show check box.
				app.On(f => f.Text.StartsWith("Step 1"), f => { hint = App.Get<RichTextBox>(f, "edtMessage").Text; App.Get<CheckBox>(f, "chkDontShow").Checked = true; App.Click(f, "btnOK"); });
				app.Start();
				Assert.Contains("Enter the names of the policy manual", hint);
				IniFile ini = new IniFile(app.Ini);
				// Turning the hint off writes false to ShowHintStepOne; the menu item sets it back
				// to true.
				Assert.Equal("false", ini.IniReadValue("Program", "ShowHintStepOne"));
				app.Click("showPopupHintsToolStripMenuItem");
				Assert.Equal("true", ini.IniReadValue("Program", "ShowHintStepOne"));
			}
		}

		[Fact]
		public void Step4HintIsNotStep3s()
		{
			// With the step 4 hint turned off in the ini file, the step 4 message still appears by
			// its title.
			using (App app = Step4("[Program]\nShowHintStepFour=false\n"))
				Assert.Contains("frmDisplayMessage: Step 4 - View / Publish", app.Seen);
		}

		[Fact]
		public void UpdateChecks()
		{
			// The ini file points updates at the test server and turns on checking at start-up.
			using (UpdateServer server = new UpdateServer())
			using (App app = new App("[SUP_HANDBOOK]\nAutoupdates=true\nUpdateURL=" + server.Url + "\n"))
			{
				app.Start();
				// The check at start-up adds the first message; the menu check adds the second,
				// with both version numbers.
				app.WaitFor(() => app.Messages.Count == 1); // the check at start-up, on its own
				Assert.Contains("newer version", app.Messages[0]);
				app.Click("checkForUpdatesToolStripMenuItem");
				Assert.Contains("5.1.0.0 (you have 5.0.0.0)", app.Messages[1]);
				// The menu item turns automatic updates off in the ini file.
				app.Click("automaticUpdatesToolStripMenuItem");
				Assert.Equal("false", new IniFile(app.Ini).IniReadValue("SUP_HANDBOOK", "Autoupdates"));
			}
		}

		[Fact]
		public void ViewDataAboutHelpExit()
		{
			// ViewData in the Support section makes the view data menu item available.
			using (App app = new App("[Support]\nViewData=true\n").Start())
			{
				Assert.True(app.Do(() => app.F<ToolStripMenuItem>("viewDataToolStripMenuItem").Available));
				object shown = null;
				app.On<frmView>(f => { shown = App.Get<DataGrid>(f, "grdData").DataSource; f.Close(); });
				app.Click("viewDataToolStripMenuItem");
				// The data view shows the manual's own DataSet object, not a copy.
				Assert.Same(app.Book, shown);
				app.On<frmAbout>(f => f.Close());
				app.Click("aboutToolStripMenuItem");
				Assert.Contains("frmAbout: About Supervisor's Policy Manual", app.Seen);

				string viewer = Path.Combine(app.Home, "viewer.sh"), opened = Path.Combine(app.Home, "help.txt");
				// The script writes the arguments it receives into help.txt, so the help file the
				// program opens can be checked.
				File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"" + opened + "\"\n");
				System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
				// MONO_HELP_VIEWER is set to the script only for the help click and cleared in
				// finally.
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
				try
				{
					app.Click("contentsToolStripMenuItem");
					app.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
					Assert.Contains("SupHandbook.chm", File.ReadAllText(opened));
				}
				finally
				{
					Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
				}

				// No declines saving on exit, so the program closes without a file picker.
				app.On<frmCustomMessageBox>(f => App.Click(f, "btnNo"));
				app.Click("exitToolStripMenuItem");
				app.WaitFor(() => app.Closed);
			}
		}

		[Fact]
		public void SpanishPolicyNames()
		{
			using (App app = new App())
			{
				// The template in the Templates folder is edited before Start, so the new manual
				// is built from the changed copy.
				string path = Path.Combine(app.Templates, "Sup_Handbook.xml"); // a policy with Spanish text only
				DataSet template = new DataSet();
				template.ReadXml(path);
				// Clearing ENPolicy leaves content 901 with Spanish text only.
				template.Tables["Sup_Content"].Select("Sup_ContentID=901")[0]["ENPolicy"] = DBNull.Value;
				template.WriteXml(path, XmlWriteMode.WriteSchema);
				app.Start().Step2();
				// The language group is made visible so the Spanish radio button can be clicked.
				app.Do(() => app.F<Control>("groupLanguage").Visible = true); // as the bilingual licence shows it
				app.Click("radioSpanish");
				Assert.Equal(Language.language.Spanish, Language.type);
				Assert.NotNull(app.Node("treeViewEditPolicies", "Tiempo libre y permisos"));
				Assert.NotNull(app.Node("treeViewEditPolicies", "Vacaciones"));
				// In Spanish the tree shows Spanish names in place of the English ones.
				Assert.Null(app.Node("treeViewEditPolicies", "Vacation"));
				app.Click("btnNextStep");
				// The Spanish-only policy still appears in step 3, so its insert is asked for.
				Assert.NotNull(app.Node("TreeViewParameters", "Seguridad en el trabajo")); // its insert is asked for
				app.On<frmPolicyAlertChange>(f => App.Click(f, "btnCancel")); // the template has no English text for it to compare
				app.Click("checkForPolicyUpdatesToolStripMenuItem");
			}
		}
	}
}
