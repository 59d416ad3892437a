<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Functionality.DynamicallyAddedControls.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Dynamically added controls</title></head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="250px">
			<Items>
				<rad:RadPanelItem Text="First item" />
				<rad:RadPanelItem Text="Second item" />
				<rad:RadPanelItem Text="Third item" />
			</Items>
		</rad:RadPanelbar>
		<asp:RadioButtonList ID="RadioButtonList1" runat="server">
			<asp:ListItem>Button</asp:ListItem>
			<asp:ListItem>TextBox</asp:ListItem>
			<asp:ListItem>Label</asp:ListItem>
		</asp:RadioButtonList>
		<asp:Button ID="Apply" runat="server" Text="Apply" />
	</form>
</body>
</html>
