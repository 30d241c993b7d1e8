using System;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Helper functions shared by graphs, traces and markers: default colors and shapes by
    /// trace index, rounding to significant digits and drawing of marker and point shapes.
    /// </summary>
    internal class Utility
    {
        /// <summary>
        /// Colors assigned to traces by index, in order.
        /// </summary>
        private readonly Color[] m_colors =
        {
            Color.Blue, Color.Red, Color.Green, Color.Magenta,
            Color.DarkOrange, Color.DarkCyan, Color.Brown, Color.Purple
        };

        /// <summary>
        /// Number of drawable shapes: Diamond (0) to Star (12). NoShape is left out.
        /// </summary>
        private const int ShapeCount = (int)ShapeStyle.NoShape;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Utility()
        {
        }

        /// <summary>
        /// Returns the default color for an index. The 8 colors repeat, starting with blue.
        /// </summary>
        /// <param name="i">Index, usually the trace index.</param>
        internal Color ColorByIndex(int i)
        {
            return m_colors[((i % m_colors.Length) + m_colors.Length) % m_colors.Length];
        }

        /// <summary>
        /// Returns the default shape for an index. The shapes Diamond to Star repeat in order.
        /// </summary>
        /// <param name="i">Index, usually the trace index.</param>
        internal ShapeStyle ShapeByIndex(int i)
        {
            return (ShapeStyle)(((i % ShapeCount) + ShapeCount) % ShapeCount);
        }

        /// <summary>
        /// Rounds a value to a number of significant digits, up toward positive infinity or down
        /// toward negative infinity. Round(1234, 2, true) is 1300; Round(1234, 2, false) is 1200.
        /// A value that already has that many digits is returned unchanged.
        /// </summary>
        /// <param name="value">The value to round.</param>
        /// <param name="significantDigits">Significant digits to keep; less than 1 counts as 1.</param>
        /// <param name="up">True to round toward positive infinity, false toward negative infinity.</param>
        internal double Round(double value, int significantDigits, bool up)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            significantDigits = Math.Min(Math.Max(1, significantDigits), 17);

            // The scaled value has significantDigits digits before the decimal point. Log10 may
            // be one off near a power of ten, which is corrected here.
            int shift = significantDigits - 1 - (int)Math.Floor(Math.Log10(Math.Abs(value)));
            double scaled = Scale(value, shift);
            if (Math.Abs(scaled) >= Math.Pow(10, significantDigits))
            {
                shift--;
                scaled = Scale(value, shift);
            }
            else if (Math.Abs(scaled) < Math.Pow(10, significantDigits - 1))
            {
                shift++;
                scaled = Scale(value, shift);
            }

            // Snap to a whole number within floating error, so 5.0000000001 stays 5.
            double nearest = Math.Round(scaled);
            if (Math.Abs(scaled - nearest) <= Math.Max(1e-9, Math.Abs(scaled) * 1e-15))
            {
                scaled = nearest;
            }
            else
            {
                scaled = up ? Math.Ceiling(scaled) : Math.Floor(scaled);
            }
            return Scale(scaled, -shift);
        }

        /// <summary>
        /// Returns value * 10^shift, dividing by a positive power of ten for a negative shift so
        /// that an exact decimal result such as 0.03 is the closest double.
        /// </summary>
        private static double Scale(double value, int shift)
        {
            if (shift >= 0)
            {
                return value * Math.Pow(10, shift);
            }
            return value / Math.Pow(10, -shift);
        }

        /// <summary>
        /// Draws the outline of a shape centred on a point.
        /// </summary>
        /// <param name="g">The graphics to draw on.</param>
        /// <param name="pen">The pen for the outline.</param>
        /// <param name="point">The centre of the shape.</param>
        /// <param name="shape">The shape; NoShape draws nothing.</param>
        /// <param name="size">The size; half the width is 6 (Large) down to 2 (Smallest) pixels.</param>
        internal void DrawShape(Graphics g, Pen pen, Point point, ShapeStyle shape, ShapeSize size)
        {
            int h;
            switch (size)
            {
                case ShapeSize.Large: h = 6; break;
                case ShapeSize.Medium: h = 5; break;
                case ShapeSize.Small: h = 4; break;
                case ShapeSize.Smaller: h = 3; break;
                default: h = 2; break;
            }
            int x = point.X;
            int y = point.Y;

            switch (shape)
            {
                case ShapeStyle.Diamond:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x, y - h), new Point(x + h, y), new Point(x, y + h), new Point(x - h, y) });
                    break;
                case ShapeStyle.Box:
                    g.DrawRectangle(pen, x - h, y - h, 2 * h, 2 * h);
                    break;
                case ShapeStyle.Cross:
                    g.DrawLine(pen, x - h, y - h, x + h, y + h);
                    g.DrawLine(pen, x - h, y + h, x + h, y - h);
                    break;
                case ShapeStyle.Plus:
                    g.DrawLine(pen, x - h, y, x + h, y);
                    g.DrawLine(pen, x, y - h, x, y + h);
                    break;
                case ShapeStyle.UpTriangle:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x, y - h), new Point(x + h, y + h), new Point(x - h, y + h) });
                    break;
                case ShapeStyle.DownTriangle:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x, y + h), new Point(x - h, y - h), new Point(x + h, y - h) });
                    break;
                case ShapeStyle.RightTriangle:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x + h, y), new Point(x - h, y + h), new Point(x - h, y - h) });
                    break;
                case ShapeStyle.LeftTriangle:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x - h, y), new Point(x + h, y - h), new Point(x + h, y + h) });
                    break;
                case ShapeStyle.UpHome:
                    // Roof from the top point to the eaves at the centre line, body below.
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x, y - h), new Point(x + h, y), new Point(x + h, y + h),
                        new Point(x - h, y + h), new Point(x - h, y) });
                    break;
                case ShapeStyle.DownHome:
                    g.DrawPolygon(pen, new Point[] {
                        new Point(x, y + h), new Point(x - h, y), new Point(x - h, y - h),
                        new Point(x + h, y - h), new Point(x + h, y) });
                    break;
                case ShapeStyle.Splat:
                    g.DrawLine(pen, x - h, y, x + h, y);
                    g.DrawLine(pen, x, y - h, x, y + h);
                    g.DrawLine(pen, x - h, y - h, x + h, y + h);
                    g.DrawLine(pen, x - h, y + h, x + h, y - h);
                    break;
                case ShapeStyle.Circle:
                    g.DrawEllipse(pen, x - h, y - h, 2 * h, 2 * h);
                    break;
                case ShapeStyle.Star:
                    // Ten corners, alternating outer and inner radius, starting at the top.
                    PointF[] star = new PointF[10];
                    for (int k = 0; k < 10; k++)
                    {
                        double radius = (k % 2 == 0) ? h : h * 0.4;
                        double angle = -Math.PI / 2 + k * Math.PI / 5;
                        star[k] = new PointF((float)(x + radius * Math.Cos(angle)),
                            (float)(y + radius * Math.Sin(angle)));
                    }
                    g.DrawPolygon(pen, star);
                    break;
                default:
                    // NoShape: nothing to draw.
                    break;
            }
        }

        /// <summary>
        /// Returns the larger of two values.
        /// </summary>
        internal double GetMaxFrom(double a, double b)
        {
            return Math.Max(a, b);
        }
    }
}
