using System;
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Includes the library's client scripts in a page, each one once.
	/// </summary>
	public sealed class ClientScript
	{
		private const string CommonScriptResourceName = "Infragistics.WebUI.Shared.js.ig_shared.js";

		private ClientScript()
		{
		}

		/// <summary>
		/// Includes ig_shared.js from path when one is given, else from its embedded resource.
		/// </summary>
		public static void RegisterCommonScriptResource( Page page, string path )
		{
			string url = path != null && path.Length > 0 ? page.ResolveUrl( path ) : page.ClientScript.GetWebResourceUrl( typeof( ClientScript ), CommonScriptResourceName );

			page.ClientScript.RegisterClientScriptInclude( typeof( ClientScript ), "ig_shared", url );
		}

		/// <summary>
		/// Includes fileName, prefixed with scriptDirectory and resolved against the control, when
		/// one is given, else the embedded resource, looked up in the assembly of resourceType or
		/// of this library when that is null. Each key is included once a page.
		/// </summary>
		public static void ResolveAndRegisterClientScriptInclude( string scriptDirectory, string resourceName, string fileName, Type resourceType, Control control, string key )
		{
			Type type = resourceType != null ? resourceType : typeof( ClientScript );
			string url = fileName != null && fileName.Length > 0 ? control.ResolveUrl( scriptDirectory + fileName ) : control.Page.ClientScript.GetWebResourceUrl( type, resourceName );

			control.Page.ClientScript.RegisterClientScriptInclude( type, key, url );
		}
	}
}
