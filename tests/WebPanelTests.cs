/*
 * Exercises WebPanel end to end: each test builds a panel inside a fresh Page, sets its
 * properties, and checks the exact HTML, script includes, view state or events it produces.
 * Helpers render either through RenderControl or straight through a design-time renderer, and
 * reach protected Control members and ClientScriptManager internals by reflection. Expected image
 * URLs come from the same GetWebResourceUrl call that the panel's resolver makes, so they match
 * whatever handler URL the page builds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Xunit;

public class WebPanelTests
{
	const string UpArrow = "Infragistics.WebUI.Misc.WebPanel.img.igpnl_up.gif";
	const string DownArrow = "Infragistics.WebUI.Misc.WebPanel.img.igpnl_dwn.gif";

	/// <summary>
	/// The Page makes Page.ClientScript and ResolveUrl usable, and with no naming container between
	/// them the UniqueID is just the ID, so every generated class starts with WebPanel1_.
	/// </summary>
	static WebPanel NewPanel()
	{
		var panel = new WebPanel { ID = "WebPanel1" };
		new Page().Controls.Add( panel );
		return panel;
	}

	static string Render( WebPanel panel )
	{
		var text = new StringWriter();
		panel.RenderControl( new HtmlTextWriter( text ) );
		return text.ToString();
	}

	static string RenderDesignTime( RenderUpLevelPanel renderer )
	{
		// Mono's System.Design leaves this null; the designer host on .NET Framework sets it.
		typeof( System.Web.UI.Design.DesignerRegion ).GetField( "DesignerRegionAttributeName" ).SetValue( null, "_designerRegion" );
		var text = new StringWriter();
		renderer.Render( new HtmlTextWriter( text ) );
		return text.ToString();
	}

	/// <summary>
	/// The method is looked up on Control, so invoking it still dispatches to WebPanel's override,
	/// such as its SaveViewState that returns a Pair.
	/// </summary>
	static object CallProtected( Control control, string name, params object[] args )
	{
		var method = typeof( Control ).GetMethod( name, BindingFlags.NonPublic | BindingFlags.Instance );
		return method.Invoke( control, args );
	}

	/// <summary>
	/// Rendered attributes encode &amp; as &amp;amp;, so the raw resource URL is escaped the same
	/// way to match the markup.
	/// </summary>
	static string ResourceUrl( WebPanel panel, string name )
	{
		return panel.Page.ClientScript.GetWebResourceUrl( typeof( WebPanel ), name ).Replace( "&", "&amp;" );
	}

	[Fact]
	public void RendersScriptsTableHeaderContentAndTheStyleBlock()
	{
		var panel = NewPanel();
		panel.Width = Unit.Pixel( 300 );
		panel.Header.Text = "Title";
		panel.Header.ExpandedAppearance.Style.BackColor = Color.Navy;
		panel.Header.HoverAppearance.Style.CssClass = "hover";
		panel.PanelStyle.CssClass = "content";
		panel.ClientSideEvents.ExpandedStateChanging = "onChanging";
		panel.Controls.Add( new LiteralControl( "child text" ) );

		string html = Render( panel );

		// Rule names come from GetGeneratedClassName: the web-safe UniqueID, an underscore, then
		// the key, so the ctl mapping for ControlStyle becomes .WebPanel1_ctl{width:300px;}. The
		// hover style sets only a CssClass, so it gets no rule and its class name goes into the
		// props array as it is.
		Assert.StartsWith( "<style type=\"text/css\">\r\n.WebPanel1_ctl{width:300px;}\r\n.WebPanel1_hdrxpnd{background-color:Navy;}\r\n</style>\r\n"
			+ "<script type=\"text/javascript\">\r\nvar WebPanel1_props=[\"WebPanel1\",\"WebPanel1\",true,true,0,[[\"onChanging\",false],[\"\",false]],\"content\",[\"WebPanel1_hdrxpnd\",\"WebPanel1_hdrxpnd\",\"hover\"]]\r\n</script>"
			+ "<table id=\"WebPanel1\" class=\"WebPanel1_ctl\">", html );
		Assert.Contains( "<td class=\"WebPanel1_hdrxpnd\" id=\"WebPanel1_header\" align=\"Left\" style=\"display:;\">"
			+ "<img id=\"WebPanel1_header_img\" collapsedUrl=\"" + ResourceUrl( panel, DownArrow ) + "\" expandedUrl=\"" + ResourceUrl( panel, UpArrow )
			+ "\" src=\"" + ResourceUrl( panel, UpArrow ) + "\" style=\"float:right\" />Title</td>", html );
		Assert.Contains( "<td class=\"content\" id=\"WebPanel1_content\" style=\"width:100%;height:100%;\">child text</td>", html );
		Assert.EndsWith( "</table>\r\n<script type=\"text/javascript\" >\r\nvar WebPanel1=ig_CreateWebPanel(\"WebPanel1\",WebPanel1_props);\r\n</script>", html );
		// The style of the control itself is put back once the class has stood in for it.
		Assert.Equal( Unit.Pixel( 300 ), panel.Width );
	}

	[Fact]
	public void RegistersTheEmbeddedScriptsOrTheGivenFileWithTheSharedScriptBesideIt()
	{
		// OnPreRender registers the includes, and the non-public WriteClientScriptBlocks writes
		// them out without running a full page lifecycle.
		Func<WebPanel, string> includes = panel =>
		{
			CallProtected( panel, "OnPreRender", EventArgs.Empty );
			var text = new StringWriter();
			typeof( ClientScriptManager ).GetMethod( "WriteClientScriptBlocks", BindingFlags.NonPublic | BindingFlags.Instance )
				.Invoke( panel.Page.ClientScript, new object[] { new HtmlTextWriter( text ) } );
			return text.ToString();
		};

		var embedded = NewPanel();
		string html = includes( embedded );
		var scripts = embedded.Page.ClientScript;
		int shared = html.IndexOf( scripts.GetWebResourceUrl( typeof( WebPanel ), "Infragistics.WebUI.Shared.js.ig_shared.js" ) );
		// The shared script must come before the panel script: its index has to fall between 0 and
		// one less than the panel script's index, and a missing include gives -1 and fails.
		Assert.InRange( shared, 0, html.IndexOf( scripts.GetWebResourceUrl( typeof( WebPanel ), "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js" ) ) - 1 );

		var custom = NewPanel();
		custom.JavaScriptFileName = "/scripts/panel.js";
		html = includes( custom );
		// A path given for the panel script puts ig_shared.js in the same folder, so no embedded
		// resource URL is written at all.
		Assert.Contains( "src=\"/scripts/ig_shared.js\"", html );
		Assert.Contains( "src=\"/scripts/panel.js\"", html );
		Assert.DoesNotContain( "WebResource.axd", html );
	}

	[Fact]
	public void DesignTimePreviewTakesInlineStylesAndCollapsesWithoutItsHeight()
	{
		var panel = NewPanel();
		panel.Height = Unit.Pixel( 200 );
		panel.Header.ExpandedAppearance.Style.BackColor = Color.Navy;
		panel.Header.CollapsedAppearance.Style.ForeColor = Color.White;
		// With isDesignMode true, Render skips RenderStyleBlock, so every style has to come out
		// inline.
		var renderer = new RenderUpLevelPanel( panel, true );

		string html = RenderDesignTime( renderer );
		Assert.StartsWith( "<table id=\"WebPanel1\" style=\"width:250px;", html );
		Assert.Contains( "id=\"WebPanel1_header\" align=\"Left\" style=\"background-color:Navy;display:;\"", html );
		Assert.Contains( "<td id=\"WebPanel1_content\" style=\"width:100%;height:100%;\">", html );
		Assert.DoesNotContain( "<script", html );
		Assert.DoesNotContain( "<style", html );

		panel.Expanded = false;
		html = RenderDesignTime( renderer );
		// Collapsed, the table style ends right after the width, so the 200px height is left out
		// of the markup.
		Assert.StartsWith( "<table id=\"WebPanel1\" style=\"width:250px;\">", html );
		Assert.Contains( "style=\"background-color:Navy;color:White;display:;\"", html );
		Assert.Contains( "<td id=\"WebPanel1_content\" style=\"display:none;", html );
		// The collapsed look is merged into a copy, never into the appearance's own style.
		Assert.True( panel.Header.CollapsedAppearance.Style.BackColor.IsEmpty );

		panel.Expanded = true;
		RenderDesignTime( renderer );
		// Expanding again shows that the height was only left out of the render, not cleared from
		// the panel.
		Assert.Equal( Unit.Pixel( 200 ), panel.Height );
	}

	[Fact]
	public void ExpansionImageUsesTheEmbeddedArrowsOrTheUserPathsAndKeepsItsViewState()
	{
		var panel = NewPanel();
		var image = panel.Header.ExpansionIndicator;
		image.ExpandedImageUrl = "images/open.gif";
		image.CollapsedImageUrl = "images/closed.gif";

		// Url follows the current state, and the panel starts expanded because Expanded reads true
		// while its ViewState holds no value.
		Assert.Equal( "images/open.gif", image.Url );
		Assert.Contains( "collapsedUrl=\"images/closed.gif\" expandedUrl=\"images/open.gif\" src=\"images/open.gif\"", Render( panel ) );

		var restored = NewPanel();
		// SaveViewState pairs the panel's state with the image's and LoadViewState splits the
		// pair, so a URL set in code comes back on a new panel.
		CallProtected( restored, "LoadViewState", CallProtected( panel, "SaveViewState" ) );
		Assert.Equal( "images/closed.gif", restored.Header.ExpansionIndicator.CollapsedImageUrl );
	}

	[Fact]
	public void PropertyGridTextComesFromTheResourcesAndBothImageUrlsPickAFile()
	{
		var properties = TypeDescriptor.GetProperties( typeof( TwoStateImageButton ) );
		Assert.Equal( "The image shown in the header while the panel is expanded.", properties[ "ExpandedImageUrl" ].Description );
		Assert.Equal( "The image shown in the header while the panel is collapsed.", properties[ "CollapsedImageUrl" ].Description );
		foreach ( string name in new[] { "ExpandedImageUrl", "CollapsedImageUrl" } )
			Assert.StartsWith( "Infragistics.WebUI.Design.FilePathUIEditor,", ( (EditorAttribute)properties[ name ].Attributes[ typeof( EditorAttribute ) ] ).EditorTypeName );

		var image = NewPanel().Header.ExpansionIndicator;
		Assert.Equal( string.Empty, image.ToString() );
		image.CollapsedImageUrl = "closed.gif";
		Assert.Equal( "(has data)", image.ToString() );
	}

	[Fact]
	public void CollapsedHiddenAndEmptyPanelsRenderTheirRules()
	{
		var panel = NewPanel();
		panel.Expanded = false;
		panel.Header.Visible = false;
		panel.Header.ExpandedAppearance.Style.CssClass = "open";
		panel.Header.CollapsedAppearance.Style.CssClass = "closed";

		string html = Render( panel );
		// While the panel is collapsed, the collapsed CssClass follows the expanded one, as in
		// open closed, and the hover entry stays empty.
		Assert.Contains( "[\"open\",\"open closed\",\"\"]", html );
		// A hidden header is still rendered, but with display:none on its cell.
		Assert.Contains( "<td class=\"open closed\" id=\"WebPanel1_header\" align=\"Left\" style=\"display:none;\">", html );
		// A panel with no child controls fills its content cell with &nbsp;.
		Assert.Contains( "style=\"width:100%;height:100%;\">&nbsp;</td>", html );
	}

	[Fact]
	public void PostBackRaisesChangingThenChangedAndACancelKeepsTheState()
	{
		var panel = NewPanel();
		var raised = new List<string>();
		bool cancel = true;
		panel.ExpandedStateChanging += ( sender, e ) => { raised.Add( "changing " + panel.Expanded ); e.Cancel = cancel; };
		panel.ExpandedStateChanged += ( sender, e ) => raised.Add( "changed " + panel.Expanded );
		panel.AutoPostBack.ExpandedStateChanged = true;
		// With AutoPostBack.ExpandedStateChanged on, the flag paired with the empty Changed
		// handler name renders true.
		Assert.Contains( "[[\"\",false],[\"\",true]]", Render( panel ) );

		( (IPostBackEventHandler)panel ).RaisePostBackEvent( "false" );
		// The Changing handler cancelled, so RaisePostBackEvent returned before bool.Parse and
		// Expanded kept its default of true.
		Assert.True( panel.Expanded );
		cancel = false;
		( (IPostBackEventHandler)panel ).RaisePostBackEvent( "false" );
		// Without a cancel, the argument is parsed into Expanded and only then is the Changed
		// handler called.
		Assert.False( panel.Expanded );
		// Changing runs before the state is set both times, so it logs True twice, while Changed
		// logs once and sees the new state.
		Assert.Equal( new[] { "changing True", "changing True", "changed False" }, raised );
	}
}
