using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// This class implementes a TraceLegend that lists all visible traces, as well 
	/// as provides the border, position and size of the legend area.
	/// </summary>
	[TypeConverter(typeof (ExpandableObjectConverter))]	
	public class TraceLegend : InformationDisplay
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the TraceLegend class.
		/// </summary>
		public TraceLegend()
		{
			Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
			FontColor = Color.Black;
			BackColor = SystemColors.ControlLight;
			SideOfPlotArea = AnchorStyles.Left;
			Visible = false;			
		}
		
		/// <summary>
		/// Initializes a new instance of the TraceLegend class.
		/// </summary>
		/// <param name="color">The background color.</param>
		/// <param name="fontColor">The font color of the top left corner of the TraceLegend displayed.</param>
		/// <param name="font">The font style of the top left corner of the TraceLegend displayed.</param>
		/// <param name="point">The location of the legend itself.</param>
		/// <param name="size">The size of the legend.</param>
		/// <param name="visible">
		///  True if the legend is visible, false otherwise.
		/// </param>
		/// <param name="border">The legend border object.</param>
		public TraceLegend(Color color,
		Color fontColor,
		Font font,
		Point point,
		Size size,
		bool visible,
		Line border)
		{
			BackColor = color;
			FontColor = fontColor;
			Font = font;
			Visible = visible;
			SideOfPlotArea = AnchorStyles.Left;
			Location = new Point(point.X, point.Y);
			Size = new Size(size.Width, size.Height);
			Border = border;
		}
		#endregion
		
		#region Class Properties
		/// <summary>
		/// Gets or sets a value indicating whether the TraceLegend displayed.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public override bool Visible
		{
			get 
			{
				return base.Visible;
			}
			set 
			{
				// Showing the legend sets MarginLeft to a fixed value whatever it was before. With
				// a horizontal caption, adjustWidth = 78 - M, so M becomes M + 70 + 78 - M = 148.
				// With a vertical caption it becomes 156.
				const int TraceLegendFixedWidth = 78;
				// Setting the same value again does nothing, so the margin is never shifted twice.
				if (base.Visible != value)
				{
					base.Visible = value;
					// The margin is only adjusted when a parent is attached and the legend sits on
					// the left. Before that, only the flag changes.
					if (Parent != null && SideOfPlotArea == AnchorStyles.Left)
					{
						int adjustWidth;
						if (base.Visible)
						{
							if (Parent.YAxis.Caption.IsVertical == false)
							{
								if (Parent.YAxis.Caption.Position == ContentAlignment.MiddleLeft)
								{
									// A horizontal caption at MiddleLeft is moved to TopLeft. It
									// is not moved back when the legend is hidden.
									Parent.YAxis.Caption.Position = ContentAlignment.TopLeft;
								}
								
								// Guarantee the TraceLegend fixed size regardless of MarginLeft.
								adjustWidth = TraceLegendFixedWidth - Parent.MarginLeft;
								Parent.MarginLeft += (TraceLegendFixedWidth - 8) + adjustWidth;
							}
							else
							{
								// Guarantee the TraceLegend fixed size regardless of MarginLeft.
								adjustWidth = TraceLegendFixedWidth - Parent.MarginLeft;
								Parent.MarginLeft += TraceLegendFixedWidth + adjustWidth;
							}
						}
						else
						{
							// Hiding subtracts 70, so 148 goes back to 78 and 156 to 86. A margin
							// below 148 is left unchanged.
							if (Parent.MarginLeft >= 148)
							{
								Parent.MarginLeft -= (TraceLegendFixedWidth - 8);
							}
						}
						
						Parent.Invalidate();
					}
				}
			}
		}
		#endregion
				
		#region Overridden Methods of the Base Class
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that shows whether the legend is visible.</returns>
		public override string ToString()
		{
			return string.Format("Visible={0}", Visible);
		}
		#endregion		
		#region Class Methods
		/// <summary>
		/// Draws the TraceLegend at the left side of the plot area.
		/// </summary>
		/// <param name="g">The Graphics object.</param>
		/// <param name="parent">Specifies the parent GraphBase object.</param>
		internal void DrawTraceLegend(Graphics g, GraphBase parent)
		{
			// The brushes and the pen are created before the try block and are always released in
			// the finally block, even if drawing throws.
			SolidBrush backBrush = new SolidBrush(BackColor);
			SolidBrush fontBrush = new SolidBrush(FontColor);
			Pen borderPen = new Pen(Border.Color, Border.Thickness);
			borderPen.DashStyle = Border.DashStyle;
			try
			{
				string sTraceLegend = "Trace Legend";
				
				// Fill the legend area.
				g.FillRectangle(backBrush, parent.TraceLegend.Bound);	
				
				if (Border.Visible)
				{
					// Draw the border
					g.DrawRectangle(borderPen, parent.TraceLegend.Bound);
				}
				
				// The line count restarts at zero on every draw. The line height is the measured
				// height of the heading text in the legend font.
				LineCount = 0;
				SizeF stringSize = g.MeasureString(sTraceLegend, Font);			
				LineHeight = stringSize.Height;			
			}
			finally
			{
				backBrush.Dispose();
				fontBrush.Dispose();
				borderPen.Dispose();
			}
		}
		#endregion
	}
}
