/*
 * A builder dialog that edits a panelbar's item tree in place. On load, each item is mirrored as a
 * tree node whose Tag holds the item, and the property grid shows the selected node's item. The
 * add, remove, rename and move handlers change the panelbar's item collections directly and keep
 * the nodes in step. The OK, Cancel and Close buttons only set DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Telerik.WebControls.Design.Panelbar;

namespace Telerik.WebControls.Design
{
	internal class RadPanelbarEditorForm : ControlBuilderForm
	{
		private RadPanelbar panelbar;

		public RadPanelbarEditorForm(RadPanelbar panelbar)
		{
			this.panelbar = panelbar;

			InitializeComponent();
		}

		/// <summary>
		/// Walks the items depth-first, adding one node per item with the item in Tag, then
		/// recursing into its Items under that node. An item with empty Text is labelled by GetID
		/// instead.
		/// </summary>
		private void CreateNodesFromItems(RadPanelItemCollection items, TreeNodeCollection nodes)
		{
			TreeNode node;
			foreach (RadPanelItem item in items)
			{
				node = new TreeNode((item.Text == string.Empty ? item.GetID() : item.Text));
				node.Tag = item;
				nodes.Add(node);

				this.CreateNodesFromItems(item.Items, node.Nodes);
			}
		}

		private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.propertyGrid.SelectedObject = e.Node.Tag;
			this.propertyGrid.Update();
		}

		#region Components

		/// <summary>
		/// Wires the controls inherited from the base form to this form's handlers, and sets the
		/// title and size.
		/// </summary>
		protected void InitializeComponent()
		{
			this.SuspendLayout();
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
			this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.addRootItemButton.Click += new EventHandler(this.addRootItemButton_Click);
			this.addChildItemButton.Click += new EventHandler(this.addChildItemButton_Click);
			this.removeButton.Click += new EventHandler(this.removeButton_Click);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.label1.Text = "RadPanelBar Builder";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 425);
			this.Name = "RadPanelbarEditorForm";
			this.Load += new EventHandler(this.RadPanelbarEditorForm_Load);
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		private void treeView_KeyUp(object sender, KeyEventArgs e)
		{
			// F2 starts an in-place label edit on the selected node; treeView_AfterLabelEdit
			// applies the result.
			if (e.KeyCode == Keys.F2 && this.treeView.SelectedNode != null)
			{
				this.treeView.SelectedNode.BeginEdit();
				e.Handled = true;
			}
		}

		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// An empty or null label means the edit was cancelled or cleared, so the item text is
			// left as it was and a cleared label is cancelled back to it.
			if (e.Label != string.Empty && e.Label != null)
			{
				RadPanelItem panelItem = (RadPanelItem)e.Node.Tag;
				panelItem.Text = e.Label;

				e.Node.Text = e.Label;
				this.propertyGrid.SelectedObject = e.Node.Tag;
				this.propertyGrid.Update();
			}
			else
			{
				e.CancelEdit = true;
			}
		}

		private void RadPanelbarEditorForm_Load(object sender, EventArgs e)
		{
			this.CreateNodesFromItems(panelbar.Items, this.treeView.Nodes);

			// Selecting the first node fills the grid through TreeView_AfterSelect; an empty
			// panelbar leaves the grid blank.
			if (this.treeView.Nodes.Count > 0)
			{
				this.treeView.SelectedNode = this.treeView.Nodes[0];
			}
			this.treeView.Focus();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void addRootItemButton_Click(object sender, EventArgs e)
		{
			RadPanelItem item = new RadPanelItem();
			this.panelbar.Items.Add(item);
			// The number is the count after adding, so adding to a panelbar with two items names
			// the new one Root RadPanelItem 3.
			item.Text = "Root RadPanelItem " + this.panelbar.Items.Count;
			TreeNode node = new TreeNode(item.Text);
			node.Tag = item;

			this.treeView.Nodes.Add(node);
			this.treeView.SelectedNode = this.treeView.Nodes[this.treeView.Nodes.Count - 1];
		}

		private void addChildItemButton_Click(object sender, EventArgs e)
		{
			// A child needs a selected parent; without one the click does nothing.
			if (this.treeView.SelectedNode == null)
				return;

			RadPanelItem selectedItem = (RadPanelItem)this.treeView.SelectedNode.Tag;
			
			RadPanelItem item = new RadPanelItem();
			selectedItem.Items.Add(item);
			item.Text = "Child RadPanelItem " + selectedItem.Items.Count;

			TreeNode node = new TreeNode(item.Text);
			node.Tag = item;
			this.treeView.SelectedNode.Nodes.Add(node);
			this.treeView.SelectedNode.Expand();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			TreeNode selected = treeView.SelectedNode;
			if (selected == null)
				return;

			RadPanelItem itemToDelete = (RadPanelItem)selected.Tag;
			// A node without a parent holds a root item from the panelbar's own collection;
			// otherwise the item is removed from its parent item's Items.
			if (selected.Parent == null)
			{
				panelbar.Items.Remove(itemToDelete);
			}
			else
			{
				RadPanelItemCollection items = ((RadPanelItem)selected.Parent.Tag).Items;
				items.Remove(itemToDelete);
			}
			selected.Remove();
			// With no node left selected, the grid stops showing the removed item.
			if (this.treeView.SelectedNode == null)
				this.propertyGrid.SelectedObject = null;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Editing Text in the grid relabels the selected node, matching a rename in the tree.
			if (e.ChangedItem.Label == "Text")
				this.treeView.SelectedNode.Text = (string)e.ChangedItem.Value;
		}

		protected override void PerformDragDrop(TreeNode sourceNode, TreeNode destinationNode)
		{
			RadPanelItem sourcePanelItem = (RadPanelItem)sourceNode.Tag;
			RadPanelItem destinationPanelItem = (RadPanelItem)destinationNode.Tag;

			// The item is first detached from its owner's collection, then appended to the
			// destination item's children.
			sourcePanelItem.Owner.Items.Remove(sourcePanelItem);
			destinationPanelItem.Items.Add(sourcePanelItem);
		}


		protected override void MakeChild(object source, object destination)
		{
			RadPanelItem sourcePanelItem = (RadPanelItem)source;
			RadPanelItem destinationPanelItem = (RadPanelItem)destination;

			sourcePanelItem.Owner.Items.Remove(sourcePanelItem);
			destinationPanelItem.Items.Add(sourcePanelItem);
		}

		protected override void MakeSibling(int index, object source, object destination)
		{
			MoveItemAt(index, source, destination);
		}


		/// <summary>
		/// Shared by MakeSibling, MoveUp and MoveDown. It removes the item from its owner, then
		/// inserts it at index in the destination item, or in the root collection when destination
		/// is null. The index counts after removal: moving A in [A, B, C] to index 1 gives [B, A,
		/// C].
		/// </summary>
		private void MoveItemAt(int index, object source, object destination)
		{
			RadPanelItem sourcePanelItem = (RadPanelItem)source;
			RadPanelItem destinationPanelItem = (RadPanelItem)destination;

			sourcePanelItem.Owner.Items.Remove(sourcePanelItem);
			if (destinationPanelItem != null)
			{
				destinationPanelItem.Items.Insert(index, sourcePanelItem);
			}
			else
			{
				this.panelbar.Items.Insert(index, sourcePanelItem);
			}
		}

		protected override void MoveDown(int index, object source, object destination)
		{
			MoveItemAt(index, source, destination);
		}

		protected override void MoveUp(int index, object source, object destination)
		{
			MoveItemAt(index, source, destination);
		}
	}
}
