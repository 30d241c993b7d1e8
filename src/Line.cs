using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A line's appearance: color, thickness, dash style and visibility. Base class of Axis.
	/// </summary>
	[TypeConverter(typeof(LineConverter))]
	public class Line
	{
		private GraphBase m_parent;
		private Color m_color;
		private float m_thickness;
		private DashStyle m_dashStyle;
		private bool m_visible;

		/// <summary>
		/// Initializes a solid, visible black line one pixel thick.
		/// </summary>
		public Line() : this(Color.Black, 1, DashStyle.Solid, true)
		{
		}

		/// <summary>
		/// Initializes a line with all of its settings; used by designer serialization.
		/// </summary>
		public Line(Color color, float thickness, DashStyle dashStyle, bool visible)
		{
			m_color = color;
			m_thickness = thickness;
			m_dashStyle = dashStyle;
			m_visible = visible;
		}

		/// <summary>
		/// Gets or sets the line color.
		/// </summary>
		[Category("The Appearance"), Description("The color of the line.")]
		public virtual Color Color
		{
			get { return m_color; }
			set
			{
				if(m_color != value)
				{
					m_color = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the line thickness in pixels.
		/// </summary>
		[Category("The Appearance"), DefaultValue(1f), Description("The thickness of the line in pixels.")]
		public float Thickness
		{
			get { return m_thickness; }
			set
			{
				if(m_thickness != value)
				{
					m_thickness = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the dash style of the line.
		/// </summary>
		[Category("The Appearance"), DefaultValue(DashStyle.Solid), Description("The dash style of the line.")]
		public DashStyle DashStyle
		{
			get { return m_dashStyle; }
			set
			{
				if(m_dashStyle != value)
				{
					m_dashStyle = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the line is drawn.
		/// </summary>
		[Category("The Appearance"), DefaultValue(true), Description("Indicates whether the line is drawn.")]
		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if(m_visible != value)
				{
					m_visible = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The graph that is repainted when a setting changes.
		/// </summary>
		internal GraphBase Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// Creates a pen with the line's color, thickness and dash style.
		/// </summary>
		internal Pen CreatePen()
		{
			Pen pen = new Pen(m_color, m_thickness);
			pen.DashStyle = m_dashStyle;
			return pen;
		}

		private void Invalidate()
		{
			if(m_parent != null)
			{
				m_parent.Invalidate();
			}
		}
	}
}
