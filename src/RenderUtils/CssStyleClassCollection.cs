using System.Collections.ObjectModel;

namespace Infragistics.WebUI.Misc.RenderUtils
{
	/// <summary>
	/// The CSS mappings of a renderer, in the order they were added, looked up by key.
	/// </summary>
	public class CssStyleClassCollection : KeyedCollection<string, CssStyleClass>
	{
		/// <summary>
		/// The mapping with the given key, or null when there is none.
		/// </summary>
		public new CssStyleClass this[ string key ]
		{
			get
			{
				return Contains( key ) ? base[ key ] : null;
			}
		}

		protected override string GetKeyForItem( CssStyleClass item )
		{
			return item.Key;
		}
	}
}
