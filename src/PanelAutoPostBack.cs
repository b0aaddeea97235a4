namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The WebPanel events that post the page back when a server handler is attached.
	/// </summary>
	public class PanelAutoPostBack
	{
		/// <summary>
		/// Posts back in place of the client-side change.
		/// </summary>
		public bool ExpandedStateChanging { get; set; }

		/// <summary>
		/// Posts back after the client-side change.
		/// </summary>
		public bool ExpandedStateChanged { get; set; }
	}
}
