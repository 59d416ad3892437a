/*
 * A component editor that opens the panelbar items editor. It gets the designer host through the
 * stored component's site and returns what that component's designer returns from
 * InvokeItemsCollectionEditor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;

namespace Telerik.WebControls.Design
{
	internal class RadPanelbarComponentEditor : ComponentEditor
	{
		private IComponent _instance;
		public RadPanelbarComponentEditor(IComponent instance)
			: base()
		{
			_instance = instance;
		}
		public override bool EditComponent(ITypeDescriptorContext context, object component)
		{
			IDesignerHost componentHost = (IDesignerHost)_instance.Site.GetService(typeof(IDesignerHost));
			RadPanelbarDesigner designer = (RadPanelbarDesigner)componentHost.GetDesigner(_instance);
			return designer.InvokeItemsCollectionEditor();
		}

	}

}
