/*
 * Reads the library's strings by key from the Strings resources embedded in this assembly.
 */
using System.Resources;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The library's string resources.
	/// </summary>
	internal sealed class SR
	{
		private static readonly ResourceManager resources = new ResourceManager( "Infragistics.WebUI.Shared.Strings", typeof( SR ).Assembly );

		private SR()
		{
		}

		public static string GetString( string key )
		{
			// Gives null for a key the resources lack.
			return resources.GetString( key );
		}
	}
}
