/*
 * Holds one DataSet, created in the constructor, that both Load overloads fill and the table
 * methods change or read. Save writes any DataSet with its schema as deflate-compressed XML, which
 * Load(string) reads back. The parameterless Load instead reads uncompressed XML from a fixed path
 * under the common application data folder. saveTable replaces a table by name and loadTable
 * fetches one.
 */
namespace SupHandBook.ShareLib
{
	using System;
	using System.Windows.Forms ;
	using System.Data ;
	using System.IO ;
	using System.IO.Compression ;

	/// <summary>
	/// XmlToDataSet
	/// </summary>
	public class XmlToDataSet
	{
		private DataSet bookSet;
		private string fileName;

		public XmlToDataSet()
		{
			fileName = ConstantValue.cFileName;
      
			if(bookSet == null)
			{
				bookSet = new DataSet(fileName);
			}
		}
		
		#region Save
		public void Save(System.Data.DataSet pbookSet, string pstrSelectedFile, string strExtension)
		{
			// An empty path writes nothing; otherwise the extension is appended unless the name
			// already ends with it, compared case-insensitively.
			if(pstrSelectedFile.Length > 0)
			{
				if (pstrSelectedFile.ToLower().EndsWith(strExtension.ToLower()) == false)
				{
					pstrSelectedFile = pstrSelectedFile + strExtension;
				}
			
				if (System.IO.File.Exists(pstrSelectedFile)==true)
				{
					System.IO.File.Delete(pstrSelectedFile);
				}
				
				FileStream fileStream = new FileStream(pstrSelectedFile,FileMode.Create,FileAccess.Write);
				//Creation d'un objet bas niveau de compression
				DeflateStream compressStream = new DeflateStream(fileStream,CompressionMode.Compress,false);
				try
				{
					pbookSet.WriteXml(compressStream, XmlWriteMode.WriteSchema );
				}
				finally
				{
					compressStream.Close();
					// Closing the deflate stream first flushes its last compressed block into the
					// file.
					fileStream.Close();
				}
					
			}
		}
		#endregion
    
		#region Load
		public DataSet Load()
		{
			string strSelectedFile="";
			try
			{
				strSelectedFile=Util.GetSpecialFolderPath(IntPtr.Zero,Util.ShellSpecialFolders.COMMON_APPDATA) + "\\Lorvirel\\Templates\\"+ConstantValue.cFileName+".xml";
				bookSet.ReadXml(strSelectedFile);
			}
			catch(Exception)
			{
				// On a read failure the user is shown the expected path, and the set is still
				// returned, possibly empty or partly filled.
				MessageBox.Show("please confirm you templete file is  "+strSelectedFile);
			}
			return bookSet;
		}
    
		public DataSet Load(string strSelectedFile)
		{
			// The file is read as Save writes it: DataSet XML in a raw deflate stream.
			using (FileStream fileStream = new FileStream(strSelectedFile, FileMode.Open, FileAccess.Read))
			using (DeflateStream unzipStream = new DeflateStream(fileStream, CompressionMode.Decompress, false))
			{
				bookSet.ReadXml(unzipStream);
			}
			return bookSet;
		}
		#endregion
    
		public void saveTable(DataTable DT)
		{
			if (bookSet.Tables[DT.TableName] != null)
			{
				// Removing first lets a table with the same name be replaced rather than rejected
				// as a duplicate.
				bookSet.Tables.Remove(DT.TableName);
			}
		
			if (bookSet.Tables[DT.TableName] == null)
			{
				bookSet.Tables.Add(DT);
			}
		}
		
		public DataTable loadTable(string tableName)
		{
			if (bookSet == null)
			{
				Load();
			}
			return bookSet.Tables[tableName];
		}
	}
}
