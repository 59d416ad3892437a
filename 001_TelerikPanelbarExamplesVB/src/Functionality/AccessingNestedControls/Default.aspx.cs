/*
 * Finds the text boxes and button inside the panel item with value "TemplatedItem" on every load
 * and attaches Send's click there. Default text is filled in only on the first request. Send shows
 * a greeting built from the encoded first and last names.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Functionality.AccessingNestedControls
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;
		protected System.Web.UI.WebControls.Label Info;

		/// <summary>
		/// These fields are set in Page_Load by searching the item's template, so they are valid
		/// only after that has run.
		/// </summary>
		private System.Web.UI.WebControls.TextBox FirstName;
		private System.Web.UI.WebControls.TextBox LastName;
		private System.Web.UI.WebControls.TextBox Question;
		private System.Web.UI.WebControls.Button Send;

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
            // The lookups are repeated on each request because the fields do not survive between
            // requests; a failed lookup or a wrong type in the cast throws here.
            FirstName = (System.Web.UI.WebControls.TextBox)RadPanelbar1.FindItemByValue("TemplatedItem").FindControl("FirstName");
            LastName = (System.Web.UI.WebControls.TextBox)RadPanelbar1.FindItemByValue("TemplatedItem").FindControl("LastName");
            Question = (System.Web.UI.WebControls.TextBox)RadPanelbar1.FindItemByValue("TemplatedItem").FindControl("Question");
            Send = (System.Web.UI.WebControls.Button)RadPanelbar1.FindItemByValue("TemplatedItem").FindControl("Send");

            // Attached during Load on every request, before postback events are raised, so Send's
            // Click reaches the handler.
            Send.Click += new EventHandler(Send_Click);

			// Defaults are written only on the first request so that postbacks keep the user's
			// edits.
			if (!this.IsPostBack)
			{
                FirstName.Text = "John";
                LastName.Text = "Smith";
                Question.Text = "Hello ...";

			}

		}
		
		private void Send_Click(object sender, System.EventArgs e)
		{
			// With "Ann" and "Lee" typed in, the label reads "Dear Ann Lee, your ticket has been
			// send.".
			Info.Text = "Dear " + Server.HtmlEncode(FirstName.Text) + " " + Server.HtmlEncode(LastName.Text) + ", your ticket has been send.";
		}

	}

}
