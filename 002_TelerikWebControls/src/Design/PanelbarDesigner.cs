/*
 * Visual Studio designer for RadPanelbar. It renders the control as design-time HTML, using sample
 * rows when a DataSource binding exists. It exposes the data-binding properties in the property
 * grid with data-source and field pickers. It opens the Build RadPanelbar editor and supports
 * template editing for the shared item template and for each item. Design-time data is cached in a
 * sample table, and the cache is dropped whenever DataSource or DataMember changes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Web.UI;
using System.Web.UI.Design;
using System.Collections;
using Telerik.WebControls;
using Telerik.WebControls.Design;
using Telerik.WebControls.Design.Panelbar;
using System.Windows.Forms;

namespace Telerik.WebControls.Design
{
	/// <summary>
	/// Template-editing verb that records which panel item it edits, so Get/SetTemplateContent can
	/// target that item's ItemTemplate.
	/// </summary>
	internal class PanelbarTemplateEditingVerb : TemplateEditingVerb
	{
		private RadPanelItem _item;

		public RadPanelItem Item
		{
			get { return _item; }
		}

		public PanelbarTemplateEditingVerb(RadPanelItem item, string text, int index,
			TemplatedControlDesigner designer)
			: base(text, index, designer)
		{
			_item = item;
		}
	}

	public class RadPanelbarDesigner : System.Web.UI.Design.TemplatedControlDesigner, IDataSourceProvider
	{
		DesignerVerbCollection _verbs;
		RadPanelbar _panelbar;
		/// <summary>
		/// Cached sample table built from the bound source; null means it must be rebuilt on the
		/// next render.
		/// </summary>
		DataTable designTimeDataTable;

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			_panelbar = (RadPanelbar)component;
		}

		#region Overriden Methods

		public override DesignerVerbCollection Verbs
		{
			get
			{
				// The verb collection is created once and reused for every later request.
				if (_verbs == null)
				{
					_verbs = new DesignerVerbCollection();
					DesignerVerb verb = new DesignerVerb("Build RadPanelbar...",
						new EventHandler(OnBuildPanelbar));
					_verbs.Add(verb);
				}
				return _verbs;
			}
		}

		/// <summary>
		/// Resolves the DataSource binding expression together with DataMember;
		/// GetSelectedDataSource below resolves the expression alone.
		/// </summary>
		public IEnumerable GetResolvedSelectedDataSource()
		{
			IEnumerable selectedDataSource = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if (dataBinding != null)
			{
				selectedDataSource = DesignTimeData.GetSelectedDataSource(_panelbar,
					dataBinding.Expression, DataMember);
			}
			return selectedDataSource;
		}

		public object GetSelectedDataSource()
		{
			object selectedDataSource = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if (dataBinding != null)
			{
				selectedDataSource = DesignTimeData.GetSelectedDataSource(_panelbar,
					dataBinding.Expression);
			}
			return selectedDataSource;
		}

		/// <summary>
		/// When bound, the panelbar is filled with at least 5 sample rows before rendering. The
		/// placeholder text is returned if there are no items. Any exception is turned into
		/// placeholder text carrying the exception details instead of escaping to the designer.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			string designHtml = GetEmptyDesignTimeHtml();
			try
			{
				if (IsDataBound())
				{
					_panelbar.DataSource = GetDesignTimeDataSource(GetResolvedSelectedDataSource(), 5);
					_panelbar.DataBind();
				}

				if (_panelbar.Items.Count > 0)
				{
					UpdateControl();
					designHtml = base.GetDesignTimeHtml();
				}
			}
			catch(Exception ex)
			{
				designHtml = GetErrorDesignTimeHtml(ex);
			}
			finally
			{
				// Sample items are removed after rendering so they never stay on the real control
				// or get persisted.
				if (IsDataBound())
				{
					_panelbar.Items.Clear();
				}
			}

			return designHtml;
		}

		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			return CreatePlaceHolderDesignTimeHtml(e.ToString());
		}

		/// <summary>
		/// Only a table sampled from a real source is cached. The dummy table used when no source
		/// resolves is created again on each call.
		/// </summary>
		protected IEnumerable GetDesignTimeDataSource(IEnumerable selectedDataSource, int minimumRows)
		{
			DataTable dataTable = designTimeDataTable;
			if (dataTable == null)
			{
				if (selectedDataSource != null)
				{
					designTimeDataTable = DesignTimeData.CreateSampleDataTable(selectedDataSource);
					dataTable = designTimeDataTable;
				}
				if (dataTable == null)
				{
					dataTable = DesignTimeData.CreateDummyDataTable();
				}
			}
			return DesignTimeData.GetDesignTimeDataSource(dataTable, minimumRows);
		}

		protected internal virtual void OnDataSourceChanged()
		{
			designTimeDataTable = null;
		}

		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			// Changes to DataSource or DataMember made through the component also invalidate the
			// cached sample table.
			if (e.Member != null)
			{
				string name = e.Member.Name;
				if (name.Equals("DataSource") || name.Equals("DataMember"))
				{
					OnDataSourceChanged();
				}
			}
			base.OnComponentChanged(sender, e);
		}

		private bool IsDataBound()
		{
			return DataBindings["DataSource"] != null;
		}

		protected override string GetEmptyDesignTimeHtml()
		{
			return CreatePlaceHolderDesignTimeHtml("Right-click and select Build RadPanelbar...");
		}

		/// <summary>
		/// Replaces the descriptor with a string property declared on this designer, keeping the
		/// original attributes and adding the converter. The property grid then edits the
		/// designer's forwarding properties. The named property must already be in the dictionary.
		/// </summary>
		private void CreateProperty(string propertyName, IDictionary properties, System.Type converter)
		{
			PropertyDescriptor prop = (PropertyDescriptor)properties[propertyName];
			Attribute[] typeConverter = new Attribute[prop.Attributes.Count + 1];
			prop.Attributes.CopyTo(typeConverter, 0);
			typeConverter[prop.Attributes.Count] = new TypeConverterAttribute(converter);
			properties[prop.Name] = TypeDescriptor.CreateProperty(this.GetType(), prop.Name,
				typeof(string), typeConverter);
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
			// DataSource and DataMember get their own pickers; the five field-name properties
			// share DataFieldConverter.
			CreateProperty("DataSource", properties, typeof(DataSourceConverter));
			CreateProperty("DataMember", properties, typeof(DataMemberConverter));
			CreateProperty("DataTextField", properties, typeof(DataFieldConverter));
			CreateProperty("DataFieldParentID", properties, typeof(DataFieldConverter));
			CreateProperty("DataFieldID", properties, typeof(DataFieldConverter));
			CreateProperty("DataValueField", properties, typeof(DataFieldConverter));
			CreateProperty("DataNavigateUrlField", properties, typeof(DataFieldConverter));
		}

		#region Public Properties

		public string DataNavigateUrlField
		{
			get
			{
				return this._panelbar.DataNavigateUrlField;
			}
			set
			{
				this._panelbar.DataNavigateUrlField = value;
			}
		}

		public string DataFieldID
		{
			get
			{
				return this._panelbar.DataFieldID;
			}
			set
			{
				this._panelbar.DataFieldID = value;
			}
		}

		public string DataValueField
		{
			get
			{
				return this._panelbar.DataValueField;
			}
			set
			{
				this._panelbar.DataValueField = value;
			}
		}

		public string DataFieldParentID
		{
			get
			{
				return this._panelbar.DataFieldParentID;
			}
			set
			{
				this._panelbar.DataFieldParentID = value;
			}
		}

		public string DataMember
		{
			get
			{
				return this._panelbar.DataMember;
			}
			set
			{
				this._panelbar.DataMember = value;
				OnDataSourceChanged();
			}
		}

		public string DataTextField
		{
			get
			{
				return this._panelbar.DataTextField;
			}
			set
			{
				this._panelbar.DataTextField = value;
			}
		}

		public string DataSource
		{
			get
			{
				DataBinding dataBinding = DataBindings["DataSource"];
				if (dataBinding != null)
				{
					return dataBinding.Expression;
				}
				return string.Empty;
			}
			set
			{
				// An empty or null value removes the binding, which makes IsDataBound false.
				// Otherwise the existing binding's expression is updated or a new binding is
				// created, and then it is added.
				if ((value == null) || (value.Length == 0))
				{
					DataBindings.Remove("DataSource");
				}
				else
				{
					DataBinding dataBinding = DataBindings["DataSource"];
					if (dataBinding == null)
					{
						dataBinding = new DataBinding("DataSource", typeof(IEnumerable), value);
					}
					else
					{
						dataBinding.Expression = value;
					}
					DataBindings.Add(dataBinding);
				}
				OnDataSourceChanged();
				OnBindingsCollectionChanged("DataSource");
			}
		}

		public override bool DesignTimeHtmlRequiresLoadComplete
		{
			get
			{
				// Rendering waits for load completion only when a DataSource binding exists.
				return IsDataBound();
			}
		}

		#endregion

		#endregion

		#region Other design-time code

		private void OnBuildPanelbar(object sender, System.EventArgs e)
		{
			ComponentEditor editor = new RadPanelbarComponentEditor(Component);
			editor.EditComponent(Component);
		}

		/// <summary>
		/// Runs the items editor inside a designer transaction. A canceled checkout returns false
		/// without editing; other checkout errors are rethrown. Closing the dialog without OK
		/// cancels the transaction, and acceptance raises the change notification before
		/// committing.
		/// </summary>
		internal bool InvokeItemsCollectionEditor()
		{
			IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
			using (DesignerTransaction dt = host.CreateTransaction("ItemsCollectionEditor"))
			{
				IComponentChangeService ccs = (IComponentChangeService)Component.Site.GetService(
					typeof(IComponentChangeService));
				if (ccs != null)
				{
					try
					{
						ccs.OnComponentChanging(Component, null);
					}
					catch (CheckoutException cex)
					{
						if (cex != CheckoutException.Canceled)
						{
							throw cex;
						}
						return false;
					}
				}
				if (!EditPanelItems())
				{
					dt.Cancel();
					return false;
				}
				if (ccs != null)
				{
					ccs.OnComponentChanged(Component, null, null, null);
				}
				dt.Commit();
			}
			return true;
		}

		private bool EditPanelItems()
		{
			using (RadPanelbarEditorForm dlg = new RadPanelbarEditorForm(this._panelbar))
			{
				return (dlg.ShowDialog() == DialogResult.OK);
			}
		}

		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			ITemplateEditingFrame frame = null;
			ITemplateEditingService tes = (ITemplateEditingService)GetService(
				typeof(ITemplateEditingService));

			if (tes != null)
			{
				// Verb index 0 edits the panelbar's ItemTemplate; any other index edits a single
				// item's template.
				if (verb.Index == 0)
				{
					frame = tes.CreateFrame(this, verb.Text, new string[] { "ItemTemplate" });
				}
				else
				{
					frame = tes.CreateFrame(this, verb.Text, new string[] { "Template" });
				}
			}
			return frame;
		}

		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
		{
			// Index 0 is the shared item template, and each item gets the next index; for two
			// items, the indices are 0, 1 and 2.
			ArrayList panelitemtemplates = new ArrayList();
			panelitemtemplates.Add(new TemplateEditingVerb("Item Template", 0,
				this));

			foreach (RadPanelItem item in _panelbar.GetAllItems())
			{
				panelitemtemplates.Add(new PanelbarTemplateEditingVerb(
					item, item.Text, panelitemtemplates.Count, this));
			}

			return (TemplateEditingVerb[])panelitemtemplates.ToArray(typeof(TemplateEditingVerb));
		}

		public override string GetTemplateContent(ITemplateEditingFrame editingFrame,
			string templateName, out bool allowEditing)
		{
			allowEditing = true;

			if (editingFrame.Verb is PanelbarTemplateEditingVerb)
			{
				PanelbarTemplateEditingVerb panelverb =
					(PanelbarTemplateEditingVerb)editingFrame.Verb;
				return GetTextFromTemplate(panelverb.Item.ItemTemplate);
			}

			return GetTextFromTemplate(_panelbar.ItemTemplate);
		}

		public override void SetTemplateContent(ITemplateEditingFrame editingFrame,
			string templateName, string templateContent)
		{
			// Empty content is ignored, so clearing a template in the editor leaves its previous
			// value in place.
			if (templateContent == null || templateContent.Length == 0)
				return;

			if (editingFrame.Verb is PanelbarTemplateEditingVerb)
			{
				PanelbarTemplateEditingVerb panelverb =
					(PanelbarTemplateEditingVerb)editingFrame.Verb;
				panelverb.Item.ItemTemplate = GetTemplateFromText(templateContent);
			}
			else
			{
				_panelbar.ItemTemplate = GetTemplateFromText(templateContent);
			}
		}
		#endregion


		#region Render methods

		private void UpdateControl()
		{
			_panelbar.Controls.Clear();
			UpdateControl(_panelbar);
		}

		/// <summary>
		/// Walks the item tree depth-first, clearing each item's controls and setting it up again
		/// before descending into its children.
		/// </summary>
		private void UpdateControl(IRadPanelItemContainer container)
		{
			foreach (RadPanelItem item in container.Items)
			{
				item.Controls.Clear();
				_panelbar.SetUpPanelItem(container, item, null, false);

				if (item.Items.Count > 0)
				{
					UpdateControl(item);
				}
			}
		}

		#endregion
	}
}
