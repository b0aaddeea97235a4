using System.Web.UI;

[ assembly: WebResource( "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js", "text/javascript" ) ]
[ assembly: WebResource( "Infragistics.WebUI.Shared.js.ig_shared.js", "text/javascript" ) ]
[ assembly: WebResource( "Infragistics.WebUI.Misc.WebPanel.img.igpnl_up.gif", "image/gif" ) ]
[ assembly: WebResource( "Infragistics.WebUI.Misc.WebPanel.img.igpnl_dwn.gif", "image/gif" ) ]
