using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The header of a WebPanel: its text, its expansion image and its look in each state.
	/// </summary>
	public class PanelHeader
	{
		public PanelHeader( TwoStateImageButton expansionIndicator )
		{
			ExpansionIndicator = expansionIndicator;
		}

		public string Text { get; set; } = string.Empty;

		public bool Visible { get; set; } = true;

		public HorizontalAlign TextAlignment { get; set; } = HorizontalAlign.Left;

		public TwoStateImageButton ExpansionIndicator { get; }

		public HeaderAppearance ExpandedAppearance { get; } = new HeaderAppearance();

		/// <summary>
		/// Applied over the expanded appearance while the panel is collapsed.
		/// </summary>
		public HeaderAppearance CollapsedAppearance { get; } = new HeaderAppearance();

		/// <summary>
		/// Added while the mouse is over the header.
		/// </summary>
		public HeaderAppearance HoverAppearance { get; } = new HeaderAppearance();
	}
}
