using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using Telerik.WebControls.Design.Panelbar;

namespace Telerik.WebControls
{
	/// <summary>
	/// One item of the panelbar: a header with its text, link and image, and a content part that
	/// holds the item's template, the controls added to it and its child items.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	[ToolboxItem(false)]
	public class RadPanelItem : Control, IRadPanelItemContainer, IStateManager, INamingContainer
	{
		#region Data Members

		private RadPanelItemCollection _items;
		private IRadPanelItemContainer _owner;
		private ITemplate _itemTemplate;
		private object _dataItem;

		#endregion

		#region Constructors

		public RadPanelItem()
		{
			_items = new RadPanelItemCollection(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The child items; they render inside this item's content part.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public RadPanelItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>
		/// The panelbar or the item whose collection holds this item; the collection sets it.
		/// </summary>
		[Browsable(false)]
		public IRadPanelItemContainer Owner
		{
			get { return _owner; }
			internal set { _owner = value; }
		}

		/// <summary>
		/// The panelbar this item is set up in, as its child collection knows it.
		/// </summary>
		[Browsable(false)]
		public RadPanelbar Panelbar
		{
			get { return _items.Panelbar; }
		}

		/// <summary>
		/// The template instantiated in this item; without one the panelbar's ItemTemplate is used.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(RadPanelItem))]
		[Browsable(false)]
		public ITemplate ItemTemplate
		{
			get { return _itemTemplate; }
			set { _itemTemplate = value; }
		}

		/// <summary>
		/// The data object this item was bound to; it is not kept across postbacks.
		/// </summary>
		[Browsable(false)]
		public object DataItem
		{
			get { return _dataItem; }
			set { _dataItem = value; }
		}

		[Category("Appearance")]
		[DefaultValue("")]
		public string Text
		{
			get { return (string)this.GetState("Text", String.Empty); }
			set { this.ViewState["Text"] = value; }
		}

		[Category("Behavior")]
		[DefaultValue("")]
		public string Value
		{
			get { return (string)this.GetState("Value", String.Empty); }
			set { this.ViewState["Value"] = value; }
		}

		/// <summary>
		/// The address the item's header links to; an item without one posts back when clicked.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue("")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string NavigateUrl
		{
			get { return (string)this.GetState("NavigateUrl", String.Empty); }
			set { this.ViewState["NavigateUrl"] = value; }
		}

		[Category("Appearance")]
		[DefaultValue("")]
		public string CssClass
		{
			get { return (string)this.GetState("CssClass", String.Empty); }
			set { this.ViewState["CssClass"] = value; }
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
		public string ImageUrl
		{
			get { return (string)this.GetState("ImageUrl", String.Empty); }
			set { this.ViewState["ImageUrl"] = value; }
		}

		/// <summary>
		/// Whether the image stands before (Left) or after (Right) the item's text.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(RadPanelItemImagePosition.Left)]
		public RadPanelItemImagePosition ImagePosition
		{
			get { return (RadPanelItemImagePosition)this.GetState("ImagePosition", RadPanelItemImagePosition.Left); }
			set { this.ViewState["ImagePosition"] = value; }
		}

		[Category("Behavior")]
		[DefaultValue(false)]
		public bool Selected
		{
			get { return (bool)this.GetState("Selected", false); }
			set { this.ViewState["Selected"] = value; }
		}

		/// <summary>
		/// Whether the item's content part is shown.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool Expanded
		{
			get { return (bool)this.GetState("Expanded", false); }
			set { this.ViewState["Expanded"] = value; }
		}

		#endregion

		#region Methods

		internal void SetID(string id)
		{
			this.ID = id;
		}

		internal string GetID()
		{
			return this.ID;
		}

		/// <summary>
		/// Marks every setting of the item as changed, so that all of them are saved in view state.
		/// </summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
		}

		/// <summary>
		/// Expands every item above this one, so that this item is shown.
		/// </summary>
		public void ExpandParentItems()
		{
			for (RadPanelItem parent = this.Owner as RadPanelItem; parent != null; parent = parent.Owner as RadPanelItem)
			{
				parent.Expanded = true;
			}
		}

		private object GetState(string key, object defaultValue)
		{
			object value = this.ViewState[key];
			return value == null ? defaultValue : value;
		}

		/// <summary>
		/// Renders the header, then the content part (the item's own controls and its child items)
		/// when there is one; it is hidden while the item is collapsed.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "rpItem" + (this.Expanded ? " rpExpanded" : "") + (this.Selected ? " rpSelected" : ""));
			writer.RenderBeginTag(HtmlTextWriterTag.Li);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ("rpLink " + this.CssClass).Trim());
			writer.AddAttribute(HtmlTextWriterAttribute.Href, this.NavigateUrl.Length > 0 ? this.ResolveUrl(this.NavigateUrl) : "#");
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			this.RenderImage(writer, RadPanelItemImagePosition.Left);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.WriteEncodedText(this.Text);
			writer.RenderEndTag();
			this.RenderImage(writer, RadPanelItemImagePosition.Right);
			writer.RenderEndTag();

			if (this.Controls.Count > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "rpSlide");
				if (!this.Expanded)
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				foreach (Control control in this.Controls)
				{
					if (!(control is RadPanelItem))
					{
						control.RenderControl(writer);
					}
				}
				RadPanelbar.RenderItems(writer, this.Items, "rpGroup");
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		/// <summary>
		/// Renders the item's image where the header reaches the image's position.
		/// </summary>
		private void RenderImage(HtmlTextWriter writer, RadPanelItemImagePosition position)
		{
			if (this.ImageUrl.Length > 0 && this.ImagePosition == position)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "rpImage rp" + position);
				writer.AddAttribute(HtmlTextWriterAttribute.Src, this.ResolveUrl(this.ImageUrl));
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, String.Empty);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
		}

		#endregion

		#region IStateManager Members

		/// <summary>
		/// The item's settings are saved by its owner's collection, not by the control tree.
		/// </summary>
		protected override object SaveViewState()
		{
			return null;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				Pair state = (Pair)savedState;
				((IStateManager)this.ViewState).LoadViewState(state.First);
				((IStateManager)_items).LoadViewState(state.Second);
			}
		}

		object IStateManager.SaveViewState()
		{
			object state = ((IStateManager)this.ViewState).SaveViewState();
			object itemsState = ((IStateManager)_items).SaveViewState();
			return (state == null && itemsState == null) ? null : new Pair(state, itemsState);
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
			((IStateManager)_items).TrackViewState();
		}

		#endregion
	}
}
