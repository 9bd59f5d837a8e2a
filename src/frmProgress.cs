using System;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// Modeless progress bar (frmMain.importHandbook). The import loop pumps no messages, so
	/// setProgress repaints the form itself.
	/// </summary>
	public partial class frmProgress : Form
	{
		public frmProgress()
		{
			InitializeComponent();
		}

		public void initializeProgress(int maximum, string caption, string text)
		{
			Text = caption;
			lblText.Text = text;
			progressBar.Minimum = 0;
			progressBar.Maximum = maximum;
			progressBar.Value = 0;
		}

		public void setProgress(int value)
		{
			progressBar.Value = Math.Min(value, progressBar.Maximum);
			Refresh();
			foreach (Control control in Controls)
				control.Refresh();
		}
	}
}
