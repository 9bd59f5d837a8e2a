/*
 * Creates and stores the data for a policy manual in the first row of the Book table of a DataSet:
 * layout defaults, margins, and a header, footer and title page held as RTF. A TX Text Control
 * editor serves as a scratch surface. Each part is built in the editor, saved from it as RTF and
 * written into the row, and the editor is cleared between parts. SetPageInfo then applies the
 * row's margins and ruler units to the editor. The file-name helpers pick a free .SBK name in the
 * handbook folder or remove a file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using TXTextControl;


using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

using System.IO;
using System.Text;
using Microsoft.Win32;

namespace SupHandBook.ShareLib
{
    public class HandBook
    {
        /// <summary>
        /// Value written under section Book of the template ini file by CreateNewBook.
        /// </summary>
        private int nLastBookID;
        private Application app = new Application();
        public HandBook()
		{
		}
		

		/// <summary>
		/// Resets the editor to an empty document in read-and-select mode, removing text, text
		/// fields and every header and footer. The page builders call it before each part they
		/// capture, so earlier content does not end up in the saved RTF.
		/// </summary>
		public void ClearTextControl(TXTextControl.TextControl WPRTPublish)
		{
			WPRTPublish.EditMode = EditMode.ReadAndSelect;
			
			WPRTPublish.Clear();
			WPRTPublish.SelectAll();
			WPRTPublish.Selection.Text = "";
			WPRTPublish.Selection.Start = 0;
			WPRTPublish.Text="";
			WPRTPublish.TextFields.Clear(false);
			WPRTPublish.HeadersAndFooters.Remove(HeaderFooterType.Header);
			WPRTPublish.HeadersAndFooters.Remove(HeaderFooterType.Footer);
			WPRTPublish.HeadersAndFooters.Remove(HeaderFooterType.All);	
		}

		/// <summary>
		/// Reuses the first Book row when there is one, otherwise adds one, then overwrites its
		/// settings with defaults. The order matters: header and footer are saved before the second
		/// clear removes them, and the title page is saved before the final removal.
		/// </summary>
		public void CreateNewBook(DataSet pbookSet, TXTextControl.TextControl WPRTPublish,
			TXTextControl.RulerBar rulerBarParallel, TXTextControl.RulerBar rulerBarVertical)
		{
			DataRow ltmpRow;
			if (pbookSet.Tables["Book"].Rows.Count == 0)//there is no Book row
			{
				ltmpRow = pbookSet.Tables["Book"].NewRow();
				pbookSet.Tables["Book"].Rows.Add(ltmpRow);
			}
			else
				ltmpRow = pbookSet.Tables["Book"].Rows[0];


			ltmpRow["BookName"] = "New Policy Manual";				
			ltmpRow["Government"] =  false;
			ltmpRow["ManualLabor"] =  false;
			ltmpRow["UnionLabor"] =  false;

			ltmpRow["Landscape"] =  false;
			ltmpRow["FullJustify"] =  false;
			ltmpRow["PrintHeader"] =  true;
			ltmpRow["PrintTOC"] =  true;
			ltmpRow["RightJustifyTOC"] =  true;
			ltmpRow["PrintHeaderINMargins"] = false;
			ltmpRow["PrintTitlePage"] =  true;

			ltmpRow["Units"] =  "I";
			ltmpRow["MarginTop"] =  72;
			ltmpRow["MarginBottom"] = 72;
			ltmpRow["MarginLeft"] = 108;
			ltmpRow["MarginRight"] =  108;
			ltmpRow["MarginHeader"] =  72;
			ltmpRow["MarginFooter"] = 72;

			ltmpRow["TOCCategoryFontName"] =  "Arial";
			ltmpRow["TOCCategoryFontSize"] = 10;
			ltmpRow["TOCCategoryFontBold"] =  true;
			ltmpRow["TOCCategoryFontItalic"] =  false;
			ltmpRow["TOCCategoryFontUnderLine"] = false;

			ltmpRow["TOCPolicyFontName"] =  "Arial";
			ltmpRow["TOCPolicyFontSize"] = 10;
			ltmpRow["TOCPolicyFontBold"] = false;
			ltmpRow["TOCPolicyFontItalic"] =  false;
			ltmpRow["TOCPolicyFontUnderLine"] = false;

			ltmpRow["CategoryFontName"] =  "Arial";
			ltmpRow["CategoryFontSize"] =  14;
			ltmpRow["CategoryFontBold"] =  false;
			ltmpRow["CategoryFontItalic"] =  false;
			ltmpRow["CategoryFontUnderLine"] =  false;

			ltmpRow["PolicyFontName"] =  "Arial";
			ltmpRow["PolicyFontSize"] =  12;
			ltmpRow["PolicyFontBold"] =  false;
			ltmpRow["PolicyFontItalic"] =  false;
			ltmpRow["PolicyFontUnderLine"] =  false;

			// Landscape is assigned a second time here, and this string value is the one the row
			// keeps.
			ltmpRow["Landscape"] =  "N";
			ltmpRow["PageSizeWidth"] = 850;
			ltmpRow["PageSizeHeight"] = 1100;

			ltmpRow["LastUpdated"] = System.DateTime.Now;
			ltmpRow["Version"] = "1";
			ltmpRow["Status"] = "Draft";

			
			//Building Header&Footer
			WPRTPublish.EditMode = EditMode.ReadAndSelect;

			//default header
			ClearTextControl(WPRTPublish);

			//Header & Footer
			WPRTPublish.HeadersAndFooters.Add(HeaderFooterType.Header);
			// The header is one centered line of text; the footer gets an Arabic page number field
			// that starts at 1.
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Text = "Supervisor's Policy Manual";
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;

			PageNumberField pageField = new PageNumberField();
			pageField.NumberFormat = NumberFormat.ArabicNumbers;
			pageField.StartNumber = 1; 

			WPRTPublish.HeadersAndFooters.Add(HeaderFooterType.Footer);
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Footer).PageNumberFields.Add(pageField);
		

			string Storage = "";
			// Each Save writes the part's current selection as RTF into Storage. Odd and even
			// variants are saved from the same part, so both start out identical.
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Save(out Storage, StringStreamType.RichTextFormat);
			ltmpRow["HeaderOdd"] = Util.EncodingtoByte(Storage);
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.Save(out Storage, StringStreamType.RichTextFormat);
			ltmpRow["HeaderEven"] = Util.EncodingtoByte(Storage);

			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Save(out Storage, StringStreamType.RichTextFormat);
			ltmpRow["FooterOdd"] = Util.EncodingtoByte(Storage);
			WPRTPublish.HeadersAndFooters.GetItem(HeaderFooterType.Footer).Selection.Save(out Storage, StringStreamType.RichTextFormat);
			ltmpRow["FooterEven"] = Util.EncodingtoByte(Storage);


			//Title Page
			ClearTextControl(WPRTPublish);

			WPRTPublish.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
			WPRTPublish.Selection.Bold = true;
		
			WPRTPublish.Selection.FontSize = 480;
			// Each line break is added as its own text field holding "\r\n", which gives the blank
			// lines around the placeholders.
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n"));
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<****INSERT Company Name****>")); 
			WPRTPublish.Selection.FontSize = 320;
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<****INSERT Handbook Name****>")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			//#### Default Logo 
			WPRTPublish.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
			WPRTPublish.Selection.Bold = true;
			WPRTPublish.Selection.FontSize = 320;
			// The logo is optional: when DefaultTitle.bmp is missing from the startup folder, the
			// title page has no image.
			if(File.Exists(System.Windows.Forms.Application.StartupPath + "\\DefaultTitle.bmp"))
			{
				Image _image = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "DefaultTitle.bmp")); 
				this.InsertImageFromMemory(_image, false,  WPRTPublish);
				// Disposing releases the lock that Image.FromFile keeps on the bitmap file.
				_image.Dispose();
			}
			
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<**ShortDate**>")); 

			//#### End Logo
			WPRTPublish.SelectAll();
			// SelectAll comes first so that the saved RTF covers the whole title page, not just
			// the caret position.
			WPRTPublish.Selection.Save(out Storage, StringStreamType.RichTextFormat);
			ltmpRow["TitlePage"] = Util.EncodingtoByte(Storage);
		

			IniFile _IniFile = new IniFile(Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\" + ConstantValue.C_IniName);

			_IniFile.IniWriteValue("Book",  "nLastBookID", Convert.ToString(nLastBookID));

			SetPageInfo(WPRTPublish, pbookSet.Tables["Book"], rulerBarParallel, rulerBarVertical); 

			// Commits every pending change in the DataSet, so afterwards the Book row is reported
			// as Unchanged rather than Added or Modified.
			pbookSet.AcceptChanges();

			// Headers and footers are removed only after the title page was saved, so the editor
			// is left without them.
			WPRTPublish.HeadersAndFooters.Remove(HeaderFooterType.All);			
		}

		/// <summary>
		/// Rebuilds the title page with the same layout as CreateNewBook and stores it in TitlePage
		/// of the first Book row, which must already exist. Unlike CreateNewBook, it removes
		/// headers and footers before saving and does not call AcceptChanges, so the row stays
		/// Modified.
		/// </summary>
		public void CreateTitlePage(DataSet pbookSet, TXTextControl.TextControl WPRTPublish)
		{
			DataRow ltmpRow;
			
			
			ltmpRow = pbookSet.Tables["Book"].Rows[0];
			
			//Title Page
			string Storage = "";
			
			ClearTextControl(WPRTPublish);
			
			WPRTPublish.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
			WPRTPublish.Selection.Bold = true;
			
			WPRTPublish.Selection.FontSize = 480;
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n"));
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<****INSERT Company Name****>")); 
			WPRTPublish.Selection.FontSize = 320;
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<****INSERT Handbook Name****>")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 

			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			//#### Default Logo 
			WPRTPublish.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
			WPRTPublish.Selection.Bold = true;
			WPRTPublish.Selection.FontSize = 320;
			if(File.Exists(System.Windows.Forms.Application.StartupPath + "\\DefaultTitle.bmp"))
			{
				Image _image = Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "DefaultTitle.bmp")); 
				this.InsertImageFromMemory(_image, false,  WPRTPublish);
				_image.Dispose();
			}
			
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("\r\n")); 
			WPRTPublish.TextFields.Add(new TXTextControl.TextField("<**ShortDate**>")); 

			WPRTPublish.HeadersAndFooters.Remove(HeaderFooterType.All);

			WPRTPublish.SelectAll();
			WPRTPublish.Selection.Save(out Storage, StringStreamType.RichTextFormat);

			// BeginEdit defers the row's change events and validation until EndEdit.
			ltmpRow.BeginEdit();
			ltmpRow["TitlePage"] = Util.EncodingtoByte(Storage);
			ltmpRow.EndEdit();
		}

		/// <summary>
		/// Inserts an image at the current selection by wrapping it in an RTF picture group and
		/// loading that string. The image is re-encoded as JPEG whatever its source format. Both
		/// callers pass false for AsFixedImage, so only the inline picture path runs.
		/// </summary>
		private void InsertImageFromMemory(Image image, bool AsFixedImage, TXTextControl.TextControl tx)
		{
			MemoryStream memStream = new MemoryStream();
			byte[] imageData;
			string sir;
			StringBuilder buffer = new StringBuilder();
			
			// get image data
			image.Save(memStream, ImageFormat.Jpeg);
			imageData = memStream.ToArray();
			
			// convert image data to hex
			foreach(byte singleByte in imageData)
			{
				// Each byte becomes two lowercase hex digits, e.g. 255 gives "ff" and 10 gives
				// "0a", the hex form that RTF picture data uses.
				buffer.Append(singleByte.ToString("x2"));
			}

			

			
			// create SIR
			sir = "{\\rtf1\r\n";
			
			// make image fixed if desired
			if(AsFixedImage) 
			{
				sir += "{\\shp{\\*\\shpinst\\shpfhdr0\\shpbxcolumn\\shpbypara\\shpwr2\\shpwrk0\\shpfblwtxt0\\shplid1025{\\sp{\\sn shapeType}{\\sv 75}}{\\sp{\\sn dxWrapDistLeft}{\\sv 0}}{\\sp{\\sn dxWrapDistRight}{\\sv 0}}{\\sp{\\sn pib}{\\sv ";
			}
			
			
			// jpegblip marks the hex data as JPEG, which matches the format saved above, and a
			// scale of 100 keeps the image's own size.
			sir += "{\\pict\\jpegblip\\picscalex100\\picscaley100\r\n";
			sir += buffer.ToString();
			
			// For the inline case this closes the picture group and the rtf1 group opened at the
			// start.
			sir += "}}";
			
			
			
			// close SIR
			if(AsFixedImage) 
			{
				sir += "\\par}";
			}
			
			// Loading into Selection places the picture at the caret, or over selected text,
			// instead of replacing the whole document.
			tx.Selection.Load(sir, StringStreamType.RichTextFormat);
		}

		/// <summary>
		/// Reads only the first row of the table, so an empty table throws. Units "I" selects
		/// inches for both rulers, and any other value, including empty, selects centimeters.
		/// </summary>
		public void SetPageInfo(TXTextControl.TextControl WPRTPublish, DataTable parahandbooktable,
			TXTextControl.RulerBar rulerBarParallel, TXTextControl.RulerBar rulerBarVertical)
		{
			RulerBarScaleUnit unit;

			if (parahandbooktable.Rows[0]["Units"].ToString() == "I")
				unit = RulerBarScaleUnit.Inch;
			else
				unit = RulerBarScaleUnit.Centimeter;

			
			rulerBarParallel.ScaleUnit = unit;
			rulerBarVertical.ScaleUnit = unit;
			
			// Margins are applied only when PageSizeWidth has a value; a DBNull width converts to
			// an empty string and leaves the margins as they were. The (int) casts unbox, so each
			// margin column must hold an Int32 or an InvalidCastException is thrown.
			if(parahandbooktable.Rows[0]["PageSizeWidth"].ToString().Length > 0)
			{
				WPRTPublish.PageMargins.Top = (int)parahandbooktable.Rows[0]["MarginTop"];
				WPRTPublish.PageMargins.Bottom = (int)parahandbooktable.Rows[0]["MarginBottom"];
				WPRTPublish.PageMargins.Left = (int)parahandbooktable.Rows[0]["MarginLeft"];
				WPRTPublish.PageMargins.Right = (int)parahandbooktable.Rows[0]["MarginRight"];
			}
			
		}
		
		/// <summary>
		/// Computes a name without creating a file. It returns {full path, bare name}, where the
		/// name matches no .SBK file in the handbook folder. An empty name falls back to the first
		/// Book row's BookName.
		/// </summary>
		public string[] SaveBookAs(DataSet pbookSet, string pstrSelectedFile, string pstrSelectedFileName)
		{
			if(pstrSelectedFileName.Length == 0)
			{
				pstrSelectedFileName = pbookSet.Tables["Book"].Rows[0]["BookName"].ToString();
			}
			string lstrUniqueFileName = pstrSelectedFileName;
			

			string lstrHandbookFilePath = Util.GetHandbookFilePath();			
			System.IO.DirectoryInfo lHandbookInfo = new System.IO.DirectoryInfo(lstrHandbookFilePath);
				
			int filecount =  System.IO.Directory.GetFiles(lstrHandbookFilePath).Length;
			// The array is sized for every file in the folder, so slots past the .SBK names stay
			// null, and string.Equals treats those as non-matches.
			string[] filename = new string[filecount];

			int start = 0;
				
			foreach (System.IO.FileInfo fileinfo in lHandbookInfo.GetFiles()) 
			{
				// Keeps the name up to the first ".SBK" in any case, e.g. "Rules.sbk" gives
				// "Rules". A name that starts with ".SBK" is skipped because the index must be
				// above 0.
				if(fileinfo.Name.ToUpper().IndexOf(".SBK") > 0)
				{
					filename[start++] = fileinfo.Name.Substring(0, fileinfo.Name.ToUpper().IndexOf(".SBK"));
				}
			}
			
			int count = 1;

			// Adds a numeric suffix until no existing manual has the name, ignoring case.
			// For example, if "Manual" and "Manual(1)" exist, the loop tries "Manual(1)" and then
			// settles on "Manual(2)". The suffix always goes on the base name, so suffixes never
			// pile up.
			while(FindSameFile(filename, lstrUniqueFileName))
			{
				lstrUniqueFileName = pstrSelectedFileName + "(" + Convert.ToString(count) + ")";
				count++;
			}
				
			pstrSelectedFileName = lstrUniqueFileName;	

			// The folder path is joined without adding a separator, so GetHandbookFilePath's
			// result must already end with one.
			pstrSelectedFile = lstrHandbookFilePath + pstrSelectedFileName + ".SBK";
			return new string[] {pstrSelectedFile, pstrSelectedFileName};

		}

		/// <summary>
		/// Compares the candidate with each collected name, ordinal and ignoring case, and returns
		/// true at the first match.
		/// </summary>
		private bool FindSameFile(string[] pfileName, string pfindFileName)
		{
			foreach(string name in pfileName)
			{
				if (string.Equals(pfindFileName, name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Deletes the given path only when a file exists there.
		/// </summary>
		public void DeleteBookAs(string pstrSelectedFile)
		{
			if (File.Exists(pstrSelectedFile))
				File.Delete(pstrSelectedFile);
		}
    }
}
