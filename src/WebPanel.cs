using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc
{
	public enum ExpandEffect
	{
		None = 0,
		Fade
	}

	/// <summary>
	/// A panel of child controls under a header that expands and collapses it in the browser.
	/// </summary>
	[ ParseChildren( false ), PersistChildren( true ) ]
	public class WebPanel : WebControl, IProvideImageDirectoryResolution, IPostBackEventHandler
	{
		#region Members

		private static readonly object EventExpandedStateChanging = new object();
		private static readonly object EventExpandedStateChanged = new object();

		// Kept from one render to the next, since the design-time preview stores state in it.
		private RenderUpLevelPanel renderer;

		#endregion //Members

		public WebPanel()
		{
			Header = new PanelHeader( new TwoStateImageButton( this, true ) );
		}

		#region Properties

		/// <summary>
		/// The URL of a panel script to use in place of the embedded one; ig_shared.js is then
		/// looked for in the same folder.
		/// </summary>
		public string JavaScriptFileName
		{
			get
			{
				object fileName = ViewState[ "JavaScriptFileName" ];
				return fileName == null ? string.Empty : (string)fileName;
			}
			set
			{
				ViewState[ "JavaScriptFileName" ] = value;
			}
		}

		public bool Expanded
		{
			get
			{
				object expanded = ViewState[ "Expanded" ];
				return expanded == null ? true : (bool)expanded;
			}
			set
			{
				ViewState[ "Expanded" ] = value;
			}
		}

		public ExpandEffect ExpandEffect
		{
			get
			{
				object effect = ViewState[ "ExpandEffect" ];
				return effect == null ? ExpandEffect.None : (ExpandEffect)effect;
			}
			set
			{
				ViewState[ "ExpandEffect" ] = value;
			}
		}

		public PanelAutoPostBack AutoPostBack { get; } = new PanelAutoPostBack();

		public PanelClientSideEvents ClientSideEvents { get; } = new PanelClientSideEvents();

		public PanelHeader Header { get; }

		/// <summary>
		/// The style of the content area.
		/// </summary>
		public Style PanelStyle { get; } = new Style();

		private RenderUpLevelPanel Renderer
		{
			get
			{
				if ( null == renderer )
					renderer = new RenderUpLevelPanel( this, DesignMode );

				return renderer;
			}
		}

		#endregion //Properties

		#region Events

		/// <summary>
		/// Raised before the expanded state changes on a postback; a cancel keeps it as it is.
		/// </summary>
		public event CancelEventHandler ExpandedStateChanging
		{
			add
			{
				Events.AddHandler( EventExpandedStateChanging, value );
			}
			remove
			{
				Events.RemoveHandler( EventExpandedStateChanging, value );
			}
		}

		public event EventHandler ExpandedStateChanged
		{
			add
			{
				Events.AddHandler( EventExpandedStateChanged, value );
			}
			remove
			{
				Events.RemoveHandler( EventExpandedStateChanged, value );
			}
		}

		public bool HasExpandedStateChangingHandler
		{
			get
			{
				return null != Events[ EventExpandedStateChanging ];
			}
		}

		public bool HasExpandedStateChangedHandler
		{
			get
			{
				return null != Events[ EventExpandedStateChanged ];
			}
		}

		/// <summary>
		/// The argument that the client script posts back is the new expanded state.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent( string eventArgument )
		{
			CancelEventArgs changing = new CancelEventArgs();
			CancelEventHandler changingHandler = (CancelEventHandler)Events[ EventExpandedStateChanging ];

			if ( null != changingHandler )
				changingHandler( this, changing );

			if ( changing.Cancel )
				return;

			Expanded = bool.Parse( eventArgument );

			EventHandler changedHandler = (EventHandler)Events[ EventExpandedStateChanged ];

			if ( null != changedHandler )
				changedHandler( this, EventArgs.Empty );
		}

		#endregion //Events

		#region Rendering

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return new Style( ViewState );
		}

		protected override void OnPreRender( EventArgs e )
		{
			base.OnPreRender( e );

			if ( DesignMode )
				return;

			Renderer.RegisterGeneralJavaScript();

			// Makes the page emit __doPostBack, which the client script calls.
			if ( AutoPostBack.ExpandedStateChanging && HasExpandedStateChangingHandler
				|| AutoPostBack.ExpandedStateChanged && HasExpandedStateChangedHandler )
				Page.ClientScript.GetPostBackEventReference( this, string.Empty );
		}

		protected override void Render( HtmlTextWriter writer )
		{
			Renderer.Render( writer );
		}

		/// <summary>
		/// Opens the panel's outer tag with the control's attributes and style.
		/// </summary>
		internal void RenderBeginTag( HtmlTextWriter writer, string tagName )
		{
			AddAttributesToRender( writer );
			writer.RenderBeginTag( tagName );
		}

		internal void RenderContentsInternal( HtmlTextWriter writer )
		{
			RenderContents( writer );
		}

		#endregion //Rendering

		#region View state

		/// <summary>
		/// The expansion image's view state goes with the panel's, so that image URLs set in code
		/// survive a postback.
		/// </summary>
		protected override object SaveViewState()
		{
			return new Pair( base.SaveViewState(), ( (IStateManager)Header.ExpansionIndicator ).SaveViewState() );
		}

		protected override void LoadViewState( object savedState )
		{
			Pair state = (Pair)savedState;

			base.LoadViewState( state.First );
			( (IStateManager)Header.ExpansionIndicator ).LoadViewState( state.Second );
		}

		#endregion //View state

		#region IProvideImageDirectoryResolution

		string IProvideImageDirectoryResolution.ResolveImageUrl( string url )
		{
			return ResolveClientUrl( url );
		}

		string IProvideImageDirectoryResolution.ResolveResourceUrl( string resourceName )
		{
			return Page.ClientScript.GetWebResourceUrl( typeof( WebPanel ), resourceName );
		}

		#endregion //IProvideImageDirectoryResolution
	}
}
