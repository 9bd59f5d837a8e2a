// Stand-in for TX Text Control .NET (TXTextControl.dll), the word-processing control the program was built on,
// which cannot be had here. It offers only the members the program calls. The document lives in Document.cs,
// RTF is read and written by Rtf.cs, and Pages.cs lays out pages for page numbers, print preview and PDF;
// the control itself is a WinForms RichTextBox that shows (and, when editable, edits) that document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
	public enum StringStreamType { RichTextFormat, XMLFormat }
	public enum BinaryStreamType { InternalUnicodeFormat }
	public enum StreamType { RichTextFormat, AdobePDF }
	[Flags] public enum FindOptions { None = 0, MatchCase = 1, NoMessageBox = 2 }
	public enum EditMode { Editable, ReadAndSelect, ReadOnly }
	public enum HorizontalAlignment { Left, Center, Right, Justify }
	[Flags] public enum HeaderFooterType { Header = 1, FirstPageHeader = 2, Footer = 4, FirstPageFooter = 8, All = 15 }
	public enum NumberFormat { ArabicNumbers }
	public enum RulerBarScaleUnit { Inch, Centimeter }
	public enum FontUnderlineStyle { None, Single }
	public enum Frame { None }
	public enum TabType { LeftTab, RightTab }
	public enum ListType { None, Bulleted, Numbered }

	public class TextControl : RichTextBox
	{
		internal readonly Doc body = new Doc();
		readonly Selection selection;
		readonly TextFieldCollection textFields;
		readonly HeaderFooterCollection headersAndFooters;
		readonly PageMargins pageMargins = new PageMargins();
		Size pageSize = new Size(850, 1100);
		EditMode editMode = EditMode.Editable;
		int zoom = 100;

		/// <summary>Raised when the user changes the content.</summary>
		public event EventHandler Changed;

		public TextControl()
		{
			body.Ctl = this;
			selection = new Selection(body);
			textFields = new TextFieldCollection(body);
			headersAndFooters = new HeaderFooterCollection(this);
			BackColor = SystemColors.Window;
		}

		#region Content
		/// <summary>Plain text of the body; a paragraph end is "\n".</summary>
		public new string Text
		{
			get { return body.Text; }
			set
			{
				body.Pull();
				CharFmt f = body.InsertFmt(body.SelStart);
				ParaFmt p = body.ParaAt(body.SelStart);
				body.Clear();
				body.LastPF = p;
				body.Insert(0, value, f);
				body.SelStart = 0;
			}
		}

		public void Load(string data, StringStreamType type)
		{
			RtfCodec.Read(data, this);
		}

		public void Load(byte[] data, BinaryStreamType type)
		{
			RtfCodec.Read(Encoding.UTF8.GetString(data), this);
		}

		public void Load(string path, StreamType type)
		{
			RtfCodec.Read(File.ReadAllText(path.Replace('\\', Path.DirectorySeparatorChar)), this);
		}

		public void Save(out string data, StringStreamType type)
		{
			data = RtfCodec.Write(this);
		}

		public void Save(out byte[] data, BinaryStreamType type)
		{
			data = Encoding.UTF8.GetBytes(RtfCodec.Write(this));
		}

		/// <summary>Asks for a file name, then writes the whole document, headers and footers included.</summary>
		public void Save(StreamType type)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = type == StreamType.AdobePDF ? "Adobe PDF (*.pdf)|*.pdf" : "Rich Text Format (*.rtf)|*.rtf";
				dlg.DefaultExt = type == StreamType.AdobePDF ? "pdf" : "rtf";
				dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (dlg.ShowDialog(FindForm()) != DialogResult.OK)
					return;
				if (type == StreamType.AdobePDF)
					Paginator.SavePdf(this, dlg.FileName);
				else
					File.WriteAllText(dlg.FileName, RtfCodec.Write(this), Encoding.ASCII);
			}
		}

		/// <summary>The printer is a device; the pages are shown in a print preview instead.</summary>
		public void Print(string docName)
		{
			Paginator.Preview(this, docName);
		}

		/// <summary>Deletes the selected text.</summary>
		public new void Clear()
		{
			body.ReplaceSel("");
		}

		/// <summary>An empty document with default formatting.</summary>
		public void ResetContents()
		{
			body.Clear();
			body.LastPF = new ParaFmt();
			body.DefaultFmt = new CharFmt();
			headersAndFooters.Remove(HeaderFooterType.All);
		}

		/// <summary>Index of the first match at or after start, or -1. MatchCase compares ordinally, otherwise case is ignored.</summary>
		public int Find(string text, int start, FindOptions options)
		{
			string t = body.Text;
			if (start < 0) start = 0;
			if (string.IsNullOrEmpty(text) || start >= t.Length) return -1;
			return t.IndexOf(text, start, (options & FindOptions.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}

		public new void Select(int start, int length)
		{
			body.Select(start, length);
		}

		public new void SelectAll()
		{
			body.Select(0, body.Text.Length);
		}

		public Selection Selection { get { return selection; } }
		public ParagraphFormat ParagraphFormat { get { return selection.ParagraphFormat; } }
		public TextFieldCollection TextFields { get { return textFields; } }
		public HeaderFooterCollection HeadersAndFooters { get { return headersAndFooters; } }

		public InputPosition InputPosition
		{
			get { body.Pull(); return new InputPosition(body.SelStart + body.SelLength) { ctl = this }; }
			set { body.Select(value.TextPosition, 0); }
		}

		/// <summary>The lines in document order (one per paragraph), with 1-based starts.</summary>
		public new IEnumerable<Line> Lines
		{
			get
			{
				string t = body.Text;
				for (int p = 0; p >= 0; p = t.IndexOf('\n', p) < 0 ? -1 : t.IndexOf('\n', p) + 1)
					yield return new Line(p + 1);
			}
		}
		#endregion

		#region Page
		/// <summary>Page margins in 1/100 inch.</summary>
		public PageMargins PageMargins { get { return pageMargins; } }

		/// <summary>Page size in 1/100 inch.</summary>
		public Size PageSize { get { return pageSize; } set { pageSize = value; if (paged) RefreshView(); } }

		/// <summary>The number of pages of the document.</summary>
		public int Pages { get { return Paginator.Layout(this).Count; } }
		#endregion

		#region View
		public EditMode EditMode
		{
			get { return editMode; }
			set
			{
				bool wasPaged = Paged;
				editMode = value;
				base.ReadOnly = value != EditMode.Editable;
				if (Paged != wasPaged) RefreshView();
			}
		}

		/// <summary>Zoom in percent.</summary>
		public new int ZoomFactor
		{
			get { return zoom; }
			set { if (zoom != value) { zoom = value; RefreshView(); } }
		}

		public new ScrollBars ScrollBars
		{
			get { return (ScrollBars)base.ScrollBars; }
			set { base.ScrollBars = (RichTextBoxScrollBars)value; }
		}

		public RulerBar RulerBar { get; set; }
		public RulerBar VerticalRulerBar { get; set; }

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				if (body.Ctl == null || value == null) return;
				body.DefaultFmt = new CharFmt { Font = value.Name, Size = (int)Math.Round(value.SizeInPoints * 20) };
				if (body.Length == 0) body.Pending = null;
			}
		}

		// The RichTextBox shows the document: one view character for each document character, so that positions
		// agree; a read-only document with headers or footers is shown page by page instead.
		bool pushing, pulling, viewStale = true, viewEdited, pushQueued, paged, barsStale;
		string viewText = "";

		bool Paged { get { return editMode == EditMode.ReadOnly && headersAndFooters.items.Count > 0; } }

		internal void DocChanged(Doc d)
		{
			if (!pulling) RefreshView();
		}

		void RefreshView()
		{
			viewStale = true;
			if (!pushQueued && IsHandleCreated && Visible)
			{
				pushQueued = true;
				BeginInvoke((MethodInvoker)PushView);
			}
		}

		void PushView()
		{
			pushQueued = false;
			if (!viewStale || IsDisposed) return;
			PullView();
			viewStale = false;
			pushing = true;
			paged = Paged;
			base.Rtf = paged ? Paginator.View(this) : RtfCodec.WriteView(body, zoom);
			viewText = base.Text;
			barsStale = !Enabled;	// Mono hides the scroll bars of text set while disabled, e.g. under a modal dialog
			if (!paged) base.Select(body.SelStart, body.SelLength);
			if (!paged && body.Length == 0)
			{
				CharFmt f = body.InsertFmt(0);	// Mono types into an empty view in the control's font; the document's is shown instead
				base.SelectionFont = new Font(f.Font, f.Size * zoom / 2000f, (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0));
			}
			pushing = false;
		}

		internal void SelChanged(Doc d)
		{
			if (d != body || viewStale || paged || pushing || !IsHandleCreated) return;
			pushing = true;
			base.Select(body.SelStart, body.SelLength);
			pushing = false;
		}

		/// <summary>Takes the user's edits and selection from the view into the document.</summary>
		internal void PullView()
		{
			if (pulling || pushing || paged || viewStale || !IsHandleCreated) return;
			pulling = true;
			if (viewEdited)
			{
				viewEdited = false;
				string v = base.Text, o = viewText;
				int a = 0, b = 0, max = Math.Min(v.Length, o.Length);
				while (a < max && v[a] == o[a]) a++;
				while (b < max - a && v[v.Length - 1 - b] == o[o.Length - 1 - b]) b++;
				CharFmt f = body.InsertFmt(a);
				body.Delete(a, o.Length - a - b);
				body.Insert(a, v.Substring(a, v.Length - a - b), f);
				viewText = v;
			}
			body.SelStart = body.Clamp(base.SelectionStart);
			body.SelLength = Math.Max(0, Math.Min(base.SelectionLength, body.Length - body.SelStart));
			pulling = false;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (pushing || viewStale) return;
			viewEdited = true;
			if (Changed != null) Changed(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused) Focus();	// a click gives the focus (Mono leaves it elsewhere after a modal dialog)
			base.OnMouseDown(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (Enabled && barsStale && IsHandleCreated) { barsStale = false; OnSizeChanged(e); }	// lays the view out again
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RefreshView();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			PullView();
			viewStale = true;
			base.OnHandleDestroyed(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && viewStale) RefreshView();
		}
		#endregion
	}

	public class Selection
	{
		internal readonly Doc d;
		internal Selection(Doc doc) { d = doc; }

		public string Text
		{
			get { string t = d.Text; return t.Substring(d.SelStart, d.SelLength); }
			set { d.ReplaceSel(value); }
		}
		public int Start { get { d.Pull(); return d.SelStart; } set { d.Select(value, 0); } }
		public int Length { get { d.Pull(); return d.SelLength; } set { d.Select(d.SelStart, value); } }

		/// <summary>Replaces the selection with the RTF; the caret ends after it.</summary>
		public void Load(string data, StringStreamType type)
		{
			d.ReplaceSel(RtfCodec.Read(data));
		}

		/// <summary>RTF of the selection, or of the whole text when nothing is selected.</summary>
		public void Save(out string data, StringStreamType type)
		{
			d.Pull();
			data = d.SelLength > 0 ? RtfCodec.Write(d.Copy(d.SelStart, d.SelStart + d.SelLength)) : RtfCodec.Write(d.Copy(0, d.Length));
		}

		CharFmt Cur { get { d.Pull(); return d.SelLength > 0 && d.Pending == null ? d.Fmt(d.SelStart) : d.InsertFmt(d.SelStart); } }
		public bool Bold { get { return Cur.Bold; } set { d.SetChar(f => f.Bold = value); } }
		public bool Italic { get { return Cur.Italic; } set { d.SetChar(f => f.Italic = value); } }
		public FontUnderlineStyle Underline
		{
			get { return Cur.Underline ? FontUnderlineStyle.Single : FontUnderlineStyle.None; }
			set { d.SetChar(f => f.Underline = value != FontUnderlineStyle.None); }
		}
		public string FontName { get { return Cur.Font; } set { d.SetChar(f => f.Font = value); } }
		/// <summary>Font size in twips.</summary>
		public int FontSize { get { return Cur.Size; } set { d.SetChar(f => f.Size = value); } }
		public Color ForeColor { get { return Cur.Color; } set { d.SetChar(f => f.Color = value); } }
		public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(d); } }
		public ListFormat ListFormat { get { return new ListFormat(d); } }
	}

	public class ParagraphFormat
	{
		readonly Doc d;
		internal ParagraphFormat(Doc doc) { d = doc; }

		public HorizontalAlignment Alignment { get { return d.ParaAt(d.SelStart).Align; } set { d.SetPara(p => p.Align = value); } }
		/// <summary>Left indent in twips.</summary>
		public int LeftIndent { get { return d.ParaAt(d.SelStart).LeftIndent; } set { d.SetPara(p => p.LeftIndent = value); } }
		public Frame Frame { get { return Frame.None; } set { } }
		public int[] TabPositions { get { return d.ParaAt(d.SelStart).Tabs; } set { d.SetPara(p => p.Tabs = value); } }
		public TabType[] TabTypes { get { return d.ParaAt(d.SelStart).TabTypes; } set { d.SetPara(p => p.TabTypes = value); } }
	}

	public class ListFormat
	{
		readonly Doc d;
		internal ListFormat(Doc doc) { d = doc; }

		public ListType Type { get { return d.ParaAt(d.SelStart).List; } }
		/// <summary>Numbering starts again at 1 with this paragraph.</summary>
		public bool RestartNumbering { get { return d.ParaAt(d.SelStart).Restart; } set { d.SetPara(p => p.Restart = value); } }
	}

	public class InputPosition
	{
		internal TextControl ctl;
		public InputPosition(int textPosition) { TextPosition = textPosition; }

		/// <summary>0-based text position of the caret.</summary>
		public int TextPosition { get; private set; }
		/// <summary>1-based page of the caret.</summary>
		public int Page { get { return ctl == null ? 1 : Paginator.PageOf(ctl, TextPosition); } }
	}

	public class Line
	{
		internal Line(int start) { Start = start; }
		/// <summary>1-based position of the line's first character.</summary>
		public int Start { get; private set; }
	}

	public class PageMargins
	{
		public int Top { get; set; } = 100;
		public int Bottom { get; set; } = 100;
		public int Left { get; set; } = 100;
		public int Right { get; set; } = 100;
	}

	public class TextField
	{
		internal Doc doc;
		internal int start, len;
		string text = "";

		public TextField() { }
		public TextField(string text) { this.text = text; }

		/// <summary>The field's text; in a document, setting it rewrites the document there.</summary>
		public string Text
		{
			get { return doc == null ? text : doc.Text.Substring(start, len); }
			set
			{
				if (doc == null) { text = value; return; }
				doc.Pull();
				int s = start, n;
				CharFmt f = len > 0 ? doc.Fmt(s) : doc.InsertFmt(s);
				doc.Delete(s, len);
				n = doc.Insert(s, value, f);
				start = s; len = n;
			}
		}
		public int ID { get; set; }
		public string Name { get; set; }
		/// <summary>1-based position of the field's first character.</summary>
		public int Start { get { return start + 1; } }
	}

	public class TextFieldCollection
	{
		readonly Doc d;
		internal TextFieldCollection(Doc doc) { d = doc; }

		/// <summary>Inserts the field's text at the end of the selection; the caret ends after it.</summary>
		public bool Add(TextField field)
		{
			d.Pull();
			int p = d.SelStart + d.SelLength;
			CharFmt f = d.InsertFmt(p);
			string t = field.Text;
			int n = d.Insert(p, t, f);
			field.doc = d; field.start = p; field.len = n;
			d.Fields.Add(field);
			d.SelStart = p + n; d.SelLength = 0; d.Pending = null;
			return true;
		}

		public void Clear(bool keepText)
		{
			d.Pull();
			List<TextField> all = new List<TextField>(d.Fields);
			d.Fields.Clear();
			if (!keepText)
				for (int i = all.Count - 1; i >= 0; i--) d.Delete(all[i].start, all[i].len);
			foreach (TextField f in all) f.doc = null;
		}

		public int Count { get { return d.Fields.Count; } }

		/// <summary>The field with this ID, or null.</summary>
		public TextField GetItem(int id)
		{
			foreach (TextField f in d.Fields) if (f.ID == id) return f;
			return null;
		}
	}

	public class PageNumberField
	{
		public PageNumberField() { }
		public PageNumberField(int startNumber, NumberFormat numberFormat) { StartNumber = startNumber; NumberFormat = numberFormat; }
		public NumberFormat NumberFormat { get; set; }
		public int StartNumber { get; set; } = 1;
	}

	public class PageNumberFieldCollection
	{
		readonly Doc d;
		internal PageNumberFieldCollection(Doc doc) { d = doc; }

		/// <summary>Inserts a live page number at the caret.</summary>
		public bool Add(PageNumberField field)
		{
			d.Pull();
			int p = d.SelStart + d.SelLength;
			d.InsertObj(p, '#', field);
			d.SelStart = p + 1; d.SelLength = 0; d.Pending = null;
			return true;
		}
	}

	public class HeaderFooter
	{
		internal readonly Doc doc = new Doc();
		internal readonly HeaderFooterType type;
		internal HeaderFooter(HeaderFooterType type, TextControl ctl)
		{
			this.type = type;
			doc.Ctl = ctl;
			Selection = new Selection(doc);
			TextFields = new TextFieldCollection(doc);
			PageNumberFields = new PageNumberFieldCollection(doc);
		}
		public Selection Selection { get; private set; }
		public TextFieldCollection TextFields { get; private set; }
		public PageNumberFieldCollection PageNumberFields { get; private set; }
	}

	public class HeaderFooterCollection
	{
		readonly TextControl ctl;
		internal readonly Dictionary<HeaderFooterType, HeaderFooter> items = new Dictionary<HeaderFooterType, HeaderFooter>();
		internal HeaderFooterCollection(TextControl control) { ctl = control; }

		public bool Add(HeaderFooterType type)
		{
			if (!items.ContainsKey(type)) items[type] = new HeaderFooter(type, ctl);
			ctl.DocChanged(null);
			return true;
		}

		public void Remove(HeaderFooterType type)
		{
			foreach (HeaderFooterType t in new List<HeaderFooterType>(items.Keys))
				if ((type & t) != 0) items.Remove(t);
			ctl.DocChanged(null);
		}

		/// <summary>The header or footer of this kind; when there is none, an empty one that is not printed.</summary>
		public HeaderFooter GetItem(HeaderFooterType type)
		{
			return Find(type) ?? new HeaderFooter(type, null);
		}

		internal HeaderFooter Find(HeaderFooterType type)
		{
			HeaderFooter h;
			return items.TryGetValue(type, out h) ? h : null;
		}
	}

	/// <summary>A ruler beside the text; a plain control here.</summary>
	public class RulerBar : Control
	{
		public RulerBarScaleUnit ScaleUnit { get; set; }
	}
}
