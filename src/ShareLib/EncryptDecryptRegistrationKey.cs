namespace SupHandBook.ShareLib
{
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// The cipher of the [Program] ACCESS key: each character goes through the one-to-one table of
	/// Util.Translate, and back through its inverse. The table holds no space, quote, ';' or line
	/// break, so an encrypted key is one INI-safe line.
	/// </summary>
	public static class EncryptDecryptRegistrationKey
	{
		private static Dictionary<string, string> inverse;

		public static string Encrypt(string sIn)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in sIn)
			{
				sb.Append(Util.Translate(c.ToString()));
			}
			return sb.ToString();
		}

		public static string Decrypt(string sIn)
		{
			if (inverse == null)
			{
				Dictionary<string, string> table = new Dictionary<string, string>();
				for (char c = '!'; c <= '~'; c++)
				{
					string sTrans = Util.Translate(c.ToString());
					if (sTrans != ConstantValue.C_Error)
					{
						table[sTrans] = c.ToString();
					}
				}
				inverse = table;
			}
			StringBuilder sb = new StringBuilder();
			foreach (char c in sIn)
			{
				string sPlain;
				// Like Translate, a character outside the table gives ConstantValue.C_Error.
				sb.Append(inverse.TryGetValue(c.ToString(), out sPlain) ? sPlain : ConstantValue.C_Error);
			}
			return sb.ToString();
		}
	}
}
