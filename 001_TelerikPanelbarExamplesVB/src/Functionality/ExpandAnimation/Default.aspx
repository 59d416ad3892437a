<%@ Page Language="C#" Inherits="Telerik.PanelbarExamplesVB.Functionality.ExpandAnimation.DefaultVB" %>
<!DOCTYPE html>
<html>
<head><title>Expand animation</title></head>
<body>
	<form id="form1" runat="server">
		<rad:RadPanelbar ID="RadPanelbar1" runat="server" Width="250px" ExpandMode="SingleExpandedItem">
			<Items>
				<rad:RadPanelItem Text="Mail">
					<Items>
						<rad:RadPanelItem Text="Inbox" />
						<rad:RadPanelItem Text="Drafts" />
						<rad:RadPanelItem Text="Sent items" />
					</Items>
				</rad:RadPanelItem>
				<rad:RadPanelItem Text="Calendar">
					<Items>
						<rad:RadPanelItem Text="Today" />
						<rad:RadPanelItem Text="This week" />
					</Items>
				</rad:RadPanelItem>
			</Items>
		</rad:RadPanelbar>
		<p>
			Expand: <asp:DropDownList ID="ddlExpandType" runat="server" />
			<asp:TextBox ID="editExpandDuration" runat="server" Columns="5" /> ms
			<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="editExpandDuration" ErrorMessage="Enter a duration" Display="Dynamic" />
			<asp:RangeValidator ID="Rangevalidator1" runat="server" ControlToValidate="editExpandDuration" Type="Integer" MinimumValue="0" MaximumValue="10000" ErrorMessage="From 0 to 10000 ms" Display="Dynamic" />
		</p>
		<p>
			Collapse: <asp:DropDownList ID="ddlCollapseType" runat="server" />
			<asp:TextBox ID="editCollapseDuration" runat="server" Columns="5" /> ms
			<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="editCollapseDuration" ErrorMessage="Enter a duration" Display="Dynamic" />
			<asp:RangeValidator ID="Rangevalidator3" runat="server" ControlToValidate="editCollapseDuration" Type="Integer" MinimumValue="0" MaximumValue="10000" ErrorMessage="From 0 to 10000 ms" Display="Dynamic" />
		</p>
		<asp:Button ID="btnApplyChanges" runat="server" Text="Apply" />
	</form>
</body>
</html>
