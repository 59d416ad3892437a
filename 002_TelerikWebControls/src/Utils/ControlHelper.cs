using System;

namespace Telerik.RadPanelbarUtils
{
	/// <summary>
	/// Names shared by the panelbar's design-time code.
	/// </summary>
	internal class ControlHelper
	{
		/// <summary>
		/// The part of the embedded resource names between "Telerik.WebControls." and "Resources.":
		/// the dialog's images lie in Design/Panelbar/Resources.
		/// </summary>
		public static readonly string ControlTitle = "Design.Panelbar.";
	}
}
