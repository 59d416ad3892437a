/*
 * Property-grid editors that let a designer user pick a URL through the Web Forms URL builder
 * dialog. EditValue finds the edited component and passes it, along with the current value, to
 * BuildUrl. It also passes the caption, filter and options, which subclasses may override.
 * BuildUrl takes the page URL and the builder service from the component's site. ImageUrlEditor
 * changes only the caption and the file filter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Telerik.WebControls.Design.Panelbar
{
	internal class UrlEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a Windows Forms editor service no dialog can be shown, so the value is
			// returned unchanged.
			if (provider != null && provider.GetService(typeof(IWindowsFormsEditorService)) != null)
			{
				IComponent instance = null;
				if (context.Instance is IComponent)
				{
					instance = (IComponent)context.Instance;
				}
				else if (context.Instance is object[])
				{
					object[] instanceArray = (object[])context.Instance;
					if (instanceArray[0] is IComponent)
					{
						instance = (IComponent)instanceArray[0];
					}
				}
				string url = UrlEditor.BuildUrl(
					instance, 
					(string)value, 
					this.Caption, 
					this.Filter, 
					this.Options
					);

				// BuildUrl returns null when neither the component nor its panelbar has a site, or
				// when no builder service is found. The old value is then kept.
				if (url != null)
				{
					value = url;
				}

			}

			return value;
		}

		protected virtual string Caption
		{
			get
			{
				return "Select URL";
			}
		}

		protected virtual string Filter
		{
			get
			{
				return "All Files(*.*)|*.*|";
			}
		}

		protected virtual UrlBuilderOptions Options
		{
			get
			{
				return UrlBuilderOptions.None;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public static string BuildUrl(
			IComponent component,
			string initialUrl,
			string caption,
			string filter,
			UrlBuilderOptions options)
		{
			string baseUrl = string.Empty;
			string result = null;

			// A component without its own site is treated as a RadPanelItem and uses its
			// panelbar's site instead.
			ISite site = component.Site != null ? component.Site : ((RadPanelItem)component).Panelbar.Site;

			if (site == null)
				return null;

			// The open document's URL becomes the base for relative URLs; it stays empty when that
			// service is unavailable.
			IWebFormsDocumentService webFormsDoc = (IWebFormsDocumentService)site.GetService(typeof(IWebFormsDocumentService));

			if (webFormsDoc != null)
			{
				baseUrl = webFormsDoc.DocumentUrl;
			}

			IWebFormsBuilderUIService uiService = (IWebFormsBuilderUIService)site.GetService(typeof(IWebFormsBuilderUIService));

			if (uiService != null)
			{
				result = uiService.BuildUrl(
					null,
					initialUrl,
					baseUrl,
					caption,
					filter,
					options);
			}

			return result;
		}
	}

	internal class ImageUrlEditor : UrlEditor
	{
		protected override string Filter
		{
			get
			{
				return "Image Files(*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png)|*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png|"
				+ "All Files(*.*)|*.*|";
			}
		}

		protected override string Caption
		{
			get
			{
				return "Select Image";
			}
		}
	}
}
