using System.Windows.Forms ;
using System.Data;

namespace SupHandBook.ShareLib
{
	public class DataTableControl
	{
		/*************************************************
		*Function:得到DataTable中最大的ID
		*Parameter:Information,the DataTable;ID:compute the ID's max
		*Return:int
		************************************************/
		public int GetLastID(DataTable MyTable,string sIDName)
		{
			int iLast = 0 ;			//记录最大数
			System.Data.DataSet Book = new System.Data.DataSet("Book");
			// A copy of MyTable is added to a new data set here, so the table itself stays free or
			// in its own data set.
			Book.Tables.Add(MyTable.Copy());
			//遍历DataTable，记录最大ID号
			foreach(DataRow Myrow in MyTable.Rows)
			{
				// Each value is cast to int, so a DBNull or non-int column throws; with no rows or
				// no positive IDs, 0 is returned.
				if(iLast<(int)Myrow[sIDName])
				{
					iLast = (int)Myrow[sIDName];
				}
			}
			
			return iLast; 
		}
	}
}
