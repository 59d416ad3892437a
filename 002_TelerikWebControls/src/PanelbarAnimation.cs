using System;
using System.ComponentModel;
using System.Web.UI;
using Telerik.WebControls.Serialization.Panelbar;

namespace Telerik.WebControls
{
	/// <summary>
	/// How the panelbar animates items as they expand or collapse; the settings live in the
	/// panelbar's view state and reach the browser script as JSON.
	/// </summary>
	public class PanelbarAnimation : PanelbarObjectWithState
	{
		#region Constructors

		public PanelbarAnimation(string keyPrefix, StateBag viewState)
			: base(keyPrefix, viewState)
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// The easing of the animation; None shows or hides the item at once.
		/// </summary>
		[ClientSerializable]
		[DefaultValue(PanelbarAnimationType.None)]
		[NotifyParentProperty(true)]
		public PanelbarAnimationType Type
		{
			get
			{
				object type = this.ViewState["Type"];
				return type == null ? PanelbarAnimationType.None : (PanelbarAnimationType)type;
			}
			set { this.ViewState["Type"] = value; }
		}

		/// <summary>
		/// The length of the animation in milliseconds.
		/// </summary>
		[ClientSerializable(true)]
		[DefaultValue(300)]
		[NotifyParentProperty(true)]
		public int Duration
		{
			get
			{
				object duration = this.ViewState["Duration"];
				return duration == null ? 300 : (int)duration;
			}
			set { this.ViewState["Duration"] = value; }
		}

		#endregion
	}
}
