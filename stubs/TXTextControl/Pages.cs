// Stand-in for TX Text Control: lays the document out on pages (page size, margins, headers and footers,
// form feeds) and draws those pages for the print preview and, through PDFsharp, into a PDF. Page numbers
// of InputPosition.Page and Pages come from the same layout. Fonts are measured and drawn as DejaVu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace TXTextControl
{
	/// <summary>
	/// Lays a document out paragraph by paragraph into lines of fragments, where each fragment is a
	/// run of characters in one format with its x offset. Words break at the column's right edge,
	/// at line breaks and at form feeds, and tabs and list labels are placed along the way. Layout
	/// stacks the body's lines onto pages between the margins, moved inward by each page's header
	/// and footer, and records where each page starts in the text. It caches the result per control
	/// under a key built from the text length, versions and page setup, so View, PageOf, SavePdf
	/// and Preview share one layout. DrawPage draws the header, footer and body lines through two
	/// callbacks, one for text placed on a baseline and one for pictures. SavePdf fills these
	/// callbacks with PDFsharp calls, and Preview fills them with GDI+ calls scaled to 96 dpi. A
	/// string's width is the sum of its characters' widths, each measured once from a 100-point
	/// reference font and scaled to the point size.
	/// </summary>
	internal sealed class Frag
	{
		public int A, B;	// characters [A, B)
		public float X;
		public CharFmt F;
	}

	internal sealed class PLine
	{
		public float Y, H, Ascent;	// Y: top, relative to the area the lines were laid out in
		public List<Frag> Frags = new List<Frag>();
		public string Label;	// list number or bullet
		public float LabelX;
		public CharFmt LabelFmt;
		public bool PageBreak;
		public int Start;
	}

	internal sealed class LaidPage
	{
		public int Start;
		public List<PLine> Lines = new List<PLine>();
		public float Top;	// body top on the page, in points
	}

	internal static class Paginator
	{
		const string FontDir = "/usr/share/fonts/truetype/dejavu/";
		static readonly XGraphics measure;
		static readonly Dictionary<string, XFont> xfonts = new Dictionary<string, XFont>();
		static readonly Dictionary<string, Dictionary<char, float>> widths = new Dictionary<string, Dictionary<char, float>>();

		sealed class DejaVuResolver : IFontResolver
		{
			public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
			{
				string face = familyName.Replace(" ", "");
				string slant = face == "DejaVuSerif" ? "Italic" : "Oblique";
				face += bold && italic ? "-Bold" + slant : bold ? "-Bold" : italic ? "-" + slant : "";
				return new FontResolverInfo(face);
			}

			public byte[] GetFont(string faceName)
			{
				return File.ReadAllBytes(FontDir + faceName + ".ttf");
			}
		}

		static Paginator()
		{
			if (GlobalFontSettings.FontResolver == null)
				GlobalFontSettings.FontResolver = new DejaVuResolver();
			measure = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards);
		}

		#region Fonts
		/// <summary>The DejaVu family that stands for a font name.</summary>
		static string Family(string name)
		{
			string n = (name ?? "").ToLowerInvariant();
			if (n.Contains("courier") || n.Contains("mono") || n.Contains("consol")) return "DejaVu Sans Mono";
			if (n.Contains("times") || n.Contains("serif") && !n.Contains("sans") || n.Contains("roman") || n.Contains("georgia") || n.Contains("garamond") || n.Contains("book"))
				return "DejaVu Serif";
			return "DejaVu Sans";
		}

		static string Key(CharFmt f) { return Family(f.Font) + (f.Bold ? "|b" : "|") + (f.Italic ? "i" : ""); }

		/// <summary>The font at 100 points, for measuring; sizes scale from it.</summary>
		static XFont Ref(CharFmt f)
		{
			string k = Key(f);
			XFont x;
			if (!xfonts.TryGetValue(k, out x))
				xfonts[k] = x = new XFont(Family(f.Font), 100, (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0));
			return x;
		}

		static float Pt(CharFmt f) { return f.Size / 20f; }

		static float Width(CharFmt f, char c)
		{
			string k = Key(f);
			Dictionary<char, float> w;
			if (!widths.TryGetValue(k, out w)) widths[k] = w = new Dictionary<char, float>();
			float v;
			if (!w.TryGetValue(c, out v))
				w[c] = v = (float)measure.MeasureString(c.ToString(), Ref(f)).Width / 100f;
			return v * Pt(f);
		}

		static float Width(CharFmt f, string s)
		{
			float w = 0;
			foreach (char c in s) w += Width(f, c);
			return w;
		}

		static float LineHeight(CharFmt f) { return (float)Ref(f).GetHeight() / 100f * Pt(f); }

		static float Ascent(CharFmt f)
		{
			XFontMetrics m = Ref(f).Metrics;
			return (float)m.Ascent / m.UnitsPerEm * Pt(f);
		}
		#endregion

		#region Layout
		/// <summary>The text of a fragment as drawn.</summary>
		static string FragText(Doc d, Frag g, int page)
		{
			if (g.F.Obj is PageNumberField) return page.ToString();
			char[] t = new char[g.B - g.A];
			int n = 0;
			for (int i = g.A; i < g.B; i++)
			{
				char c = d.Ch(i);
				if (c >= ' ') t[n++] = c;
			}
			return new string(t, 0, n);
		}

		/// <summary>Lays the lines of a document out in a column of the given width, in points.</summary>
		static List<PLine> Lines(Doc d, float width, int page)
		{
			List<PLine> lines = new List<PLine>();
			int[] counters = new int[1];
			int p = 0;
			while (true)
			{
				int e = d.ParaEnd(p);
				Paragraph(d, p, e, d.PFmt(e), width, page, lines, counters);
				if (e >= d.Length) break;
				p = e + 1;
			}
			return lines;
		}

		static void Paragraph(Doc d, int ps, int pe, ParaFmt pf, float width, int page, List<PLine> lines, int[] counter)
		{
			float left = pf.LeftIndent / 20f, right = width - pf.RightIndent / 20f, first = left + pf.FirstIndent / 20f;
			CharFmt markFmt = pe < d.Length ? d.Fmt(pe) : ps > 0 && pe == d.Length && pe > ps ? d.Fmt(pe - 1) : d.InsertFmt(pe);
			string label = null;
			float labelX = first;
			if (pf.List == ListType.Numbered)
			{
				counter[0] = pf.Restart ? 1 : counter[0] + 1;
				label = counter[0] + ".";
			}
			else if (pf.List == ListType.Bulleted) label = "\u2022";
			if (label != null)
			{
				CharFmt lf = ps < pe ? d.Fmt(ps) : markFmt;
				first = Math.Max(left, first + Math.Max(18f, Width(lf, label) + 6f));
				if (left <= labelX) left = first;
			}
			PLine line = new PLine { Start = ps };
			if (label != null) { line.Label = label; line.LabelX = labelX; line.LabelFmt = ps < pe ? d.Fmt(ps) : markFmt; }
			float x = first, end = first;	// end: right edge of the last ink, without trailing spaces
			int tabFrag = -1;
			float tabStop = 0;
			int i = ps;
			while (i < pe)
			{
				char c = d.Ch(i);
				CharFmt f = d.Fmt(i);
				if (c == '\v' || c == '\f')
				{
					Align(line, end, tabFrag, tabStop, right, pf);
					line.PageBreak = c == '\f';
					Finish(line, markFmt, lines);
					if (c == '\f' && i + 1 == pe) return;
					line = new PLine { Start = i + 1 };
					x = end = left; tabFrag = -1;
					i++;
					continue;
				}
				if (c == '\t')
				{
					if (tabFrag >= 0) Shift(line, tabFrag, tabStop - end);
					bool rightTab;
					tabStop = NextTab(pf, x, right, out rightTab);
					tabFrag = rightTab ? line.Frags.Count : -1;
					if (!rightTab) x = end = tabStop;
					i++;
					continue;
				}
				// a word: non-spaces followed by spaces, in one or more formats
				int j = i;
				float w = 0, ink = 0;
				if (f.Obj is Picture) { w = ink = Math.Min(((Picture)f.Obj).Width, right - left); j++; }
				else
				{
					while (j < pe && d.Ch(j) != ' ' && d.Ch(j) != '\t' && d.Ch(j) != '\v' && d.Ch(j) != '\f' && !(d.Fmt(j).Obj is Picture))
						w += CharWidth(d, j++, page);
					ink = w;
					while (j < pe && d.Ch(j) == ' ') w += CharWidth(d, j++, page);
				}
				if (x + ink > right && line.Frags.Count > 0)
				{
					Align(line, end, tabFrag, tabStop, right, pf);
					Finish(line, markFmt, lines);
					line = new PLine { Start = i };
					x = left; tabFrag = -1;
				}
				end = x + ink;
				for (int k = i; k < j; )
				{
					int m = k + 1;
					while (m < j && d.Fmt(m) == d.Fmt(k) && d.Fmt(m).Obj == null) m++;
					if (d.Fmt(k).Obj is PageNumberField) m = k + 1;
					line.Frags.Add(new Frag { A = k, B = m, X = x, F = d.Fmt(k) });
					for (int q = k; q < m; q++) x += d.Fmt(q).Obj is Picture ? w : CharWidth(d, q, page);
					k = m;
				}
				i = j;
			}
			Align(line, end, tabFrag, tabStop, right, pf);
			Finish(line, markFmt, lines);
		}

		static float CharWidth(Doc d, int i, int page)
		{
			CharFmt f = d.Fmt(i);
			return f.Obj is PageNumberField ? Width(f, page.ToString()) : Width(f, d.Ch(i));
		}

		static float NextTab(ParaFmt pf, float x, float right, out bool rightTab)
		{
			rightTab = false;
			if (pf.Tabs != null)
				for (int k = 0; k < pf.Tabs.Length; k++)
				{
					bool r = pf.TabTypes != null && k < pf.TabTypes.Length && pf.TabTypes[k] == TabType.RightTab;
					float t = pf.Tabs[k] / 20f;
					if (r && (t <= 0 || t > right)) t = right;
					if (t > x) { rightTab = r; return t; }
				}
			return (float)Math.Floor(x / 36f + 1) * 36f;
		}

		static void Shift(PLine line, int from, float dx)
		{
			for (int k = from; k < line.Frags.Count; k++) line.Frags[k].X += dx;
		}

		/// <summary>Right tab, then paragraph alignment, of a finished line.</summary>
		static void Align(PLine line, float x, int tabFrag, float tabStop, float right, ParaFmt pf)
		{
			if (tabFrag >= 0) { Shift(line, tabFrag, tabStop - x); return; }
			float free = right - x;
			if (pf.Align == HorizontalAlignment.Center) Shift(line, 0, free / 2);
			else if (pf.Align == HorizontalAlignment.Right) Shift(line, 0, free);
		}

		static void Finish(PLine line, CharFmt markFmt, List<PLine> lines)
		{
			float h = 0, a = 0;
			foreach (Frag g in line.Frags)
			{
				Picture p = g.F.Obj as Picture;
				h = Math.Max(h, p != null ? p.Height : LineHeight(g.F));
				a = Math.Max(a, p != null ? p.Height : Ascent(g.F));
			}
			if (line.Frags.Count == 0) { h = LineHeight(markFmt); a = Ascent(markFmt); }
			line.H = h; line.Ascent = a;
			lines.Add(line);
		}

		static float Height(List<PLine> lines)
		{
			float h = 0;
			foreach (PLine l in lines) h += l.H;
			return h;
		}

		sealed class Cache
		{
			public string Key;
			public List<LaidPage> Pages;
		}
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<TextControl, Cache> caches = new System.Runtime.CompilerServices.ConditionalWeakTable<TextControl, Cache>();

		static Doc Part(TextControl ctl, int page, bool header)
		{
			HeaderFooter hf = null;
			if (page == 1) hf = ctl.HeadersAndFooters.Find(header ? HeaderFooterType.FirstPageHeader : HeaderFooterType.FirstPageFooter);
			if (hf == null) hf = ctl.HeadersAndFooters.Find(header ? HeaderFooterType.Header : HeaderFooterType.Footer);
			return hf == null ? null : hf.doc;
		}

		/// <summary>The body's top and bottom on a page, in points: the margins, moved inwards by that page's header and footer.</summary>
		static void Area(TextControl ctl, int page, out float top, out float bottom)
		{
			float h = ctl.PageSize.Height * 0.72f, w = TextWidth(ctl);
			PageMargins m = ctl.PageMargins;
			top = m.Top * 0.72f;
			bottom = h - m.Bottom * 0.72f;
			Doc hd = Part(ctl, page, true), fd = Part(ctl, page, false);
			if (hd != null && hd.Length > 0) top = Math.Max(top, top / 2 + Height(Lines(hd, w, page)) + 6);
			if (fd != null && fd.Length > 0) bottom = Math.Min(bottom, h - m.Bottom * 0.36f - Height(Lines(fd, w, page)) - 6);
		}

		static float TextWidth(TextControl ctl)
		{
			return Math.Max(72, (ctl.PageSize.Width - ctl.PageMargins.Left - ctl.PageMargins.Right) * 0.72f);
		}

		/// <summary>The body laid out on pages; kept until the document or the page setup changes.</summary>
		public static List<LaidPage> Layout(TextControl ctl)
		{
			string key = ctl.body.Text.Length + "|" + ctl.body.Version + "|" + ctl.PageSize + "|" + ctl.PageMargins.Top + "," + ctl.PageMargins.Bottom + "," +
				ctl.PageMargins.Left + "," + ctl.PageMargins.Right;
			foreach (HeaderFooter h in ctl.HeadersAndFooters.items.Values) key += "|" + h.type + h.doc.Version;
			Cache c = caches.GetOrCreateValue(ctl);
			if (c.Key == key) return c.Pages;
			List<LaidPage> pages = new List<LaidPage>();
			float top, bottom;
			Area(ctl, 1, out top, out bottom);
			LaidPage page = new LaidPage { Top = top };
			float y = top;
			bool next = false;
			foreach (PLine l in Lines(ctl.body, TextWidth(ctl), 0))
			{
				if (next || y + l.H > bottom && page.Lines.Count > 0)
				{
					pages.Add(page);
					Area(ctl, pages.Count + 1, out top, out bottom);
					page = new LaidPage { Top = top };
					y = top;
				}
				if (page.Lines.Count == 0) page.Start = pages.Count == 0 ? 0 : l.Start;
				l.Y = y;
				y += l.H;
				page.Lines.Add(l);
				next = l.PageBreak;
			}
			if (next) pages.Add(page);
			pages.Add(next ? new LaidPage { Start = ctl.body.Length, Top = top } : page);
			c.Key = key;
			c.Pages = pages;
			return pages;
		}

		/// <summary>RTF of the pages for the view, each with its header and footer.</summary>
		public static string View(TextControl ctl)
		{
			List<LaidPage> pages = Layout(ctl);
			RtfCodec.Writer w = new RtfCodec.Writer { view = true, zoom = ctl.ZoomFactor, numbered = ctl.body };
			for (int n = 1; n <= pages.Count; n++)
			{
				w.page = n;
				int a = pages[n - 1].Start, b = n < pages.Count ? pages[n].Start : ctl.body.Length;
				Doc hd = Part(ctl, n, true), fd = Part(ctl, n, false);
				if (hd != null && hd.Length > 0) { w.Body(hd, 0, hd.Length); w.Out.Append("\\par\\pard\\par\r\n"); }
				w.Body(ctl.body, a, b);
				if (b == a || ctl.body.Ch(b - 1) != '\n') w.Out.Append("\\par\r\n");
				if (fd != null && fd.Length > 0) { w.Out.Append("\\pard\\par "); w.Body(fd, 0, fd.Length); w.Out.Append("\\par\r\n"); }
				if (n < pages.Count) w.Rule();
			}
			return w.Finish();
		}

		/// <summary>The 1-based page that holds the text position.</summary>
		public static int PageOf(TextControl ctl, int pos)
		{
			List<LaidPage> pages = Layout(ctl);
			int n = 1;
			while (n < pages.Count && pages[n].Start <= pos) n++;
			return n;
		}
		#endregion

		#region Drawing
		/// <summary>Draws one page (1-based) with its header and footer; used by both the preview and the PDF.</summary>
		static void DrawPage(TextControl ctl, int page, Action<string, CharFmt, float, float> text, Action<Picture, float, float> picture)
		{
			List<LaidPage> pages = Layout(ctl);
			float left = ctl.PageMargins.Left * 0.72f, w = TextWidth(ctl), h = ctl.PageSize.Height * 0.72f;
			Doc hd = Part(ctl, page, true), fd = Part(ctl, page, false);
			if (hd != null)
				DrawLines(hd, Lines(hd, w, page), left, ctl.PageMargins.Top * 0.36f, false, page, text, picture);
			if (fd != null)
			{
				List<PLine> fl = Lines(fd, w, page);
				DrawLines(fd, fl, left, h - ctl.PageMargins.Bottom * 0.36f - Height(fl), false, page, text, picture);
			}
			DrawLines(ctl.body, pages[page - 1].Lines, left, 0, true, page, text, picture);
		}

		static void DrawLines(Doc d, List<PLine> lines, float left, float top, bool laidOut, int page, Action<string, CharFmt, float, float> text, Action<Picture, float, float> picture)
		{
			float y = top;
			foreach (PLine l in lines)
			{
				float ly = laidOut ? l.Y : y;
				float baseline = ly + l.Ascent;
				if (l.Label != null) text(l.Label, l.LabelFmt, left + l.LabelX, baseline);
				foreach (Frag g in l.Frags)
				{
					Picture p = g.F.Obj as Picture;
					if (p != null) picture(p, left + g.X, baseline - Math.Min(p.Height, l.Ascent));
					else text(FragText(d, g, page), g.F, left + g.X, baseline);
				}
				y += l.H;
			}
		}

		public static void SavePdf(TextControl ctl, string file)
		{
			int count = Layout(ctl).Count;
			using (PdfDocument pdf = new PdfDocument())
			{
				pdf.Options.NoCompression = true;	// Mono's deflate leaves the streams unfinished
				pdf.Options.CompressContentStreams = false;
				pdf.Info.Title = ctl.FindForm() != null ? ctl.FindForm().Text : "";
				for (int n = 1; n <= count; n++)
				{
					PdfPage pg = pdf.AddPage();
					pg.Width = XUnit.FromPoint(ctl.PageSize.Width * 0.72);
					pg.Height = XUnit.FromPoint(ctl.PageSize.Height * 0.72);
					using (XGraphics gfx = XGraphics.FromPdfPage(pg))
					{
						DrawPage(ctl, n, (s, f, x, y) =>
						{
							if (s.Length == 0) return;
							XFont font = new XFont(Family(f.Font), Pt(f), (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0));
							gfx.DrawString(s, font, new XSolidBrush(XColor.FromArgb(f.Color.ToArgb())), x, y, XStringFormats.BaseLineLeft);
						}, (p, x, y) =>
						{
							using (XImage img = XImage.FromStream(new MemoryStream(p.Data)))
								gfx.DrawImage(img, x, y, p.Width, p.Height);
						});
					}
				}
				pdf.Save(file);
			}
		}

		/// <summary>Draws a page at 96 dpi; one unit of the world is a point, and fonts are sized in those units.</summary>
		static void DrawGdi(TextControl ctl, int page, Graphics g, Dictionary<string, Font> fonts)
		{
			g.PageUnit = GraphicsUnit.Pixel;
			g.ScaleTransform(96f / 72f, 96f / 72f);
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			DrawPage(ctl, page, (t, f, x, y) =>
			{
				if (t.Length == 0) return;
				string k = Key(f) + f.Size + (f.Underline ? "u" : "");
				Font font;
				if (!fonts.TryGetValue(k, out font))
					fonts[k] = font = new Font(Family(f.Font), Pt(f), (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0), GraphicsUnit.Pixel);
				float ascent = font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
				using (Brush b = new SolidBrush(f.Color))
					g.DrawString(t, font, b, x, y - ascent, StringFormat.GenericTypographic);
			}, (p, x, y) =>
			{
				using (Image img = Image.FromStream(new MemoryStream(p.Data)))
					g.DrawImage(img, x, y, p.Width, p.Height);
			});
		}

		/// <summary>Shows the pages in a print preview window (the printer itself is not reached here).</summary>
		public static void Preview(TextControl ctl, string docName)
		{
			int count = Layout(ctl).Count, page = 1;
			Dictionary<string, Font> fonts = new Dictionary<string, Font>();
			using (Form frm = new Form())
			{
				Panel view = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
				PictureBox pic = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(10, 10) };
				Panel bar = new Panel { Dock = DockStyle.Top, Height = 32 };
				Button prev = new Button { Text = "< Previous", Location = new Point(4, 4), Width = 90 };
				Button next = new Button { Text = "Next >", Location = new Point(98, 4), Width = 90 };
				Button close = new Button { Text = "Close", Location = new Point(192, 4), Width = 90, DialogResult = DialogResult.Cancel };
				Label lbl = new Label { Location = new Point(292, 9), AutoSize = true };
				Action show = () =>
				{
					Bitmap bmp = new Bitmap((int)(ctl.PageSize.Width * 0.96f), (int)(ctl.PageSize.Height * 0.96f));
					using (Graphics g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						DrawGdi(ctl, page, g, fonts);
					}
					if (pic.Image != null) pic.Image.Dispose();
					pic.Image = bmp;
					lbl.Text = "Page " + page + " of " + count;
					prev.Enabled = page > 1;
					next.Enabled = page < count;
				};
				prev.Click += (s, e) => { page--; show(); };
				next.Click += (s, e) => { page++; show(); };
				view.Controls.Add(pic);
				bar.Controls.AddRange(new Control[] { prev, next, close, lbl });
				frm.Controls.Add(view);
				frm.Controls.Add(bar);
				frm.Text = "Print preview - " + docName;
				frm.CancelButton = close;
				frm.Size = new Size(900, 750);
				frm.StartPosition = FormStartPosition.CenterParent;
				show();
				frm.ShowDialog(ctl.FindForm());
				if (pic.Image != null) pic.Image.Dispose();
			}
			foreach (Font f in fonts.Values) f.Dispose();
		}
		#endregion
	}
}
