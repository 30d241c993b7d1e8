using System;
using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The horizontal axis of a graph. Its ticks and labels stand under the plot area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class XAxis : Axis
	{
		private double m_yIntercept;

		internal XAxis(GraphBase parentGraph) : base(parentGraph)
		{
			IsAxisX = true;
		}

		/// <summary>
		/// Gets or sets the y value at which the axis line crosses the plot area.
		/// </summary>
		[DefaultValue(0d), Description("The y value at which the axis line is drawn.")]
		public double YIntercept
		{
			get { return m_yIntercept; }
			set
			{
				if(m_yIntercept != value)
				{
					m_yIntercept = value;
					Parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Draws the axis line, the ticks, the labels and the caption.
		/// </summary>
		internal void Draw(Graphics g)
		{
			Rectangle area = Parent.PlotArea.ScalingBound;
			int bottom = area.Bottom;
			float labelHeight = 0;
			float lastLabelRight = float.MinValue;
			using(Pen pen = CreatePen())
			using(Brush brush = new SolidBrush(Color))
			{
				if(Visible)
				{
					int y = Math.Max(area.Top, Math.Min(bottom, Parent.Scaler.YValueToPix(m_yIntercept)));
					g.DrawLine(pen, area.Left, y, area.Right, y);
				}
				foreach(double value in Scaler.MinorTickValues(this))
				{
					int x = Parent.Scaler.XValueToPix(value);
					g.DrawLine(pen, x, bottom, x, bottom + MinorTickLength);
				}
				foreach(double value in Scaler.MajorTickValues(this))
				{
					int x = Parent.Scaler.XValueToPix(value);
					g.DrawLine(pen, x, bottom, x, bottom + MajorTickLength);
					if(Scaler.IsLabelled(this, value))
					{
						string label = GetTickLabelStringForDataValue(value);
						SizeF size = g.MeasureString(label, Parent.Font);
						labelHeight = size.Height;
						// A label that would come nearer than m_labelMinSpacing to the previous
						// one is left out.
						if(x - size.Width / 2 >= lastLabelRight + m_labelMinSpacing)
						{
							g.DrawString(label, Parent.Font, brush, x - size.Width / 2, bottom + MajorTickLength + 1);
							lastLabelRight = x + size.Width / 2;
						}
					}
				}
				if(!string.IsNullOrEmpty(Caption.Text))
				{
					SizeF size = g.MeasureString(Caption.Text, Parent.Font);
					g.DrawString(Caption.Text, Parent.Font, brush,
						area.Left + (area.Width - size.Width) / 2, bottom + MajorTickLength + labelHeight + 2);
				}
			}
		}
	}
}
