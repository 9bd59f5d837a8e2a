namespace SupHandBook.ShareLib
{
	/// <summary>
	/// The current language of the manual's texts: it picks the EN* or ES* columns.
	/// </summary>
	public static class Language
	{
		public enum language { English, Spanish }

		public static language type = language.English;
	}
}
