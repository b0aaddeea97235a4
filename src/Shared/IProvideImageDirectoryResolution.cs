namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Resolves the URLs of the images that a control's sub-objects render.
	/// </summary>
	public interface IProvideImageDirectoryResolution
	{
		/// <summary>
		/// Turns a path set by the user into a URL relative to the page.
		/// </summary>
		string ResolveImageUrl( string url );

		/// <summary>
		/// Gives the URL under which an image embedded in the assembly is served.
		/// </summary>
		string ResolveResourceUrl( string resourceName );
	}
}
