using System;
using System.Reflection;
using System.Windows.Forms;

namespace SupHandBook
{
	/// <summary>
	/// About box: product name, version and copyright from the assembly attributes.
	/// </summary>
	public partial class frmAbout : Form
	{
		public frmAbout()
		{
			// Must run first, since it creates the labels set below.
			InitializeComponent();
			Assembly assembly = typeof(frmAbout).Assembly;
			lblProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
			lblVersion.Text = "Version " + assembly.GetName().Version.ToString();
			lblCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
			// Reads the label set above, so it must stay after that line.
			Text = "About " + lblProductName.Text;
		}
	}
}
