using System;

namespace SupHandBook
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			System.Windows.Forms.Application.Run(new frmMain(args));
		}
	}
}
