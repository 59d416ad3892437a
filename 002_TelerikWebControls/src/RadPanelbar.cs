using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls.Design;
using Telerik.WebControls.Ide.IntelliSense.RadPanelbar;
using Telerik.WebControls.Serialization.Panelbar;

[assembly: WebResource(Telerik.WebControls.RadPanelbar.ScriptResource, "text/javascript")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PanelbarTests")]

namespace Telerik.WebControls
{
	/// <summary>
	/// A panelbar: a list of items, nested to any depth, whose content parts expand and collapse in
	/// the browser. Items come from markup, from code or from a data source.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	[ToolboxData("<{0}:RadPanelbar runat=\"server\"></{0}:RadPanelbar>")]
	[Designer(typeof(RadPanelbarDesigner))]
	[Editor(typeof(RadPanelbarComponentEditor), typeof(ComponentEditor))]
	[RadControlAutoIntelliSense("urn:Telerik.WebControls.RadPanelbar")]
	public class RadPanelbar : WebControl, IRadPanelItemContainer, INamingContainer, IPostBackEventHandler, IPostBackDataHandler, IDataBinder
	{
		#region Data Members

		internal const string ScriptResource = "Telerik.WebControls.Scripts.RadPanelbar.js";

		private RadPanelItemCollection _items;
		private ITemplate _itemTemplate;
		private object _dataSource;
		private PanelbarAnimation _expandAnimation;
		private PanelbarAnimation _collapseAnimation;

		#endregion

		#region Events

		/// <summary>
		/// Raised on postback when an item without a NavigateUrl is clicked; the item is selected.
		/// </summary>
		public event RadPanelbarEventHandler ItemClick;

		/// <summary>
		/// Raised when an item is set up in the panelbar, after its template is instantiated.
		/// </summary>
		public event RadPanelbarEventHandler ItemCreated;

		/// <summary>
		/// Raised when an item has taken its fields from its data object.
		/// </summary>
		public event RadPanelbarEventHandler ItemDataBound;

		#endregion

		#region Properties

		/// <summary>
		/// The root items.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(PanelItemCollectionEditor), typeof(UITypeEditor))]
		public RadPanelItemCollection Items
		{
			get
			{
				if (_items == null)
				{
					_items = new RadPanelItemCollection(this);
					_items.SetParent(this);
				}
				return _items;
			}
		}

		IRadPanelItemContainer IRadPanelItemContainer.Owner
		{
			get { return null; }
		}

		/// <summary>
		/// The template instantiated in every item that has no ItemTemplate of its own.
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
		/// The first selected item of the whole tree, or null.
		/// </summary>
		[Browsable(false)]
		public RadPanelItem SelectedItem
		{
			get
			{
				foreach (RadPanelItem item in this.GetAllItems())
				{
					if (item.Selected)
					{
						return item;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The name of the skin: a folder under SkinsPath that holds its styles.css.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue("Default")]
		public string Skin
		{
			get { return (string)this.GetState("Skin", "Default"); }
			set { this.ViewState["Skin"] = value; }
		}

		/// <summary>
		/// The application-relative folder that holds one folder per skin.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue("~/Skins")]
		public string SkinsPath
		{
			get { return (string)this.GetState("SkinsPath", "~/Skins"); }
			set { this.ViewState["SkinsPath"] = value; }
		}

		[Category("Behavior")]
		[DefaultValue(PanelbarExpandMode.MultipleExpandedItems)]
		[ClientSerializable]
		public PanelbarExpandMode ExpandMode
		{
			get { return (PanelbarExpandMode)this.GetState("ExpandMode", PanelbarExpandMode.MultipleExpandedItems); }
			set { this.ViewState["ExpandMode"] = value; }
		}

		[Category("Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ClientSerializable]
		public PanelbarAnimation ExpandAnimation
		{
			get
			{
				if (_expandAnimation == null)
				{
					_expandAnimation = new PanelbarAnimation("ExpandAnimation", this.ViewState);
				}
				return _expandAnimation;
			}
		}

		[Category("Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ClientSerializable]
		public PanelbarAnimation CollapseAnimation
		{
			get
			{
				if (_collapseAnimation == null)
				{
					_collapseAnimation = new PanelbarAnimation("CollapseAnimation", this.ViewState);
				}
				return _collapseAnimation;
			}
		}

		/// <summary>
		/// An IEnumerable, an IListSource (DataSet, DataTable) or a DataView; DataBind makes an item
		/// of each of its data objects.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		/// <summary>
		/// The table of a DataSet to bind to; empty means the first.
		/// </summary>
		[Category("Data")]
		[DefaultValue("")]
		public string DataMember
		{
			get { return (string)this.GetState("DataMember", String.Empty); }
			set { this.ViewState["DataMember"] = value; }
		}

		[Category("Data")]
		[DefaultValue("")]
		public string DataTextField
		{
			get { return (string)this.GetState("DataTextField", String.Empty); }
			set { this.ViewState["DataTextField"] = value; }
		}

		[Category("Data")]
		[DefaultValue("")]
		public string DataValueField
		{
			get { return (string)this.GetState("DataValueField", String.Empty); }
			set { this.ViewState["DataValueField"] = value; }
		}

		[Category("Data")]
		[DefaultValue("")]
		public string DataNavigateUrlField
		{
			get { return (string)this.GetState("DataNavigateUrlField", String.Empty); }
			set { this.ViewState["DataNavigateUrlField"] = value; }
		}

		/// <summary>
		/// With DataFieldParentID, the field that other data objects name as their parent.
		/// </summary>
		[Category("Data")]
		[DefaultValue("")]
		public string DataFieldID
		{
			get { return (string)this.GetState("DataFieldID", String.Empty); }
			set { this.ViewState["DataFieldID"] = value; }
		}

		/// <summary>
		/// With DataFieldID, the field that names an item's parent; empty makes a root item.
		/// </summary>
		[Category("Data")]
		[DefaultValue("")]
		public string DataFieldParentID
		{
			get { return (string)this.GetState("DataFieldParentID", String.Empty); }
			set { this.ViewState["DataFieldParentID"] = value; }
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		#endregion

		#region Methods

		private object GetState(string key, object defaultValue)
		{
			object value = this.ViewState[key];
			return value == null ? defaultValue : value;
		}

		/// <summary>
		/// Every item of the tree, each followed by its child items.
		/// </summary>
		public ArrayList GetAllItems()
		{
			ArrayList allItems = new ArrayList();
			AddAllItems(this.Items, allItems);
			return allItems;
		}

		private static void AddAllItems(RadPanelItemCollection items, ArrayList allItems)
		{
			foreach (RadPanelItem item in items)
			{
				allItems.Add(item);
				AddAllItems(item.Items, allItems);
			}
		}

		public RadPanelItem FindItemByValue(string value)
		{
			foreach (RadPanelItem item in this.GetAllItems())
			{
				if (item.Value == value)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the item whose resolved NavigateUrl equals the url, which must be in resolved form.
		/// </summary>
		public RadPanelItem FindItemByUrl(string url)
		{
			foreach (RadPanelItem item in this.GetAllItems())
			{
				if (item.ResolveUrl(item.NavigateUrl) == url)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Attaches the item under its owner as a child control, instantiates its template and
		/// raises ItemCreated. A data-bound item then takes its text, value and URL from the data
		/// object, and ItemDataBound is raised.
		/// </summary>
		internal void SetUpPanelItem(IRadPanelItemContainer owner, RadPanelItem item, object dataObject, bool dataBound)
		{
			((Control)owner).Controls.Add(item);
			ITemplate template = item.ItemTemplate != null ? item.ItemTemplate : this.ItemTemplate;
			if (template != null)
			{
				template.InstantiateIn(item);
			}
			this.OnItemCreated(new RadPanelbarEventArgs(item));

			if (dataBound)
			{
				item.DataItem = dataObject;
				item.Text = this.DataTextField.Length > 0 ? DataBinder.Eval(dataObject, this.DataTextField, "{0}") : dataObject.ToString();
				if (this.DataValueField.Length > 0)
				{
					item.Value = DataBinder.Eval(dataObject, this.DataValueField, "{0}");
				}
				if (this.DataNavigateUrlField.Length > 0)
				{
					item.NavigateUrl = DataBinder.Eval(dataObject, this.DataNavigateUrlField, "{0}");
				}
				this.OnItemDataBound(new RadPanelbarEventArgs(item));
			}
		}

		protected virtual void OnItemClick(RadPanelbarEventArgs e)
		{
			if (this.ItemClick != null)
			{
				this.ItemClick(this, e);
			}
		}

		protected virtual void OnItemCreated(RadPanelbarEventArgs e)
		{
			if (this.ItemCreated != null)
			{
				this.ItemCreated(this, e);
			}
		}

		protected virtual void OnItemDataBound(RadPanelbarEventArgs e)
		{
			if (this.ItemDataBound != null)
			{
				this.ItemDataBound(this, e);
			}
		}

		#endregion

		#region Data binding

		/// <summary>
		/// Replaces the items with one item for each data object of the DataSource.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			IDataBinder binder = this;
			if (this.DataSource is DataView)
			{
				binder.BindToIListSource(binder.ConvertDataViewToDataTable((DataView)this.DataSource));
			}
			else if (this.DataSource is IListSource)
			{
				binder.BindToIListSource((IListSource)this.DataSource);
			}
			else if (this.DataSource is IEnumerable)
			{
				binder.BindToIEnumerable((IEnumerable)this.DataSource);
			}
		}

		void IDataBinder.BindToIEnumerable(IEnumerable dataSource)
		{
			this.Items.Clear();
			ArrayList dataObjects = new ArrayList();
			foreach (object dataObject in dataSource)
			{
				dataObjects.Add(dataObject);
			}
			this.BindItems(this, dataObjects, String.Empty);
		}

		/// <summary>
		/// Adds the data objects whose parent ID is parentId under the owner, each followed by its
		/// own children. Without DataFieldID and DataFieldParentID every data object is a root.
		/// </summary>
		private void BindItems(IRadPanelItemContainer owner, ArrayList dataObjects, string parentId)
		{
			bool hierarchical = this.DataFieldID.Length > 0 && this.DataFieldParentID.Length > 0;
			foreach (object dataObject in dataObjects)
			{
				if (!hierarchical || DataBinder.Eval(dataObject, this.DataFieldParentID, "{0}") == parentId)
				{
					RadPanelItem item = new RadPanelItem();
					owner.Items.AddDataBoundItem(item, dataObject);
					if (hierarchical)
					{
						this.BindItems(item, dataObjects, DataBinder.Eval(dataObject, this.DataFieldID, "{0}"));
					}
				}
			}
		}

		void IDataBinder.BindToIListSource(IListSource listSource)
		{
			((IDataBinder)this).BindToIEnumerable(((IDataBinder)this).ConvertToIEnumerable(listSource, this.DataMember));
		}

		IEnumerable IDataBinder.ConvertToIEnumerable(object dataSource, string dataMember)
		{
			IListSource listSource = dataSource as IListSource;
			if (listSource == null)
			{
				return (IEnumerable)dataSource;
			}
			IList list = listSource.GetList();
			if (!listSource.ContainsListCollection)
			{
				return list;
			}
			// A DataSet lists its tables as properties of its one list item.
			PropertyDescriptorCollection members = ((ITypedList)list).GetItemProperties(new PropertyDescriptor[0]);
			PropertyDescriptor member = dataMember == null || dataMember.Length == 0 ? members[0] : members.Find(dataMember, true);
			return (IEnumerable)member.GetValue(list[0]);
		}

		DataTable IDataBinder.ConvertDataViewToDataTable(DataView dataView)
		{
			return dataView.ToTable();
		}

		#endregion

		#region State

		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.Items).TrackViewState();
		}

		protected override object SaveViewState()
		{
			object state = base.SaveViewState();
			object itemsState = ((IStateManager)this.Items).SaveViewState();
			return (state == null && itemsState == null) ? null : new Pair(state, itemsState);
		}

		protected override void LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				Pair state = (Pair)savedState;
				base.LoadViewState(state.First);
				((IStateManager)this.Items).LoadViewState(state.Second);
			}
		}

		/// <summary>
		/// Applies the expanded items that the browser script posts: a JSON array of their positions
		/// in GetAllItems.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			int[] expanded = JsonSerializer.DeserializeIntegers(postCollection[postDataKey]);
			ArrayList allItems = this.GetAllItems();
			for (int i = 0; i < allItems.Count; i++)
			{
				RadPanelItem item = (RadPanelItem)allItems[i];
				bool isExpanded = Array.IndexOf(expanded, i) >= 0;
				if (item.Expanded != isExpanded)
				{
					item.Expanded = isExpanded;
				}
			}
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}

		/// <summary>
		/// The argument is the clicked item's position in GetAllItems; that item alone is selected.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			ArrayList allItems = this.GetAllItems();
			foreach (RadPanelItem panelItem in allItems)
			{
				panelItem.Selected = false;
			}
			RadPanelItem item = (RadPanelItem)allItems[Int32.Parse(eventArgument)];
			item.Selected = true;
			this.OnItemClick(new RadPanelbarEventArgs(item));
		}

		#endregion

		#region Rendering

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			this.Page.ClientScript.GetPostBackEventReference(this, String.Empty);
			this.Page.ClientScript.RegisterClientScriptResource(typeof(RadPanelbar), ScriptResource);
			this.Page.ClientScript.RegisterStartupScript(typeof(RadPanelbar), this.ClientID,
				String.Format("new RadPanelbar('{0}', '{1}', {2});", this.ClientID, this.UniqueID, JsonSerializer.Serialize(this)), true);
		}

		/// <summary>
		/// Renders the skin's stylesheet, then the panelbar with its items and the hidden field that
		/// carries the expanded items back.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
			writer.AddAttribute(HtmlTextWriterAttribute.Href, this.ResolveUrl(this.SkinsPath + "/" + this.Skin + "/styles.css"));
			writer.RenderBeginTag(HtmlTextWriterTag.Link);
			writer.RenderEndTag();
			base.Render(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			RenderItems(writer, this.Items, "rpRoot");

			ArrayList expanded = new ArrayList();
			ArrayList allItems = this.GetAllItems();
			for (int i = 0; i < allItems.Count; i++)
			{
				if (((RadPanelItem)allItems[i]).Expanded)
				{
					expanded.Add(i.ToString());
				}
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_state");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "[" + String.Join(",", (string[])expanded.ToArray(typeof(string))) + "]");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		internal static void RenderItems(HtmlTextWriter writer, RadPanelItemCollection items, string cssClass)
		{
			if (items.Count > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Ul);
				foreach (RadPanelItem item in items)
				{
					item.RenderControl(writer);
				}
				writer.RenderEndTag();
			}
		}

		#endregion
	}
}
