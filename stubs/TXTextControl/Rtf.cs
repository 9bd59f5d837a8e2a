// Stand-in for TX Text Control: reads and writes RTF (text, character and paragraph formats, tabs, simple
// lists, pictures, page breaks, PAGE fields, headers and footers, page size and margins).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace TXTextControl
{
	/// <summary>
	/// Reads RTF in one pass over the characters, saving a copy of the parser state at each opening
	/// brace and restoring it at the closing one. Formats and the current destination therefore
	/// last only to the end of their group; destinations include the font and color tables, lists,
	/// field instructions, pictures, headers and footers. Control words change the state, while
	/// characters go either to a destination buffer or to the current document, and groups the
	/// reader does not handle are skipped whole. Input that does not start with the RTF header is
	/// inserted as plain text. The reader drops one final paragraph end but keeps its paragraph
	/// format, which matches the writer ending every body with \par. The writer emits character
	/// formats only where they change and collects fonts and colors as it goes; Finish then
	/// prepends the tables built from them. In view mode it writes one character per document
	/// character, shows page numbers as text and writes a space in place of each picture.
	/// </summary>
	internal static class RtfCodec
	{
		static readonly Encoding Ansi = Encoding.GetEncoding(1252);

		#region Reading
		sealed class State
		{
			public CharFmt C = new CharFmt();
			public ParaFmt P = new ParaFmt();
			public Doc D;
			public string Dest = "";	// "" = text of D; otherwise the destination being read
			public bool Own;	// this group started Dest
			public int Uc = 1;
			public bool Ignorable;
			public State Copy() { State s = (State)MemberwiseClone(); s.Own = false; s.Ignorable = false; return s; }
		}

		/// <summary>Reads RTF (or plain text) into a document of its own; a final paragraph end is left out.</summary>
		public static Doc Read(string data)
		{
			return new Reader(data, null).Body;
		}

		/// <summary>Loads RTF into the control: body, headers and footers, page size and margins.</summary>
		public static void Read(string data, TextControl ctl)
		{
			Reader r = new Reader(data, ctl);
			ctl.HeadersAndFooters.Remove(HeaderFooterType.All);
			foreach (KeyValuePair<HeaderFooterType, Doc> h in r.Parts)
			{
				ctl.HeadersAndFooters.Add(h.Key);
				ctl.HeadersAndFooters.GetItem(h.Key).doc.Insert(0, h.Value);
			}
			ctl.body.Clear();
			ctl.body.LastPF = new ParaFmt();
			ctl.body.Insert(0, r.Body);
			ctl.body.Select(0, 0);
		}

		sealed class Reader
		{
			public Doc Body = new Doc();
			public Dictionary<HeaderFooterType, Doc> Parts = new Dictionary<HeaderFooterType, Doc>();
			readonly Dictionary<int, string> fonts = new Dictionary<int, string>();
			readonly List<Color> colors = new List<Color>();
			readonly Dictionary<int, ListType> listIds = new Dictionary<int, ListType>(), lists = new Dictionary<int, ListType>();
			readonly Stack<State> stack = new Stack<State>();
			readonly StringBuilder buf = new StringBuilder();	// font names, field instructions, picture hex
			readonly TextControl ctl;
			State st = new State();
			State pnOwner;
			int skip, deff, fontNo = -1, listId, listNfc = -1, overrideId, r, g, b, goalW, goalH, scaleX, scaleY;
			bool colorSet, rightTab, fieldIsPage, picture;

			public Reader(string s, TextControl control)
			{
				ctl = control;
				st.D = Body;
				s = (s ?? "").TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
				if (!s.StartsWith("{\\rtf"))
				{
					Body.Insert(0, s, Body.DefaultFmt);
					return;
				}
				Parse(s);
				foreach (Doc d in Parts.Values) Trim(d);
				Trim(Body);
			}

			static void Trim(Doc d)
			{
				if (d.Length > 0 && d.Ch(d.Length - 1) == '\n')
				{
					d.LastPF = d.PFmt(d.Length - 1);
					d.Length--;
				}
			}

			void Parse(string s)
			{
				int i = 0, n = s.Length;
				while (i < n)
				{
					char c = s[i++];
					if (c == '{') { stack.Push(st); st = st.Copy(); }
					else if (c == '}') { EndGroup(); if (stack.Count == 0) return; st = stack.Pop(); }
					else if (c == '\\')
					{
						if (i >= n) break;
						char d = s[i];
						if (char.IsLetter(d))
						{
							int a = i;
							while (i < n && char.IsLetter(s[i])) i++;
							string word = s.Substring(a, i - a);
							int m = i;
							if (i < n && (s[i] == '-' || char.IsDigit(s[i]))) { i++; while (i < n && char.IsDigit(s[i])) i++; }
							bool has = i > m;
							int num = has ? int.Parse(s.Substring(m, i - m), CultureInfo.InvariantCulture) : 0;
							if (i < n && s[i] == ' ') i++;
							Word(word, has, num);
						}
						else if (d == '\'' && i + 2 < n)
						{
							byte v = byte.Parse(s.Substring(i + 1, 2), NumberStyles.HexNumber);
							i += 3;
							Char(Ansi.GetString(new[] { v })[0]);
						}
						else
						{
							i++;
							if (d == '*') st.Ignorable = true;
							else if (d == '~') Char('\u00A0');
							else if (d == '_') Char('-');
							else if (d == '\r' || d == '\n') Char('\n');
							else if (d == '\\' || d == '{' || d == '}') Char(d);
						}
					}
					else if (c != '\r' && c != '\n') Char(c);
				}
			}

			void Char(char c)
			{
				if (skip > 0) { skip--; return; }
				switch (st.Dest)
				{
					case "": Text(c); break;
					case "fldinst": case "pict": buf.Append(c); break;
					case "font":
						if (c != ';') buf.Append(c);
						else { fonts[fontNo] = buf.ToString().Trim(); buf.Length = 0; }
						break;
					case "color":
						if (c == ';') { colors.Add(colorSet ? Color.FromArgb(r, g, b) : Color.Black); colorSet = false; }
						break;
				}
			}

			void Text(char c)
			{
				if (st.Dest == "") st.D.Append(c, st.C, c == '\n' ? st.P.Clone() : null, null);
			}

			void Dest(string d) { st.Dest = d; st.Own = true; }

			void EndGroup()
			{
				if (!st.Own) return;
				switch (st.Dest)
				{
					case "fonttbl":
						string f;
						if (fonts.TryGetValue(deff, out f)) stack.Peek().C.Font = f;
						break;
					case "font":
						if (buf.Length > 0) fonts[fontNo] = buf.ToString().Trim();
						buf.Length = 0;
						break;
					case "fldinst":
						string inst = buf.ToString().Trim().ToUpperInvariant();
						fieldIsPage = inst == "PAGE" || inst.StartsWith("PAGE ");
						buf.Length = 0;
						break;
					case "fldrslt":
						st.D.Append('#', st.C, null, new PageNumberField());
						break;
					case "pict":
						Pict();
						break;
					case "list":
						if (listNfc >= 0) listIds[listId] = listNfc == 23 ? ListType.Bulleted : ListType.Numbered;
						listNfc = -1;
						break;
				}
			}

			void Pict()
			{
				string hex = buf.ToString();
				buf.Length = 0;
				if (!picture) return;
				byte[] data = new byte[hex.Length / 2];
				int k = 0;
				for (int j = 0; j + 1 < hex.Length; j += 2)
					if (Uri.IsHexDigit(hex[j]) && Uri.IsHexDigit(hex[j + 1]))
						data[k++] = (byte)(Uri.FromHex(hex[j]) * 16 + Uri.FromHex(hex[j + 1]));
				Array.Resize(ref data, k);
				Picture p = new Picture { Data = data };
				using (Image img = Image.FromStream(new MemoryStream(data)))
				{
					p.Width = (goalW > 0 ? goalW / 20f : img.Width * 72f / 96f) * scaleX / 100;
					p.Height = (goalH > 0 ? goalH / 20f : img.Height * 72f / 96f) * scaleY / 100;
				}
				st.D.Append(Doc.Pict, st.C, null, p);
			}

			void Word(string w, bool has, int n)
			{
				bool ignorable = st.Ignorable;
				st.Ignorable = false;
				if (st.Dest == "skip") return;
				if (skip > 0) { skip--; return; }
				if (st.Dest == "pict")
				{
					switch (w)
					{
						case "jpegblip": case "pngblip": picture = true; break;
						case "picwgoal": goalW = n; break;
						case "pichgoal": goalH = n; break;
						case "picscalex": scaleX = n; break;
						case "picscaley": scaleY = n; break;
						case "bin": skip = n; break;
						case "blipuid": Dest("skip"); break;
					}
					return;
				}
				switch (w)
				{
					case "fonttbl": Dest("fonttbl"); return;
					case "colortbl": Dest("color"); return;
					case "listtable": Dest("listtable"); return;
					case "list": if (st.Dest == "listtable") Dest("list"); return;
					case "listid": if (st.Dest == "list") listId = n; else if (st.Dest == "override") overrideId = n; return;
					case "levelnfc": if (st.Dest == "list" && listNfc < 0) listNfc = n; return;
					case "listoverridetable": Dest("overridetable"); return;
					case "listoverride": Dest("override"); return;
					case "pict": Dest("pict"); picture = false; goalW = goalH = 0; scaleX = scaleY = 100; buf.Length = 0; return;
					case "fldinst": Dest("fldinst"); buf.Length = 0; return;
					case "fldrslt": if (fieldIsPage) Dest("fldrslt"); fieldIsPage = false; return;
					case "header": case "headerr": case "headerl": Part(HeaderFooterType.Header); return;
					case "headerf": Part(HeaderFooterType.FirstPageHeader); return;
					case "footer": case "footerr": case "footerl": Part(HeaderFooterType.Footer); return;
					case "footerf": Part(HeaderFooterType.FirstPageFooter); return;
					case "pn":
						if (st.Dest != "") return;
						pnOwner = stack.Peek();
						pnOwner.P = pnOwner.P.Clone();
						pnOwner.P.List = ListType.Numbered;
						Dest("pn");
						return;
					case "stylesheet": case "info": case "pntext": case "listtext": case "nonshppict": case "shpinst": case "object": case "xmlnstbl":
					case "rsidtbl": case "generator": case "themedata": case "colorschememapping": case "latentstyles": case "datastore":
					case "footnote": case "annotation": case "pgdsctbl": case "mmathPr":
						Dest("skip"); return;
				}
				switch (st.Dest)
				{
					case "fonttbl": case "font":
						if (w == "f") { if (st.Dest == "fonttbl") Dest("font"); fontNo = n; buf.Length = 0; }
						else if (ignorable) Dest("skip");
						return;
					case "color":
						if (w == "red") r = n; else if (w == "green") g = n; else if (w == "blue") b = n; else return;
						colorSet = true;
						return;
					case "override":
						if (w == "ls") { ListType t; lists[n] = listIds.TryGetValue(overrideId, out t) ? t : ListType.Numbered; }
						return;
					case "pn":
						if (w == "pnlvlblt") pnOwner.P.List = ListType.Bulleted;
						else if (w == "pnrestart") pnOwner.P.Restart = true;
						return;
					case "":
						break;
					default:
						return;
				}
				if (ignorable) { Dest("skip"); return; }
				switch (w)
				{
					case "par": case "sect": Text('\n'); return;
					case "line": Text('\v'); return;
					case "tab": Text('\t'); return;
					case "page": Text('\f'); return;
					case "emdash": Text('\u2014'); return;
					case "endash": Text('\u2013'); return;
					case "bullet": Text('\u2022'); return;
					case "lquote": Text('\u2018'); return;
					case "rquote": Text('\u2019'); return;
					case "ldblquote": Text('\u201C'); return;
					case "rdblquote": Text('\u201D'); return;
					case "u": Text((char)(n < 0 ? n + 65536 : n)); skip = st.Uc; return;
					case "uc": st.Uc = n; return;
					case "deff": deff = n; return;
					case "paperw": if (ctl != null) ctl.PageSize = new Size((int)Math.Round(n / 14.4), ctl.PageSize.Height); return;
					case "paperh": if (ctl != null) ctl.PageSize = new Size(ctl.PageSize.Width, (int)Math.Round(n / 14.4)); return;
					case "margl": if (ctl != null) ctl.PageMargins.Left = (int)Math.Round(n / 14.4); return;
					case "margr": if (ctl != null) ctl.PageMargins.Right = (int)Math.Round(n / 14.4); return;
					case "margt": if (ctl != null) ctl.PageMargins.Top = (int)Math.Round(n / 14.4); return;
					case "margb": if (ctl != null) ctl.PageMargins.Bottom = (int)Math.Round(n / 14.4); return;
				}
				CharFmt c = st.C = st.C.Clone();
				ParaFmt p = st.P = st.P.Clone();
				if (w == "pard" || w[0] == 'q' || w == "li" || w == "fi" || w == "ri" || w == "tx" || w == "ls") st.D.ParaSet = true;
				switch (w)
				{
					case "plain": string df; st.C = new CharFmt(); if (fonts.TryGetValue(deff, out df)) st.C.Font = df; break;
					case "f": string fn; if (fonts.TryGetValue(n, out fn)) c.Font = fn; break;
					case "fs": c.Size = n * 10; break;
					case "b": c.Bold = !has || n != 0; break;
					case "i": c.Italic = !has || n != 0; break;
					case "ul": c.Underline = !has || n != 0; break;
					case "ulnone": c.Underline = false; break;
					case "cf": c.Color = n > 0 && n < colors.Count ? colors[n] : Color.Black; break;
					case "pard": st.P = new ParaFmt(); break;
					case "ql": p.Align = HorizontalAlignment.Left; break;
					case "qc": p.Align = HorizontalAlignment.Center; break;
					case "qr": p.Align = HorizontalAlignment.Right; break;
					case "qj": p.Align = HorizontalAlignment.Justify; break;
					case "li": p.LeftIndent = n; break;
					case "fi": p.FirstIndent = n; break;
					case "ri": p.RightIndent = n; break;
					case "tqr": rightTab = true; break;
					case "tx":
						p.Tabs = Add(p.Tabs, n);
						p.TabTypes = Add(p.TabTypes, rightTab ? TabType.RightTab : TabType.LeftTab);
						rightTab = false;
						break;
					case "ls": ListType lt; p.List = lists.TryGetValue(n, out lt) ? lt : ListType.Numbered; break;
				}
			}

			static T[] Add<T>(T[] a, T v)
			{
				T[] x = new T[a == null ? 1 : a.Length + 1];
				if (a != null) a.CopyTo(x, 0);
				x[x.Length - 1] = v;
				return x;
			}

			void Part(HeaderFooterType t)
			{
				if (ctl == null) { Dest("skip"); return; }
				st.D = Parts[t] = new Doc();
				st.P = new ParaFmt();
			}
		}
		#endregion

		#region Writing
		/// <summary>The whole control: page setup, headers and footers, body.</summary>
		public static string Write(TextControl ctl)
		{
			ctl.body.Pull();
			Writer w = new Writer();
			Size s = ctl.PageSize;
			PageMargins m = ctl.PageMargins;
			StringBuilder o = w.Out;
			o.AppendFormat("\\paperw{0}\\paperh{1}\\margl{2}\\margr{3}\\margt{4}\\margb{5}", s.Width * 1440 / 100, s.Height * 1440 / 100,
				m.Left * 1440 / 100, m.Right * 1440 / 100, m.Top * 1440 / 100, m.Bottom * 1440 / 100);
			HeaderFooterCollection hf = ctl.HeadersAndFooters;
			if (hf.Find(HeaderFooterType.FirstPageHeader) != null || hf.Find(HeaderFooterType.FirstPageFooter) != null)
				o.Append("\\titlepg");
			o.Append("\r\n");
			foreach (HeaderFooter h in hf.items.Values)
			{
				o.Append(h.type == HeaderFooterType.Header ? "{\\header " : h.type == HeaderFooterType.Footer ? "{\\footer " :
					h.type == HeaderFooterType.FirstPageHeader ? "{\\headerf " : "{\\footerf ");
				w.Body(h.doc);
				o.Append("}\r\n");
			}
			w.Body(ctl.body);
			return w.Finish();
		}

		public static string Write(Doc d)
		{
			d.Pull();
			Writer w = new Writer();
			w.Body(d);
			return w.Finish();
		}

		/// <summary>RTF for the RichTextBox that shows the document at a zoom in percent: one character in the view for each in the document.</summary>
		public static string WriteView(Doc d, int zoom)
		{
			Writer w = new Writer { view = true, zoom = zoom };
			w.Body(d, 0, d.Length);
			return w.Finish();
		}

		internal sealed class Writer
		{
			public StringBuilder Out = new StringBuilder();
			readonly List<string> fonts = new List<string>();
			readonly List<Color> colors = new List<Color> { Color.Black };
			public bool view;
			public int page, zoom = 100;
			public Doc numbered;	// the paged view shows the list numbers and bullets of this document's paragraphs
			int number;

			/// <summary>Writes the whole document; every paragraph ends with \par, the reader drops the last one.</summary>
			public void Body(Doc d) { Body(d, 0, d.Length); Out.Append("\\par"); }

			public void Body(Doc d, int a, int b)
			{
				int i = a;
				bool more = true;
				while (more)
				{
					ParaFmt pf = d.ParaAt(i);
					Para(pf);
					CharFmt last = null;
					more = false;
					if (d == numbered && pf.List != ListType.None && i < b && d.ParaStart(i) == i)
					{
						if (pf.List == ListType.Numbered) number = pf.Restart ? 1 : number + 1;
						Fmt(last = d.Fmt(i));
						Text(pf.List == ListType.Numbered ? number + "." : "\u2022");
						Out.Append("\\tab ");
					}
					while (i < b && !more)
					{
						char c = d.Ch(i);
						CharFmt f = d.Fmt(i++);
						if (last == null || !Same(f, last)) { Fmt(f); last = f; }
						switch (c)
						{
							case '\n': Out.Append("\\par\r\n"); more = true; break;
							case '\t': Out.Append("\\tab "); break;
							case '\v': Out.Append("\\line "); break;
							case '\f': Out.Append(view ? "\\par\r\n" : "\\page\r\n"); break;
							default:
								if (f.Obj is PageNumberField)
								{
									if (view) Text(page > 0 ? page.ToString() : "#");
									else Out.Append("{\\field{\\*\\fldinst PAGE }{\\fldrslt 1}}");
								}
								else if (f.Obj is Picture)
								{
									Picture p = (Picture)f.Obj;
									if (view) Out.Append(' ');
									else
									{
										Out.AppendFormat("{{\\pict\\{0}\\picwgoal{1}\\pichgoal{2}\r\n", p.Data.Length > 3 && p.Data[1] == 'P' ? "pngblip" : "jpegblip",
											(int)(p.Width * 20), (int)(p.Height * 20));
										for (int k = 0; k < p.Data.Length; k++) { Out.Append(p.Data[k].ToString("x2")); if (k % 64 == 63) Out.Append("\r\n"); }
										Out.Append('}');
									}
								}
								else Text(c.ToString());
								break;
						}
					}
				}
			}

			static bool Same(CharFmt x, CharFmt y)
			{
				return x.Font == y.Font && x.Size == y.Size && x.Bold == y.Bold && x.Italic == y.Italic && x.Underline == y.Underline && x.Color.ToArgb() == y.Color.ToArgb();
			}

			void Para(ParaFmt p)
			{
				Out.Append("\\pard");
				Out.Append(p.Align == HorizontalAlignment.Center ? "\\qc" : p.Align == HorizontalAlignment.Right ? "\\qr" : p.Align == HorizontalAlignment.Justify ? "\\qj" : "\\ql");
				if (p.LeftIndent != 0) Out.Append("\\li" + p.LeftIndent * zoom / 100);
				if (p.FirstIndent != 0) Out.Append("\\fi" + p.FirstIndent * zoom / 100);
				if (p.RightIndent != 0) Out.Append("\\ri" + p.RightIndent * zoom / 100);
				if (p.Tabs != null && !view)
					for (int k = 0; k < p.Tabs.Length; k++)
						Out.Append((p.TabTypes != null && k < p.TabTypes.Length && p.TabTypes[k] == TabType.RightTab ? "\\tqr" : "") + "\\tx" + p.Tabs[k]);
				if (p.List != ListType.None && !view)
					Out.Append(p.List == ListType.Bulleted ? "{\\*\\pn\\pnlvlblt\\pnindent360{\\pntxtb\\'b7}}" : "{\\*\\pn\\pnlvlbody\\pndec\\pnstart1\\pnindent360" + (p.Restart ? "\\pnrestart" : "") + "{\\pntxta .}}");
				Out.Append(' ');
			}

			void Fmt(CharFmt f)
			{
				int fi = fonts.IndexOf(f.Font);
				if (fi < 0) { fi = fonts.Count; fonts.Add(f.Font); }
				int ci = colors.FindIndex(k => k.ToArgb() == f.Color.ToArgb());
				if (ci < 0) { ci = colors.Count; colors.Add(f.Color); }
				Out.Append("\\plain\\f" + fi + "\\fs" + (f.Size * zoom / 1000));
				if (f.Bold) Out.Append("\\b");
				if (f.Italic) Out.Append("\\i");
				if (f.Underline) Out.Append("\\ul");
				Out.Append("\\cf" + ci);
				Out.Append(' ');
			}

			void Text(string s)
			{
				foreach (char c in s)
				{
					if (c == '\\' || c == '{' || c == '}') Out.Append('\\').Append(c);
					else if (c < 128) Out.Append(c);
					else
					{
						byte[] v = Ansi.GetBytes(c.ToString());
						if (v.Length == 1 && v[0] != '?' ) Out.Append("\\'").Append(v[0].ToString("x2"));
						else Out.Append("\\u").Append((short)c).Append('?');
					}
				}
			}

			/// <summary>A grey rule between two pages of the paged view.</summary>
			public void Rule()
			{
				if (!colors.Contains(Color.Gray)) colors.Add(Color.Gray);
				Out.Append("\\pard\\qc\\plain\\fs16\\cf" + colors.IndexOf(Color.Gray) + " " + new string('_', 60) + "\\par\\par\r\n");
			}

			public string Finish()
			{
				StringBuilder h = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl");
				if (fonts.Count == 0) fonts.Add("Arial");
				for (int k = 0; k < fonts.Count; k++) h.Append("{\\f" + k + "\\fnil " + fonts[k] + ";}");
				h.Append("}{\\colortbl;");
				for (int k = 1; k < colors.Count; k++) h.AppendFormat("\\red{0}\\green{1}\\blue{2};", colors[k].R, colors[k].G, colors[k].B);
				h.Append("}\r\n");
				return h.Append(Out).Append("}").ToString();
			}
		}
		#endregion
	}
}
