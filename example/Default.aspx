<%@ Page Language="C#" %>
<%@ Register Assembly="WebPanel" Namespace="Infragistics.WebUI.Misc" TagPrefix="wp" %>
<script runat="server">
	void FirstPanel_ExpandedStateChanged( object sender, EventArgs e )
	{
		State.Text = "Expanded on the server: " + FirstPanel.Expanded;
	}
</script>
<!DOCTYPE html>
<html>
<head>
	<title>WebPanel example</title>
	<script type="text/javascript">
		function firstPanelChanging( panel, expanded )
		{
			document.getElementById( "log" ).innerHTML = "Client handler: " + ( expanded ? "expanding" : "collapsing" );
		}
	</script>
</head>
<body>
	<form runat="server">
		<wp:WebPanel ID="FirstPanel" runat="server" Width="300px" Header-Text="First panel"
			Header-ExpandedAppearance-Style-BackColor="LightSteelBlue" Header-CollapsedAppearance-Style-BackColor="Silver"
			Header-HoverAppearance-Style-ForeColor="Navy" ClientSideEvents-ExpandedStateChanging="firstPanelChanging"
			AutoPostBack-ExpandedStateChanged="true" OnExpandedStateChanged="FirstPanel_ExpandedStateChanged">
			<p>Content of the first panel.</p>
			<asp:Button ID="Send" runat="server" Text="Post back" />
		</wp:WebPanel>
		<p id="log"></p>
		<asp:Label ID="State" runat="server" />
		<wp:WebPanel ID="SecondPanel" runat="server" Width="300px" Header-Text="Second panel" Expanded="false" ExpandEffect="Fade">
			<p>Content of the second panel, collapsed at first.</p>
		</wp:WebPanel>
	</form>
</body>
</html>
