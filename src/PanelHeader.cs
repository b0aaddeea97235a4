using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The header of a WebPanel: its text, its expansion image and its look in each state.
	/// </summary>
	public class PanelHeader
	{
		#region Members

		private string text = string.Empty;
		private bool visible = true;
		private HorizontalAlign textAlignment = HorizontalAlign.Left;
		private TwoStateImageButton expansionIndicator;
		private HeaderAppearance expandedAppearance = new HeaderAppearance();
		private HeaderAppearance collapsedAppearance = new HeaderAppearance();
		private HeaderAppearance hoverAppearance = new HeaderAppearance();

		#endregion //Members

		public PanelHeader( TwoStateImageButton expansionIndicator )
		{
			this.expansionIndicator = expansionIndicator;
		}

		#region Properties

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}

		public HorizontalAlign TextAlignment
		{
			get
			{
				return textAlignment;
			}
			set
			{
				textAlignment = value;
			}
		}

		/// <summary>
		/// The image that shows whether the panel is expanded or collapsed.
		/// </summary>
		public TwoStateImageButton ExpansionIndicator
		{
			get
			{
				return expansionIndicator;
			}
		}

		public HeaderAppearance ExpandedAppearance
		{
			get
			{
				return expandedAppearance;
			}
		}

		/// <summary>
		/// Applied over the expanded appearance while the panel is collapsed.
		/// </summary>
		public HeaderAppearance CollapsedAppearance
		{
			get
			{
				return collapsedAppearance;
			}
		}

		/// <summary>
		/// Added while the mouse is over the header.
		/// </summary>
		public HeaderAppearance HoverAppearance
		{
			get
			{
				return hoverAppearance;
			}
		}

		#endregion //Properties
	}
}
