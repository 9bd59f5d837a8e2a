namespace SupHandBook.ShareLib
{
	/// <summary>
	/// The result of the latest licence check (Util.isRegister). A struct, because Util.License is
	/// never created before isRegister sets its members.
	/// </summary>
	public struct LicenseInfo
	{
		public bool Expired;
		public System.DateTime ExpireDate;
		public bool Demo;
		public Util.KeyCodeType License;
		public Util.LicenseSource Source;
		public bool DisplayExpiringMessage;
	}
}
