namespace Gradience.AutoUpdate
{
	using System;
	using System.Net;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using SupHandBook.ShareLib;

	/// <summary>
	/// Asks the update service for the newest version of a product. The service's address is
	/// [SUP_HANDBOOK] UpdateURL in SupHandbook.ini: the address of its manifest, an XML list of
	/// &lt;Product Id="..." Version="..." Download="..."/&gt; (Download may be relative to it).
	/// </summary>
	public class UpdateChecker
	{
		private GradienceProductId product;
		private string currentVersion;

		public UpdateChecker(GradienceProductId product, string currentVersion)
		{
			this.product = product;
			this.currentVersion = currentVersion;
		}

		/// <summary>
		/// Checks now and tells the user the outcome.
		/// </summary>
		public void PerformCheck()
		{
			bool bNewer;
			string message = Check(out bNewer);
			MessageBox.Show(message, ConstantValue.MESSAGEBOX_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Checks on a worker thread and speaks, on the caller's (UI) thread, only when a newer
		/// version exists.
		/// </summary>
		public void PerformCheckAsynch()
		{
			SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
			ThreadPool.QueueUserWorkItem(delegate
			{
				bool bNewer;
				string message = Check(out bNewer);
				if (bNewer)
				{
					context.Post(delegate { MessageBox.Show(message, ConstantValue.MESSAGEBOX_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information); }, null);
				}
			});
		}

		private string Check(out bool bNewer)
		{
			bNewer = false;
			string sIniFile = Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName;
			string url = new IniFile(sIniFile).IniReadValue("SUP_HANDBOOK", "UpdateURL");
			if (url.Length == 0)
			{
				return "Cannot check for updates: the update service's address is not set (UpdateURL in section [SUP_HANDBOOK] of " + sIniFile + ").";
			}
			try
			{
				XmlDocument manifest = new XmlDocument();
				using (WebClient client = new WebClient())
				{
					manifest.LoadXml(client.DownloadString(url));
				}
				XmlElement node = (XmlElement)manifest.SelectSingleNode("/Products/Product[@Id='" + product + "']");
				if (node == null)
				{
					return "The update service at " + url + " lists no version of this product (" + product + ").";
				}
				string newest = node.GetAttribute("Version");
				if (new Version(newest) <= new Version(currentVersion))
				{
					return "You have the newest version (" + currentVersion + ").";
				}
				bNewer = true;
				return "A newer version of " + ConstantValue.C_AppTitle + " is available: " + newest + " (you have " + currentVersion + ").\n\nGet it from:\n"
					+ new Uri(new Uri(url), node.GetAttribute("Download"));
			}
			catch (WebException ex)
			{
				return "Could not reach the update service at " + url + ".\n\n" + ex.Message;
			}
			catch (Exception ex)
			{
				return "The update check failed: " + ex.Message;
			}
		}
	}
}
