<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Appearance.UniqueItemAppearance.DefaultVB" %>
<!DOCTYPE html>
<html>
<head>
	<title>Unique item appearance</title>
	<style type="text/css">
		.rpLink.mail { font-weight: bold; }
		.rpLink.calendar { font-style: italic; color: #2e6b1f; }
		.rpLink.contacts { text-align: right; color: #8a4b12; }
	</style>
</head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="250px">
			<Items>
				<rad:RadPanelItem Text="Mail" CssClass="mail" ImageUrl="Images/Mail.gif" />
				<rad:RadPanelItem Text="Calendar" CssClass="calendar" ImageUrl="Images/Calendar.gif" ImagePosition="Right" />
				<rad:RadPanelItem Text="Contacts" CssClass="contacts" ImageUrl="Images/Contacts.gif" />
			</Items>
		</rad:RadPanelbar>
	</form>
</body>
</html>
