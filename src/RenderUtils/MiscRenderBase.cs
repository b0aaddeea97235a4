using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Misc.RenderUtils
{
	/// <summary>
	/// The base of the library's renderers. It maps the regions of its owner control to CSS
	/// classes, writes those classes into the page at run time, and has the derived renderer draw
	/// the owner.
	/// </summary>
	public abstract class MiscRenderBase
	{
		protected WebControl owner;

		protected MiscRenderBase( WebControl owner, bool isDesignMode )
		{
			this.owner = owner;
			IsDesignMode = isDesignMode;
		}

		protected bool IsDesignMode { get; }

		/// <summary>
		/// The CSS mappings, made anew for each render, in the order their rules are written.
		/// </summary>
		protected CssStyleClassCollection Classes { get; } = new CssStyleClassCollection();

		#region public void Render( HtmlTextWriter writer )

		public void Render( HtmlTextWriter writer )
		{
			PrepareStyleDefaults();

			Classes.Clear();
			CreateCssRegionMappings();
			CreateDefaultCssRegionMappings();

			// The design-time preview takes its styles inline instead.
			if ( !IsDesignMode )
				RenderStyleBlock( writer );

			VisitObjects( writer );
		}

		#endregion //public void Render( HtmlTextWriter writer )

		#region private void RenderStyleBlock( HtmlTextWriter writer )

		/// <summary>
		/// Writes a rule for each mapping whose style renders as CSS, under the class name that
		/// GetResolvedClassNameString gives for it.
		/// </summary>
		private void RenderStyleBlock( HtmlTextWriter writer )
		{
			StringBuilder rules = new StringBuilder();

			foreach ( CssStyleClass cssClass in Classes )
			{
				string css = GetCssText( cssClass );

				if ( !string.IsNullOrEmpty( css ) )
					rules.Append( "." + GetGeneratedClassName( cssClass.Key ) + "{" + css + "}\r\n" );
			}

			if ( rules.Length > 0 )
				writer.Write( "<style type=\"text/css\">\r\n{0}</style>\r\n", rules );
		}

		#endregion //private void RenderStyleBlock( HtmlTextWriter writer )

		#region Members for the derived renderers

		protected virtual void CreateCssRegionMappings()
		{
			Classes.Add( new CssStyleClass( "ctl", false, owner.ControlStyle, null ) );
		}

		protected abstract void CreateDefaultCssRegionMappings();

		protected internal abstract void PrepareStyleDefaults();

		protected internal abstract void RegisterGeneralJavaScript();

		public abstract void VisitObjects( HtmlTextWriter writer );

		/// <summary>
		/// The owner's UniqueID with every character that a JavaScript name or an element id
		/// cannot hold turned into an underscore.
		/// </summary>
		protected string GetWebSafeUniqueID()
		{
			return Regex.Replace( owner.UniqueID, "[^A-Za-z0-9_]", "_" );
		}

		/// <summary>
		/// The class attribute for a mapping: the style's own CssClass, then the generated class
		/// when the style sets anything else; empty when neither.
		/// </summary>
		protected virtual string GetResolvedClassNameString( string key )
		{
			CssStyleClass cssClass = Classes[ key ];

			if ( null == cssClass )
				return string.Empty;

			string resolvedClass = cssClass.Style.CssClass;

			if ( !string.IsNullOrEmpty( GetCssText( cssClass ) ) )
				resolvedClass += " " + GetGeneratedClassName( key );

			return resolvedClass.Trim();
		}

		#endregion //Members for the derived renderers

		#region Class names and rules

		private string GetGeneratedClassName( string key )
		{
			return GetWebSafeUniqueID() + "_" + key;
		}

		private string GetCssText( CssStyleClass cssClass )
		{
			return cssClass.Style.GetStyleAttributes( owner ).Value;
		}

		#endregion //Class names and rules
	}
}
