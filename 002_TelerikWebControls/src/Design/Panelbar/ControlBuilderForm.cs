using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WebControls.Design.Panelbar
{
	/// <summary>
	/// Base form of the item-builder dialog: a tree of the items, a property grid for the selected
	/// one, buttons that add, remove and move items, and OK, Cancel and Close. A move is handed to
	/// the derived form first, which moves the item, then the tree node is moved to match.
	/// </summary>
	public abstract class ControlBuilderForm : Form
	{
		#region Components

		protected TreeView treeView;
		protected PropertyGrid propertyGrid;
		protected Label label1;
		protected Button btnOK;
		protected Button btnCancel;
		protected Button btnClose;
		protected Button addRootItemButton;
		protected Button addChildItemButton;
		protected Button removeButton;
		protected ImageButton moveUpButton;
		protected ImageButton moveDownButton;
		protected ImageButton moveOutButton;
		protected ImageButton moveInButton;
		private ToolTip toolTip = new ToolTip();

		#endregion

		#region Constructors

		protected ControlBuilderForm()
		{
			this.SuspendLayout();
			this.label1 = new Label();
			this.label1.Font = new Font(this.Font, FontStyle.Bold);
			this.label1.SetBounds(10, 10, 400, 20);

			this.treeView = new TreeView();
			this.treeView.Name = "treeView";
			this.treeView.LabelEdit = true;
			this.treeView.AllowDrop = true;
			this.treeView.HideSelection = false;
			this.treeView.SetBounds(10, 40, 240, 330);
			this.treeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.treeView.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.DragOver += new DragEventHandler(this.treeView_DragOver);
			this.treeView.DragDrop += new DragEventHandler(this.treeView_DragDrop);

			this.moveUpButton = this.CreateMoveButton("moveUpButton", "MoveUp.png", "Move up", 40, new EventHandler(this.moveUpButton_Click));
			this.moveDownButton = this.CreateMoveButton("moveDownButton", "MoveDown.png", "Move down", 70, new EventHandler(this.moveDownButton_Click));
			this.moveOutButton = this.CreateMoveButton("moveOutButton", "MoveOut.png", "Out one level", 100, new EventHandler(this.moveOutButton_Click));
			this.moveInButton = this.CreateMoveButton("moveInButton", "MoveIn.png", "In one level", 130, new EventHandler(this.moveInButton_Click));

			this.propertyGrid = new PropertyGrid();
			this.propertyGrid.SetBounds(290, 40, 300, 330);
			this.propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.addRootItemButton = this.CreateButton("addRootItemButton", "Add root item", 10, AnchorStyles.Left);
			this.addChildItemButton = this.CreateButton("addChildItemButton", "Add child item", 100, AnchorStyles.Left);
			this.removeButton = this.CreateButton("removeButton", "Remove", 190, AnchorStyles.Left);
			this.btnOK = this.CreateButton("btnOK", "OK", 340, AnchorStyles.Right);
			this.btnCancel = this.CreateButton("btnCancel", "Cancel", 425, AnchorStyles.Right);
			this.btnClose = this.CreateButton("btnClose", "Close", 510, AnchorStyles.Right);

			this.Controls.AddRange(new Control[] { this.label1, this.treeView, this.propertyGrid,
				this.moveUpButton, this.moveDownButton, this.moveOutButton, this.moveInButton,
				this.addRootItemButton, this.addChildItemButton, this.removeButton,
				this.btnOK, this.btnCancel, this.btnClose });
			this.ClientSize = new Size(600, 425);
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ResumeLayout(false);
		}

		private Button CreateButton(string name, string text, int left, AnchorStyles anchor)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.SetBounds(left, 385, 80, 25);
			button.Anchor = AnchorStyles.Bottom | anchor;
			return button;
		}

		private ImageButton CreateMoveButton(string name, string image, string toolTip, int top, EventHandler click)
		{
			ImageButton button = new ImageButton();
			button.Name = name;
			this.toolTip.SetToolTip(button, toolTip);
			button.SetBounds(256, top, 24, 24);
			button.BackgroundImageSrc = image;
			button.Click += click;
			return button;
		}

		#endregion

		#region Moves

		/// <summary>
		/// Moves the source node's item under the destination node's item.
		/// </summary>
		protected abstract void PerformDragDrop(TreeNode sourceNode, TreeNode destinationNode);

		/// <summary>
		/// Makes the source item the last child of the destination item.
		/// </summary>
		protected abstract void MakeChild(object source, object destination);

		/// <summary>
		/// Moves the source item to the index among the destination item's children, or among the
		/// root items when the destination is null. The index applies once the item is removed.
		/// </summary>
		protected abstract void MakeSibling(int index, object source, object destination);

		/// <summary>
		/// Moves the source item one place up inside the same parent, as MakeSibling does.
		/// </summary>
		protected abstract void MoveUp(int index, object source, object destination);

		/// <summary>
		/// Moves the source item one place down inside the same parent, as MakeSibling does.
		/// </summary>
		protected abstract void MoveDown(int index, object source, object destination);

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			TreeNode node = this.treeView.SelectedNode;
			if (node != null && node.PrevNode != null)
			{
				this.MoveUp(node.Index - 1, node.Tag, ParentTag(node));
				this.MoveNode(node, node.Parent, node.Index - 1);
			}
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			TreeNode node = this.treeView.SelectedNode;
			if (node != null && node.NextNode != null)
			{
				this.MoveDown(node.Index + 1, node.Tag, ParentTag(node));
				this.MoveNode(node, node.Parent, node.Index + 1);
			}
		}

		private void moveOutButton_Click(object sender, EventArgs e)
		{
			TreeNode node = this.treeView.SelectedNode;
			if (node != null && node.Parent != null)
			{
				TreeNode parent = node.Parent;
				this.MakeSibling(parent.Index + 1, node.Tag, ParentTag(parent));
				this.MoveNode(node, parent.Parent, parent.Index + 1);
			}
		}

		private void moveInButton_Click(object sender, EventArgs e)
		{
			TreeNode node = this.treeView.SelectedNode;
			if (node != null && node.PrevNode != null)
			{
				TreeNode destination = node.PrevNode;
				this.MakeChild(node.Tag, destination.Tag);
				this.MoveNode(node, destination, destination.Nodes.Count);
			}
		}

		private static object ParentTag(TreeNode node)
		{
			return node.Parent == null ? null : node.Parent.Tag;
		}

		/// <summary>
		/// Moves the node to the index among the parent's nodes (the roots when the parent is null)
		/// and selects it.
		/// </summary>
		private void MoveNode(TreeNode node, TreeNode parent, int index)
		{
			node.Remove();
			(parent == null ? this.treeView.Nodes : parent.Nodes).Insert(index, node);
			if (parent != null)
			{
				parent.Expand();
			}
			this.treeView.SelectedNode = node;
		}

		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			this.treeView.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void treeView_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		/// <summary>
		/// A node dropped onto another node becomes its last child; a drop onto the node itself or
		/// onto one of its own children is ignored.
		/// </summary>
		private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode source = (TreeNode)e.Data.GetData(typeof(TreeNode));
			TreeNode destination = this.treeView.GetNodeAt(this.treeView.PointToClient(new Point(e.X, e.Y)));
			for (TreeNode node = destination; node != null; node = node.Parent)
			{
				if (node == source)
				{
					return;
				}
			}
			if (source != null && destination != null)
			{
				this.PerformDragDrop(source, destination);
				this.MoveNode(source, destination, destination.Nodes.Count);
			}
		}

		#endregion
	}
}
