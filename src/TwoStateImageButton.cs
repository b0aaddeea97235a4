/*
 * An expand/collapse indicator image that holds two URLs: the expanded one through the inherited
 * Url, and the collapsed one in ViewState under "CollapsedUrl". Render writes both resolved URLs
 * as collapsedUrl and expandedUrl attributes and then lets the base image render. Empty URLs fall
 * back to embedded up and down images.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;

using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	public class TwoStateImageButton : Infragistics.WebUI.WebControls.Image
	{
		#region TwoStateImageButton() constructor

		/// <summary>
		/// provider and trackViewState pass straight to the base image; the default constructor
		/// passes null and false.
		/// </summary>
		public TwoStateImageButton(IProvideImageDirectoryResolution provider, bool trackViewState) : base(provider, trackViewState)
		{
		}

		#endregion //TwoStateImageButton() constructor

		#region TwoStateImageButton() default constructor

		public TwoStateImageButton()
			: this ( null, false )
		{}

		#endregion //TwoStateImageButton() default constructor

		#region Base class property overrides

		#region Url

		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
		DefaultValue( @"" ), 
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public override string Url
		{
			// the Url is only reported when it has been stored in ViewState
			// hide the Url property, will use ExpandedImageUrl and CollapsedImageUrl properties
			get
			{
				if ( ViewState[ "src" ] == null )
					return string.Empty;

				// Only reached after something has assigned Url, which fills the "src" entry.
				return base.Url;
			}
			set
			{
				base.Url = value;
			}
		}

		#endregion //Url

		#endregion //Base class property overrides

		#region protected string ExpandedImageUrlResolved

		protected string ExpandedImageUrlResolved
		{
			get
			{
				// The expanded image is the ordinary image URL, so both names resolve the same
				// way.
				return this.UrlResolved;
			}
		}

		#endregion //protected string ExpandedImageUrlResolved

		#region protected override string UrlResolved

		protected override string UrlResolved
		{
			get
			{
				// With no Url set, the embedded igpnl_up.gif resource is used as the expanded
				// image.
				if ( this.Url == null || this.Url.Length == 0 )
					return base.ResolveResourceUrl("Infragistics.WebUI.Misc.WebPanel.img.igpnl_up.gif");

				return base.ResolveUrl( this.Url );
			}
		}

		#endregion //protected override string UrlResolved

		#region protected string CollapsedImageUrlResolved

		protected string CollapsedImageUrlResolved
		{
			get
			{
				// With no CollapsedImageUrl set, the embedded igpnl_dwn.gif resource is used.
				if ( this.CollapsedImageUrl == null || this.CollapsedImageUrl.Length == 0 )
					return base.ResolveResourceUrl("Infragistics.WebUI.Misc.WebPanel.img.igpnl_dwn.gif");

				return base.ResolveUrl( this.CollapsedImageUrl );
			}
		}

		#endregion //protected string CollapsedImageUrlResolved		

		#region public string ExpandedImageUrl

		[ LocalizedDescription("LD_TwoStateImageButton_P_ExpandedImageUrl"),
		DefaultValue( "" ),
		NotifyParentProperty( true ),
		Editor( typeof( Infragistics.WebUI.Design.FilePathUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string ExpandedImageUrl
		{
			get 
			{ 
				// Only an alias for Url, so setting either changes both.
				return this.Url;
			}
			set 
			{ 
				this.Url = value;
			}
		}

		#endregion //public string ExpandedImageUrl

		#region public string CollapsedImageUrl

		[ LocalizedDescription("LD_TwoStateImageButton_P_CollapsedImageUrl"),
		DefaultValue( "" ),
		NotifyParentProperty( true ),
		Editor( typeof( Infragistics.WebUI.Design.FilePathUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string CollapsedImageUrl
		{
			get 
			{
				object url = base.ViewState[ "CollapsedUrl" ];
				// A missing entry reads as an empty string, never null.
				return url == null ? string.Empty : url.ToString();
			}
			set 
			{ 
				base.ViewState[ "CollapsedUrl" ] = value; 
			}
		}

		#endregion //public string CollapsedImageUrl

		#region public override void Render( System.Web.UI.HtmlTextWriter writer )

		public override void Render( System.Web.UI.HtmlTextWriter writer )
		{
			// render the collapsed and expanded images as attributes
			writer.AddAttribute( "collapsedUrl", this.CollapsedImageUrlResolved );
			// Both URLs are always resolved, falling back to the defaults, so both attributes are
			// always written before the base render adds its own.
			writer.AddAttribute( "expandedUrl", this.ExpandedImageUrlResolved );

			base.Render( writer );
		}

		#endregion // public override void Render( System.Web.UI.HtmlTextWriter writer )			
	
		#region ToString()

		public override string ToString()
		{
			// Reports the localized "LS_HasData" text when ShouldSerialize is true, and an empty
			// string otherwise.
			if ( this.ShouldSerialize() )
				return SR.GetString( "LS_HasData" );

			return string.Empty;
		}

		#endregion //ToString()	
	}
}
