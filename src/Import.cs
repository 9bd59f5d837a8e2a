/*
 * Answers lookups against a DataSet holding handbook tables. loadData must run after the tables
 * are filled, because it caches the five named tables in fields that every other method reads.
 * Each lookup builds a Select filter by appending the given ID to a column name, and stores its
 * matches in the shared foundRows field, which the next lookup overwrites. getParamValue chains a
 * parameter lookup into a paramValue lookup, then turns the stored RTF bytes for the current
 * language into plain text.
 */
using System;
using System.Data;
using TXTextControl;

namespace SupHandBook
{
	/// <summary>
	/// A DataSet class to import the Handbook database. 
	/// </summary>
    class Import : DataSet
	{
        private const string csEmpHandBook = "Lorvirel\\Handbook Manager\\";

        // table for finding
        private DataRow[] foundRows;

        private DataTable bookPoliciesTable;
        private DataTable bookTable;
        private DataTable parametersTable;
        private DataTable paramValueTable;
        private DataTable contentTable;

        public static bool empHandbookInstalled()
        {
            return true;
        }

        public void loadData()
        {
            bookPoliciesTable = this.Tables["bookPolicies"];
            bookTable = this.Tables["book"];
            parametersTable = this.Tables["parameters"];
            paramValueTable = this.Tables["paramValue"];
            contentTable = this.Tables["Content"];
        }

        /// <summary>
        /// The ID is inserted as written, so "5" gives the filter "BookPolicyID=5"; the matches are
        /// returned and also kept in foundRows.
        /// </summary>
        public DataRow[] parameterFilter(string bookPolicyID)
        {
            foundRows = parametersTable.Select("BookPolicyID=" + bookPolicyID);

            return foundRows;
        }

        public bool isValidImport()
        {
            DataRow dr = bookTable.Rows[0];

            // A book needs a name, a company name or an employee count, and also a mile count, a
            // state and an industry; bookTable must hold at least one row or Rows[0] throws.
            if (((dr["bookName"].ToString().Length > 0) || (dr["companyName"].ToString().Length > 0) ||
                 ((dr["EmpCountID"] != DBNull.Value) && (Convert.ToInt32(dr["EmpCountID"]) != 0))) &&
                (((dr["A75MileCountID"] != DBNull.Value) && (Convert.ToInt32(dr["A75MileCountID"]) != 0)) &&
                  ((dr["StateID"] != DBNull.Value) && (Convert.ToInt32(dr["StateID"]) != 0)) &&
                  ((dr["IndustryID"] != DBNull.Value) && (Convert.ToInt32(dr["IndustryID"]) != 0))))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the first matching content row is read; when nothing matches, policyID keeps the
        /// caller's value and false is returned.
        /// </summary>
        public bool getPolicyID(string contentID,ref int policyID)
        {
            foundRows = contentTable.Select("ContentID=" + contentID);
            if (foundRows != null && foundRows.Length > 0)
            {
                policyID = Convert.ToInt32(foundRows[0]["PolicyID"]);
                return true;
            }
            else
                return false;
        }

		public bool getParamValue(string parameterID,ref string paramName,ref string paramValue)
		{
			foundRows = parametersTable.Select("parameterID = " + parameterID);

			if (foundRows != null && foundRows.Length > 0)
			{
				// Only the first parameter row is followed, and its paramValueID becomes the key
				// for the second lookup.
				string paramValueID = foundRows[0]["paramValueID"].ToString();

				foundRows = paramValueTable.Select("paramValueID =" + paramValueID);
				if (foundRows != null && foundRows.Length > 0)
				{
					paramName = foundRows[0]["paramName"].ToString();
					paramValue = null;

					// The control is used only to parse RTF: Load reads the decoded bytes and Text
					// then yields the plain text.
					TXTextControl.TextControl tx = new TXTextControl.TextControl();
					tx.CreateControl();

					// The current language picks the column, ENParamValue for English and
					// ESParamValue for any other language.
					if (SupHandBook.ShareLib.Language.type == SupHandBook.ShareLib.Language.language.English)
					{
						// An empty stored value leaves paramValue null and the method returns
						// false, so the caller leaves that insert as it is.
						if (foundRows[0]["ENParamValue"].ToString().Trim().Length != 0)
						{
							tx.Load(ShareLib.Util.EncodingtoString((byte[])foundRows[0]["ENParamValue"]),StringStreamType.RichTextFormat);
							paramValue = tx.Text;
						}
					}
					else
					{
						if (foundRows[0]["ESParamValue"].ToString().Trim().Length != 0)
						{
							tx.Load(ShareLib.Util.EncodingtoString((byte[])foundRows[0]["ESParamValue"]),StringStreamType.RichTextFormat);
							paramValue = tx.Text;
						}
					}
					tx.Dispose();
					// True only when the chosen language column held a value that was converted.
					return paramValue != null;
				}
			}
			return false;
		}
	}
}
