using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc.RenderUtils
{
	/// <summary>
	/// Maps a region of a rendered control, named by its key, to the style that region takes.
	/// </summary>
	public class CssStyleClass
	{
		private bool isDefault;
		private object tag;

		public CssStyleClass( string key, bool isDefault, System.Web.UI.WebControls.Style style, object tag )
		{
			Key = key;
			this.isDefault = isDefault;
			Style = style;
			this.tag = tag;
		}

		public string Key { get; }

		public System.Web.UI.WebControls.Style Style { get; }

		/// <summary>
		/// True when the style sets neither a CSS class nor anything that renders as CSS.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return Style.CssClass.Length == 0 && Style.GetStyleAttributes( null ).Count == 0;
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
			filtered.CopyFrom( Style );
			return filtered;
		}
	}
}
