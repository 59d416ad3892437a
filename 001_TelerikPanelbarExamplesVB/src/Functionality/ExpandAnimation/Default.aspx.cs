/*
 * Fills two dropdowns with the panelbar animation type names and sets default types and durations
 * on the first request. SetPanelbarAnimations copies the chosen durations and types onto the
 * panelbar's expand and collapse animations. It runs on the first load and again after Apply, but
 * only when the page's validators pass.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Functionality.ExpandAnimation
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected System.Web.UI.WebControls.Button btnApplyChanges;
		protected System.Web.UI.WebControls.DropDownList ddlExpandType;
		protected System.Web.UI.WebControls.TextBox editExpandDuration;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator1;
		protected System.Web.UI.WebControls.TextBox editExpandDelay;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator2;
		protected System.Web.UI.WebControls.DropDownList ddlCollapseType;
		protected System.Web.UI.WebControls.TextBox editCollapseDuration;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator3;
		protected System.Web.UI.WebControls.TextBox editCollapseDelay;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator4;
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;

		public DefaultVB()
		{
			this.Load += new EventHandler(Page_Load);
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Apply's handler is attached in OnInit so it exists before postback events are
			// raised.
			this.btnApplyChanges.Click += new EventHandler(btnApplyChanges_Click);
			base.OnInit(e);

			
		}

		private void InitializeComponent()
		{
		}

		#endregion
		
		private void Page_Load(object sender, EventArgs e) 
		{
			// Runs only on the first request; after that the dropdown items and entries are kept
			// by view state, and this code would otherwise reset the user's choices.
			if (!this.IsPostBack)
			{
				foreach (string str in Enum.GetNames(typeof(PanelbarAnimationType)))
				{					
					ddlExpandType.Items.Add(str);
				}

				// Both lists are filled from the same name array, so an index means the same
				// animation type in each.
				foreach (string str in Enum.GetNames(typeof(PanelbarAnimationType)))
				{					
					ddlCollapseType.Items.Add(str);
				}

				// Enum.GetNames lists the names in value order, so each animation's value is its
				// index in both lists.
				ddlExpandType.SelectedIndex = (int)PanelbarAnimationType.OutElastic;
				// The defaults must be valid integers because SetPanelbarAnimations runs below
				// without a validation check.
				editExpandDuration.Text = "1600";
				ddlCollapseType.SelectedIndex = (int)PanelbarAnimationType.InElastic;
				editCollapseDuration.Text = "900";

				SetPanelbarAnimations();
			}
		}

		private void SetPanelbarAnimations()
		{
			// Convert.ToInt32 throws on text that is not a whole number. After Apply, the IsValid
			// check on the required and range validators comes first; on the first load the
			// defaults "1600" and "900" parse.
			RadPanelbar1.ExpandAnimation.Duration = Convert.ToInt32(editExpandDuration.Text);
			RadPanelbar1.CollapseAnimation.Duration = Convert.ToInt32(editCollapseDuration.Text);

			// The selected text came from Enum.GetNames, so it parses back to exactly that member;
			// for example, "OutElastic" gives PanelbarAnimationType.OutElastic.
			RadPanelbar1.ExpandAnimation.Type = (PanelbarAnimationType) Enum.Parse(typeof(PanelbarAnimationType), ddlExpandType.SelectedItem.Text);
			RadPanelbar1.CollapseAnimation.Type = (PanelbarAnimationType) Enum.Parse(typeof(PanelbarAnimationType), ddlCollapseType.SelectedItem.Text);
		}

		private void btnApplyChanges_Click(object sender, EventArgs e)
		{
			// IsValid reflects the required and range validators on the four boxes. If any of them
			// fails, nothing is applied.
			if(this.IsValid)
				this.SetPanelbarAnimations();
		}
	}
}
