/*
 * A modal property-grid editor for the panelbar items that hands all the editing to the panelbar
 * designer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI.Design;

namespace Telerik.WebControls.Design
{
	public class PanelItemCollectionEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IDesignerHost componentHost = (IDesignerHost)context.GetService(typeof(IDesignerHost));
			IComponent instance = (IComponent)context.Instance;
			// The designer is taken from the designer host that the property context supplies.
			RadPanelbarDesigner designer = (RadPanelbarDesigner)componentHost.GetDesigner(instance);
			return designer.InvokeItemsCollectionEditor();
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
