/*
 * Loads Book row 0 into the controls when the form loads, converts lengths between stored
 * hundredths of an inch and the chosen units as the user edits, and writes every setting back in
 * one row edit on OK. The bLoading flag stops the change handlers from reacting while the load
 * sets controls. The bInches flag records the units the length boxes show right now, so every
 * conversion depends on it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Edits the page layout of the manual in Book row 0: units, margins, page size and
	/// orientation, what is printed, and the header and footer texts with the
	/// placeholders Step4 fills in. Lengths are stored in 1/100 inch and shown in the chosen
	/// units. OK writes them; Cancel leaves the row as it was.
	/// </summary>
	public partial class frmPageSettings : Form
	{
		/// <summary>
		/// Must be set before the form loads: Load and OK read Tables["Book"].Rows[0] without
		/// checks.
		/// </summary>
		public DataSet bookSet;
		public TXTextControl.TextControl publishbook;

		private bool bLoading = false;
		/// <summary>
		/// Units of the numbers now in the length boxes, not of the stored row.
		/// </summary>
		private bool bInches = true;

		public frmPageSettings()
		{
			InitializeComponent();
		}

		private NumericUpDown[] LengthBoxes()
		{
			return new NumericUpDown[] { numMarginTop, numMarginBottom, numMarginLeft, numMarginRight, numPageWidth, numPageHeight };
		}

		/// <summary>
		/// Matched by index with LengthBoxes, so both arrays must keep the same order and length.
		/// </summary>
		private static string[] LengthColumns()
		{
			return new string[] { "MarginTop", "MarginBottom", "MarginLeft", "MarginRight", "PageSizeWidth", "PageSizeHeight" };
		}

		/// <summary>
		/// Example: 254 gives 2.54 in inches, or 6.45 in centimeters (254 * 2.54 / 100 = 6.4516).
		/// </summary>
		private decimal ToDisplay(int nHundredthInch)
		{
			return Math.Round(bInches ? nHundredthInch / 100m : nHundredthInch * 2.54m / 100m, 2);
		}

		/// <summary>
		/// Rounds to whole hundredths, so a round trip can drift: 1 cm gives 39, which shows back
		/// as 0.99 cm.
		/// </summary>
		private int FromDisplay(decimal value)
		{
			return (int)Math.Round(bInches ? value * 100m : value * 100m / 2.54m);
		}

		private void frmPageSettings_Load(object sender, EventArgs e)
		{
			// Without this, setting cboHeaderAlign or cboFooterAlign would run
			// cboAlign_SelectedIndexChanged and realign the loaded text.
			bLoading = true;
			DataRow drBook = bookSet.Tables["Book"].Rows[0];
			// Any value other than "I", including DBNull, means centimeters.
			bInches = drBook["Units"].ToString() == "I";
			rdoInches.Checked = bInches;
			rdoCentimeters.Checked = !bInches;

			NumericUpDown[] boxes = LengthBoxes();
			string[] columns = LengthColumns();
			for (int i = 0; i < boxes.Length; i++)
			{
				// A missing length loads as 0.
				boxes[i].Value = ToDisplay(drBook[columns[i]] == DBNull.Value ? 0 : Convert.ToInt32(drBook[columns[i]]));
			}
			chkLandscape.Checked = drBook["Landscape"].ToString() == "Y";

			chkPrintHeader.Checked = ReadBool(drBook, "PrintHeader");
			chkPrintTOC.Checked = ReadBool(drBook, "PrintTOC");
			chkPrintTitlePage.Checked = ReadBool(drBook, "PrintTitlePage");

			LoadText(edtHeader, cboHeaderAlign, drBook["HeaderOdd"]);
			LoadText(edtFooter, cboFooterAlign, drBook["FooterOdd"]);
			lstFields.SelectedIndex = 0;
			bLoading = false;
		}

		private static bool ReadBool(DataRow drBook, string column)
		{
			return drBook[column] != DBNull.Value && Convert.ToBoolean(drBook[column]);
		}

		private static void LoadText(TXTextControl.TextControl edt, ComboBox cboAlign, object value)
		{
			// Null gives empty text; text starting with an RTF header loads as formatted text,
			// anything else as plain text.
			string str = value == DBNull.Value ? "" : SupHandBook.ShareLib.Util.EncodingtoString((byte[])value);
			if (str.StartsWith("{\\rtf"))
				edt.Load(str, TXTextControl.StringStreamType.RichTextFormat);
			else
				edt.Text = str;
			// Step4 takes the alignment of the first paragraph for the whole header or footer.
			edt.Select(0, 0);
			TXTextControl.HorizontalAlignment alignment = edt.Selection.ParagraphFormat.Alignment;
			// Justified or any other alignment shows as Left (index 0).
			cboAlign.SelectedIndex = alignment == TXTextControl.HorizontalAlignment.Center ? 1 : (alignment == TXTextControl.HorizontalAlignment.Right ? 2 : 0);
		}

		private void rdoUnits_CheckedChanged(object sender, EventArgs e)
		{
			// The second event of one switch finds the radio button already matching bInches and
			// returns.
			if (bLoading || rdoInches.Checked == bInches)
				return;
			// The lengths are converted, so switching units keeps the page as it is.
			NumericUpDown[] boxes = LengthBoxes();
			// Values are read in the old units before bInches changes; swapping these steps would
			// convert with the wrong factor.
			int[] values = new int[boxes.Length];
			for (int i = 0; i < boxes.Length; i++)
				values[i] = FromDisplay(boxes[i].Value);
			bInches = rdoInches.Checked;
			for (int i = 0; i < boxes.Length; i++)
				boxes[i].Value = ToDisplay(values[i]);
		}

		private void cboAlign_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bLoading)
				return;
			ComboBox cboAlign = (ComboBox)sender;
			TXTextControl.TextControl edt = cboAlign == cboHeaderAlign ? edtHeader : edtFooter;
			// Combo index 0, 1, 2 maps to Left, Center, Right.
			TXTextControl.HorizontalAlignment[] alignments = { TXTextControl.HorizontalAlignment.Left, TXTextControl.HorizontalAlignment.Center, TXTextControl.HorizontalAlignment.Right };
			edt.SelectAll();
			edt.Selection.ParagraphFormat.Alignment = alignments[cboAlign.SelectedIndex];
			// Collapses the select-all so the next inserted field does not replace the whole text.
			edt.Select(0, 0);
		}

		private void btnInsertHeader_Click(object sender, EventArgs e)
		{
			InsertField(edtHeader);
		}

		private void btnInsertFooter_Click(object sender, EventArgs e)
		{
			InsertField(edtFooter);
		}

		private void InsertField(TXTextControl.TextControl edt)
		{
			if (lstFields.SelectedItem == null)
				return;
			// Replaces any selected text at the caret with the field name.
			edt.Selection.Text = lstFields.SelectedItem.ToString();
			edt.Focus();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DataRow drBook = bookSet.Tables["Book"].Rows[0];
			drBook.BeginEdit();
			drBook["Units"] = bInches ? "I" : "C";
			NumericUpDown[] boxes = LengthBoxes();
			string[] columns = LengthColumns();
			for (int i = 0; i < boxes.Length; i++)
				drBook[columns[i]] = FromDisplay(boxes[i].Value);
			drBook["Landscape"] = chkLandscape.Checked ? "Y" : "N";
			drBook["PrintHeader"] = chkPrintHeader.Checked;
			drBook["PrintTOC"] = chkPrintTOC.Checked;
			drBook["PrintTitlePage"] = chkPrintTitlePage.Checked;
			string strText;
			// Always saved as RTF, so plain text loaded earlier comes back as RTF.
			edtHeader.Save(out strText, TXTextControl.StringStreamType.RichTextFormat);
			drBook["HeaderOdd"] = SupHandBook.ShareLib.Util.EncodingtoByte(strText);
			edtFooter.Save(out strText, TXTextControl.StringStreamType.RichTextFormat);
			drBook["FooterOdd"] = SupHandBook.ShareLib.Util.EncodingtoByte(strText);
			drBook.EndEdit();
		}
	}
}
