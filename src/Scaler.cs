using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Maps data values to pixels and back for the axes of a graph, linearly or through log10,
	/// and lists the tick values of an axis.
	/// </summary>
	internal class Scaler
	{
		/// <summary>
		/// Pixels are kept within this distance of the plot area so that far points still draw.
		/// </summary>
		private const double PixelLimit = 1000000;
		/// <summary>
		/// No more ticks than this are listed for one axis.
		/// </summary>
		private const int MaxTicks = 2000;

		private GraphBase m_parent;
		private bool m_xValueTruncated;
		private bool m_yValueTruncated;
		private bool m_valueTruncated;

		internal Scaler(GraphBase parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// True when an x value was clipped to the plot area.
		/// </summary>
		internal bool XValueTruncated
		{
			get { return m_xValueTruncated; }
			set { m_xValueTruncated = value; }
		}

		/// <summary>
		/// True when a y value was clipped to the plot area.
		/// </summary>
		internal bool YValueTruncated
		{
			get { return m_yValueTruncated; }
			set { m_yValueTruncated = value; }
		}

		/// <summary>
		/// True when any value was clipped to the plot area.
		/// </summary>
		internal bool ValueTruncated
		{
			get { return m_valueTruncated; }
			set { m_valueTruncated = value; }
		}

		/// <summary>
		/// The x data span that the given number of pixels covers.
		/// </summary>
		internal double XPixToXDelta(double pix)
		{
			Axis axis = m_parent.XAxis;
			return pix * (axis.MaxValue - axis.MinValue) / (axis.MaxPix - axis.MinPix);
		}

		/// <summary>
		/// The y data span that the given number of pixels covers.
		/// </summary>
		internal double YPixToYDelta(double pix)
		{
			Axis axis = m_parent.YAxis;
			return pix * (axis.MaxValue - axis.MinValue) / (axis.MaxPix - axis.MinPix);
		}

		internal int XValueToPix(double value)
		{
			bool truncated;
			return ValueToPix(m_parent.XAxis, value, false, out truncated);
		}

		internal int YValueToPix(double value)
		{
			bool truncated;
			return ValueToPix(m_parent.YAxis, value, true, out truncated);
		}

		internal double XPixToValue(int pix)
		{
			Axis axis = m_parent.XAxis;
			return FractionToValue(axis, (double)(pix - axis.MinPix) / (axis.MaxPix - axis.MinPix));
		}

		internal double YPixToValue(int pix)
		{
			Axis axis = m_parent.YAxis;
			return FractionToValue(axis, (double)(axis.MaxPix - pix) / (axis.MaxPix - axis.MinPix));
		}

		/// <summary>
		/// Scales a trace's data to pixels, and raises the truncation flags for the points that
		/// lie outside the axes' ranges.
		/// </summary>
		internal Point[] ScalePoints(Trace trace)
		{
			Point[] points = new Point[trace.PointCount];
			bool xTruncated, yTruncated;
			for(int i = 0; i < points.Length; i++)
			{
				double x = trace.XDataD != null ? trace.XDataD[i] : trace.XDataF[i];
				double y = trace.YDataD != null ? trace.YDataD[i] : trace.YDataF[i];
				points[i] = new Point(ValueToPix(m_parent.XAxis, x, false, out xTruncated),
					ValueToPix(m_parent.YAxis, y, true, out yTruncated));
				m_xValueTruncated |= xTruncated;
				m_yValueTruncated |= yTruncated;
				m_valueTruncated |= xTruncated || yTruncated;
			}
			return points;
		}

		/// <summary>
		/// The major tick values of an axis: the multiples of its spacing within its range, or
		/// the decades of a log axis.
		/// </summary>
		internal static List<double> MajorTickValues(Axis axis)
		{
			List<double> ticks = new List<double>();
			if(axis.CoordStyle == CoordStyle.Log)
			{
				double last = Math.Floor(Math.Log10(axis.MaxValue) + 1e-9);
				for(double k = Math.Ceiling(Math.Log10(axis.MinValue) - 1e-9); k <= last && ticks.Count < MaxTicks; k++)
				{
					ticks.Add(Math.Pow(10, k));
				}
				return ticks;
			}
			double spacing = axis.MajorTickSpacing;
			if((axis.MaxValue - axis.MinValue) / spacing > MaxTicks)
			{
				return ticks;
			}
			for(long k = (long)Math.Ceiling(axis.MinValue / spacing - 1e-9); k * spacing <= axis.MaxValue + spacing * 1e-9; k++)
			{
				ticks.Add(Multiple(k, spacing));
			}
			return ticks;
		}

		/// <summary>
		/// The minor tick values of an axis: MinorTicksPerMajorTick intervals per major interval,
		/// or 2 to 9 times each decade of a log axis.
		/// </summary>
		internal static List<double> MinorTickValues(Axis axis)
		{
			List<double> ticks = new List<double>();
			int count = axis.MinorTicksPerMajorTick;
			if(count < 1)
			{
				return ticks;
			}
			if(axis.CoordStyle == CoordStyle.Log)
			{
				for(double k = Math.Floor(Math.Log10(axis.MinValue)); k <= Math.Log10(axis.MaxValue) && ticks.Count < MaxTicks; k++)
				{
					for(int m = 2; m < 10; m++)
					{
						double value = m * Math.Pow(10, k);
						if(value >= axis.MinValue && value <= axis.MaxValue)
						{
							ticks.Add(value);
						}
					}
				}
				return ticks;
			}
			double spacing = axis.MajorTickSpacing / count;
			if((axis.MaxValue - axis.MinValue) / spacing > MaxTicks)
			{
				return ticks;
			}
			for(long k = (long)Math.Ceiling(axis.MinValue / spacing - 1e-9); k * spacing <= axis.MaxValue + spacing * 1e-9; k++)
			{
				if(k % count != 0)
				{
					ticks.Add(k * spacing);
				}
			}
			return ticks;
		}

		/// <summary>
		/// Whether the major tick at the given value carries a label: every TicksPerLabel-th
		/// multiple of the spacing, counted from zero, or of the decades counted from 1.
		/// </summary>
		internal static bool IsLabelled(Axis axis, double value)
		{
			double index = axis.CoordStyle == CoordStyle.Log
				? Math.Log10(value)
				: value / axis.MajorTickSpacing;
			return (long)Math.Round(index) % axis.TickLabels.TicksPerLabel == 0;
		}

		/// <summary>
		/// k times the spacing, without the binary rounding error that would show in a label
		/// (3 * 0.1 gives 0.3, not 0.30000000000000004).
		/// </summary>
		private static double Multiple(long k, double spacing)
		{
			double value = k * spacing;
			if(Math.Abs(value) < 1e15 && Math.Abs(spacing) > 1e-15)
			{
				return (double)((decimal)spacing * k);
			}
			return value;
		}

		private static int ValueToPix(Axis axis, double value, bool inverted, out bool truncated)
		{
			double fraction;
			if(axis.CoordStyle == CoordStyle.Log)
			{
				fraction = value > 0
					? (Math.Log10(value) - axis.LogMin) / (axis.LogMax - axis.LogMin)
					: double.NegativeInfinity;
			}
			else
			{
				fraction = (value - axis.MinValue) / (axis.MaxValue - axis.MinValue);
			}
			truncated = !(fraction >= 0 && fraction <= 1);
			if(double.IsNaN(fraction))
			{
				fraction = 0;
			}
			if(inverted)
			{
				fraction = 1 - fraction;
			}
			double pix = axis.MinPix + fraction * (axis.MaxPix - axis.MinPix);
			return (int)Math.Round(Math.Max(axis.MinPix - PixelLimit, Math.Min(axis.MaxPix + PixelLimit, pix)));
		}

		private static double FractionToValue(Axis axis, double fraction)
		{
			if(axis.CoordStyle == CoordStyle.Log)
			{
				return Math.Pow(10, axis.LogMin + fraction * (axis.LogMax - axis.LogMin));
			}
			return axis.MinValue + fraction * (axis.MaxValue - axis.MinValue);
		}
	}
}
