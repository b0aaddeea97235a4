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
		private IProvideImageDirectoryResolution provider;

		public Image( IProvideImageDirectoryResolution provider, bool trackViewState )
		{
			this.provider = provider;

			if ( trackViewState )
				( (IStateManager)ViewState ).TrackViewState();
		}

		protected StateBag ViewState { get; } = new StateBag();

		public virtual string Url
		{
			get
			{
				object url = ViewState[ "src" ];
				return url == null ? string.Empty : (string)url;
			}
			set
			{
				ViewState[ "src" ] = value;
			}
		}

		protected virtual string UrlResolved
		{
			get
			{
				return ResolveUrl( Url );
			}
		}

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

		public virtual void Render( HtmlTextWriter writer )
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Src, UrlResolved );
			writer.RenderBeginTag( HtmlTextWriterTag.Img );
			writer.RenderEndTag();
		}

		/// <summary>
		/// True once any value has been stored.
		/// </summary>
		public bool ShouldSerialize()
		{
			return ViewState.Count > 0;
		}

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return ( (IStateManager)ViewState ).IsTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object state )
		{
			( (IStateManager)ViewState ).LoadViewState( state );
		}

		object IStateManager.SaveViewState()
		{
			return ( (IStateManager)ViewState ).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			( (IStateManager)ViewState ).TrackViewState();
		}

		#endregion //IStateManager
	}
}
