<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Functionality.PersistingState.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Persisting state</title></head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="250px">
			<Items>
				<rad:RadPanelItem Text="Home" NavigateUrl="~/Functionality/PersistingState/Default.aspx" />
				<rad:RadPanelItem Text="Products">
					<Items>
						<rad:RadPanelItem Text="Panelbar" NavigateUrl="~/Functionality/PersistingState/Default.aspx?page=panelbar" />
						<rad:RadPanelItem Text="Menu" NavigateUrl="~/Functionality/PersistingState/Default.aspx?page=menu" />
					</Items>
				</rad:RadPanelItem>
				<rad:RadPanelItem Text="Support">
					<Items>
						<rad:RadPanelItem Text="Forums" NavigateUrl="~/Functionality/PersistingState/Default.aspx?page=forums" />
						<rad:RadPanelItem Text="Contact us" NavigateUrl="~/Functionality/PersistingState/Default.aspx?page=contact" />
					</Items>
				</rad:RadPanelItem>
			</Items>
		</rad:RadPanelbar>
		<asp:Label ID="Label1" runat="server" />
	</form>
</body>
</html>
