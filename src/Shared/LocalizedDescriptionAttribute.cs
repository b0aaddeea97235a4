using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A property description read by its key from the library's string resources.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All ) ]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string key ) : base( key )
		{
		}

		public override string Description
		{
			get
			{
				return SR.GetString( DescriptionValue );
			}
		}
	}
}
