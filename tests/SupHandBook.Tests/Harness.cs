using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms state (Application.OpenForms, the licence, the language) is process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SupHandBook.Tests
{
	/// <summary>
	/// Runs the program as Program.Main does (Application.Run(new frmMain(args)) on an STA thread) with HOME in a
	/// temporary folder holding the template, and answers its dialogs as a user would: a WinForms timer on the
	/// program's thread hands each newly shown dialog to the first matching answer the test gave, or to a default
	/// (hints and the disclaimer: OK; the licence notice: Cancel; a message box: its first button). Message boxes
	/// and file dialogs are Mono's own forms (MessageBoxForm, FileDialog's DialogForm), reached by their fields.
	/// </summary>
	public sealed class App : IDisposable
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

		public readonly string Home, Templates, Ini, Docs;
		public frmMain Form;
		public readonly List<string> Messages = new List<string>(); // text of every message box shown
		public readonly List<string> Seen = new List<string>();     // type and caption of every dialog shown
		readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		readonly HashSet<Form> answered = new HashSet<Form>(), seen = new HashSet<Form>();
		readonly List<Exception> errors = new List<Exception>();
		volatile bool started;
		Thread thread;
		Control marshal;

		[DllImport("__Internal")]
		static extern void mono_runtime_set_main_args(int argc, string[] argv);

		static App()
		{
			// The program finds its hints, version and logo beside its own exe (Application.ExecutablePath).
			mono_runtime_set_main_args(1, new[] { Path.Combine(Bin, "SupHandBook.exe") });
		}

		/// <summary>A fresh HOME with the template installed, and settings written to the ini first.</summary>
		public App(string ini = null)
		{
			Home = Path.Combine(Path.GetTempPath(), "sht-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Templates = Path.Combine(Home, ".local/share/Lorvirel/Templates");
			Docs = Path.Combine(Home, "Documents");
			Ini = Path.Combine(Templates, "SupHandbook.ini");
			Directory.CreateDirectory(Templates);
			Directory.CreateDirectory(Docs);
			File.Copy(Path.Combine(Bin, "Templates/Sup_Handbook.xml"), Path.Combine(Templates, "Sup_Handbook.xml"));
			if (ini != null) File.WriteAllText(Ini, ini);
			Environment.SetEnvironmentVariable("HOME", Home);
		}

		/// <summary>Starts the program; startNew answers the start dialog with New unless the test answers it.</summary>
		public App Start(bool startNew = true, params string[] args)
		{
			if (startNew) On<frmStart>(f => Click(f, "btnNew"));
			thread = new Thread(() =>
			{
				ThreadExceptionEventHandler failed = (s, e) => { lock (errors) errors.Add(e.Exception); };
				System.Windows.Forms.Application.ThreadException += failed;
				marshal = new Control();
				marshal.CreateControl();
				// Mono posts every WindowsFormsSynchronizationContext to one control, made on the first program's thread.
				typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", All).SetValue(null, marshal);
				var timer = new System.Windows.Forms.Timer { Interval = 25 };
				timer.Tick += (s, e) => Answer();
				timer.Start();
				try
				{
					Form = new frmMain(args);
					Form.Shown += (s, e) => started = true;
					System.Windows.Forms.Application.Run(Form);
				}
				catch (Exception e) { lock (errors) errors.Add(e); }
				timer.Dispose();
				System.Windows.Forms.Application.ThreadException -= failed;
				started = true;
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			return Guard(() => { WaitFor(() => started); Check(); });
		}

		/// <summary>Runs a step of a chained start (new App().Start().Step2()), closing the program when it fails.</summary>
		public App Guard(Action step)
		{
			try { step(); return this; }
			catch { Dispose(); throw; }
		}

		public bool Closed { get { return !thread.IsAlive; } }

		/// <summary>Answers the next dialog that matches (one answer for one dialog).</summary>
		public void On(Func<Form, bool> match, Action<Form> act)
		{
			lock (answers) answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
		}

		public void On<T>(Action<T> act) where T : Form { On(f => f is T, f => act((T)f)); }

		/// <summary>Answers the next message box with the button of that text.</summary>
		public void OnMessage(string button) { On(IsMessage, f => ClickText(f, button)); }

		/// <summary>Answers the next file dialog by typing the name and pressing Open / Save.</summary>
		public void OnFile(string path)
		{
			On(f => f.GetType().Name == "DialogForm", f =>
			{
				object dlg = Get(f, "owner"), view = Get(dlg, "mwfFileView");
				Call(view, "ChangeDirectory", null, Path.GetDirectoryName(path)); // opens the folder
				// and waits for it to be listed: a listing that ends after the dialog closed kills the process
				for (Thread lister; (lister = (Thread)Get(Get(view, "vfs"), "worker")) != null && lister.IsAlive; ) Thread.Sleep(10);
				System.Windows.Forms.Application.DoEvents();
				((ComboBox)Get(dlg, "fileNameComboBox")).Text = Path.GetFileName(path);
				((Button)Get(dlg, "openSaveButton")).PerformClick();
			});
		}

		static bool IsMessage(Form f) { return f.GetType().Name == "MessageBoxForm"; }

		void Answer()
		{
			Form[] open = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible && f.IsHandleCreated && !f.InvokeRequired).ToArray();
			foreach (Form f in open)
			{
				if (answered.Contains(f) || f is frmSplash || f is frmProgress) continue;
				if (seen.Add(f))
				{
					f.FormClosed += (s, e) => { seen.Remove(f); answered.Remove(f); };
					Seen.Add(f.GetType().Name + ": " + f.Text);
					if (IsMessage(f)) Messages.Add((string)Get(f, "msgbox_text"));
				}
				// A dialog under another modal one (a file dialog under its complaint, say) waits for that one to close.
				if (!f.Enabled || (!IsMessage(f) && open.Any(IsMessage))) continue;
				answered.Add(f);
				KeyValuePair<Func<Form, bool>, Action<Form>> answer;
				lock (answers)
				{
					answer = answers.FirstOrDefault(a => a.Key(f));
					answers.Remove(answer);
				}
				Action<Form> act = answer.Value ?? Default;
				f.BeginInvoke((MethodInvoker)(() =>
				{
					if (!f.Enabled || (!IsMessage(f) && System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(m => m.Visible && IsMessage(m))))
					{
						answered.Remove(f);
						if (answer.Value != null) lock (answers) answers.Insert(0, answer);
						return;
					}
					try { act(f); } catch (Exception e) { lock (errors) errors.Add(e); }
				}));
			}
		}

		void Default(Form f)
		{
			if (f is ShareLib.frmDisplayMessage) Click(f, "btnOK");
			else if (f is ShareLib.frmShowProductKey) Click(f, "btnCancel");
			else if (IsMessage(f)) ((Button[])Get(f, "buttons")).First(b => b != null).PerformClick();
			else
			{
				lock (errors) errors.Add(new Exception("unanswered dialog " + f.GetType().Name + ": " + f.Text));
				f.Close();
			}
		}

		/// <summary>Runs code on the program's thread (a dialog it opens is answered meanwhile).</summary>
		public T Do<T>(Func<T> f)
		{
			T result = default(T);
			Exception error = null;
			IAsyncResult r = Form.BeginInvoke((MethodInvoker)(() => { try { result = f(); } catch (Exception e) { error = e; } }));
			WaitFor(() => r.IsCompleted);
			if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
			Check();
			return result;
		}

		public void Do(Action a) { Do(() => { a(); return 0; }); }

		/// <summary>Clicks a control or menu item of the main form, named as in its designer.</summary>
		public void Click(string name) { Do(() => Click(Form, name)); }

		public static void Click(object owner, string name)
		{
			object c = Get(owner, name);
			if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
			else if (c is Button) ((Button)c).PerformClick();
			else Call(c, "OnClick", EventArgs.Empty);
		}

		static void ClickText(Form f, string text)
		{
			((Button[])Get(f, "buttons")).First(b => b != null && b.Text.Replace("&", "") == text).PerformClick();
		}

		public void WaitFor(Func<bool> cond, int ms = 60000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!cond())
			{
				if (DateTime.Now > end) throw new TimeoutException("condition not met; dialogs: " + string.Join(" / ", Seen) + "; messages: " + string.Join(" / ", Messages) + "; errors: " + string.Join(" / ", errors));
				Thread.Sleep(20);
			}
		}

		/// <summary>Fails the test with the first error raised on the program's thread.</summary>
		public void Check()
		{
			lock (errors) if (errors.Count > 0) { Exception e = errors[0]; errors.Clear(); throw new Exception("in the program: " + e.Message, e); }
		}

		public static object Get(object o, string name) { return Field(o, name).GetValue(o); }

		public static T Get<T>(object o, string name) { return (T)Get(o, name); }

		public static void Set(object o, string name, object value) { Field(o, name).SetValue(o, value); }

		static FieldInfo Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null)
				{
					try { return m.Invoke(o, args); }
					catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				}
			}
			throw new MissingMethodException(o.GetType().Name, name);
		}

		/// <summary>A member of the main form.</summary>
		public T F<T>(string name) { return (T)Get(Form, name); }
		public System.Data.DataSet Book { get { return F<System.Data.DataSet>("bookSet"); } }

		/// <summary>Picks an item of a combo box of the main form by its text, as the user does (SelectionChangeCommitted).</summary>
		public void Pick(string combo, string item)
		{
			Do(() => { ComboBox c = F<ComboBox>(combo); c.SelectedIndex = c.FindStringExact(item); Call(c, "OnSelectionChangeCommitted", EventArgs.Empty); });
		}

		/// <summary>Fills Step 1 (book, company, employee count, state, industry; one left blank) and goes on to Step 2.</summary>
		public App Step2(string employees = "1 - 14", string state = "Alabama", bool government = false, string blank = null)
		{
			return Guard(() =>
			{
				Do(() => { F<TextBox>("edtBookName").Text = blank == "BookName" ? "" : "Shop Rules"; F<TextBox>("edtCompanyName").Text = blank == "CompanyName" ? "" : "Acme Tools"; });
				if (blank != "EmpCountID") Pick("comboEmpCountID", employees);
				if (blank != "StateID") Pick("comboStateID", state);
				if (blank != "IndustryID") Pick("comboIndustry", "Agriculture");
				if (government) Do(() => F<RadioButton>("rgGovernmentYes").Checked = true);
				Click("btnNextStep");
			});
		}

		/// <summary>Types a value for the selected insert in Step 3 and presses Enter.</summary>
		public void EnterInsert(string value)
		{
			Do(() =>
			{
				var v = F<TXTextControl.TextControl>("txPolicyControlParameterValue");
				Type(v, value);
				Call(v, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Call(v, "OnKeyPress", new KeyPressEventArgs('\r'));
			});
		}

		/// <summary>In Step 3, shows all inserts and enters a value for each; returns the values.</summary>
		public string[] FillInserts()
		{
			Click("chkShowAllParameters");
			int n = Do(() => F<TreeView>("TreeViewParameters").Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()).Sum(p => p.Nodes.Count));
			string[] values = Enumerable.Range(1, n).Select(i => "Value " + i).ToArray();
			Do(() => { TreeView t = F<TreeView>("TreeViewParameters"); t.SelectedNode = t.Nodes[0].Nodes[0].Nodes[0]; });
			foreach (string v in values) EnterInsert(v);
			return values;
		}

		/// <summary>Answers the next dialog holding a text editor (the policy editor) by typing the text and pressing OK.</summary>
		public void OnEditor(string text)
		{
			On(f => Find<TXTextControl.TextControl>(f) != null, f =>
			{
				Type(Find<TXTextControl.TextControl>(f), text);
				Find<Button>(f, b => b.DialogResult == DialogResult.OK).PerformClick();
			});
		}

		/// <summary>Types text over the whole content of a text control's window, as the user does.</summary>
		public static void Type(RichTextBox box, string text)
		{
			System.Windows.Forms.Application.DoEvents(); // the control shows its document first
			box.Text = text;
		}

		public static T Find<T>(Control c, Func<T, bool> match = null) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				T t = k as T;
				if (t != null && (match == null || match(t))) return t;
				t = Find(k, match);
				if (t != null) return t;
			}
			return null;
		}

		/// <summary>Features behind the demo licence start behind it: the test lifts it, as a full licence would.</summary>
		public void Licensed() { Do(() => Set(Form, "bInDemoOrExpired", false)); }

		/// <summary>The plain text of one of the main form's text controls.</summary>
		public string Text(string name) { return Do(() => F<TXTextControl.TextControl>(name).Text); }

		public TreeNode Node(string tree, string text)
		{
			return Do(() => F<TreeView>(tree).Nodes.Cast<TreeNode>().SelectMany(c => new[] { c }.Concat(c.Nodes.Cast<TreeNode>())).FirstOrDefault(n => n.Text == text));
		}

		/// <summary>Selects a node of a tree of the main form as a click does.</summary>
		public void Select(string tree, string text) { TreeNode n = Node(tree, text); Do(() => F<TreeView>(tree).SelectedNode = n); }

		/// <summary>The book policy row of a policy.</summary>
		public System.Data.DataRow Policy(int policyID)
		{
			return Book.Tables["bookPolicies"].Select("PolicyID=" + policyID).FirstOrDefault();
		}

		static string saved;

		/// <summary>A saved manual (Step 1 filled, saved with Save As), made once and copied for each test.</summary>
		public string SavedManual()
		{
			if (saved == null)
			{
				string path = Path.Combine(Path.GetTempPath(), "sht-saved-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".sbk");
				using (App a = new App().Start())
				{
					a.Step2();
					a.OnFile(path);
					a.Click("saveAsToolStripMenuItem");
				}
				Environment.SetEnvironmentVariable("HOME", Home);
				saved = path;
				AppDomain.CurrentDomain.DomainUnload += (s, e) => File.Delete(path);
			}
			string copy = Path.Combine(Docs, "Shop Rules.sbk");
			File.Copy(saved, copy, true);
			return copy;
		}

		/// <summary>A manual file (.sbk, .HBK) as the program reads it: DataSet XML in a raw deflate stream.</summary>
		public static System.Data.DataSet ReadManual(string file)
		{
			System.Data.DataSet manual = new System.Data.DataSet();
			using (FileStream fs = File.OpenRead(file))
			using (var unzip = new System.IO.Compression.DeflateStream(fs, System.IO.Compression.CompressionMode.Decompress))
				manual.ReadXml(unzip);
			return manual;
		}

		public string Tab { get { return Do(() => F<TabControl>("pcWizard").SelectedTab.Name); } }

		public void Dispose()
		{
			if (thread != null && !Closed)
			{
				lock (answers) answers.Clear();
				On<frmCustomMessageBox>(f => Click(f, "btnNo"));
				marshal.BeginInvoke((MethodInvoker)(() =>
				{
					if (Form == null || Form.IsDisposed) System.Windows.Forms.Application.ExitThread();
					else Form.Close();
				}));
				thread.Join(30000);
			}
			GC.Collect(); // fonts are finalized now, not while the next program draws: libgdiplus is not safe for that
			GC.WaitForPendingFinalizers();
			try { Directory.Delete(Home, true); } catch (Exception) { }
		}
	}

	/// <summary>The update service stand-in (stubs/update-server) served by python3 on 127.0.0.1 and a free port.</summary>
	public sealed class UpdateServer : IDisposable
	{
		readonly System.Diagnostics.Process process;
		public readonly string Url;

		public UpdateServer()
		{
			string dir = App.Bin;
			while (!Directory.Exists(Path.Combine(dir, "stubs/update-server"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var start = new System.Diagnostics.ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 " + port)
			{ WorkingDirectory = Path.Combine(dir, "stubs/update-server"), UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			process = System.Diagnostics.Process.Start(start);
			process.OutputDataReceived += (s, e) => { };
			process.ErrorDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			Url = "http://127.0.0.1:" + port + "/updates.xml";
			DateTime end = DateTime.Now.AddSeconds(30);
			while (true)
			{
				try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) break; }
				catch (System.Net.Sockets.SocketException) { if (DateTime.Now > end || process.HasExited) throw; Thread.Sleep(50); }
			}
		}

		public void Dispose()
		{
			if (!process.HasExited) process.Kill();
			process.Dispose();
		}
	}
}
