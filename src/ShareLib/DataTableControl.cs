/*
 * Scans a DataTable for the largest integer in a named ID column.
 */
using System.Windows.Forms ;
using System.Data;

namespace SupHandBook.ShareLib
{
	public class DataTableControl
	{
		/*************************************************
		*Function:得到DataTable中最大的ID
		*Parameter:MyTable,the DataTable;sIDName:compute the ID's max
		*Return:int
		************************************************/
		public int GetLastID(DataTable MyTable,string sIDName)
		{
			// Starting at 0 means an empty table, or one holding only negative IDs, returns 0.
			int iLast = 0 ;			//记录最大数
			//遍历DataTable，记录最大ID号
			foreach(DataRow Myrow in MyTable.Rows)
			{
				if(iLast<(int)Myrow[sIDName])
				{
					iLast = (int)Myrow[sIDName];
				}
			}
			
			return iLast; 
		}
	}
}
