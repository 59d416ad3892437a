using System;
using System.Drawing;

namespace Telerik.WebControls.Design.Panelbar
{
	/// <summary>
	/// Turns a bitmap into the region that its non-transparent pixels cover, so that a control
	/// can take the shape of its image.
	/// </summary>
	internal class BitmapToRegion
	{
		/// <summary>
		/// Adds each row's runs of non-transparent pixels to the region.
		/// </summary>
		public static Region Convert(Bitmap bitmap)
		{
			Region region = new Region();
			region.MakeEmpty();
			for (int y = 0; y < bitmap.Height; y++)
			{
				int x = 0;
				while (x < bitmap.Width)
				{
					int start = x;
					while (x < bitmap.Width && bitmap.GetPixel(x, y).A != 0)
					{
						x++;
					}
					if (x > start)
					{
						region.Union(new Rectangle(start, y, x - start, 1));
					}
					x++;
				}
			}
			return region;
		}
	}
}
