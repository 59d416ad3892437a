/*
 * Lists the skin folders found under the panelbar's skins path as radio options and preselects the
 * panelbar's current skin on the first request. Choosing another option applies that skin to the
 * panelbar. Before each render, every option's text is rewritten as a thumbnail image followed by
 * the skin name. Load and PreRender are attached in the constructor, and the selection handler is
 * attached in OnInit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Appearance.Skins
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;

		public DefaultVB()
		{
			this.Load += new EventHandler(Page_Load);
			this.PreRender += new EventHandler(DefaultVB_PreRender);
		}
	
		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			this.RadioButtonList1.SelectedIndexChanged += new EventHandler(RadioButtonList1_SelectedIndexChanged);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion
		
		private void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// Server.MapPath turns the virtual SkinsPath into the physical directory, so each
				// skin is expected to be one subfolder there.
				string path = Server.MapPath(RadPanelbar1.SkinsPath);

				DirectoryInfo info = new DirectoryInfo(path);
				ArrayList list = new ArrayList();
				foreach (DirectoryInfo dir in info.GetDirectories())
					list.Add(dir);

				RadioButtonList1.DataSource = list;
				RadioButtonList1.DataBind();

				// Preselects the option whose value equals the panelbar's current Skin, so the
				// list matches what is shown.
				ListItem item = RadioButtonList1.Items.FindByValue(RadPanelbar1.Skin);
				item.Selected = true;
			}		
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs on the postback after a new pick; the option's value is the skin name.
			RadPanelbar1.Skin = RadioButtonList1.Items[RadioButtonList1.SelectedIndex].Value;
		}

		private void DefaultVB_PreRender(object sender, System.EventArgs e)
		{
			foreach (ListItem item in RadioButtonList1.Items)
			{
				// PreRender runs after the event handlers on every request, so the text is rebuilt
				// from the value each time. For value "Blue" the result is an image from
				// thumbnails/Blue.gif followed by " Blue". Clicking the image calls the parent
				// element's click when that exists.
				item.Text = String.Format(@"<img src='thumbnails/{0}.gif' alt='' onclick='if(this.parentNode.click)this.parentNode.click();'/> {0}" ,item.Value);
			}
		}
	}
}
