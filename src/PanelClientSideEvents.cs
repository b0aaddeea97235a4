namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The names of the client functions that handle a WebPanel's events. Each is called with
	/// the panel object and the new expanded state.
	/// </summary>
	public class PanelClientSideEvents
	{
		private string expandedStateChanging = string.Empty;
		private string expandedStateChanged = string.Empty;

		/// <summary>
		/// Returning false from this handler cancels the change.
		/// </summary>
		public string ExpandedStateChanging
		{
			get
			{
				return expandedStateChanging;
			}
			set
			{
				expandedStateChanging = value;
			}
		}

		public string ExpandedStateChanged
		{
			get
			{
				return expandedStateChanged;
			}
			set
			{
				expandedStateChanged = value;
			}
		}
	}
}
