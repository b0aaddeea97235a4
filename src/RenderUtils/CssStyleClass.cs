using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc.RenderUtils
{
	/// <summary>
	/// Maps a region of a rendered control, named by its key, to the style that region takes.
	/// </summary>
	public class CssStyleClass
	{
		#region Members

		private string key;
		private bool isDefault;
		private System.Web.UI.WebControls.Style style;
		private object tag;

		#endregion //Members

		#region public CssStyleClass( string key, bool isDefault, System.Web.UI.WebControls.Style style, object tag )

		public CssStyleClass( string key, bool isDefault, System.Web.UI.WebControls.Style style, object tag )
		{
			this.key = key;
			this.isDefault = isDefault;
			this.style = style;
			this.tag = tag;
		}

		#endregion //public CssStyleClass( string key, bool isDefault, System.Web.UI.WebControls.Style style, object tag )

		public string Key
		{
			get
			{
				return key;
			}
		}

		public System.Web.UI.WebControls.Style Style
		{
			get
			{
				return style;
			}
		}

		/// <summary>
		/// True when the style sets neither a CSS class nor anything that renders as CSS.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return style.CssClass.Length == 0 && style.GetStyleAttributes( null ).Count == 0;
			}
		}

		/// <summary>
		/// A copy of the style, which the caller may change freely, or null when it is empty.
		/// </summary>
		public Style GetFilteredStyle()
		{
			if ( IsEmpty )
				return null;

			Style filtered = new Style();
			filtered.CopyFrom( style );
			return filtered;
		}
	}
}
