/*
 * Groups the Windows helper routines for the handbook program: shell special-folder lookup through
 * Shell32, the per-user handbook folder, UTF-8 conversion, string and file-list helpers, a
 * character substitution table, and the license check. The license path starts in isRegister. It
 * reads an encrypted key from an INI file under the common application-data folder and replaces it
 * with a fresh 30-day demo key when it is empty or decrypts too short. It then parses the
 * decrypted text by fixed character positions into the shared static License field, which
 * ShowExpiringMessage reads right after calling isRegister. GetMajorVersion supplies the version
 * text that both key generation and key checking compare against.
 */
namespace SupHandBook.ShareLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    //引用文件系统命名空间
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Security.AccessControl;
    using System.Security.Principal;

    public class Util
    {
        /// <summary>
        /// Capacity given to the StringBuilder that receives a shell folder path; the shell call
        /// writes into this buffer, so it must be at least this large.
        /// </summary>
        private const int MAX_PATH = 260;

        /// <summary>
        /// Values are the shell's CSIDL folder identifiers, passed straight through as the nFolder
        /// argument; the FLAG_ members occupy the high byte (FLAG_MASK) and can be OR-ed onto a
        /// folder value.
        /// </summary>
        public enum ShellSpecialFolders
        {
            DESKTOP = 0x00,
            INTERNET = 0x01,
            PROGRAMS = 0x02,
            CONTROLS = 0x03,
            PRINTERS = 0x04,
            PERSONAL = 0x05,
            FAVORITES = 0x06,
            STARTUP = 0x07,
            RECENT = 0x08,
            SENDTO = 0x09,
            BITBUCKET = 0x0a,
            STARTMENU = 0x0b,
            MYDOCUMENTS = 0x0c,
            MYMUSIC = 0x0d,
            MYVIDEO = 0x0e,
            DESKTOPDIRECTORY = 0x10,
            DRIVES = 0x11,
            NETWORK = 0x12,
            NETHOOD = 0x13,
            FONTS = 0x14,
            TEMPLATES = 0x15,
            COMMON_STARTMENU = 0x16,
            COMMON_PROGRAMS = 0x17,
            COMMON_STARTUP = 0x18,
            COMMON_DESKTOPDIRECTORY = 0x19,
            APPDATA = 0x1a,
            PRINTHOOD = 0x1b,
            LOCAL_APPDATA = 0x1c,
            ALTSTARTUP = 0x1d,
            COMMON_ALTSTARTUP = 0x1e,
            COMMON_FAVORITES = 0x1f,
            INTERNET_CACHE = 0x20,
            COOKIES = 0x21,
            HISTORY = 0x22,
            COMMON_APPDATA = 0x23,
            WINDOWS = 0x24,
            SYSTEM = 0x25,
            PROGRAM_FILES = 0x26,
            MYPICTURES = 0x27,
            PROFILE = 0x28,
            SYSTEMX86 = 0x29,
            PROGRAM_FILESX86 = 0x2a,
            PROGRAM_FILES_COMMON = 0x2b,
            PROGRAM_FILES_COMMONX86 = 0x2c,
            COMMON_TEMPLATES = 0x2d,
            COMMON_DOCUMENTS = 0x2e,
            COMMON_ADMINTOOLS = 0x2f,
            ADMINTOOLS = 0x30,
            CONNECTIONS = 0x31,
            COMMON_MUSIC = 0x35,
            COMMON_PICTURES = 0x36,
            COMMON_VIDEO = 0x37,
            RESOURCES = 0x38,
            RESOURCES_LOCALIZED = 0x39,
            COMMON_OLINKS = 0x3a,
            CDBURN_AREA = 0x3b,
            COMPUTERSNEARME = 0x3d,
            FLAG_CREATE = 0x8000,
            FLAG_DONT_VERIFY = 0x4000,
            FLAG_NO_ALIAS = 0x1000,
            FLAG_PER_USER_INIT = 0x0800,
            FLAG_MASK = 0xFF00
        }

        /// <summary>
        /// Fills lpszPath with the folder's path; when fCreate is true the shell creates a missing
        /// folder.
        /// </summary>
        [DllImport("Shell32.Dll", EntryPoint = "SHGetSpecialFolderPath")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, ShellSpecialFolders nFolder, bool fCreate);

        /// <summary>
        /// Passes false for fCreate, so a folder that does not exist is not created; the bool
        /// result of the shell call is not checked, so on failure the caller gets whatever the
        /// builder holds.
        /// </summary>
        public static string GetSpecialFolderPath(IntPtr hwnd, ShellSpecialFolders nFolder)
        {
            StringBuilder lpszPath = new StringBuilder(MAX_PATH);
            SHGetSpecialFolderPath(hwnd, lpszPath, nFolder, false);
            return lpszPath.ToString();
        }

        public static string GetHandbookFilePath()
        {
            // Joins the user's Documents folder (PERSONAL) and ConstantValue.Path with a
            // backslash, and creates the folder if it is missing; CreateDirectory also creates any
            // missing parent folders.
            string StrPath = GetSpecialFolderPath(IntPtr.Zero, ShellSpecialFolders.PERSONAL)+ @"\" + ConstantValue.Path;
            if (!Directory.Exists(StrPath))
            {
                Directory.CreateDirectory(StrPath);
            }
            return StrPath;
        }


        //字符转换
        public static string EncodingtoString(byte[] contentbyte)
        {
            // Decodes the whole byte array as UTF-8; byte sequences that are not valid UTF-8 come
            // back as replacement characters rather than raising an error.
            Encoding coding = Encoding.GetEncoding("utf-8");
            return coding.GetString(contentbyte);
        }
        //字符转换
        public static byte[] EncodingtoByte(string contentstring)
        {
            // Inverse of EncodingtoString: the same UTF-8 encoding, so text round-trips through
            // the two methods.
            Encoding coding = Encoding.GetEncoding("utf-8");
            return coding.GetBytes(contentstring);
        }
        /// <summary>
        /// Returns only the file name without its directory, cut at the first dot and followed by
        /// extName, which must include its own dot; for example "C:\a\report.v2.txt" with ".pdf"
        /// gives "report.pdf".
        /// </summary>
        public static string ChangeFileExt(string fileName, string extName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            int i = fileInfo.Name.IndexOf(".", 0);
            if (i < 0)
            {
                // A name with no dot keeps its full length, so extName is simply appended.
                i = fileInfo.Name.Length;
            }
            return fileInfo.Name.Substring(0, i) + extName;

        }

        //Remove The Spaces
        public static string StripSpaces(string sSource)
        {
            // Removes only the plain space character, one character at a time; tabs and other
            // whitespace are kept, and a null sSource throws at the Length check.
            string sIn = "";
            string sOut = "";
            int i;
            for (i = 0; i < sSource.Length; i++)
            {
                sIn = sSource.Substring(i, 1);
                if (!sIn.Equals(" "))
                {
                    sOut = sOut + sIn; //存储在另一个字符串变量里
                }
            }
            return sOut;
        }

        /// <summary>
        /// Returns every file path below rootdir, recursing into all subfolders; an empty folder
        /// tree gives an empty collection.
        /// </summary>
        public static StringCollection GetAllFiles(string rootdir)
        {
            StringCollection result = new StringCollection();
            GetAllFiles(rootdir, result);
            return result;
        }

        /// <summary>
        /// Fills result depth-first, adding each subfolder's files before the files of parentDir
        /// itself; an unreadable folder throws out of the whole walk.
        /// </summary>
        public static void GetAllFiles(string parentDir, StringCollection result)
        {
            foreach (string sDir in Directory.GetDirectories(parentDir))
            {
                GetAllFiles(sDir, result);
            }
            foreach (string sFile in Directory.GetFiles(parentDir))
            {
                result.Add(sFile);
            }
        }

        /// <summary>
        /// Maps a single-character string through a fixed table keyed by character code; codes 33
        /// to 122 are covered, except 34, 39, 44, 46, 58, 59 and 60.
        /// </summary>
        public static string Translate(string sIn)
        {
            string sTrans;
            // Convert.ToChar(string) accepts exactly one character, so an empty, longer or null
            // sIn throws instead of reaching the default case.
            switch (Convert.ToInt32(Convert.ToChar(sIn)))
            {
                case 33:
                    sTrans = "p";
                    break;
                case 35:
                    sTrans = "Q";
                    break;
                case 36:
                    sTrans = "r";
                    break;
                case 37:
                    sTrans = "U";
                    break;
                case 38:
                    sTrans = "6";
                    break;
                case 40:
                    sTrans = "R";
                    break;
                case 41:
                    sTrans = "D";
                    break;
                case 42:
                    sTrans = "d";
                    break;
                case 43:
                    sTrans = "E";
                    break;
                case 45:
                    sTrans = "s";
                    break;
                case 47:
                    sTrans = "v";
                    break;
                case 48:
                    sTrans = "u";
                    break;
                case 49:
                    sTrans = "B";
                    break;
                case 50:
                    sTrans = "t";
                    break;
                case 51:
                    sTrans = "o";
                    break;
                case 52:
                    sTrans = "P";
                    break;
                case 53:
                    sTrans = "q";
                    break;
                case 54:
                    sTrans = "m";
                    break;
                case 55:
                    sTrans = "k";
                    break;
                case 56:
                    sTrans = "x";
                    break;
                case 57:
                    sTrans = "j";
                    break;
                case 61:
                    sTrans = "h";
                    break;
                case 62:
                    sTrans = "[";
                    break;
                case 63:
                    sTrans = "g";
                    break;
                case 64:
                    sTrans = "A";
                    break;
                case 65:
                    sTrans = "*";
                    break;
                case 66:
                    sTrans = "#";
                    break;
                case 67:
                    sTrans = "5";
                    break;
                case 68:
                    sTrans = "/";
                    break;
                case 69:
                    sTrans = "W";
                    break;
                case 70:
                    sTrans = "^";
                    break;
                case 71:
                    sTrans = "e";
                    break;
                case 72:
                    sTrans = "!";
                    break;
                case 73:
                    sTrans = "T";
                    break;
                case 74:
                    sTrans = "l";
                    break;
                case 75:
                    sTrans = "]";
                    break;
                case 76:
                    sTrans = "X";
                    break;
                case 77:
                    sTrans = "n";
                    break;
                case 78:
                    sTrans = "Y";
                    break;
                case 79:
                    sTrans = "y";
                    break;
                case 80:
                    sTrans = "_";
                    break;
                case 81:
                    sTrans = "2";
                    break;
                case 82:
                    sTrans = "`";
                    break;
                case 83:
                    sTrans = "b";
                    break;
                case 84:
                    sTrans = "$";
                    break;
                case 85:
                    sTrans = ">";
                    break;
                case 86:
                    sTrans = "7";
                    break;
                case 87:
                    sTrans = "a";
                    break;
                case 88:
                    sTrans = "J";
                    break;
                case 89:
                    sTrans = "S";
                    break;
                case 90:
                    sTrans = "w";
                    break;
                case 91:
                    sTrans = "Z";
                    break;
                case 92:
                    sTrans = "f";
                    break;
                case 93:
                    sTrans = "L";
                    break;
                case 94:
                    sTrans = "i";
                    break;
                case 95:
                    sTrans = "O";
                    break;
                case 96:
                    sTrans = "z";
                    break;
                case 97:
                    sTrans = "M";
                    break;
                case 98:
                    sTrans = "&";
                    break;
                case 99:
                    sTrans = "\\";
                    break;
                case 100:
                    sTrans = "H";
                    break;
                case 101:
                    sTrans = "@";
                    break;
                case 102:
                    sTrans = "V";
                    break;
                case 103:
                    sTrans = "?";
                    break;
                case 104:
                    sTrans = "+";
                    break;
                case 105:
                    sTrans = "G";
                    break;
                case 106:
                    sTrans = "=";
                    break;
                case 107:
                    sTrans = "C";
                    break;
                case 108:
                    sTrans = "8";
                    break;
                case 109:
                    sTrans = "(";
                    break;
                case 110:
                    sTrans = "4";
                    break;
                case 111:
                    sTrans = "F";
                    break;
                case 112:
                    sTrans = "3";
                    break;
                case 113:
                    sTrans = "1";
                    break;
                case 114:
                    sTrans = "c";
                    break;
                case 115:
                    sTrans = "-";
                    break;
                case 116:
                    sTrans = "9";
                    break;
                case 117:
                    sTrans = ")";
                    break;
                case 118:
                    sTrans = "N";
                    break;
                case 119:
                    sTrans = "0";
                    break;
                case 120:
                    sTrans = "I";
                    break;
                case 121:
                    sTrans = "%";
                    break;
                case 122:
                    sTrans = "K";
                    break;
                default:
                    sTrans = "";
                    break;
            }
            // Any code without a case in the table falls through to the default, so unmapped
            // characters come back as ConstantValue.C_Error.
            if (sTrans == "")
            {
                sTrans = ConstantValue.C_Error;
            }
            return sTrans;
        }

        /// <summary>
        /// Builds the plain key "D" + "SHB" + major version + expiry date 30 days from today in
        /// yyyy-MM-dd form, then encrypts it; with version "5" the plain text is "DSHB5" followed
        /// by the 10-character date, 15 characters in all.
        /// </summary>
        public static string GenerateDemoKey()
        {
            string CodeType = "D";
            string VersionNo = GetMajorVersion(System.Windows.Forms.Application.ExecutablePath);
            string ExpireDate = System.DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
            // With a one-character version the date starts at index 5, which is where isRegister's
            // demo branch reads it with Substring(5, 10).
            string RelKey = string.Format("{0}{1}{2}{3}", CodeType, "SHB", VersionNo, ExpireDate);

            return EncryptDecryptRegistrationKey.Encrypt(RelKey);
        }

        /// <summary>
        /// isRegister returns only Demo, EmpHbkEngLish or Error.
        /// </summary>
        public enum KeyCodeType { Demo, HbKMgrEnglish, HbKMgrBiLing, EmpHbkEngLish, EmpHbkBiLing, Error, DemoBilingual, Empty }

        /// <summary>
        /// Selected in isRegister by the letter at index 5 of a decrypted full key; any letter
        /// other than R, G or H keeps the Reseller default.
        /// </summary>
        public enum LicenseSource
        {
            None,
            Reseller,
            ElraTix,
            RalnoVia
        }

        /// <summary>
        /// Shared state that each isRegister call resets and refills; other code reads it only
        /// after isRegister has run.
        /// </summary>
        public static LicenseInfo License;
        public static KeyCodeType isRegister()
        {
            // Resets every field first, so each call starts from a non-demo, unexpired
            // Demo/Reseller state.
            License.Expired = false;
            License.ExpireDate = DateTime.Today;
            License.Demo = false;
            License.License = KeyCodeType.Demo;
            License.Source = LicenseSource.Reseller;
            License.DisplayExpiringMessage = false;
            IniFile iniFile = new IniFile(GetSpecialFolderPath(IntPtr.Zero, ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName);
            string FKeyText = iniFile.IniReadValue("Program", "ACCESS");
            // The INI read and the version lookup happen before the try, so failures there
            // propagate instead of becoming KeyCodeType.Error.
            string VersionNo = GetMajorVersion(System.Windows.Forms.Application.ExecutablePath);
            try
            {
                // An empty stored key is replaced by a new demo key and written back, so the first
                // run starts a 30-day demo.
                if (FKeyText.Trim().Length == 0)
                {
                    FKeyText = GenerateDemoKey();
                    iniFile.IniWriteValue("Program", "ACCESS", FKeyText);
                }
                string sAccessRegCode = EncryptDecryptRegistrationKey.Decrypt(FKeyText);
                // Decrypted text shorter than 14 characters cannot hold the fields read below, so
                // it is also overwritten with a new demo key; if Decrypt returns null, Trim throws
                // and the catch returns Error.
                if (sAccessRegCode.Trim().Length < 14)
                {
                    FKeyText = GenerateDemoKey();
                    iniFile.IniWriteValue("Program", "ACCESS", FKeyText);
                    sAccessRegCode = EncryptDecryptRegistrationKey.Decrypt(FKeyText);
                }
                // Demo keys start with "DSHB" plus the current major version, case-insensitively;
                // a demo key made for another version falls through to the full-key parsing below.
                if (sAccessRegCode != null && sAccessRegCode.ToUpper().StartsWith("DSHB" + VersionNo))
                {
                    License.Demo = true;
                    License.License = KeyCodeType.Demo;
                    // Reads the 10-character yyyy-MM-dd date written by GenerateDemoKey; the demo
                    // expires after that day, and the expiring message is always requested for
                    // demos.
                    string s = sAccessRegCode.Substring(5, 10);
                    License.ExpireDate = Convert.ToDateTime(s);
                    License.Expired = License.ExpireDate < DateTime.Today;
                    License.DisplayExpiringMessage = true;
                    return KeyCodeType.Demo;
                }
                // Full keys are read by position: index 5 is the source letter, 6 to 10 the
                // product code, 11 and 12 a two-digit year, and 13 a single version digit.
                int vn = Convert.ToInt32(sAccessRegCode.Substring(13, 1));
                // The two year digits are added to 2000 (for example "30" gives 2030), and the
                // license runs through 31 December of that year.
                int expy = Convert.ToInt32(sAccessRegCode.Substring(11, 2)) + 2000;
                System.DateTime expdt = new DateTime(expy, 12, 31);
                int v = Convert.ToInt32(VersionNo);
                License.ExpireDate = expdt;
                License.Expired = DateTime.Today > expdt;
                // Raises the message when expiry is less than 90 days away; License.Demo is still
                // false here because the demo branch has already returned.
                License.DisplayExpiringMessage = DateTime.Today.AddDays(90) > License.ExpireDate || License.Demo;
                // The expiry fields are already filled in before this check, so a version mismatch
                // still reports the key's expiry date alongside Error.
                Boolean b = (v == vn);
                if (!b)
                {
                    License.License = KeyCodeType.Error;
                    return KeyCodeType.Error;
                }
                string sLicensor = sAccessRegCode.Substring(5, 1);
                if (sLicensor == "R")
                {
                    License.Source = LicenseSource.Reseller;
                }
                if (sLicensor == "G")
                {
                    License.Source = LicenseSource.ElraTix;
                }
                if (sLicensor == "H")
                {
                    License.Source = LicenseSource.RalnoVia;
                }
                // Only the product code "04SHB" is accepted; any other code returns Error with the
                // source and expiry fields already set.
                if (sAccessRegCode.Substring(6, 5).Equals("04SHB"))
                {
                    License.License = KeyCodeType.EmpHbkEngLish;
                    return KeyCodeType.EmpHbkEngLish;
                }

                License.License = KeyCodeType.Error;
                return KeyCodeType.Error;
            }
            catch
            {
                // Any parse failure, such as a non-digit year or version or an unreadable date,
                // ends here and is reported as Error.
                License.License = KeyCodeType.Error;
                return KeyCodeType.Error;
            }
        }

        public static string GetMajorVersion(string fileName)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(fileName);
            string sChar = ".";
            string[] arrchar = info.FileVersion.Split(sChar.ToCharArray(),3);
            if (arrchar.Length<=0)
            {
                return "";
            }
            else
            {
                return arrchar[0];
            }
        }

        /// <summary>
        /// Reads the ViewData setting from the Support section of the same INI file isRegister
        /// uses; a missing value counts as false.
        /// </summary>
        public static bool ShowViewData()
        {
            IniFile ini = new IniFile(GetSpecialFolderPath(IntPtr.Zero, ShellSpecialFolders.COMMON_APPDATA) + @"\Lorvirel\Templates\" + ConstantValue.C_IniName);
            string s = ini.IniReadValue("Support", "ViewData");
            if (s.Length == 0)
            {
                s = "false";
            }
            // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
            // FormatException on any other text.
            return Convert.ToBoolean(s);
        }

        /// <summary>
        /// Calls isRegister first because License is only filled in by that call; the product-key
        /// dialog is shown modally only when the message flag is set.
        /// </summary>
        public static void ShowExpiringMessage()
        {
            Util.isRegister();
            if (License.DisplayExpiringMessage)
            {
                SupHandBook.ShareLib.frmShowProductKey frm = new frmShowProductKey();
                frm.ShowDialog();
            }
        }
    }
}
