<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.ApplicationScenarios.AdvancedTemplates.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Advanced templates</title></head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="300px">
			<Items>
				<rad:RadPanelItem Text="Search and news" Expanded="True" />
				<rad:RadPanelItem Text="Contacts" />
			</Items>
		</rad:RadPanelbar>
	</form>
</body>
</html>
