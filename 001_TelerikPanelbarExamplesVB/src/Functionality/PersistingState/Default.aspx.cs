/*
 * On every request, finds the panel item for the requested path and query. It expands that item's
 * ancestors and marks it selected through its CSS class. Then it reports the requested page, taken
 * from the "page" query parameter.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Functionality.PersistingState
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected System.Web.UI.WebControls.Label Label1;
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
			// Path plus query is passed as the lookup key, so items for the same page that differ
			// only in ?page= values can match separately. No match leaves the panelbar as it is.
			RadPanelItem item = RadPanelbar1.FindItemByUrl(Request.Url.PathAndQuery);
			
			if (item != null)
			{
				item.ExpandParentItems();
				ShowPath(item);
			}
			// "home" is used when the request has no page parameter.
			string page = "home";
			
			if (Request.QueryString["page"] != null)
			{
				page = Request.QueryString["page"];
			}
			// Encoded so a query value containing markup shows as text.
			Label1.Text = String.Format("This is the {0} page", Server.HtmlEncode(page));
		}
		
		private void ShowPath(RadPanelItem clickedItem)
		{			
			// Clears the class on every item of the panelbar first, so only the matched item ends
			// up with "selected".
			foreach (RadPanelItem i in clickedItem.Panelbar.GetAllItems())
			{
				i.CssClass = "";
			}
			clickedItem.CssClass = "selected";
		}
	}
}
