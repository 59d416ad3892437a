<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Functionality.AccessingNestedControls.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Accessing nested controls</title></head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="300px">
			<Items>
				<rad:RadPanelItem Text="Support" Expanded="True">
					<Items>
						<rad:RadPanelItem Text="Send a ticket" Value="TemplatedItem" Expanded="True">
							<ItemTemplate>
								First name: <asp:TextBox ID="FirstName" runat="server" /><br />
								Last name: <asp:TextBox ID="LastName" runat="server" /><br />
								<asp:TextBox ID="Question" runat="server" TextMode="MultiLine" /><br />
								<asp:Button ID="Send" runat="server" Text="Send" />
							</ItemTemplate>
						</rad:RadPanelItem>
					</Items>
				</rad:RadPanelItem>
				<rad:RadPanelItem Text="Contacts" />
			</Items>
		</rad:RadPanelbar>
		<asp:Label ID="Info" runat="server" />
	</form>
</body>
</html>
