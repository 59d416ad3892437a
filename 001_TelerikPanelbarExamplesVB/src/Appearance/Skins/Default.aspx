<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Appearance.Skins.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Skins</title></head>
<body>
	<form id="form1" runat="server">
		<asp:RadioButtonList ID="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" DataTextField="Name" DataValueField="Name" />
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="250px">
			<Items>
				<rad:RadPanelItem Text="Mail" Expanded="True">
					<Items>
						<rad:RadPanelItem Text="Inbox" />
						<rad:RadPanelItem Text="Sent items" />
					</Items>
				</rad:RadPanelItem>
				<rad:RadPanelItem Text="Calendar" />
				<rad:RadPanelItem Text="Contacts" />
			</Items>
		</rad:RadPanelbar>
	</form>
</body>
</html>
