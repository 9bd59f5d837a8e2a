namespace Gradience.AutoUpdate
{
	/// <summary>
	/// The products the update service knows; the name is the product's Id in its manifest.
	/// </summary>
	public enum GradienceProductId
	{
		Handbooks
	}
}
