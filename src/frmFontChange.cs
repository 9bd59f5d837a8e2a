using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Edits the fonts of the published manual in Book row 0: name, size (points), bold, italic
	/// and underline of the contents category, contents policy, category and policy titles.
	/// OK writes them; Cancel leaves the row as it was.
	/// </summary>
	public partial class frmFontChange : Form
	{
		public DataSet bookSet;

		// Column prefixes of the four font groups, in the order of lstFontGroup.
		private static readonly string[] fontGroups = { "TOCCategoryFont", "TOCPolicyFont", "CategoryFont", "PolicyFont" };
		private string[] fontName = new string[4];
		private int[] fontSize = new int[4];
		private bool[] fontBold = new bool[4];
		private bool[] fontItalic = new bool[4];
		private bool[] fontUnderLine = new bool[4];
		private bool bShowing = false;

		public frmFontChange()
		{
			InitializeComponent();
		}

		private void frmFontChange_Load(object sender, EventArgs e)
		{
			foreach (FontFamily family in FontFamily.Families)
			{
				cboFontName.Items.Add(family.Name);
			}
			DataRow drBook = bookSet.Tables["Book"].Rows[0];
			for (int i = 0; i < fontGroups.Length; i++)
			{
				fontName[i] = drBook[fontGroups[i] + "Name"].ToString();
				fontSize[i] = Convert.ToInt32(drBook[fontGroups[i] + "Size"]);
				fontBold[i] = Convert.ToBoolean(drBook[fontGroups[i] + "Bold"]);
				fontItalic[i] = Convert.ToBoolean(drBook[fontGroups[i] + "Italic"]);
				fontUnderLine[i] = Convert.ToBoolean(drBook[fontGroups[i] + "UnderLine"]);
				// A font the machine lacks is kept in the list so the stored name is not lost.
				if (fontName[i].Length > 0 && !cboFontName.Items.Contains(fontName[i]))
					cboFontName.Items.Add(fontName[i]);
			}
			lstFontGroup.SelectedIndex = 0;
		}

		private void lstFontGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = lstFontGroup.SelectedIndex;
			if (i < 0)
				return;
			bShowing = true;
			cboFontName.SelectedItem = fontName[i];
			numFontSize.Value = Math.Max(numFontSize.Minimum, Math.Min(numFontSize.Maximum, fontSize[i]));
			chkBold.Checked = fontBold[i];
			chkItalic.Checked = fontItalic[i];
			chkUnderLine.Checked = fontUnderLine[i];
			bShowing = false;
			ShowSample();
		}

		private void FontValue_Changed(object sender, EventArgs e)
		{
			int i = lstFontGroup.SelectedIndex;
			if (bShowing || i < 0)
				return;
			if (cboFontName.SelectedItem != null)
				fontName[i] = cboFontName.SelectedItem.ToString();
			fontSize[i] = (int)numFontSize.Value;
			fontBold[i] = chkBold.Checked;
			fontItalic[i] = chkItalic.Checked;
			fontUnderLine[i] = chkUnderLine.Checked;
			ShowSample();
		}

		private void ShowSample()
		{
			int i = lstFontGroup.SelectedIndex;
			FontStyle style = FontStyle.Regular;
			if (fontBold[i]) style |= FontStyle.Bold;
			if (fontItalic[i]) style |= FontStyle.Italic;
			if (fontUnderLine[i]) style |= FontStyle.Underline;
			lblSample.Font = new Font(fontName[i].Length > 0 ? fontName[i] : "Arial", fontSize[i], style);
			lblSample.Text = lstFontGroup.Items[i].ToString();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DataRow drBook = bookSet.Tables["Book"].Rows[0];
			drBook.BeginEdit();
			for (int i = 0; i < fontGroups.Length; i++)
			{
				drBook[fontGroups[i] + "Name"] = fontName[i];
				drBook[fontGroups[i] + "Size"] = fontSize[i];
				drBook[fontGroups[i] + "Bold"] = fontBold[i];
				drBook[fontGroups[i] + "Italic"] = fontItalic[i];
				drBook[fontGroups[i] + "UnderLine"] = fontUnderLine[i];
			}
			drBook.EndEdit();
		}
	}
}
