using System;
using System.Windows.Forms;
using TXTextControl;

namespace TX_Text_Control_Words
{
	/// <summary>
	/// The policy text control: a TextControl whose document is edited in a modal editor window.
	/// </summary>
	public class TXPolicyControl : TextControl
	{
		public TXPolicyControl()
		{
			HideSelection = false;	// a selection made by the program, such as the found insert, shows without the focus
		}

		/// <summary>Opens the document in the editor window; OK puts the edited document back.</summary>
		public void Execute()
		{
			string rtf;
			Save(out rtf, StringStreamType.RichTextFormat);
			using (frmPolicyEditor frm = new frmPolicyEditor())
			{
				frm.edtPolicy.Load(rtf, StringStreamType.RichTextFormat);
				if (frm.ShowDialog(FindForm()) != DialogResult.OK)
					return;
				frm.edtPolicy.Save(out rtf, StringStreamType.RichTextFormat);
			}
			Load(rtf, StringStreamType.RichTextFormat);
		}
	}
}
