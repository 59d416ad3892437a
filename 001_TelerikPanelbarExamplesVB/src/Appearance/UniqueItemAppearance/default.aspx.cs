/*
 * Hosts a panelbar whose appearance is set outside this class; Page_Load and the radio-list
 * handler have empty bodies.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Appearance.UniqueItemAppearance
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;

		public DefaultVB()
		{
			// Load is attached by hand here rather than by name-based wiring, so Page_Load is tied
			// to the event only through this line.
			this.Load += new EventHandler(Page_Load);
		}
		
		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		private void Page_Load(object sender, EventArgs e)
		{
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
