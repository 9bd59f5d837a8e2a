/*
 * Holds the shared strings for the handbook manager: window and message box titles, settings file
 * and folder names, key names, a registry subkey and file-dialog filters. Every field is public
 * static and not readonly, so any code can reassign it at run time. The constructor is empty and
 * the class holds no instance fields, so members are reached through the type.
 */
using System;

namespace SupHandBook.ShareLib
{
	public class ConstantValue
	{
		public ConstantValue()
		{
		}

		public static string C_AppTitle = "Lorvirel Supervisor's Handbook Manager";
		public static string C_Error = "ERROR";
		public static string MESSAGEBOX_TITLE = "Lorvirel Supervisor's Handbook Manager";
		public static string C_IniName = "SupHandbook.ini";		//Setting: File Name
		/// <summary>
		/// C_FilePath and C_HintFilePath start with a backslash, so appending one to a folder path
		/// without a trailing separator gives a full path, for example "C:\App" + "\\XMLFiles"
		/// yields "C:\App\XMLFiles".
		/// </summary>
		public static string C_FilePath = "\\XMLFiles";			//Setting: File Path
		public static string C_HintFilePath = "\\Hint";
		public static string C_DEMO = "Demo";					//Setting: DEMO Title
		public static string C_DEMO_BILINGUAL = "DemoBilingual";//Setting: DEMO Title
		public static string C_SoftName = "HRWARE.INI";
		/// <summary>
		/// Despite the n prefix this holds text, not a number.
		/// </summary>
		public static string nCurrentVersion = "5";
		public static string cExtension = ".sbk";
		public static string helpFileName = "SupHandbook.chm";
		public static string cProductName = "SupHandbook";
		public static string cFileName = "Sup_Handbook";
		public static string cInfo = "Info";
		public static string cfiles = "Files";
		public static string cMarkting = "Marketing";
		public static string cUpdates = "Updates";
		public static string cRoot = "Root";
		public static string cLanraNix = "LANRANIX";
		public static string cAddress = "Address";
		public static string cDate = "DATE";
		public static string cDateTIME = "DateTime";
		public static string cDescription = "Description";
		public static string cVersion = "Version";
		public static string cCurrent = "Current";
		public static string cGadience = "Lorvirel";
		public static string cDownloader = "Downloader";
		public static string cProductInfo = "ProductInfo";
		public static string cKey = "Key";
		public static string cMemo = "MEMO";
		public static string cName = "Name";
		public static string cDir = "Dir";
		public static string cFileTime = "FileTime";
		public static string cSize = "Size";
		public static string cDownLoaderName = "GNDownload.exe";
		public static string cNumber = "Number";
		public static string cActive = "Active";
		/// <summary>
		/// cTrue and cFalse match the text that bool.ToString() returns.
		/// </summary>
		public static string cTrue = "True";
		public static string cFalse="False";
		public static string cWebAddRess = "Webaddress";
		public static string cParameter = "parameter";
		public static string cReadMe = "ReadMe";
		public static string cDB = "DB";
		public static string cSubDir = "SUBDIR";
		public static string cUpdater = "Updater";
		public static string cLastUpdate = "LastUpdate";
		public static string cIniFileName = "IniFileName";
		public static string cDaysBetweenUpdates = "DaysBetweenUpdates";
		public static string cUserName = "<FTP_USER_NAME>";
		public static string cPassword = "<FTP_PASSWORD>";
		public static string cServer = "203.0.113.10";
		/// <summary>
		/// The @ prefix keeps the backslash literal, so this is one subkey path with a single
		/// separator.
		/// </summary>
		public static string csGNDownloadRegKey= @"SOFTWARE\Lorvirel\GNDownload";
		public static string csGNDownloadPath = "Path";
		public static string csGNDownloadActive = "Active";
		/// <summary>
		/// The f-prefixed fields start as empty strings and, being writable statics, act as
		/// process-wide shared values.
		/// </summary>
		public static string fProductName = "";
		public static string fUpdateFilesDir = "";
		public static string fDownLoadDir = "";
		public static string fUpdateFilesWebAdress = "";
		public static string fDBVersion = "";
		public static string fActive = "";
		public static string cENWelcome = "Welcome";
		public static string cESWelcome = "ESWelcome";

		/// <summary>
		/// Unlike C_FilePath this ends with a separator, so a file name can follow it directly:
		/// "Lorvirel\\Handbooks\\" + "a.sbk".
		/// </summary>
		public static string Path = "Lorvirel\\Handbooks\\";
		/// <summary>
		/// Dialog filters alternate description|pattern pairs. Windows matches the patterns without
		/// regard to case, so *.HBK also finds .hbk files.
		/// </summary>
		public  static string ImportHandbookDialogfilter  = "HBK files (*.HBK)|*.HBK|All files (*.*)|*.*";
		public  static string HandbookDialogfilter  = "SBK files (*.SBK)|*.SBK|All files (*.*)|*.*";

		/// <summary>
		/// The first pair joins all patterns with semicolons, so the dialog's default first filter
		/// shows every listed image type at once.
		/// </summary>
		public  static string ImageDialogfilter  = "All files (*.gif,*.ani,*.jpg,*.jpeg,*.bmp,*.ico,*.emf,*.wmf,*.png)|*.gif;*.ani;*.jpg;*.jpeg;*.bmp;*.ico;*.emf;*.wmf;*.png|CompuServe GIF Image (*.gif)|*.gif|ANI Image (*.ani)|*.ani|JPEG Image File (*.jpg,*.jpeg)|*.jpg;*.jpeg|Bitmaps (*.bmp)|*.bmp|Icons (*.ico)|*.ico|Enhanced Metafiles (*.emf)|*.emf|Metafiles (*.wmf)|*.wmf|PNG Image (*.png)|*.png";
	}
}
