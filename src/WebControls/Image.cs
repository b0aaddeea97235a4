using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// An image sub-object of a control: its URL is kept in its own ViewState, which the owner
	/// saves and loads with its own, and resolved through the owner.
	/// </summary>
	public class Image : IStateManager
	{
		#region Members

		private IProvideImageDirectoryResolution provider;

		private StateBag viewState = new StateBag();

		#endregion //Members

		#region Image( IProvideImageDirectoryResolution provider, bool trackViewState )

		public Image( IProvideImageDirectoryResolution provider, bool trackViewState )
		{
			this.provider = provider;

			if ( trackViewState )
				( (IStateManager)viewState ).TrackViewState();
		}

		#endregion //Image( IProvideImageDirectoryResolution provider, bool trackViewState )

		#region protected StateBag ViewState

		protected StateBag ViewState
		{
			get
			{
				return viewState;
			}
		}

		#endregion //protected StateBag ViewState

		#region public virtual string Url

		public virtual string Url
		{
			get
			{
				object url = ViewState[ "src" ];
				return url == null ? string.Empty : url.ToString();
			}
			set
			{
				ViewState[ "src" ] = value;
			}
		}

		#endregion //public virtual string Url

		#region protected virtual string UrlResolved

		protected virtual string UrlResolved
		{
			get
			{
				return ResolveUrl( Url );
			}
		}

		#endregion //protected virtual string UrlResolved

		#region URL resolution

		/// <summary>
		/// Gives a path that the user set as a URL relative to the page.
		/// </summary>
		protected string ResolveUrl( string url )
		{
			return provider.ResolveImageUrl( url );
		}

		/// <summary>
		/// Gives the URL under which an embedded image is served.
		/// </summary>
		protected string ResolveResourceUrl( string resourceName )
		{
			return provider.ResolveResourceUrl( resourceName );
		}

		#endregion //URL resolution

		#region public virtual void Render( HtmlTextWriter writer )

		public virtual void Render( HtmlTextWriter writer )
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Src, UrlResolved );
			writer.RenderBeginTag( HtmlTextWriterTag.Img );
			writer.RenderEndTag();
		}

		#endregion //public virtual void Render( HtmlTextWriter writer )

		#region public bool ShouldSerialize()

		/// <summary>
		/// True once any value has been stored.
		/// </summary>
		public bool ShouldSerialize()
		{
			return ViewState.Count > 0;
		}

		#endregion //public bool ShouldSerialize()

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return ( (IStateManager)viewState ).IsTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object state )
		{
			( (IStateManager)viewState ).LoadViewState( state );
		}

		object IStateManager.SaveViewState()
		{
			return ( (IStateManager)viewState ).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			( (IStateManager)viewState ).TrackViewState();
		}

		#endregion //IStateManager
	}
}
