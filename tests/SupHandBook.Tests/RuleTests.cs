/*
 * Runs xunit tests against the handbook application's rules: licence keys, per-step validation,
 * choosing policy content, merging newer templates into saved manuals, saving manuals, importing
 * old handbooks, the updater's checks and the main form's title. Each test builds an App in a
 * using block, arranges files or table rows first, then starts or drives the app and asserts on
 * its tables, messages, tab or form text. ImportedHandbook runs a single import that xunit shares
 * across the class, and ImportReplacesInserts reads only the policies table it keeps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SupHandBook.ShareLib;
using Xunit;

namespace SupHandBook.Tests
{
	/// <summary>
	/// The old handbook of Data/Sample.HBK, with Jury Duty left out and the work hours not filled in, imported
	/// once for the import tests.
	/// </summary>
	public class ImportedHandbook
	{
		/// <summary>
		/// Copy of the imported book's bookPolicies table, so the rows stay readable after the App
		/// that produced them is disposed.
		/// </summary>
		public readonly DataTable Policies;

		/// <summary>
		/// Edits the sample before importing: excluding policy 8 is what makes its imported text
		/// DBNull, and emptying paramValue 2 is what leaves policy 4's work-hours insert
		/// unreplaced.
		/// </summary>
		public ImportedHandbook()
		{
			using (App app = new App())
			{
				DataSet old = App.ReadManual(Path.Combine(App.Bin, "Data/Sample.HBK"));
				old.Tables["bookPolicies"].Select("PolicyID=8")[0]["Include"] = false;
				old.Tables["paramValue"].Select("paramValueID=2")[0]["ENParamValue"] = DBNull.Value;
				new XmlToDataSet().Save(old, Path.Combine(app.Docs, "Sample.HBK"), ".HBK");
				// The import button handler is registered before the file answer and before Start,
				// so both are waiting when the start form appears.
				app.On<frmStart>(f => App.Click(f, "btnImport"));
				app.OnFile(Path.Combine(app.Docs, "Sample.HBK"));
				app.Start(false);
				Policies = app.Book.Tables["bookPolicies"].Copy();
			}
		}
	}

	/// <summary>The rules the features rest on.</summary>
	public class RuleTests : IClassFixture<ImportedHandbook>
	{
		/// <summary>
		/// xunit builds this fixture once and hands the same instance to every test in the class.
		/// </summary>
		readonly ImportedHandbook imported;

		public RuleTests(ImportedHandbook imported) { this.imported = imported; }

		/// <summary>
		/// Wraps text in a minimal RTF document with one Arial font at 10 pt (fs20 counts
		/// half-points), e.g. Rtf("Hi") ends in "\fs20 Hi\par\r\n}".
		/// </summary>
		static string Rtf(string text) { return "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20 " + text + "\\par\r\n}"; }

		[Theory]
		[InlineData("", Util.KeyCodeType.Demo, false)]                   // the first start makes a 30-day demo key
		[InlineData("DSHB{0}2001-01-01", Util.KeyCodeType.Demo, true)]   // an expired demo
		public void IsRegister(string key, Util.KeyCodeType expected, bool expired)
		{
			using (App app = new App())
			{
				string version = Util.GetMajorVersion(System.Windows.Forms.Application.ExecutablePath);
				key = string.Format(key, version);
				IniFile ini = new IniFile(app.Ini);
				// An ACCESS value is written only for a non-empty key, so the empty case checks a
				// first start with no key stored.
				if (key.Length > 0) ini.IniWriteValue("Program", "ACCESS", EncryptDecryptRegistrationKey.Encrypt(key));
				Assert.Equal(expected, Util.isRegister());
				Assert.Equal(expected, Util.License.License);
				Assert.Equal(expired, Util.License.Expired);
				// Demo holds for the generated key and for an expired one, e.g.
				// "DSHB{0}2001-01-01" formatted with major version 5 reads "DSHB52001-01-01" and
				// has long expired.
				Assert.Equal(key.Length == 0 || expired, Util.License.Demo);
				if (key.Length == 0)
				{
					// A first start must store a demo key that expires 30 days from today, written
					// encrypted under Program/ACCESS.
					Assert.Equal(DateTime.Today.AddDays(30), Util.License.ExpireDate);
					Assert.Equal("DSHB" + version + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), EncryptDecryptRegistrationKey.Decrypt(ini.IniReadValue("Program", "ACCESS")));
				}
			}
		}

		[Theory]
		[InlineData("BookName", "Book Name required", "tsStep1")]
		[InlineData("CompanyName", "Company Name required", "tsStep1")]
		[InlineData("EmpCountID", "Please select the number of employees", "tsStep1")]
		[InlineData("StateID", "A state must be selected", "tsStep1")]
		[InlineData("IndustryID", "Please select an Industry", "tsStep1")]
		[InlineData("Include", "At least one Policy must be selected", "tsStep2")]
		[InlineData("Inserts", "All Inserts must be filled out", "tsStep3")]
		public void CheckStepForError(string missing, string message, string tab)
		{
			// The missing field's name is passed to Step2; for Include and Inserts the error
			// appears only after the extra actions below.
			using (App app = new App().Start().Step2(blank: missing))
			{
				if (missing == "Include")
				{
					// The category nodes are collected and each category's policies unchecked
					// inside app.Do calls, leaving no policy selected before Next.
					foreach (TreeNode category in app.Do(() => app.F<TreeView>("treeViewEditPolicies").Nodes.Cast<TreeNode>().ToArray()))
						app.Do(() => { foreach (TreeNode policy in category.Nodes) policy.Checked = false; });
					app.Click("btnNextStep");
				}
				if (missing == "Inserts") app.Click("btnStep4");
				// The newest message must start with the expected text, and the app must stay on
				// the tab of the failing step.
				Assert.StartsWith(message, app.Messages.Last());
				Assert.Equal(tab, app.Tab);
			}
		}

		/// <summary>
		/// Policy 4 has default content 401 and state-5 content 402; policy 5 exists only as 502
		/// for state 5; policy 7 needs EmpCountID 4; policy 3 drops out for a government; policy 10
		/// is present but not included.
		/// </summary>
		[Theory]
		[InlineData(1, 1, false, 4, 401, true)]    // the default content
		[InlineData(5, 1, false, 4, 402, true)]    // the state's own content
		[InlineData(5, 1, false, 5, 502, true)]    // the state's own, where the default is excluded
		[InlineData(1, 1, false, 5, 0, false)]     // excluded
		[InlineData(1, 4, false, 7, 702, true)]    // 50 employees or more
		[InlineData(1, 1, false, 7, 0, false)]     // fewer: excluded
		[InlineData(1, 1, true, 3, 0, false)]      // a government: excluded
		[InlineData(1, 1, false, 10, 1001, false)] // not recommended: in the manual, left out
		public void GetChangeBookPolicyChoosesContent(int stateID, int empCountID, bool government, int policyID, int contentID, bool include)
		{
			using (App app = new App())
			{
				DataSet book = new XmlToDataSet().Load();
				DataRow row = book.Tables["Book"].Rows[0];
				row["StateID"] = stateID;
				row["EmpCountID"] = empCountID;
				row["IndustryID"] = 1;
				row["Government"] = government;
				row["ManualLabor"] = false;
				row["UnionLabor"] = false;
				new ShareLib.Application().GetChangeBookPolicy(book, true, new List<int>());
				DataRow[] policy = book.Tables["bookPolicies"].Select("PolicyID=" + policyID);
				// A row for the policy exists only where content is expected, so an excluded
				// policy gives zero rows.
				Assert.Equal(contentID == 0 ? 0 : 1, policy.Length);
				if (contentID != 0)
				{
					Assert.Equal(contentID, policy[0]["ContentID"]);
					Assert.Equal(include, policy[0]["Include"]);
				}
			}
		}

		/// <summary>
		/// Template time 2030 is newer than the saved manual and merges, 2020 is older and does
		/// not; a customised policy keeps its text unless the offered update is accepted.
		/// </summary>
		[Theory]
		[InlineData("2030-01-01", false, "Vacation is earned by seniority.", 601)]   // a newer template merges
		[InlineData("2020-01-01", false, "Full-time employees earn", 601)]           // an older one does not
		[InlineData("2030-01-01", true, "Our own vacation rules.", 601)]             // a customised policy keeps its text and content
		[InlineData("2030-01-01", true, "Vacation is earned by seniority.", 603)]    // unless the update is accepted: the variant of its 75-mile band
		[InlineData("2030-01-01", false, "Welcome to the supervisory team", 601, 1)] // a policy with no English text takes the template's
		public void UpdateAllbooksOnOpen(string templateTime, bool customised, string expected, int contentID, int policyID = 6)
		{
			using (App app = new App())
			{
				string file = app.SavedManual();
				// Only the customised and policy-1 cases rewrite the saved manual: customised text
				// is encoded RTF, and DBNull leaves policy 1 with no English text.
				if (customised || policyID != 6)
				{
					DataSet manual = App.ReadManual(file);
					manual.Tables["bookPolicies"].Select("PolicyID=" + policyID)[0]["ENPolicy"] = customised ? (object)Util.EncodingtoByte(Rtf("Our own vacation rules.")) : DBNull.Value;
					// This band matches the Min75 of 50 given to the cloned content 603, which is
					// chosen once an update is accepted.
					manual.Tables["Book"].Rows[0]["A75MileCountID"] = 2; // 50 or more employees within 75 miles
					new XmlToDataSet().Save(manual, file, ".sbk");
					// Cancel keeps content 601 and the custom text; OK takes the update and with
					// it content 603.
					if (customised) app.On<frmPolicyAlertChange>(f => App.Click(f, contentID == 601 ? "btnCancel" : "btnOK")); // the update offered for it
				}
				string path = Path.Combine(app.Templates, "Sup_Handbook.xml");
				DataSet template = new DataSet();
				template.ReadXml(path);
				// The template's createTime is compared with the manual's to decide whether to
				// merge.
				template.Tables["UpdateTime"].Rows[0]["createTime"] = DateTime.Parse(templateTime);
				template.Tables["Sup_Content"].Select("Sup_ContentID=601")[0]["ENPolicy"] = Util.EncodingtoByte(Rtf("Vacation is earned by seniority."));
				if (customised)
				{
					// Content 603 is a copy of 601 that differs only in its ID, Min75 band and
					// display name.
					DataRow band = template.Tables["Sup_Content"].Rows.Add(template.Tables["Sup_Content"].Select("Sup_ContentID=601")[0].ItemArray);
					band["Sup_ContentID"] = 603;
					band["Min75"] = 50;
					band["PolicyDisplay"] = "_Default, 50 within 75 miles";
				}
				// The schema is written with the data so ENPolicy reads back as bytes.
				template.WriteXml(path, XmlWriteMode.WriteSchema);

				app.Start(false, file);
				Assert.Contains(expected, Util.EncodingtoString((byte[])app.Policy(policyID)["ENPolicy"]));
				Assert.Equal(contentID, app.Policy(6)["ContentID"]);
				// The alert form appears only for a customised policy that a newer template
				// changes.
				Assert.Equal(customised, app.Seen.Any(s => s.StartsWith("frmPolicyAlertChange")));
			}
		}

		[Theory]
		[InlineData("Shop Rules", "Shop Rules.sbk")]
		[InlineData("Shop Rules.SBK", "Shop Rules.SBK")]
		public void XmlToDataSetSavesAndLoadsAManual(string name, string file)
		{
			using (App app = new App())
			{
				DataSet template = new XmlToDataSet().Load();
				// The shipped template holds 10 policies.
				Assert.Equal(10, template.Tables["Policies"].Rows.Count);
				File.WriteAllText(Path.Combine(app.Docs, file), "an older file");
				// Saving "Shop Rules" adds ".sbk", while "Shop Rules.SBK" keeps its extension;
				// either way the older file is overwritten, leaving just one file in Docs.
				new XmlToDataSet().Save(template, Path.Combine(app.Docs, name), ".sbk");
				Assert.Equal(new[] { file }, Directory.GetFiles(app.Docs).Select(Path.GetFileName));
				DataSet saved = new XmlToDataSet().Load(Path.Combine(app.Docs, file));
				// Each table's name and row count must survive the round trip, e.g. "Policies10"
				// on both sides.
				Assert.Equal(template.Tables.Cast<DataTable>().Select(t => t.TableName + t.Rows.Count), saved.Tables.Cast<DataTable>().Select(t => t.TableName + t.Rows.Count));
				Assert.Equal(typeof(byte[]), saved.Tables["Sup_Content"].Columns["ENPolicy"].DataType);
			}
		}

		[Theory]
		[InlineData(1, "Welcome to Harbor Point Logistics! We are glad")]            // an insert in the text
		[InlineData(2, " Harbor Point Logistics is an equal opportunity employer.")] // at its start
		[InlineData(6, "earn ten (10) days of paid vacation each year. Please request vacation at least two weeks in advance.")] // two inserts
		[InlineData(7, "up to 12 weeks of unpaid family or medical leave")]          // found through its policy: the content differs
		[InlineData(5, null)]                                                        // a policy the old handbook lacks
		[InlineData(8, null)]                                                        // one it left out
		[InlineData(4, "Our normal workday is \\{workhours")]                        // an insert it left empty stays as it is
		public void ImportReplacesInserts(int policyID, string expected)
		{
			// Single requires exactly one row per policy, so policies 5 and 8 still have rows,
			// only with DBNull text.
			object text = imported.Policies.Select("PolicyID=" + policyID).Single()["ENEMPPolicy"];
			if (expected == null)
				Assert.Equal(DBNull.Value, text);
			else
			{
				Assert.Contains(expected, Util.EncodingtoString((byte[])text));
				// No "{Company" placeholder may remain once inserts are replaced.
				Assert.DoesNotContain("{Company", Util.EncodingtoString((byte[])text));
			}
		}

		[Fact]
		public void GNUpdaterChecksThroughANetworkPath()
		{
			using (App app = new App())
			{
				// dir is the local data folder the updater works in; share stands for the network
				// path it checks.
				string dir = Path.Combine(app.Home, ".local/share/Lorvirel"), share = Path.Combine(app.Home, "share"), target = Path.Combine(dir, "SupHandBook.xml");
				string info = "<Root><Info><ProductInfo Dir='Updates/SupHandbook.net/5'/><Current Version='5.0.0.0'/><Marketing Active='True' Number='{0}' parameter='{1}'/><GNDownload.exe Version='{2}'/>{3}</Info></Root>";
				foreach (string d in new[] { dir, share }) Directory.CreateDirectory(Path.Combine(d, "Updates/Downloader"));
				Directory.CreateDirectory(Path.Combine(share, "Updates/SupHandbook.net/5"));
				File.WriteAllText(Path.Combine(dir, "Updates/Downloader/GNDownload.exe"), "old"); // copied at setup
				File.WriteAllText(Path.Combine(share, "Updates/Downloader/GNDownload.exe"), "new");
				File.WriteAllText(Path.Combine(share, "Updates/SupHandbook.net/5/SupHandBookSrc.xml"), string.Format(info, 2, "Bilingual", "1.0.0.1", ""));
				File.WriteAllText(Path.Combine(dir, "SupHandBookSrc.xml"), "<Root/>"); // from an earlier check
				// The local file has no Updates element, so the first check must report an update
				// due.
				File.WriteAllText(target, string.Format(info, 1, "", "1.0.0.0", "")); // an older file: no Updates
				var updater = new GNUpdater { exeName = System.Windows.Forms.Application.ExecutablePath, downLoadRouter = "dlPath" };
				updater.DownLoadPath.Path = share;
				updater.Init();
				Assert.True(updater.checkLastUpdate());
				Assert.True(updater.GetSourceXMl(false));
				// The newer downloader is copied over the local one and its version recorded in
				// the local file.
				updater.updateDownloader();
				Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Updates/Downloader/GNDownload.exe")));
				Assert.Contains("<GNDownload.exe Version=\"1.0.0.1\"", File.ReadAllText(target));
				updater.doMarketing(); // for another edition: nothing shown

				// checked on 1 December 2024, read on a day-first machine when the days between checks are just up
				File.WriteAllText(target, string.Format(info, 1, "", "1.0.0.1", "<Updates Active='True' LastUpdate='12/01/2024'/>"));
				updater.Init();
				// daysBetweenUpdates is set to exactly the days since the stored LastUpdate, so
				// the interval has just been reached.
				App.Set(updater, "daysBetweenUpdates", (DateTime.Today - new DateTime(2024, 12, 1)).Days);
				var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
				// Under en-GB the stored month-first date would read day-first as an earlier
				// month, well past the interval, so the false result holds only if the date is
				// read month-first whatever the culture; the culture is restored in finally.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
				try { Assert.False(updater.checkLastUpdate()); }
				finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
			}
		}

		/// <summary>
		/// NEW and a bare file name both give the new-handbook title and need Save As; a path keeps
		/// only the part after its last slash or backslash.
		/// </summary>
		[Theory]
		[InlineData("NEW", "[New Handbook]", "New Policy Manual.SBK", true)]
		[InlineData("/home/me/Documents\\Lorvirel\\Handbooks\\Shop Rules.sbk", "[Shop Rules.sbk]", "Shop Rules.sbk", false)]
		[InlineData("Shop Rules.sbk", "[New Handbook]", "New Policy Manual.SBK", true)] // no folder in it: as it was
		public void SetFormTitleAndCheckForSave(string title, string shown, string fileName, bool saveAs)
		{
			using (App app = new App().Start())
			{
				app.Do(() => App.Call(app.Form, "setFormTitle", title));
				Assert.Equal(ConstantValue.C_AppTitle + " - " + shown, app.Do(() => app.Form.Text));
				Assert.Equal(fileName, app.F<string>("strSelectedFileName"));
				// checkForSave returns true when the handbook has no file yet and must go through
				// Save As.
				Assert.Equal(saveAs, app.Do(() => (bool)App.Call(app.Form, "checkForSave")));
			}
		}
	}
}
