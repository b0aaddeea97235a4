using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The look of a WebPanel's header in one of its states.
	/// </summary>
	public class HeaderAppearance
	{
		public Style Style { get; } = new Style();
	}
}
