using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The style that the library's controls and their renderers work with: either standalone
	/// or kept in a control's ViewState.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		public Style()
		{
		}

		public Style( StateBag bag ) : base( bag )
		{
		}
	}
}
