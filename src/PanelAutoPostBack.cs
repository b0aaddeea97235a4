namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The WebPanel events that post the page back when a server handler is attached.
	/// </summary>
	public class PanelAutoPostBack
	{
		private bool expandedStateChanging;
		private bool expandedStateChanged;

		/// <summary>
		/// Posts back in place of the client-side change.
		/// </summary>
		public bool ExpandedStateChanging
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

		/// <summary>
		/// Posts back after the client-side change.
		/// </summary>
		public bool ExpandedStateChanged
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
