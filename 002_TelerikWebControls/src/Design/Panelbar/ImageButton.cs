/*
 * A Windows Forms button that paints itself only from bitmaps embedded as resources in the
 * executing assembly. It does not use the standard button look. Each ...Src property stores a
 * resource name and, outside design mode, loads the matching image through GetImageFromResource.
 * The mouse and Enabled handlers pick which loaded image is current and call Invalidate. OnPaint
 * then draws that image at its natural size, falling back to BackgroundImage.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace Telerik.WebControls.Design.Panelbar
{
	[ToolboxItem(false)]
	public class ImageButton : Button
	{
		#region	Private vars

		/// <summary>
		/// Images loaded from the ...Src properties; currentImage is whichever one OnPaint draws
		/// next.
		/// </summary>
		Image clickImage;
		Image hoverImage;
		Image currentImage;
		Image disabledImage;
		string clickImageSrc;
		string hoverImageSrc;
		string backgroundImageSrc;
		string disabledImageSrc;

		#endregion

		#region	Public members

		public ImageButton()
			: base()
		{
		}

		[Category("Appearance")]
		[Localizable(true)]
		[DefaultValue("")]
		public string DisabledImageSrc
		{
			get
			{
				return disabledImageSrc;
			}
			set
			{
				disabledImageSrc = value;

				// Unlike the other setters, a null name is skipped here, so disabledImage keeps
				// its previous bitmap.
				if (!DesignMode && value != null)
				{
					disabledImage = GetImageFromResource(disabledImageSrc);
				}
			}
		}
		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		public string BackgroundImageSrc
		{
			get
			{
				return backgroundImageSrc;
			}
			set
			{
				backgroundImageSrc = value;

				if (!DesignMode)
				{
					BackgroundImage = GetImageFromResource(backgroundImageSrc);
					// The cast assumes the resource decoded as a Bitmap; the region derived from
					// it becomes the control's window shape.
					Region = BitmapToRegion.Convert((Bitmap)BackgroundImage);
				}
			}
		}
		[Category("Appearance")]
		[Localizable(true)]
		[DefaultValue("")]
		public string HoverImageSrc
		{
			get
			{
				return hoverImageSrc;
			}
			set
			{
				hoverImageSrc = value;

				if (!DesignMode)
				{
					hoverImage = GetImageFromResource(hoverImageSrc);
				}
			}
		}
		[Localizable(true)]
		[DefaultValue("")]
		[Category("Appearance")]
		public string ClickImageSrc
		{
			get
			{
				return clickImageSrc;
			}
			set
			{
				clickImageSrc = value;

				if (!DesignMode)
				{
					clickImage = GetImageFromResource(clickImageSrc);
				}
			}
		}

		internal static Image GetImageFromResource(string name)
		{
			// The resource name joins the fixed prefix, ControlHelper.ControlTitle, "Resources."
			// and the given name. A missing resource raises NullReferenceException naming the full
			// path.
			name = "Telerik.WebControls." + Telerik.RadPanelbarUtils.ControlHelper.ControlTitle +
				"Resources." + name;
			Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);

			if (manifestResourceStream == null)
			{
				throw new NullReferenceException("Cannot find " + name);
			}

			return new Bitmap(manifestResourceStream);
		}

		new public bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;

				// With no disabled image, the control keeps showing the background. Because this
				// property hides the base one, code holding a Button reference skips this switch.
				if (!value && disabledImage != null)
				{
					currentImage = disabledImage;
				}
				else
				{
					currentImage = BackgroundImage;
				}

				Invalidate();
			}
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			currentImage = clickImage;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			currentImage = hoverImage;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			currentImage = hoverImage;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// A disabled button keeps its disabled image when the pointer leaves.
			if (Enabled)
			{
				currentImage = BackgroundImage;
				Invalidate();
			}
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (DesignMode)
			{
				base.OnPaint(e);
				return;
			}

			// When no mouse or Enabled event has set an image yet, the background is used. Outside
			// design mode the base painting is never called, so no button text or border is drawn.
			if (currentImage == null && BackgroundImage != null)
			{
				currentImage = BackgroundImage;
			}

			if (currentImage != null)
			{
				e.Graphics.DrawImage(currentImage, new Rectangle(0, 0, currentImage.Width, currentImage.Height));
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (hoverImage != null)
			{
				hoverImage.Dispose();
			}

			if (clickImage != null)
			{
				clickImage.Dispose();
			}

			if (disabledImage != null)
			{
				disabledImage.Dispose();
			}
		}

		#endregion
	}
}
