/*
 * Lists the versions in the caller's "Published" table in PublishedID order, keeping each row in
 * its item's Tag. Selecting an item decodes that row's Book bytes and shows them as rich or plain
 * text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Lists the published versions of the manual (Published rows) and shows the text of the
	/// chosen one.
	/// </summary>
	public partial class frmHistory : Form
	{
		private DataSet bookSet;

		public frmHistory(DataSet bookSet)
		{
			InitializeComponent();
			this.bookSet = bookSet;
		}

		private void frmHistory_Load(object sender, EventArgs e)
		{
			DataView dvPublished = new DataView(bookSet.Tables["Published"]);
			dvPublished.Sort = "PublishedID";
			foreach (DataRowView drv in dvPublished)
			{
				ListViewItem item = new ListViewItem(drv["Version"].ToString());
				item.SubItems.Add(drv["DatePublished"] == DBNull.Value ? "" : Convert.ToDateTime(drv["DatePublished"]).ToString("g"));
				item.Tag = drv.Row;
				lvwPublished.Items.Add(item);
			}
			// Selecting the last item raises SelectedIndexChanged, so the highest PublishedID is
			// shown first; with no rows the text box stays empty.
			if (lvwPublished.Items.Count > 0)
				lvwPublished.Items[lvwPublished.Items.Count - 1].Selected = true;
		}

		private void lvwPublished_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselecting also raises this event with nothing selected, and returning leaves the
			// previous text shown.
			if (lvwPublished.SelectedItems.Count == 0)
				return;
			DataRow drPublished = (DataRow)lvwPublished.SelectedItems[0].Tag;
			string strBook = drPublished["Book"] == DBNull.Value ? "" : SupHandBook.ShareLib.Util.EncodingtoString((byte[])drPublished["Book"]);
			// Text starting with an RTF header loads with its formatting; any other text,
			// including an empty Book, is shown as plain text.
			if (strBook.StartsWith("{\\rtf"))
				rtbBook.Rtf = strBook;
			else
				rtbBook.Text = strBook;
		}
	}
}
