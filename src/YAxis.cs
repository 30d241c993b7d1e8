using System;
using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The vertical axis of a graph. Its ticks and labels stand left of the plot area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class YAxis : Axis
	{
		private double m_xIntercept;

		internal YAxis(GraphBase parentGraph) : base(parentGraph)
		{
			IsAxisX = false;
		}

		/// <summary>
		/// Gets or sets the x value at which the axis line crosses the plot area.
		/// </summary>
		[DefaultValue(0d), Description("The x value at which the axis line is drawn.")]
		public double XIntercept
		{
			get { return m_xIntercept; }
			set
			{
				if(m_xIntercept != value)
				{
					m_xIntercept = value;
					Parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Draws the axis line, the ticks, the labels and the caption: a vertical caption or one
		/// at a middle position stands in the left margin, any other above the plot area.
		/// </summary>
		internal void Draw(Graphics g)
		{
			Rectangle area = Parent.PlotArea.ScalingBound;
			int left = area.Left;
			float lastLabelTop = float.MaxValue;
			using(Pen pen = CreatePen())
			using(Brush brush = new SolidBrush(Color))
			{
				if(Visible)
				{
					int x = Math.Max(left, Math.Min(area.Right, Parent.Scaler.XValueToPix(m_xIntercept)));
					g.DrawLine(pen, x, area.Top, x, area.Bottom);
				}
				foreach(double value in Scaler.MinorTickValues(this))
				{
					int y = Parent.Scaler.YValueToPix(value);
					g.DrawLine(pen, left - MinorTickLength, y, left, y);
				}
				foreach(double value in Scaler.MajorTickValues(this))
				{
					int y = Parent.Scaler.YValueToPix(value);
					g.DrawLine(pen, left - MajorTickLength, y, left, y);
					if(Scaler.IsLabelled(this, value))
					{
						string label = GetTickLabelStringForDataValue(value);
						SizeF size = g.MeasureString(label, Parent.Font);
						// A label that would come nearer than m_labelMinSpacing to the one below
						// it is left out.
						if(y + size.Height / 2 <= lastLabelTop - m_labelMinSpacing)
						{
							g.DrawString(label, Parent.Font, brush, left - MajorTickLength - 1 - size.Width, y - size.Height / 2);
							lastLabelTop = y - size.Height / 2;
						}
					}
				}
				if(!string.IsNullOrEmpty(Caption.Text))
				{
					DrawCaption(g, brush, area);
				}
			}
		}

		private void DrawCaption(Graphics g, Brush brush, Rectangle area)
		{
			SizeF size = g.MeasureString(Caption.Text, Parent.Font);
			int column = Parent.TraceLegend.Visible ? Parent.TraceLegend.Bound.Right + 2 : 2;
			if(Caption.IsVertical)
			{
				using(StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical))
				{
					g.TranslateTransform(column, area.Top + (area.Height + size.Width) / 2);
					g.RotateTransform(180);
					g.DrawString(Caption.Text, Parent.Font, brush, -size.Height, 0, format);
					g.ResetTransform();
				}
			}
			else if(Caption.Position == ContentAlignment.MiddleLeft || Caption.Position == ContentAlignment.MiddleCenter
				|| Caption.Position == ContentAlignment.MiddleRight)
			{
				g.DrawString(Caption.Text, Parent.Font, brush, column, area.Top + (area.Height - size.Height) / 2);
			}
			else
			{
				g.DrawString(Caption.Text, Parent.Font, brush, Math.Max(2, area.Left - size.Width / 2), area.Top - size.Height - 2);
			}
		}
	}
}
