namespace SupHandBook.ShareLib
{
	/// <summary>
	/// Image indexes of the insert tree: red while a value is missing, green when it is entered.
	/// </summary>
	public enum TreeImages
	{
		imgOpenRed = 0,
		imgOpenGreen = 1
	}
}
