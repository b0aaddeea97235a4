/*
 * Renders a collapsible panel as a table with a header row and a content row, and emits the
 * client-side script that turns it into a live panel. VisitObjects sets the order: a props script,
 * then the begin tag, header, contents and end tag, then a startup script that reads those props.
 * Outside design mode, styles are sent as resolved CSS class names. In design mode they are
 * written inline from the Classes mappings. TempHeight carries the panel height between
 * design-time renders while it is collapsed.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Infragistics.WebUI.Misc.RenderUtils;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using System.IO;
using Style = Infragistics.WebUI.Shared.Style;
namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Summary description for RenderUpLevelPanel.
	/// </summary>
	public class RenderUpLevelPanel : MiscRenderBase
	{
		/// <summary>
		/// Height removed from the control while it is collapsed in the designer, so it can be put
		/// back when the panel is expanded again.
		/// </summary>
		private Unit TempHeight = Unit.Empty;


		#region public RenderUpLevelPanel(WebPanel parent,bool isDesignMode)

		/// <summary>
		/// parent parameter has strict type WebPanel for convenience: one less constant cast each time when it is gets evaluated
		/// </summary>
		public RenderUpLevelPanel(WebPanel parent,bool isDesignMode) : base(parent,isDesignMode)
		{
			//nothing special
		}

		#endregion //public RenderUpLevelPanel(WebPanel parent,bool isDesignMode)

		#region public RenderUpLevelPanel(WebPanel parent)

		public RenderUpLevelPanel(WebPanel parent)
			: this(parent,false)
		{
		}

		#endregion //public RenderUpLevelPanel(WebPanel parent)        


		#region private Panel

		/// <summary>
		/// Null if owner is not a WebPanel; every member below dereferences it without a check.
		/// </summary>
		private WebPanel Panel
		{
			get
			{
				return owner as WebPanel;
			}
		}

		#endregion //private Panel


		#region protected internal override void RegisterGeneralJavaScript()

		protected internal override void RegisterGeneralJavaScript()
		{
			string commonScriptPath = string.Empty;

			if ( Panel.JavaScriptFileName != null 
				&& Panel.JavaScriptFileName.Length > 0 
				&& Panel.JavaScriptFileName.Trim().Length > 0 )
			{
				// resolve the path of ig_shared.js relatively to the path of the script file specified
				commonScriptPath = Path.GetDirectoryName( Panel.JavaScriptFileName );
				// Path.GetFileName reduces the constant to "ig_shared.js", so the shared script is
				// looked for beside the custom file: "scripts/my_panel.js" gives
				// "scripts/ig_shared.js".
				commonScriptPath = Path.Combine( commonScriptPath, Path.GetFileName( "/ig_common/20061clr20/scripts/ig_shared.js" ) );
				// Path.Combine can join with a backslash, and a URL needs forward slashes.
				commonScriptPath = commonScriptPath.Replace( @"\", @"/" );
			}

			// A whitespace-only name passes this check but skips the branch above, so
			// commonScriptPath stays empty there too and the shared script is resolved the default
			// way.
			if ( this.Panel.JavaScriptFileName == null || this.Panel.JavaScriptFileName.Length <= 0 )
			{
				// If the file name is null or empty string, this means that no resolution will be applied.
				// In this case, force the IG/ig_shared.js file to use the default resolution for it
				commonScriptPath = string.Empty;
			}

			ClientScript.RegisterCommonScriptResource( Panel.Page, commonScriptPath );
			// Falls back to the embedded ig_webpanel.js resource when no custom file name is set.
			ClientScript.ResolveAndRegisterClientScriptInclude( string.Empty, "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js", Panel.JavaScriptFileName != null && Panel.JavaScriptFileName.Length > 0 ? Panel.JavaScriptFileName : string.Empty, null, Panel, "igpanel" );
		}

		#endregion //protected internal override void RegisterGeneralJavaScript()


		#region private void RenderSpecificJavaScript(HtmlTextWriter writer)

		private void RenderSpecificJavaScript(HtmlTextWriter writer)
		{
			// Defines the global <id>_props that RenderStartupScript passes to ig_CreateWebPanel,
			// so this must be written before that startup script.
			writer.Write( "<script type=\"text/javascript\">\r\nvar {0}={1}\r\n</script>",GetWebSafeUniqueID() + "_props",createControlPropArray() );
			return ;
		}

		#endregion //private void RenderSpecificJavaScript(HtmlTextWriter writer)


		#region private string createControlPropArray()

		private string createControlPropArray()
		{
			// The array is positional; for example it may come out as
			// ["p1","p1",true,true,0,[["",false],["",false]],"cls",["x","x y","z"]]. Reordering
			// moves each value to a different index for the client-side constructor that receives
			// it.
			string[] props = new string[]{
											 @""""+Panel.UniqueID+@"""",
											 @""""+Panel.ClientID+@"""",
											 Panel.Expanded ? "true" : "false",
											 Panel.Enabled ? "true" : "false",
											 ((int)Panel.ExpandEffect).ToString(),
											 createClientSideEventsPropArray(),
											 @""""+GetResolvedClassNameString("pnl")+@"""",
											 createHeaderPropArray()
										 };


			// Each element is already a JavaScript literal, quoted where it is a string, so the
			// items are only joined here.
			return convertStringArrayToPropArray( props );
		}

		#endregion //private string createControlPropArray()


		#region private string convertStringArrayToPropArray( string[] props )


		/// <summary>
		/// Joins literals into a JavaScript array: {"a","b"} gives "[a,b]". A null or empty input
		/// gives an empty string, not "[]".
		/// </summary>
		private string convertStringArrayToPropArray( string[] props )
		{
			StringBuilder sb = new StringBuilder();

			if ( null != props && props.Length > 0 )
			{
				sb.Append( "[" );

				for(int i=0;i<props.Length;i++)
				{
					sb.Append( props[i] );
					if ( i < props.Length - 1 )
						sb.Append( "," );
				}

				sb.Append( "]" );
			}
			return sb.ToString();
		}

		#endregion //private string convertStringArrayToPropArray

		#region private string createHeaderPropArray()

		private string createHeaderPropArray()
		{
			// The three entries are the expanded, collapsed and hover header classes. The
			// collapsed entry holds both the expanded and the collapsed class names (see
			// GetResolvedClassNameString).
			string[] props = new string[]{
											 @""""+GetResolvedClassNameString("hdrxpnd")+@"""",
											 @""""+GetResolvedClassNameString("hdrclps")+@"""",
											 @""""+GetResolvedClassNameString("hdrhovr")+@"""",
										 };


			return convertStringArrayToPropArray( props );
		}

		#endregion //private string createHeaderPropArray()


		#region private string createClientSideEventsPropArray()

		private string createClientSideEventsPropArray()
		{
			// Each event becomes a pair: the client handler name and a postback flag. The flag is
			// true only when AutoPostBack is on for that event and a server handler exists, for
			// example ["onChanging",true].
			string[] props = new string[]{
											 @"[""" + Panel.ClientSideEvents.ExpandedStateChanging +@"""," + ( Panel.AutoPostBack.ExpandedStateChanging && Panel.HasExpandedStateChangingHandler ? "true" : "false" ) + "]",
											 @"[""" + Panel.ClientSideEvents.ExpandedStateChanged +@"""," + ( Panel.AutoPostBack.ExpandedStateChanged && Panel.HasExpandedStateChangedHandler ? "true" : "false" ) + "]"
										 }; 

			return convertStringArrayToPropArray( props );
		}

		#endregion //private string createClientSideEventsPropArray()


		#region private void RenderStartupScript(HtmlTextWriter writer)

		private void RenderStartupScript(HtmlTextWriter writer)
		{
			string jsname = GetWebSafeUniqueID();

			// Writes, for example, var p1=ig_CreateWebPanel("p1",p1_props); this comes after the
			// markup, so the header and content elements already exist when the script runs.
			writer.Write("\r\n<script type=\"text/javascript\" >\r\n{0}\r\n</script>",
						 "var " + jsname + "=ig_CreateWebPanel(\""+jsname+"\"," + jsname + "_props);");

			return;
		}

		#endregion //private void RenderStartupScript(HtmlTextWriter writer)

		
		#region protected internal override void PrepareStyleDefaults()

		protected internal override void PrepareStyleDefaults()
		{
		}

		#endregion //protected internal override void PrepareStyleDefaults()

		
		#region public override void VisitObjects(HtmlTextWriter writer)

		public override void VisitObjects(HtmlTextWriter writer)
		{
			if ( !IsDesignMode )
			{
				// Not needed in the designer, where no client script runs.
				RenderSpecificJavaScript( writer );
			}

			//Render the start tag which might contain our table when in design mode
			RenderBeginTag( writer );

			RenderHeader(writer);

			RenderContents(writer);

			RenderEndTag( writer );

			if ( !IsDesignMode )
			RenderStartupScript( writer );
		}

		#endregion //public override void VisitObjects(HtmlTextWriter writer)

		
		#region private void RenderBeginTag(HtmlTextWriter writer)

		private void RenderBeginTag(HtmlTextWriter writer)
		{
			// Outside design mode this style is stripped and replaced by a single CSS class while
			// the begin tag renders, then restored from bkStyle. Without the restore the control
			// would lose its settings.
			Style style = owner.ControlStyle as Style;
			//Save the style so that we can clear the style after rendering
			Style bkStyle = new Style();
			bkStyle.CopyFrom( style );

			if(!this.IsDesignMode)
			{
				string controlClass	=	GetResolvedClassNameString( "ctl" );
				style.Reset( );

				style.CssClass	=	controlClass;
			}
			else
			{
				// Gives the design surface a visible width when none is set.
				if (owner.ControlStyle.Width == Unit.Empty)
					writer.AddStyleAttribute("width", "250px");
				if ( !Panel.Expanded )
				{
					// A collapsed panel in the designer drops its height so that only the header
					// shows; the height is parked in TempHeight.
					if ( owner.ControlStyle.Height != Unit.Empty )
					{
						TempHeight = owner.ControlStyle.Height;
						owner.ControlStyle.Height = Unit.Empty;
					}
				}
				else if ( owner.ControlStyle.Height == Unit.Empty )
				{
					// Restores the parked height. If nothing was parked, TempHeight is still
					// Unit.Empty and the height stays empty.
					owner.ControlStyle.Height = TempHeight;
				}

			}
			Panel.RenderBeginTag( writer,"TABLE" );

			if(!this.IsDesignMode)
			{
				style.Reset( );
				style.CopyFrom( bkStyle );
			}
			return;
		}

		#endregion //private void RenderBeginTag(HtmlTextWriter writer)

		#region private void RenderHeader(HtmlTextWriter writer)

		private void RenderHeader(HtmlTextWriter writer)
		{
			if ( IsDesignMode )
			{
				Style hstyle = null;
				// In the designer, header styles are applied inline. The expanded style is the
				// base, and a collapsed panel merges it into its own collapsed style.
				CssStyleClass cssMapping = Classes[ "hdrxpnd" ];

				if ( null != cssMapping && ! cssMapping.IsEmpty )
					hstyle = cssMapping.GetFilteredStyle();

				if ( !Panel.Expanded )
				{
					cssMapping = Classes[ "hdrclps" ];
					if ( null != cssMapping && ! cssMapping.IsEmpty )
					{
						if ( null == hstyle )
						{
							hstyle = cssMapping.GetFilteredStyle();
						}
						else
						{
							Style clps = cssMapping.GetFilteredStyle();

							if ( null != clps )
							{
								clps.MergeWith( hstyle );
								hstyle = clps;
							}
						}
					}
				}

				if ( null != hstyle )
				{
					hstyle.AddAttributesToRender( writer, Panel );
				}
			}
			else
			{
				// At run time the collapsed key resolves to both the expanded and the collapsed
				// class names.
				writer.AddAttribute( HtmlTextWriterAttribute.Class, GetResolvedClassNameString( Panel.Expanded ? "hdrxpnd" : "hdrclps" ) );
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetWebSafeUniqueID() + "_header");
			

			// The header keeps its id while hidden.
			writer.AddStyleAttribute("display",Panel.Header.Visible ? string.Empty : "none");
			
			writer.WriteFullBeginTag("tr");
		
			writer.AddAttribute(HtmlTextWriterAttribute.Align,Panel.Header.TextAlignment.ToString());
			// The attributes queued next are taken by the next element rendered.
			writer.Indent++;
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute("style","float:right");

			writer.AddAttribute(HtmlTextWriterAttribute.Id,GetWebSafeUniqueID() + "_header_img");

			if (IsDesignMode)
				writer.AddAttribute(System.Web.UI.Design.DesignerRegion.DesignerRegionAttributeName, "2");
			Panel.Header.ExpansionIndicator.Render(writer);
			if (IsDesignMode)
				writer.AddAttribute(System.Web.UI.Design.DesignerRegion.DesignerRegionAttributeName, "1");

			//include a DIV if in design mode so we have a place to put the designer region
			if (IsDesignMode)
				writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// The header text is written as-is, without encoding, so any markup in it is emitted
			// as HTML.
			writer.Write(Panel.Header.Text);

			if (IsDesignMode)
				writer.RenderEndTag();

			writer.RenderEndTag();
			writer.Indent--;
			writer.WriteEndTag("tr");
		}

		#endregion //private void RenderHeader(HtmlTextWriter writer)

		#region private void RenderContents(HtmlTextWriter writer)

		private void RenderContents(HtmlTextWriter writer)
		{
			if ( IsDesignMode )
			{
				Style style = null;
				// Same approach as the header: in the designer the "pnl" style is applied inline,
				// and at run time it is a class name.
				CssStyleClass cssMapping = Classes[ "pnl" ];

				if ( null != cssMapping && ! cssMapping.IsEmpty )
				{
					style = cssMapping.GetFilteredStyle();
					if ( null != style )
					{
						style.AddAttributesToRender( writer, Panel );
					}
				}
			}
			else
			{
				writer.AddAttribute( HtmlTextWriterAttribute.Class, GetResolvedClassNameString( "pnl" ) );
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Id,GetWebSafeUniqueID() + "_content"); 

			
			// Only the designer hides collapsed content here. At run time the content row is
			// always rendered.
			if ( IsDesignMode && !Panel.Expanded )
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display,"none");
			}		
			
			writer.WriteFullBeginTag("tr");

			// The cell fills the row so the content area takes the panel's full size.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"100%");

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			Panel.RenderContentsInternal( writer );
			if ( !IsDesignMode )
			{			
				// With no child controls, a non-breaking space keeps the cell from being empty.
				if(Panel.Controls == null || Panel.Controls.Count == 0)
					writer.Write("&nbsp;");
			}
			writer.RenderEndTag();

			writer.WriteEndTag("tr");
			return;
		}

		#endregion //private void RenderContents(HtmlTextWriter writer)


		#region private void RenderEndTag(HtmlTextWriter writer)

		private void RenderEndTag(HtmlTextWriter writer)
		{
			owner.RenderEndTag( writer );
			return;

		}

		#endregion //private void RenderEndTag(HtmlTextWriter writer)

		#region protected override void CreateCssRegionMappings()

		/// <summary>
		/// Creates the CSS class mappings for the header states and the content area
		/// </summary>
		protected override void CreateCssRegionMappings()
		{
			// The base mappings are registered first, then the four keys that the render methods
			// and the props array look up by name.
			base.CreateCssRegionMappings();

			//in this particular order
			Classes.Add( new CssStyleClass( "hdrxpnd", false, Panel.Header.ExpandedAppearance.Style, null ) );
			Classes.Add( new CssStyleClass( "hdrclps", false, Panel.Header.CollapsedAppearance.Style, null ) );
			Classes.Add( new CssStyleClass( "hdrhovr", false, Panel.Header.HoverAppearance.Style, null ) );
			Classes.Add( new CssStyleClass( "pnl", false, Panel.PanelStyle, null ) );
		}

		#endregion //protected override void CreateCssRegionMappings()

		#region protected override void CreateDefaultCssRegionMappings()

		/// <summary>
		/// Creates the additional part of CSS specific for WebPanel in UpLevel renderer
		/// </summary>
		protected override void CreateDefaultCssRegionMappings()
		{
			return;//nothing needed at this moment.
		}

		#endregion //protected override void CreateDefaultCssRegionMappings()

		/// <summary>
		/// The key match is case-insensitive for "hdrclps" only.
		/// </summary>
		protected override string GetResolvedClassNameString( string key )
		{
			// "hdrxpnd" and "hdrclps" mappings are always resolved together: the collapsed header 
			// gets the expanded header class followed by its own class
			if ( "hdrclps" == key.ToLower() )
			{
				// If "hdrxpnd" resolves to "a" and "hdrclps" to "b", the result is "a b". If
				// "hdrclps" resolves to an empty string, Trim leaves just "a".
				return ( base.GetResolvedClassNameString("hdrxpnd") + " " + base.GetResolvedClassNameString("hdrclps") ).Trim();
			}					
			
			return base.GetResolvedClassNameString( key );
		}
	}
}
