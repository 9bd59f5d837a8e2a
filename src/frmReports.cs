using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Reports of a saved manual (pstrSelectedFile). Report 1 is the policy list: the included
	/// policies by category, in the order of the manual, shown on screen and printable through
	/// the print preview of a text control.
	/// </summary>
	public partial class frmReports : Form
	{
		public int nReportNumber;
		public string pstrSelectedFile;

		// Report lines: level 0 = title, 1 = category, 2 = policy.
		private List<KeyValuePair<int, string>> reportLines = new List<KeyValuePair<int, string>>();
		private Font[] lineFonts = new Font[] {
			new Font("Arial", 14, FontStyle.Bold),
			new Font("Arial", 11, FontStyle.Bold),
			new Font("Arial", 10, FontStyle.Regular) };

		public frmReports()
		{
			InitializeComponent();
		}

		private void frmReports_Load(object sender, EventArgs e)
		{
			if (nReportNumber == 1)
			{
				this.Text = "Report - Policy List";
				BuildPolicyList();
			}
			foreach (KeyValuePair<int, string> line in reportLines)
			{
				rtbReport.SelectionFont = lineFonts[line.Key];
				rtbReport.AppendText((line.Key == 2 ? "      " : "") + line.Value + "\n");
			}
			rtbReport.Select(0, 0);
		}

		#region private void BuildPolicyList()
		private void BuildPolicyList()
		{
			DataSet reportSet = new DataSet();
			FileStream fs = new FileStream(pstrSelectedFile, FileMode.Open, FileAccess.Read);
			DeflateStream zipStream = new DeflateStream(fs, CompressionMode.Decompress, false);
			reportSet.ReadXml(zipStream);
			zipStream.Close();
			fs.Close();

			bool bSpanish = SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.Spanish;
			Dictionary<int, string> categoryNames = new Dictionary<int, string>();
			foreach (DataRow row in reportSet.Tables["Categories"].Rows)
				categoryNames[Convert.ToInt32(row["CategoryID"])] = row[bSpanish ? "ESCategoryName" : "ENCategoryName"].ToString();
			Dictionary<int, string> policyNames = new Dictionary<int, string>();
			foreach (DataRow row in reportSet.Tables["Policies"].Rows)
				policyNames[Convert.ToInt32(row["PolicyID"])] = row[bSpanish ? "ESPolicyName" : "ENPolicyName"].ToString();

			DataRow drBook = reportSet.Tables["Book"].Rows[0];
			reportLines.Add(new KeyValuePair<int, string>(0, drBook[bSpanish ? "ESCompanyName" : "CompanyName"].ToString()));
			reportLines.Add(new KeyValuePair<int, string>(0, drBook["BookName"].ToString() + " - Policy List"));
			reportLines.Add(new KeyValuePair<int, string>(2, ""));

			// The same order as the manual: categories by CategorySort, policies by PolicySort, and
			// a new heading each time the category changes.
			DataView dvBookPolicies = new DataView(reportSet.Tables["bookPolicies"]);
			dvBookPolicies.Sort = "CategorySort, PolicySort";
			int nCategoryID = 0;
			string strName;
			foreach (DataRowView drv in dvBookPolicies)
			{
				if (drv["Include"] == DBNull.Value || !Convert.ToBoolean(drv["Include"]))
					continue;
				if (Convert.ToInt32(drv["CategoryID"]) != nCategoryID)
				{
					nCategoryID = Convert.ToInt32(drv["CategoryID"]);
					if (nCategoryID > 0 && categoryNames.TryGetValue(nCategoryID, out strName))
						reportLines.Add(new KeyValuePair<int, string>(1, strName));
				}
				if (policyNames.TryGetValue(Convert.ToInt32(drv["PolicyID"]), out strName))
					reportLines.Add(new KeyValuePair<int, string>(2, strName));
			}
		}
		#endregion

		/// <summary>
		/// The report goes to a text control as RTF and is printed from there, through its print
		/// preview.
		/// </summary>
		private void btnPrintPreview_Click(object sender, EventArgs e)
		{
			int[] fontSizes = { 28, 22, 20 };
			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}");
			foreach (KeyValuePair<int, string> line in reportLines)
			{
				rtf.Append(@"\pard" + (line.Key == 2 ? @"\li360" : "") + (line.Key < 2 ? @"\b" : "") + @"\fs" + fontSizes[line.Key] + " ");
				foreach (char c in line.Value)
				{
					if (c == '\\' || c == '{' || c == '}')
						rtf.Append('\\').Append(c);
					else if (c > 127)
						rtf.Append(@"\u" + (int)c + "?");
					else
						rtf.Append(c);
				}
				rtf.Append(line.Key < 2 ? @"\b0\par" : @"\par").Append("\r\n");
			}
			rtf.Append("}");
			using (TXTextControl.TextControl txReport = new TXTextControl.TextControl())
			{
				txReport.CreateControl();
				txReport.Load(rtf.ToString(), TXTextControl.StringStreamType.RichTextFormat);
				txReport.Print(this.Text);
			}
		}
	}
}
