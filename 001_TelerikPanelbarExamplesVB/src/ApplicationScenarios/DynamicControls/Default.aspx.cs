/*
 * Builds a multi-line text box, a required-field validator tied to it and an Export button on
 * every request. All three go inside the first child of the first root panel item. Clicking Export
 * copies the box's text, HTML-encoded, into Label1.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.ApplicationScenarios.DynamicControls
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox tb;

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
			// The controls are recreated on every request, postbacks included, so the posted text,
			// the validator and the button's Click can reach them.
			tb = new TextBox();
			// The fixed ID lets the validator find the box by ID and keeps the posted value
			// matched to the same control on each request.
			tb.ID = "tb1";
			tb.Height = Unit.Pixel(120);
			tb.TextMode = TextBoxMode.MultiLine;
			tb.Columns = 38;
			tb.Rows = 10;
			tb.Text = "This content has been dynamicaly added to the Controls collection of this panel item. ";
			tb.Text += "\n\nYou can write something here, and press the Export button...";
			
			RadPanelbar1.Items[0].Items[0].Controls.Add(tb);
			
			RequiredFieldValidator v = new RequiredFieldValidator();
			v.ControlToValidate = tb.ID;
			v.CssClass = "validator";
			v.ErrorMessage = "The text box cannot be empty";
			RadPanelbar1.Items[0].Items[0].Controls.Add(v);

			Button b = new Button();
			b.Text = "Export";
			b.CssClass = "embededButton";
			// The handler is attached on each build because a new Button is created every time.
			b.Click += new EventHandler(Button_Click);
			RadPanelbar1.Items[0].Items[0].Controls.Add(b);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			// Encoding shows typed markup as plain text; for example "<b>" appears literally
			// instead of as bold.
			Label1.Text = Server.HtmlEncode(tb.Text);
		}
	}
}
