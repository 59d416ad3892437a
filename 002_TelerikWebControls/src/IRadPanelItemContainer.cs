using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

namespace Telerik.WebControls
{
	/// <summary>
	/// Defines a method for a RadPanelItem control to update its containing control
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IRadPanelItemContainer
	{
		/// <summary>
		/// The item container one level up.
		/// </summary>
		IRadPanelItemContainer Owner
		{
			get;			
		}

		/// <summary>
		/// The child collection; it is created with this container as its owner.
		/// </summary>
		RadPanelItemCollection Items
		{
			get;
		}
	}
}
