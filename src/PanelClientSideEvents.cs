namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The names of the client functions that handle a WebPanel's events. Each is called with
	/// the panel object and the new expanded state.
	/// </summary>
	public class PanelClientSideEvents
	{
		/// <summary>
		/// Returning false from this handler cancels the change.
		/// </summary>
		public string ExpandedStateChanging { get; set; } = string.Empty;

		public string ExpandedStateChanged { get; set; } = string.Empty;
	}
}
