/*
 * Checks for and offers updates to the running executable by comparing a local target XML file in
 * the user's application data folder with a source XML fetched either over FTP or by copying from
 * a share path. Init must run first: it creates the target file if it is missing, loads it, and
 * works out the remote folder. GetSourceXMl then fetches the source copy, and updateDownloader,
 * DoUpdate and doMarketing each reload that copy and compare it with the target's info node. FTP
 * access goes through GNConnection, which picks one of two hosts read from an INI file and falls
 * back to the other when a login probe fails. Choices are shown in modal dialogs, and the target
 * file is saved after the downloader version, marketing number or last-update date changes.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using SupHandBook.ShareLib;

namespace SupHandBook.ShareLib
{
	public class GNUpdater
	{

		#region Nested Classes

		/// <summary>
		/// Holds an active flag, true by default, and a list of memo strings; CreateXMLFile writes
		/// one child element per memo entry.
		/// </summary>
		public class GNLanraNix
		{
			private bool active=true;
			private ArrayList memo;

			public bool Active
			{
				get{return active;}
				set{active=value;}
			}

			public ArrayList Memo
			{
				get{return memo;}
				set{memo=value;}
			}

			public GNLanraNix()
			{
				memo=new ArrayList();
			}
		}

		/// <summary>
		/// Holds the parts that GNConnection.GetHost parses from a host entry; index is the entry's
		/// position in the host list, which GetOtherHost uses to switch to the other entry.
		/// </summary>
		public class GNHost
		{
			public string hostName="";
			public string userName="";
			public string password="";
			public int index;
			public GNHost(){}
		}


		/// <summary>
		/// Values written into the marketing element of a newly created target file; Id becomes the
		/// number that doMarketing compares later.
		/// </summary>
		public class GNMarketing
		{
			private bool active;
			private int id;
			private string parameter;
			private string webAddress;

			public bool Active
			{
				get {return active;}
				set {active=value;}
			}
			public int Id
			{
				get {return id;}
				set {id=value;}
			}
			public string Parameter
			{
				get {return parameter;}
				set {parameter=value;}
			}
			public string WebAddress
			{
				get {return webAddress;}
				set {webAddress=value;}
			}
		}

		public class GNFiles
		{
			private bool active;
			private ArrayList fileList;
			private string webAddress;
			private string directory;

			public bool Active
			{
				get{return active;}
				set{active=value;}
			}
			public ArrayList FileList
			{
				get{return fileList;}
				set{fileList=value;}
			}
			public string WebAddress
			{
				get{return webAddress;}
				set{webAddress=value;}
			}
			public string Directory
			{
				// Returns a fixed relative path on every read, and CreateXMLFile joins it with the
				// executable's major version.
				get{return directory="Updates/SupHandbook.net";}
				set{directory=value;}
			}

			public GNFiles()
			{
				fileList=new ArrayList();
			}
		}

		public class GNDownLoadPath
		{
			private bool active;
			private string path;
			private string userAppData;
			private string commonAppData;

			public bool Active
			{
				get{return active;}
				set{active=value;}
			}
			public string Path
			{
				get{return path;}
				set{path=value;}
			}
			public string UserAppData
			{
				// Rebuilt on every read from the local application data shell folder plus a fixed
				// subfolder; it is the root for both XML files and the local downloader copy.
				get{return userAppData=Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.LOCAL_APPDATA) + "\\" + ConstantValue.cGadience;}
				set{userAppData=value;}
			}
			public string CommonAppData
			{
				get{return commonAppData=Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\" + ConstantValue.cGadience;}
				set{commonAppData=value;}
			}

			public void ChangeSettion()
			{
			}
		}

		#endregion

		/// <summary>
		/// Read once, when the class is first used, from an INI file under the common application
		/// data folder; GetHost expects each value to look like host:user/password, to which
		/// "^index" is appended.
		/// </summary>
		public static string host1= new IniFile(Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\" + ConstantValue.C_IniName).IniReadValue("SUP_HANDBOOK","UpdateHost1");
		public static string host2= new IniFile(Util.GetSpecialFolderPath(IntPtr.Zero, Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\" + ConstantValue.C_IniName).IniReadValue("SUP_HANDBOOK","UpdateHost2");

		public class GNConnection
		{
			private ArrayList ipList;

			public ArrayList IpList
			{
				get{return ipList;}
				set{ipList=value;}
			}

			public GNConnection()
			{
				// ipList is always null in a new instance, so the list is always seeded with host1
				// at index 0 and host2 at index 1.
				if(ipList==null)
				{
					ipList=new ArrayList();
					ipList.Add(GNUpdater.host1);
					ipList.Add(GNUpdater.host2);
				}
			}

			/// <summary>
			/// Caches the chosen "entry^index" string; while it is empty, GetHost picks an entry at
			/// random.
			/// </summary>
			private string host="";
			public string SelectHost()
			{
				// Next(0,2) returns 0 or 1, so one of the two seeded entries is chosen and its
				// index is appended after "^"; for example, index 1 gives "h:u/p^1".
				Random rad=new Random();

				//获得到0与最大数字之间的任意整数 
				int pos = rad.Next(0,2); 
			
				return IpList[pos].ToString()+"^"+pos.ToString();
			}

			public void ResetHost()
			{
				// Clearing the cache makes the next GetHost call choose at random again.
				host="";
			}

			//Be careful
			public void GetOtherHost(int i)
			{
				// Caches the entry that is not at index i: 0 gives 1, and any other value gives 0.
				if(i==0)
					host=GetHostByIndex(1);
				else
					host=GetHostByIndex(0);
			}

			//Be careful
			public string GetHostByIndex(int i)
			{
				// Also stores the result in host, so a later GetHost returns this entry.
				host=IpList[i].ToString()+"^"+i.ToString();
				return host;
			}

			public GNHost GetHost()
			{
				// Reuses the cached entry when there is one, so repeated calls return the same
				// host until ResetHost or GetOtherHost changes it.
				if(host==null || host.Length==0)
					host=SelectHost();

				GNHost h=new GNHost();
				// Splits at the first ":", the first "/" and "^"; "h:u/p^1" gives hostName "h",
				// userName "u", password "p" and index 1. Only one digit after "^" is read, which
				// covers indexes 0 and 1.
				h.hostName=host.Substring(0,host.IndexOf(":"));
				h.userName=host.Substring(host.IndexOf(":")+1,host.IndexOf("/")-(host.IndexOf(":")+1));
				h.password=host.Substring(host.IndexOf("/")+1,host.IndexOf("^")-(host.IndexOf("/")+1));
				h.index=Convert.ToInt32(host.Substring(host.IndexOf("^")+1,1));

				return h;
			}


		}

		#region Properties
		/// <summary>
		/// "dlFtp" selects FTP downloads; any other value makes GetSourceXMl and updateDownloader
		/// copy files from DownLoadPath.Path instead.
		/// </summary>
		public string downLoadRouter="dlFtp";
		private string productName="SupHandbook";

		/// <summary>
		/// Written as the dir attribute of the downloader element in a newly created target file.
		/// </summary>
		private string downloadDir="updates/downloader";

		private GNLanraNix lanraNix;
		public GNLanraNix LanraNix
		{
			get{return lanraNix;}
			set{lanraNix=value;}
		}

		private GNMarketing marketing;
		public GNMarketing Marketing
		{
			get{return marketing;}
			set{marketing=value;}
		}

		private GNFiles updatesFiles;
		public GNFiles UpdatesFiles
		{
			get{return updatesFiles;}
			set{updatesFiles=value;}
		}

		private GNDownLoadPath downLoadPath;
		public GNDownLoadPath DownLoadPath
		{
			get{return downLoadPath;}
			set{downLoadPath=value;}
		}

		private bool checkDBVersion;
		public bool gotSourceXmlAlready=false;
		private DateTime lastUpdated;
		public string Path;
		/// <summary>
		/// checkLastUpdate reports an update as due only after more than this many days have passed
		/// since the recorded date.
		/// </summary>
		private int daysBetweenUpdates=10;  //This should be set to 10
		public bool active=true;
		/// <summary>
		/// Set by DoUpdate from the source file's updates element, or forced to true by a marker
		/// file; DoUpdate stops when it is false.
		/// </summary>
		private bool Active;
		private string ExeMajorVersion="";

		private XmlDocument xmlSource;
		private XmlDocument xmlTarget;
		/// <summary>
		/// Remote folder taken from the target's product info dir; Init appends the major version
		/// folder when needed, and the format methods switch its slash style.
		/// </summary>
		private string xmlFileDir;

		private string srcFileName;
		private string tgtFileName;
		public  string exeName;

		/// <summary>
		/// The target document's info element; only Init sets it, and checkLastUpdate,
		/// updateDownloader, DoUpdate and doMarketing dereference it, so Init must run before them.
		/// </summary>
		private XmlNode tagInfoNode;

		FtpWebRequest ftp;
		XmlNode srcMainNode;
		XmlNode srcInfoNode;
		/// <summary>
		/// The source root's outer LanraNix element; DoUpdate reads the agreement flag and memo
		/// texts from it.
		/// </summary>
		XmlNode srcCRNode;

		/// <summary>
		/// Compared with the source marketing parameter in doMarketing and passed to both update
		/// dialogs.
		/// </summary>
		private string marketingParameter="";
		/// <summary>
		/// Compared with the source db element only when checkDBVersion is true.
		/// </summary>
		private int DBVersion;
		#endregion

		#region Class Constructor
		/// <summary>
		/// Creates the four settings objects up front so that CreateXMLFile and the DownLoadPath
		/// reads work before any setter is called.
		/// </summary>
		public GNUpdater()
		{
			lanraNix = new GNLanraNix();
			marketing = new GNMarketing();
			updatesFiles = new GNFiles();
			downLoadPath = new GNDownLoadPath();
		}
		#endregion

		/// <summary>
		/// exeName must be set before this call, because it names both XML files and supplies the
		/// major version.
		/// </summary>
		public void Init()
		{
			string folderName		= "";

			string appDataPath = DownLoadPath.UserAppData;
			System.IO.Directory.CreateDirectory(appDataPath);

			// Both names come from exeName; the source file adds a "Src" suffix, so both files can
			// sit in the same folder.
			srcFileName=appDataPath+"\\"+Util.ChangeFileExt(exeName,"Src.xml");
			tgtFileName=appDataPath+"\\"+Util.ChangeFileExt(exeName,".xml");
			// Must be computed before CreateXMLFile, which writes the major version into the
			// product info dir.
			ExeMajorVersion=GetMajorVersion(exeName);

			if(!File.Exists(tgtFileName))
				CreateXMLFile(tgtFileName);

			this.xmlTarget=new XmlDocument();
			this.xmlTarget.Load(tgtFileName);

			XmlElement elem = xmlTarget.DocumentElement;
			XmlNodeList nodeList;

			// Accepts only exactly one info element; otherwise tagInfoNode stays null.
			nodeList=elem.SelectNodes(ConstantValue.cInfo);
			if(nodeList.Count ==1 )
				this.tagInfoNode=nodeList[0];
				
			if(tagInfoNode!=null)
			{

				nodeList=tagInfoNode.SelectNodes(ConstantValue.cCurrent);
				if(nodeList!=null && nodeList.Count==1)
				{
					XmlNode current=nodeList[0];
					folderName=current.Attributes[ConstantValue.cVersion].Value;
					int i=folderName.IndexOf(".");
					folderName=folderName.Substring(0,i);
				}

				nodeList=tagInfoNode.SelectNodes(ConstantValue.cProductInfo);
				if(nodeList!=null && nodeList.Count==1)
				{
					XmlNode productInfo=nodeList[0];
					this.xmlFileDir=productInfo.Attributes[ConstantValue.cDir].Value;
				}
			}

			// When the dir has no subfolder below the updates prefix, the major version folder is
			// appended, so "X/P" becomes "X/P/3".
			if(!versionInPath(this.xmlFileDir)) 
				this.xmlFileDir=this.xmlFileDir+"/"+folderName;

		}

		/// <summary>
		/// Builds the default target document: a root containing an info element and a LanraNix
		/// element. Info holds product info, current version and date, marketing, updates,
		/// downloader, readme and an optional db entry.
		/// </summary>
		private void CreateXMLFile(string fileName)
		{
			XmlElement eleMemo;

			XmlDocument doc = new XmlDocument();
			XmlNode decl = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
			  
			doc.AppendChild(decl);

			XmlElement root = doc.CreateElement("",ConstantValue.cRoot,"");
			doc.AppendChild(root);
			XmlElement info = doc.CreateElement(ConstantValue.cInfo);
			root.AppendChild(info);

			XmlElement memo = doc.CreateElement(ConstantValue.cMemo);
			
			for ( int i = 0; i < memo.ChildNodes.Count-1; i++ )
				memo.RemoveChild(memo.ChildNodes[i]);
			
			XmlElement comply = doc.CreateElement(ConstantValue.cLanraNix);
			// The outer LanraNix element holds an inner element of the same name carrying the
			// active flag, followed by the memo element; DoUpdate looks for that inner element
			// inside srcCRNode.
			XmlElement crActive = doc.CreateElement(ConstantValue.cLanraNix);
			crActive.SetAttribute(ConstantValue.cActive,lanraNix.Active.ToString());
			comply.AppendChild(crActive);
			for(int i=0;i<lanraNix.Memo.Count;i++)
			{
				// Each memo entry becomes an element named cMemo followed by its index, with the
				// text in a Text attribute.
				eleMemo=doc.CreateElement(ConstantValue.cMemo+i.ToString());
				eleMemo.SetAttribute("Text",lanraNix.Memo[i].ToString());
				memo.AppendChild(eleMemo);
			}
			comply.AppendChild(memo);
			root.AppendChild(comply);

			XmlElement productInfo = doc.CreateElement(ConstantValue.cProductInfo);
			productInfo.SetAttribute(ConstantValue.cName,productName);
			// Uses a backslash between the directory and the major version; formatXmlFileDir
			// converts it to a forward slash before FTP use.
			productInfo.SetAttribute(ConstantValue.cDir,updatesFiles.Directory+"\\"+this.ExeMajorVersion);
			info.AppendChild(productInfo);

			XmlElement current = doc.CreateElement(ConstantValue.cCurrent);
			current.SetAttribute(ConstantValue.cVersion,getVersion(exeName));
			// Dates are stored as MM/dd/yyyy in the invariant culture; the "M/d/yyyy" pattern used
			// when parsing them also accepts the leading zeros.
			current.SetAttribute(ConstantValue.cDate,DateTime.Now.Date.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture));
			info.AppendChild(current);

			XmlElement mark = doc.CreateElement(ConstantValue.cMarkting);
			mark.SetAttribute(ConstantValue.cActive,Marketing.Active.ToString());
			mark.SetAttribute(ConstantValue.cNumber,Marketing.Id.ToString());
			mark.SetAttribute(ConstantValue.cParameter,Marketing.Parameter);
			info.AppendChild(mark);

			XmlElement updates = doc.CreateElement(ConstantValue.cUpdates);
			updates.SetAttribute(ConstantValue.cActive,ConstantValue.cTrue);
			// An empty last-update value makes checkLastUpdate treat the product as never updated.
			updates.SetAttribute(ConstantValue.cLastUpdate,"");
			info.AppendChild(updates);

			if ( !Directory.Exists(DownLoadPath.UserAppData+"\\"+ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader) )
				Directory.CreateDirectory(DownLoadPath.UserAppData+"\\"+ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader);
			
			// On first creation, the downloader executable is copied from the application's start
			// folder into app data, and its file version is recorded so updateDownloader can
			// compare it with the source.
			string runPath=DownLoadPath.UserAppData+"\\"+ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader+"\\"+ConstantValue.cDownLoaderName;
			if(! File.Exists(runPath))
				File.Copy(System.Windows.Forms.Application.StartupPath+@"\"+ConstantValue.cDownLoaderName,runPath,false);

			XmlElement runExeTag = doc.CreateElement(ConstantValue.cDownLoaderName);
			runExeTag.SetAttribute(ConstantValue.cDir,this.downloadDir);
			runExeTag.SetAttribute(ConstantValue.cVersion,getVersion(runPath));
			info.AppendChild(runExeTag);

			XmlElement readme = doc.CreateElement(ConstantValue.cReadMe);
			readme.SetAttribute(ConstantValue.cAddress,updatesFiles.WebAddress);
			info.AppendChild(readme);

			if(this.checkDBVersion)
			{
				XmlElement db = doc.CreateElement(ConstantValue.cDB);
				db.Attributes[ConstantValue.cVersion].Value=this.DBVersion.ToString();
				info.AppendChild(db);
			}
			doc.Save(fileName);
		}

		/// <summary>
		/// A missing updates element, a missing or empty attribute, or an unparseable date all fall
		/// back to a fixed early date, so an update check is then due. For example, a date recorded
		/// 11 days ago plus 10 days is yesterday, which gives true; a date exactly 10 days ago
		/// gives today, which gives false.
		/// </summary>
		public bool checkLastUpdate()
		{
			DateTime lastUpdate;
			XmlNode nodeLastUpdate=null;

			XmlNodeList nodes=tagInfoNode.SelectNodes(ConstantValue.cUpdates);
			try
			{
				if(nodes!=null && nodes.Count==1)
					nodeLastUpdate=nodes[0];

				if(nodeLastUpdate.Attributes[ConstantValue.cLastUpdate].Value.Equals(""))
				{
					lastUpdate=Convert.ToDateTime("1/1/2000");
				}
				else
					lastUpdate=DateTime.ParseExact(nodeLastUpdate.Attributes[ConstantValue.cLastUpdate].Value,"M/d/yyyy",CultureInfo.InvariantCulture);
				
			}
			catch(Exception ex)
			{
				lastUpdate=Convert.ToDateTime("1/1/2000");
			}

			if(lastUpdate.AddDays(this.daysBetweenUpdates).Date.CompareTo(DateTime.Now.Date) <0)
				return true;
			else 
				return false;
		}

		/// <summary>
		/// transfer "\" to "/"
		/// </summary>
		/// <returns>folder</returns>
		public string formatXmlFileDir()
		{
			string path="";
			// Rebuilds the path character by character, turning each backslash into a slash.
			for(int i=0;i< this.xmlFileDir.Length;i++)
			{
				if(this.xmlFileDir.Substring(i,1).Equals(@"\"))
						path+="/";
				else
					path+=this.xmlFileDir.Substring(i,1);
			}

			// Drops one trailing slash, so "a\b/c/" becomes "a/b/c".
			if(this.xmlFileDir.Substring(this.xmlFileDir.Length-1,1).Equals("/"))
				path=path.Substring(0,(path.Length-1));
			return path;
		}

		/// <summary>
		/// get Source File from Host
		/// </summary>
		public bool GetSourceXMl(bool displayMessage)
		{
			string localDir="";
			string localAppData="";
			string filePath="";

			try
			{
				if(downLoadRouter.Equals("dlFtp"))
				{
					// Overwrites xmlFileDir with its slash form, which later FTP paths use.
					xmlFileDir=formatXmlFileDir();
					string urlFile=xmlFileDir+"/"+Util.ChangeFileExt(exeName,".xml");
					// Cuts the name at the first ".xml" and appends "Src.xml", so a remote name
					// ending in Tool.xml becomes ToolSrc.xml, which matches the local source file
					// name.
					urlFile=urlFile.Substring(0,urlFile.IndexOf(".xml"))+"Src.xml";
					if(DownLoadFile(urlFile,this.srcFileName))
					{
						this.xmlSource=new XmlDocument();
						this.xmlSource.Load(this.srcFileName);
						XmlNodeList nodes;

						this.srcMainNode=xmlSource.DocumentElement;

						nodes=srcMainNode.SelectNodes(ConstantValue.cInfo);
						if(nodes!=null && nodes.Count==1)
							this.srcInfoNode=nodes[0];

						nodes=srcMainNode.SelectNodes(ConstantValue.cLanraNix);
						if(nodes!=null && nodes.Count==1)
							this.srcCRNode=nodes[0];
						this.gotSourceXmlAlready=true;
					}
					else
					{
						if(displayMessage)
							MessageBox.Show("Source files cannot be found ",ConstantValue.C_AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
						return false;
					}
				}
				else
				{
		
					// Share route: the folder is converted to backslashes, joined to
					// DownLoadPath.Path, and the source file is copied over any existing local
					// copy.
					xmlFileDir=this.ftpToFolder();
					filePath=downLoadPath.Path+"\\"+xmlFileDir;
					localAppData=DownLoadPath.UserAppData;

					System.IO.Directory.CreateDirectory(localAppData);

					localDir=filePath+"\\"+Util.ChangeFileExt(exeName,".xml");
					localDir=localDir.Substring(0,localDir.IndexOf(".xml"))+"Src.xml";
					System.IO.File.Copy(localDir,srcFileName,true);
					this.gotSourceXmlAlready=true;
					
					xmlSource=new XmlDocument();
					this.xmlSource.Load(this.srcFileName);

					XmlNodeList nodes;
					this.srcMainNode=this.xmlSource.DocumentElement;

					nodes=srcMainNode.SelectNodes(ConstantValue.cInfo);
					if(nodes!=null && nodes.Count==1)
						this.srcInfoNode=nodes[0];

					nodes=srcMainNode.SelectNodes(ConstantValue.cLanraNix);
					if(nodes!=null && nodes.Count==1)
						this.srcCRNode=nodes[0];
				}
				return true;
			}
			catch(Exception ex) 
			{
				if(displayMessage)
					MessageBox.Show("Source files cannot be found ",ConstantValue.C_AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
		}


		/// <summary>	
		/// transfer the "/" to "\"
		/// </summary>
		/// <returns>folder</returns>
		public string ftpToFolder()
		{
			string folder="";

			for(int i=0;i< this.xmlFileDir.Length;i++)
			{
				if(this.xmlFileDir.Substring(i,1).Equals("/"))
					folder+="\\";
				else
					folder+=this.xmlFileDir.Substring(i,1);
			}
			return folder;
		}

		/// <summary>
		/// update dwonloader
		/// </summary>
		public void updateDownloader()
		{
			string localDir="";
			string remoteDir="";
			XmlNode tagTarget=null;
			XmlNode tagSource=null;
		
			XmlNodeList nodes=tagInfoNode.SelectNodes(ConstantValue.cDownLoaderName);
			if(nodes!=null && nodes.Count==1)
				tagTarget=nodes[0];

			// Reloads the source from the local file saved by GetSourceXMl instead of reusing
			// xmlSource.
			xmlSource=new XmlDocument();
			xmlSource.Load(srcFileName);
			
			XmlNode eleElement=xmlSource.DocumentElement;
			nodes=eleElement.SelectNodes(ConstantValue.cInfo);

			if(nodes==null || nodes.Count!=1)
				return;

			this.srcInfoNode=nodes[0];

			nodes=srcInfoNode.SelectNodes(ConstantValue.cDownLoaderName);
			if(nodes!=null && nodes.Count==1)
				tagSource=nodes[0];

			if(tagTarget.Attributes[ConstantValue.cVersion].Value!=tagSource.Attributes[ConstantValue.cVersion].Value)
			{
				if(downLoadRouter.Equals("dlFtp"))
				{
					localDir=DownLoadPath.UserAppData+"\\" +ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader;
					if(!Directory.Exists(localDir))
						Directory.CreateDirectory(localDir);
					// The remote path comes from the source downloader element's dir attribute,
					// not from xmlFileDir; the version is recorded only after the download
					// succeeds.
					if(DownLoadFile(tagSource.Attributes[ConstantValue.cDir].Value+"/"+ConstantValue.cDownLoaderName,localDir+"\\"+ConstantValue.cDownLoaderName))
					{
						tagTarget.Attributes[ConstantValue.cVersion].Value=tagSource.Attributes[ConstantValue.cVersion].Value;
						this.xmlTarget.Save(tgtFileName);
					}
				}
				else
				{
					remoteDir=this.downLoadPath.Path+"\\"+ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader;
					localDir=DownLoadPath.UserAppData+"\\" +ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader;
					System.IO.Directory.CreateDirectory(localDir);
					System.IO.File.Copy(remoteDir+"\\"+ConstantValue.cDownLoaderName,localDir+"\\"+ConstantValue.cDownLoaderName,true);
					tagTarget.Attributes[ConstantValue.cVersion].Value=tagSource.Attributes[ConstantValue.cVersion].Value;
					this.xmlTarget.Save(tgtFileName);
				}
			}
		}

		/// <summary>
		/// Returns true only when the user accepts an update dialog. When a dialog is shown, its
		/// result is returned directly and the last-update date is not written; on the other paths
		/// that reach the end, the date is written and false is returned.
		/// </summary>
		public bool DoUpdate(bool displayMessage)
		{
			updateDownloader();
			XmlNode tagTarget=null;
			XmlNode tagSource=null;
			string ReadMeAddress="";
			string sourceVersion="";
			string targetVersion="";
			string targetDate="";
			string sourceDate="";
			string tmpExeName=System.Windows.Forms.Application.StartupPath + @"\"+ConstantValue.cDownLoaderName;

			// The downloader must exist beside the running application; a copy is placed in app
			// data if none is there yet.
			if (!System.IO.File.Exists(tmpExeName))
			{
				MessageBox.Show("GNDownload.exe Missing");
				return false;
			}

			string appDataExeName=DownLoadPath.UserAppData+"\\" +ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader+"\\"+ConstantValue.cDownLoaderName;
			if (!System.IO.File.Exists(appDataExeName))
				System.IO.File.Copy(tmpExeName,appDataExeName);

			bool mustUpdate=false;
			this.xmlSource=new XmlDocument();
			this.xmlSource.Load(srcFileName);
			XmlNode eleElement=this.xmlSource.DocumentElement;
			XmlNodeList nodes=eleElement.SelectNodes(ConstantValue.cInfo);
			if(nodes==null || nodes.Count!=1)
				return false;
			this.srcInfoNode=nodes[0];

			// The active flag comes from the source file and is compared case-insensitively; a
			// file named IgnoreActive.txt in the user app data folder forces it on.
			nodes=this.srcInfoNode.SelectNodes(ConstantValue.cUpdates);
			if(nodes!=null && nodes.Count==1)
			{
				tagTarget=nodes[0];
				if(tagTarget.Attributes[ConstantValue.cActive].Value.ToUpper().Equals(ConstantValue.cTrue.ToUpper()))
					this.Active=true;
				else
					this.Active=false;
			}
			if(File.Exists(downLoadPath.UserAppData+@"\IgnoreActive.txt")) 
				Active=true;

			if(!Active)
					return false;

			nodes=this.srcInfoNode.SelectNodes(ConstantValue.cCurrent);
			if(nodes!=null && nodes.Count==1)
			{
				tagTarget=nodes[0];
				if(tagTarget.Attributes[ConstantValue.cDate] !=null)
					sourceDate=tagTarget.Attributes[ConstantValue.cDate].Value;
				else
					sourceDate=DateTime.Now.Date.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture);

				if(tagTarget.Attributes[ConstantValue.cVersion] !=null)
					sourceVersion=tagTarget.Attributes[ConstantValue.cVersion].Value;
				else
					sourceVersion="0.0.0.0";
			}
			nodes=this.tagInfoNode.SelectNodes(ConstantValue.cCurrent);
			if(nodes!=null && nodes.Count==1)
			{
				tagTarget=nodes[0];
				if(tagTarget.Attributes[ConstantValue.cDate] !=null)
					targetDate=tagTarget.Attributes[ConstantValue.cDate].Value;
				else
					targetDate=DateTime.Now.Date.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture);

				if(tagTarget.Attributes[ConstantValue.cVersion] !=null)
					targetVersion=tagTarget.Attributes[ConstantValue.cVersion].Value;
				else
					targetVersion="0.0.0.0";
			}

			nodes=this.srcInfoNode.SelectNodes(ConstantValue.cReadMe);
			if(nodes!=null && nodes.Count==1)
			{
				tagTarget=nodes[0];
				ReadMeAddress=tagTarget.Attributes[ConstantValue.cAddress].Value;
			}

			 
			if(isSourceVerGreater(sourceVersion,targetVersion)
				|| (DateTime.ParseExact(sourceDate,"M/d/yyyy",CultureInfo.InvariantCulture) > DateTime.ParseExact(targetDate,"M/d/yyyy",CultureInfo.InvariantCulture)))
			{
				// mustUpdate becomes true only when checkDBVersion is on and DBVersion is below
				// the source value; it is passed to the dialogs as showExclusiveMsg.
				nodes=this.srcInfoNode.SelectNodes(ConstantValue.cDB);
				if(nodes!=null && nodes.Count==1)
				{
					tagTarget=nodes[0];
					if(this.checkDBVersion)
					{
						if(this.DBVersion< Convert.ToInt32(tagTarget.Attributes[ConstantValue.cDB].Value))
							mustUpdate=true;
						else
							mustUpdate=false;
					}
				}

				nodes=this.srcCRNode.SelectNodes(ConstantValue.cLanraNix);
				if(nodes!=null && nodes.Count==1)
				{
					tagTarget=nodes[0];
				}
				// An active inner LanraNix element ("true" in any case) selects the agreement
				// dialog with its memo texts; otherwise the plain ask dialog is shown.
				if(tagTarget.Attributes[ConstantValue.cActive] !=null && tagTarget.Attributes[ConstantValue.cActive].Value.ToUpper().Equals(ConstantValue.cTrue.ToUpper()))
				{

					nodes=this.srcCRNode.SelectNodes(ConstantValue.cMemo);
					if(nodes!=null && nodes.Count==1)
					{
						tagTarget=nodes[0];
						ArrayList agreements=new ArrayList();

						for(int i=0;i<tagTarget.ChildNodes.Count;i++)
						{
							
							// For each memo child, a Text attribute is collected only when that
							// child has exactly one element named cMemo.
							XmlNodeList tmp=tagTarget.ChildNodes[i].SelectNodes(ConstantValue.cMemo);
							if(tmp!=null && tmp.Count==1)
							{
								tagSource=tmp[0];

								agreements.Add(tagSource.Attributes["Text"].Value);
						
							}
						}

						return this.createCRUpdate(agreements,exeName,marketingParameter,ReadMeAddress,mustUpdate);
				
				
					}
				}
				else
				{
					return this.createAskUpdate(exeName,marketingParameter,ReadMeAddress,mustUpdate);
				}
			}
			else if(displayMessage)
			{
				MessageBox.Show("There are no Updates available",ConstantValue.C_AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

			//Update DateTime
			nodes=this.tagInfoNode.SelectNodes(ConstantValue.cUpdates);
			if(nodes!=null && nodes.Count==1)
			{
				tagTarget=nodes[0];
				tagTarget.Attributes[ConstantValue.cLastUpdate].Value=DateTime.Now.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture);
			}
			this.xmlTarget.Save(tgtFileName);
			return false;
		}

		/// <summary>
		/// Marketing purpose
		/// </summary>
		public void doMarketing()
		{
			XmlNode nodeSrcMarks=null;
			XmlNode nodeMarks=null;

			xmlSource=new XmlDocument();
			xmlSource.Load(srcFileName);
			
			XmlNode eleElement=xmlSource.DocumentElement;
			XmlNodeList nodes=eleElement.SelectNodes(ConstantValue.cInfo);
			if(nodes==null || nodes.Count!=1)
				return;
			this.srcInfoNode=nodes[0];

			nodes=this.srcInfoNode.SelectNodes(ConstantValue.cMarkting);
			if(nodes!=null && nodes.Count==1)
				nodeSrcMarks=nodes[0];

			nodes=this.tagInfoNode.SelectNodes(ConstantValue.cMarkting);
			if(nodes!=null && nodes.Count==1)
				nodeMarks=nodes[0];

			if(nodeSrcMarks!=null 
				&& nodeSrcMarks.Attributes[ConstantValue.cActive].Value.Equals(ConstantValue.cTrue)
				&& Convert.ToInt32(nodeSrcMarks.Attributes[ConstantValue.cNumber].Value) >Convert.ToInt32(nodeMarks.Attributes[ConstantValue.cNumber].Value) 
				)
			{
				if(nodeSrcMarks.Attributes[ConstantValue.cParameter] ==null 
					|| nodeSrcMarks.Attributes[ConstantValue.cParameter].Value.Equals(""))
				{
					frmBrowser frmBrow=null;
					try
					{
						frmBrow=new frmBrowser();
						frmBrow.Url=nodeSrcMarks.Attributes[ConstantValue.cWebAddRess].Value;
						frmBrow.ShowDialog();
					}
					finally
					{
						if(frmBrow!=null)
							frmBrow.Dispose();
					}

					// Copying the source number into the target and saving means the same page is
					// not shown again.
					nodeMarks.Attributes[ConstantValue.cNumber].Value=nodeSrcMarks.Attributes[ConstantValue.cNumber].Value;
					this.xmlTarget.Save(tgtFileName);
				}else
					if(this.marketingParameter.Equals(nodeSrcMarks.Attributes[ConstantValue.cParameter].Value))
					{
						frmBrowser frmBrow=null;
						try
						{
							frmBrow=new frmBrowser();
							frmBrow.Url=nodeSrcMarks.Attributes[ConstantValue.cWebAddRess].Value;
							frmBrow.ShowDialog();
						}
						finally
						{
							if(frmBrow!=null)
								frmBrow.Dispose();
						}

						nodeMarks.Attributes[ConstantValue.cNumber].Value=nodeSrcMarks.Attributes[ConstantValue.cNumber].Value;
						this.xmlTarget.Save(tgtFileName);
				}
			}
		}

		/// <summary>
		/// Shows the update prompt modally and returns true only for OK; the form is disposed in
		/// finally. The downloader folder in app data is passed to the form.
		/// </summary>
		public bool createAskUpdate(string exeName, string param, string readMeAddress, bool showExclusiveMsg)
		{
			frmAskUpdate frmUpdate=null;
			try
			{
				frmUpdate=new frmAskUpdate();
				frmUpdate.showExclusiveMsg=showExclusiveMsg;
				frmUpdate.ExecName=exeName;
				frmUpdate.parameters=param;
				frmUpdate.ReadMe=readMeAddress;
				frmUpdate.PathToGNDownload=DownLoadPath.UserAppData+"\\" +ConstantValue.cUpdates+"\\"+ConstantValue.cDownloader;
				if(frmUpdate.ShowDialog()==DialogResult.OK)
				{
					return true;
				}
				else
					return false;
			}
			finally
			{
				frmUpdate.Dispose();
			}
		}

		
		/// <summary>
		/// Same as createAskUpdate, but also passes the agreement texts and no downloader path.
		/// </summary>
		public bool createCRUpdate(ArrayList memo,string exeName, string param, string readMeAddress,bool showExclusiveMsg)
		{
			frmCRUpdate frmUpdate=null;
			try
			{
				frmUpdate=new frmCRUpdate();
				frmUpdate.Memo=memo;
				frmUpdate.showExclusiveMsg=showExclusiveMsg;
				frmUpdate.ExecName=exeName;
				frmUpdate.parameters=param;
				frmUpdate.ReadMe=readMeAddress;
				if(frmUpdate.ShowDialog()==DialogResult.OK)
				{
					return true;
				}
				else
					return false;
			}
			finally
			{
				frmUpdate.Dispose();
			}
		}


		/// <summary>
		/// Is version in path
		/// </summary>
		/// <param name="path">path</param>
		/// <returns>true</returns>
		public bool versionInPath( string path)
		{
			string tmpPath="";

			tmpPath=folderToFtp(path);
			tmpPath=tmpPath.Replace(ConstantValue.cUpdates+"/","");
			
			if(tmpPath.IndexOf("/")>0)
				return true;
			else 
				return false;
		}

		/// <summary>
		/// transfer \,to /
		/// </summary>
		/// <param name="s">Localfolder</param>
		/// <returns>target Folder</returns>
		public string folderToFtp(string s)
		{
			string folder="";
			for( int i=0;i< s.Length;i++)
			{
				if( s.Substring(i,1).Equals( @"\"))
					folder+="/";
				else
					folder+=s[i].ToString();
			}
			return folder;
		}

		/// <summary>
		/// source > target
		/// </summary>
		/// <param name="source">like 1.2.1.0</param>
		/// <param name="target">like 1.2.1.1</param>
		public bool isSourceVerGreater(string source,string target)
		{
			if(source.Equals(target))
				return false;

			int i;
			string[] sourceArr;
			string[] targetArr;

			sourceArr=source.Split(new Char[] {'.'});
			targetArr=target.Split(new Char[] {'.'});

			for( i=0;i< sourceArr.Length;i++)
			{
				if(Convert.ToInt32(sourceArr[i]) > Convert.ToInt32(targetArr[i]))
					return true;
				if(Convert.ToInt32(sourceArr[i]) < Convert.ToInt32(targetArr[i]))
					return false;
			}
			
			return false;
		}

		/// <summary>
		/// Get the version of LocalExe
		/// </summary>
		public string getVersion(string fileName)
		{
			// Returns the file version resource string of the given file.
			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
			if(versionInfo.FileVersion.Length >0)
				return versionInfo.FileVersion;
			else
				return "";
		}

		/// <summary>
		/// Major Version
		/// </summary>
		public string GetMajorVersion(string fileName)
		{
			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
			string[] folder=versionInfo.FileVersion.Split(".".ToCharArray(),3);
			if(folder.Length>0) 
				return folder[0];
			else
				return "";
		}

		/// <summary>
		/// Login probe: resolves the host name, connects to port 21 on the first address, sends
		/// USER and PASS, then closes. Server replies are not read, so true means the connection
		/// and sends did not throw.
		/// </summary>
		public bool ftpConnect(GNHost host)
		{
			Socket socketControl;
			socketControl = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
			
			try
			{
				IPHostEntry hostEntry;
				hostEntry = Dns.Resolve(host.hostName);

				IPAddress[] address = hostEntry.AddressList;
				IPEndPoint ep = new IPEndPoint(address[0],21);

				socketControl.Connect(ep);
				SendCommand(socketControl, "USER   " + host.userName);
				SendCommand(socketControl, "PASS   " + host.password);

				if(socketControl != null)
				{
					socketControl.Close();
					socketControl = null;
				}

				return true;
			}
			catch(Exception ex)
			{
				if(socketControl != null)
				{
					socketControl.Close();
					socketControl = null;
				}

				return false;
			}
		}


		private void SendCommand(Socket socketControl,string strCommand)
		{
			try
			{
				// FTP commands are ASCII lines ended with CRLF; send errors are swallowed here, so
				// ftpConnect's result rests on the connect step.
				Byte[] cmdBytes = Encoding.ASCII.GetBytes(strCommand + "\r\n");
				socketControl.Send(cmdBytes,cmdBytes.Length,SocketFlags.None);
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// Chooses a host, probes it, and falls back once to the other host, then downloads urlFile
		/// in binary mode to localFile, which is created or overwritten. Only WebException is
		/// caught; other exceptions reach the caller.
		/// </summary>
		public bool DownLoadFile(string urlFile, string localFile)
		{
			FtpWebResponse ftpWebResponse = null;
			try
			{
				GNConnection conn=new GNConnection();
				GNHost host=null;
				bool success=false;

				host=conn.GetHost();
				success=ftpConnect(conn.GetHost());
				if(!success)
				{
					// Uses the first pick's index to cache the other entry, which the next GetHost
					// returns.
					conn.GetOtherHost(host.index);
					host=conn.GetHost();
					success=ftpConnect(conn.GetHost());
				}

				if(success)
				{
					// urlFile is a path relative to the FTP root of the chosen host.
					FtpWebRequest ftp=(FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://"+host.hostName+"/"+urlFile));
					
					ftp.Method=WebRequestMethods.Ftp.DownloadFile;
					ftp.UseBinary=true;
					ftp.Credentials=new NetworkCredential(host.userName,host.password);

					ftpWebResponse = (FtpWebResponse)ftp.GetResponse();
					Stream ftpStream = ftpWebResponse.GetResponseStream();
					FileStream fs=new FileStream(localFile,FileMode.Create);
					int bufferSize = 2048;
					int readCount;
					byte[] buffer = new byte[bufferSize];


			
					try
					{
						// Copies in 2048-byte chunks until Read returns 0 at the end of the
						// stream.
						readCount = ftpStream.Read(buffer, 0, bufferSize);
						while (readCount > 0)
						{
							fs.Write(buffer, 0, readCount);
							readCount = ftpStream.Read(buffer, 0, bufferSize);
						}
					}
					finally
					{
						// Closes the file and both FTP objects even if a read or write throws.
						fs.Close();
						ftpStream.Close();
						ftpWebResponse.Close();
					}

					return true;
				}
				else
					return false;
			}
			catch(WebException ex)
			{
				return false;
			}
		}

	}
}
