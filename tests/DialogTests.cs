/*
 * Drives the designer's item editor form with button clicks against a real panelbar and checks
 * that each edit in its tree view reaches the item collection. It also checks that BitmapToRegion
 * keeps only pixels with non-zero alpha. Texts here lists only item text, with children nested in
 * parentheses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WebControls;
using Telerik.WebControls.Design;
using Telerik.WebControls.Design.Panelbar;
using Xunit;

namespace PanelbarTests
{
	/// <summary>
	/// The item-builder dialog, run as the designer opens it; it needs a display.
	/// </summary>
	public class DialogTests
	{
		private static string Texts(RadPanelItemCollection items)
		{
			string texts = "";
			foreach (RadPanelItem item in items)
			{
				texts += item.Text + (item.Items.Count > 0 ? "(" + Texts(item.Items) + ")" : "") + " ";
			}
			return texts.Trim();
		}

		[Fact]
		public void DialogAddsMovesAndRemovesThePanelbarItems()
		{
			RadPanelbar panelbar = new RadPanelbar();
			RadPanelItem a = new RadPanelItem();
			a.Text = "A";
			panelbar.Items.Add(a);
			a.Items.Add(new RadPanelItem());
			a.Items[0].Text = "A1";

			using (RadPanelbarEditorForm form = new RadPanelbarEditorForm(panelbar))
			{
				// The form is shown, not run modally, so the test can go on pressing its buttons.
				form.Show();
				// Controls are looked up by name in form.Controls, so they must be direct children
				// of the form with these names.
				TreeView tree = (TreeView)form.Controls["treeView"];
				Action<string> click = delegate(string name) { ((Button)form.Controls[name]).PerformClick(); };

				click("addRootItemButton");
				click("addChildItemButton");
				// The new root becomes the selected node, which is why "Add child" puts its item
				// under it. The default texts are the form's own.
				Assert.Equal("A(A1) Root RadPanelItem 2(Child RadPanelItem 1)", Texts(panelbar.Items));

				tree.SelectedNode = tree.Nodes[1];
				// Moving up and then down returns the second root to its place. Moving in then
				// makes it the last child of A and carries its own child along.
				click("moveUpButton");
				click("moveDownButton");
				click("moveInButton");
				Assert.Equal("A(A1 Root RadPanelItem 2(Child RadPanelItem 1))", Texts(panelbar.Items));
				Assert.Same(a, panelbar.Items[0].Items[1].Owner);

				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				// Moving A1 out puts it at top level after A, and Remove then deletes it, leaving
				// A as the only top node.
				click("moveOutButton");
				click("removeButton");
				Assert.Equal("A(Root RadPanelItem 2(Child RadPanelItem 1))", Texts(panelbar.Items));
				Assert.Equal("A", tree.Nodes[0].Text);
				Assert.Null(tree.Nodes[0].NextNode);
				Assert.Equal("Root RadPanelItem 2", tree.Nodes[0].Nodes[0].Text);

				// Once the last node is removed, the grid no longer shows its item for editing.
				tree.SelectedNode = tree.Nodes[0];
				click("removeButton");
				// After the last node is removed, nothing is selected.
				Assert.Null(tree.SelectedNode);
				foreach (Control control in form.Controls)
				{
					Assert.False(control is PropertyGrid && ((PropertyGrid)control).SelectedObject != null);
				}

				click("btnOK");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}

		[Fact]
		public void BitmapToRegionCoversTheOpaquePixelsOnly()
		{
			// A new bitmap starts fully transparent. A blue pixel with alpha 1 still counts as
			// opaque, so any non-zero alpha is kept.
			using (Bitmap bitmap = new Bitmap(3, 2))
			{
				bitmap.SetPixel(0, 0, Color.Red);
				bitmap.SetPixel(2, 0, Color.Red);
				bitmap.SetPixel(1, 1, Color.FromArgb(1, Color.Blue));
				Region region = BitmapToRegion.Convert(bitmap);
				Assert.True(region.IsVisible(0, 0) && region.IsVisible(2, 0) && region.IsVisible(1, 1));
				// The three untouched pixels stay outside the region, and (3,0) lies beyond the
				// bitmap's width.
				Assert.False(region.IsVisible(1, 0) || region.IsVisible(0, 1) || region.IsVisible(2, 1) || region.IsVisible(3, 0));
			}
		}
	}
}
