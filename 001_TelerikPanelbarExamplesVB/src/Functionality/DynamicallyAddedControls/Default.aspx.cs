/*
 * When Apply is clicked, adds a new control to the currently selected panel item, chosen by the
 * radio list's index. Index 0 adds a Button, 1 a TextBox and 2 a Label. Page_Load and the
 * item-click handler have empty bodies.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using Telerik.QuickStart;

namespace Telerik.PanelbarExamplesVB.Functionality.DynamicallyAddedControls
{
	public class DefaultVB : Telerik.QuickStart.XhtmlPage
	{
		protected Telerik.WebControls.RadPanelbar RadPanelbar1;
		protected System.Web.UI.WebControls.Button Apply;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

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

			// Handlers are attached after InitializeComponent and before base.OnInit, when the
			// designer fields are already set.
			this.RadPanelbar1.ItemClick += new Telerik.WebControls.RadPanelbarEventHandler(this.RadPanelbar1_ItemClick);
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion
		
		private void Page_Load(object sender, EventArgs e) 
		{
		}

		private void RadPanelbar1_ItemClick(object sender, Telerik.WebControls.RadPanelbarEventArgs e)
		{
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			// With no selected item nothing is added.
			if (RadPanelbar1.SelectedItem != null)
			{
				// Any other index, including -1 when no option is chosen, matches no case and adds
				// nothing.
				switch (RadioButtonList1.SelectedIndex)
				{
					case 0:
						Button button = new Button();
						button.Text = "Button";
						// The new control is added only within this postback's handler; nothing
						// here adds it again on later requests.
						RadPanelbar1.SelectedItem.Controls.Add(button);
						break;

					case 1:
						TextBox textBox = new TextBox();
						textBox.Text = "TextBox";
						RadPanelbar1.SelectedItem.Controls.Add(textBox);
						break;

					case 2:
						Label label = new Label();
						label.Text = "Label";
						RadPanelbar1.SelectedItem.Controls.Add(label);
						break;
				}
			}
		}
	}
}
