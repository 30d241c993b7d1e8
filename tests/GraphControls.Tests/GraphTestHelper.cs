using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

// libgdiplus paints through cairo, which crashes when two test classes paint at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GraphControls.Tests
{
	/// <summary>
	/// Paints a control into a bitmap and sends it mouse events through its own handlers.
	/// </summary>
	internal static class GraphTestHelper
	{
		/// <summary>
		/// A site that puts a graph in design mode.
		/// </summary>
		internal class DesignSite : ISite
		{
			public IComponent Component { get; set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService(Type serviceType) { return null; }
		}

		internal static Bitmap Paint(Control control)
		{
			Bitmap image = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(image, new Rectangle(0, 0, control.Width, control.Height));
			return image;
		}

		/// <summary>
		/// Whether a pixel of the given color lies within radius pixels of the point.
		/// </summary>
		internal static bool HasColorNear(Bitmap image, Point point, Color color, int radius)
		{
			for(int x = point.X - radius; x <= point.X + radius; x++)
			{
				for(int y = point.Y - radius; y <= point.Y + radius; y++)
				{
					if(x >= 0 && y >= 0 && x < image.Width && y < image.Height
						&& image.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Whether a dark pixel, such as text, lies within radius pixels of the point.
		/// </summary>
		internal static bool HasInkNear(Bitmap image, Point point, int radius)
		{
			for(int x = point.X - radius; x <= point.X + radius; x++)
			{
				for(int y = point.Y - radius; y <= point.Y + radius; y++)
				{
					Color pixel = image.GetPixel(x, y);
					if(pixel.R + pixel.G + pixel.B < 300)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts the pixels of the given color inside, or outside, a rectangle.
		/// </summary>
		internal static int CountColor(Bitmap image, Rectangle area, Color color, bool inside)
		{
			int count = 0;
			for(int x = 0; x < image.Width; x++)
			{
				for(int y = 0; y < image.Height; y++)
				{
					if(area.Contains(x, y) == inside && image.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						count++;
					}
				}
			}
			return count;
		}

		internal static void Mouse(Control control, string handler, int x, int y)
		{
			MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
			method.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		internal static void Drag(Control control, Point from, Point to)
		{
			Mouse(control, "OnMouseDown", from.X, from.Y);
			Mouse(control, "OnMouseMove", (from.X + to.X) / 2, (from.Y + to.Y) / 2);
			Mouse(control, "OnMouseMove", to.X, to.Y);
			Mouse(control, "OnMouseUp", to.X, to.Y);
		}
	}
}
