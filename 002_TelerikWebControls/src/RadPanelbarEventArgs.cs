using System;

namespace Telerik.WebControls
{
	/// <summary>
	/// Argument for the <see cref="RadPanelbar.ItemCreated">ItemCreated</see> and <see cref="RadPanelbar.ItemDataBound">ItemDataBound</see> events.
	/// </summary>
	public class RadPanelbarEventArgs : EventArgs
	{
		/// <summary>
		/// Data for panelbar item events, carrying the item the event concerns.
		/// </summary>
		RadPanelItem _item = null;

		public RadPanelbarEventArgs(RadPanelItem item)
		{
			this._item = item;
		}

		public RadPanelItem Item
		{
			get { return this._item; }
		}
	}
}
