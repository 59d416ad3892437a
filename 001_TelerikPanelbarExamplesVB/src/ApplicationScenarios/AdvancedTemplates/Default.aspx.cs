/*
 * Loads two user controls on every request and appends them to the controls of the panelbar's
 * first root item, in that order.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.ApplicationScenarios.AdvancedTemplates
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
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
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		private void Page_Load(object sender, EventArgs e)
		{
			// There is no IsPostBack check because loaded controls are not rebuilt from view
			// state, so they must be re-added on each request to keep their state and events. This
			// needs at least one root item, and the order of the two adds sets their render order.
			this.RadPanelbar1.Items[0].Controls.Add( this.Page.LoadControl("Template1CS.ascx") );
			this.RadPanelbar1.Items[0].Controls.Add( this.Page.LoadControl("Template2CS.ascx") );
		}
	}
}
