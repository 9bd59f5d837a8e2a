// Stand-in for TX Text Control: the document model behind TextControl, each header and each footer.
// Plain characters with a format each; '\n' ends a paragraph and carries that paragraph's format,
// '\f' is a page break, '\v' a line break, '\uFFFC' a picture, and a page-number field is one character.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TXTextControl
{
	internal sealed class CharFmt
	{
		public string Font = "Arial";
		public int Size = 240;	// twips
		public bool Bold, Italic, Underline;
		public Color Color = Color.Black;
		public object Obj;	// Picture or PageNumberField

		public CharFmt Clone() { CharFmt c = (CharFmt)MemberwiseClone(); c.Obj = null; return c; }
	}

	internal sealed class ParaFmt
	{
		public HorizontalAlignment Align = HorizontalAlignment.Left;
		public int LeftIndent, FirstIndent, RightIndent;	// twips
		public int[] Tabs;
		public TabType[] TabTypes;
		public ListType List = ListType.None;
		public bool Restart;

		public ParaFmt Clone() { return (ParaFmt)MemberwiseClone(); }
	}

	internal sealed class Picture
	{
		public byte[] Data;
		public float Width, Height;	// points
	}

	internal sealed class Doc
	{
		public const char Pict = '\uFFFC';
		char[] ch = new char[256];
		CharFmt[] cf = new CharFmt[256];
		ParaFmt[] pf = new ParaFmt[256];
		string text;
		public int Length;
		public ParaFmt LastPF = new ParaFmt();
		public CharFmt DefaultFmt = new CharFmt();
		public CharFmt Pending;
		public int SelStart, SelLength;
		public int Version;
		public readonly List<TextField> Fields = new List<TextField>();
		public TextControl Ctl;	// the control showing this document, told of every change
		public bool ParaSet;	// read from RTF that sets paragraph formats

		public string Text { get { Pull(); return text ?? (text = new string(ch, 0, Length)); } }
		public char Ch(int i) { return ch[i]; }
		public CharFmt Fmt(int i) { return cf[i]; }
		public ParaFmt PFmt(int paraEnd) { return paraEnd < Length ? pf[paraEnd] : LastPF; }

		public void Pull() { if (Ctl != null) Ctl.PullView(); }
		void Changed() { text = null; Version++; if (Ctl != null) Ctl.DocChanged(this); }

		public int Clamp(int p) { return p < 0 ? 0 : p > Length ? Length : p; }
		public int ParaStart(int p) { while (p > 0 && ch[p - 1] != '\n') p--; return p; }
		public int ParaEnd(int p) { while (p < Length && ch[p] != '\n') p++; return p; }
		public ParaFmt ParaAt(int p) { return PFmt(ParaEnd(Clamp(p))); }

		public void Select(int start, int length)
		{
			Pull();
			SelStart = Clamp(start);
			SelLength = Math.Max(0, Math.Min(length, Length - SelStart));
			Pending = null;
			if (Ctl != null) Ctl.SelChanged(this);
		}

		/// <summary>The format that text typed at p takes.</summary>
		public CharFmt InsertFmt(int p)
		{
			if (Pending != null) return Pending;
			CharFmt f = p > 0 ? cf[p - 1] : Length > 0 ? cf[0] : DefaultFmt;
			return f.Obj == null ? f : f.Clone();
		}

		void Room(int need)
		{
			if (need <= ch.Length) return;
			int n = Math.Max(need, ch.Length * 2);
			Array.Resize(ref ch, n); Array.Resize(ref cf, n); Array.Resize(ref pf, n);
		}

		void Open(int pos, int n)
		{
			Room(Length + n);
			Array.Copy(ch, pos, ch, pos + n, Length - pos);
			Array.Copy(cf, pos, cf, pos + n, Length - pos);
			Array.Copy(pf, pos, pf, pos + n, Length - pos);
			Length += n;
			foreach (TextField f in Fields)
			{
				if (f.start >= pos) f.start += n;
				else if (f.start + f.len > pos) f.len += n;
			}
		}

		/// <summary>Inserts plain text; "\r\n" and '\r' become paragraph ends.</summary>
		public int Insert(int pos, string s, CharFmt f)
		{
			s = Norm(s);
			if (s.Length == 0) return 0;
			ParaFmt para = ParaAt(pos);
			Open(pos, s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				ch[pos + i] = s[i];
				cf[pos + i] = f;
				pf[pos + i] = s[i] == '\n' ? para : null;
			}
			Changed();
			return s.Length;
		}

		public static string Norm(string s)
		{
			return s == null ? "" : s.IndexOf('\r') < 0 ? s : s.Replace("\r\n", "\n").Replace('\r', '\n');
		}

		/// <summary>Inserts one object character (picture or page-number field).</summary>
		public void InsertObj(int pos, char c, object obj)
		{
			CharFmt f = InsertFmt(pos).Clone();
			f.Obj = obj;
			Open(pos, 1);
			ch[pos] = c; cf[pos] = f; pf[pos] = null;
			Changed();
		}

		/// <summary>Inserts another document (loaded RTF); its last paragraph joins the one at pos, and gives an
		/// empty paragraph there its format when the RTF sets one.</summary>
		public int Insert(int pos, Doc d)
		{
			int n = d.Length;
			bool emptyPara = ParaStart(pos) == pos && ParaEnd(pos) == pos;
			int end = ParaEnd(pos);
			if (n > 0)
			{
				Open(pos, n);
				Array.Copy(d.ch, 0, ch, pos, n);
				Array.Copy(d.cf, 0, cf, pos, n);
				Array.Copy(d.pf, 0, pf, pos, n);
				end += n;
			}
			if (emptyPara && d.ParaSet)
			{
				if (end < Length) pf[end] = d.LastPF; else LastPF = d.LastPF;
			}
			Changed();
			return n;
		}

		public void Delete(int pos, int n)
		{
			if (n <= 0) return;
			int end = pos + n;
			// the paragraph that survives the join takes the format of the last deleted paragraph end
			for (int i = end - 1; i >= pos; i--)
				if (ch[i] == '\n') { int e = ParaEnd(end); if (e < Length) pf[e] = pf[i]; else LastPF = pf[i]; break; }
			Array.Copy(ch, end, ch, pos, Length - end);
			Array.Copy(cf, end, cf, pos, Length - end);
			Array.Copy(pf, end, pf, pos, Length - end);
			Length -= n;
			Array.Clear(cf, Length, n); Array.Clear(pf, Length, n);
			for (int i = Fields.Count - 1; i >= 0; i--)
			{
				TextField f = Fields[i];
				int s = Map(f.start, pos, end), e = Map(f.start + f.len, pos, end);
				f.start = s; f.len = e - s;
			}
			Changed();
		}

		static int Map(int p, int a, int b) { return p <= a ? p : p >= b ? p - (b - a) : a; }

		/// <summary>Replaces the selection with text; the caret ends after it.</summary>
		public void ReplaceSel(string s)
		{
			Pull();
			CharFmt f = SelLength > 0 && Pending == null ? cf[SelStart] : InsertFmt(SelStart);
			if (f.Obj != null) f = f.Clone();
			int p = SelStart;
			Delete(p, SelLength);
			int n = Insert(p, s, f);
			SelStart = p + n; SelLength = 0; Pending = null;
		}

		public void ReplaceSel(Doc d)
		{
			Pull();
			int p = SelStart;
			Delete(p, SelLength);
			int n = Insert(p, d);
			SelStart = p + n; SelLength = 0; Pending = null;
		}

		public void Clear()
		{
			Pull();
			Array.Clear(cf, 0, Length); Array.Clear(pf, 0, Length);
			Length = 0; SelStart = SelLength = 0; Pending = null;
			Fields.Clear();
			Changed();
		}

		/// <summary>Applies a character format change to the selection, or to the pending format when nothing is selected.</summary>
		public void SetChar(Action<CharFmt> change)
		{
			Pull();
			if (SelLength == 0)
			{
				CharFmt p = InsertFmt(SelStart).Clone();
				change(p);
				Pending = p;
				return;
			}
			Dictionary<CharFmt, CharFmt> done = new Dictionary<CharFmt, CharFmt>();
			for (int i = SelStart; i < SelStart + SelLength; i++)
			{
				CharFmt o = cf[i], n;
				if (!done.TryGetValue(o, out n))
				{
					n = o.Clone();
					n.Obj = o.Obj;
					change(n);
					done[o] = n;
				}
				cf[i] = n;
			}
			Changed();
		}

		/// <summary>Applies a paragraph format change to every paragraph the selection touches.</summary>
		public void SetPara(Action<ParaFmt> change)
		{
			Pull();
			Dictionary<ParaFmt, ParaFmt> done = new Dictionary<ParaFmt, ParaFmt>();
			int p = SelStart, last = SelStart + SelLength;
			while (true)
			{
				int e = ParaEnd(p);
				ParaFmt o = PFmt(e), n;
				if (!done.TryGetValue(o, out n)) { n = o.Clone(); change(n); done[o] = n; }
				if (e < Length) pf[e] = n; else LastPF = n;
				if (e >= last || e >= Length) break;
				p = e + 1;
			}
			Changed();
		}

		/// <summary>A copy of [a, b) as a document of its own.</summary>
		public Doc Copy(int a, int b)
		{
			Pull();
			Doc d = new Doc();
			int n = b - a;
			d.Room(n);
			Array.Copy(ch, a, d.ch, 0, n); Array.Copy(cf, a, d.cf, 0, n); Array.Copy(pf, a, d.pf, 0, n);
			d.Length = n;
			d.LastPF = ParaAt(b);
			d.DefaultFmt = DefaultFmt;
			return d;
		}

		/// <summary>Appends a character during RTF reading.</summary>
		public void Append(char c, CharFmt f, ParaFmt para, object obj)
		{
			Room(Length + 1);
			ch[Length] = c; cf[Length] = f; pf[Length] = c == '\n' ? para : null;
			if (obj != null) { cf[Length] = f.Clone(); cf[Length].Obj = obj; }
			Length++;
			text = null;
		}
	}
}
