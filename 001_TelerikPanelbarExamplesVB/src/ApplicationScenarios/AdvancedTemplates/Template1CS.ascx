<%@ Control Language="C#" %>
<div class="template1">
	Search: <asp:TextBox ID="Query" runat="server" Columns="20" />
	<asp:Button ID="Search" runat="server" Text="Go" />
</div>
