using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The look of a WebPanel's header in one of its states.
	/// </summary>
	public class HeaderAppearance
	{
		private Style style = new Style();

		public Style Style
		{
			get
			{
				return style;
			}
		}
	}
}
