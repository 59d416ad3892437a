namespace Telerik.WebControls
{
	/// <summary>
	/// Handles server-side events for the RadPanelbar control
	/// </summary>
	public delegate void RadPanelbarEventHandler(object sender, RadPanelbarEventArgs e);
}
