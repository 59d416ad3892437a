<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.ApplicationScenarios.DynamicControls.DefaultVB" %>
<!DOCTYPE html>
<html>
<head>
	<title>Dynamic controls</title>
	<style type="text/css">
		.validator { color: #c00; display: block; }
	</style>
</head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="350px">
			<Items>
				<rad:RadPanelItem Text="Documents" Expanded="True">
					<Items>
						<rad:RadPanelItem Text="Export" Expanded="True" />
					</Items>
				</rad:RadPanelItem>
			</Items>
		</rad:RadPanelbar>
		<asp:Label ID="Label1" runat="server" />
	</form>
</body>
</html>
