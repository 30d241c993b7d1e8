using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The grid lines drawn in the plot area at the major ticks.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Graticule
	{
		private GraphBase m_parent;
		private Color m_xColor;
		private Color m_yColor;
		private float m_thickness;
		private GridStyle m_gridStyle;

		internal Graticule(GraphBase parent)
		{
			m_parent = parent;
			m_xColor = Color.LightGray;
			m_yColor = Color.LightGray;
			m_thickness = 1;
			m_gridStyle = GridStyle.Both;
		}

		/// <summary>
		/// Gets or sets the color of the vertical lines, at the x-axis ticks.
		/// </summary>
		[Category("The Appearance"), Description("The color of the grid lines at the x-axis ticks.")]
		public Color XColor
		{
			get { return m_xColor; }
			set
			{
				if(m_xColor != value)
				{
					m_xColor = value;
					m_parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the horizontal lines, at the y-axis ticks.
		/// </summary>
		[Category("The Appearance"), Description("The color of the grid lines at the y-axis ticks.")]
		public Color YColor
		{
			get { return m_yColor; }
			set
			{
				if(m_yColor != value)
				{
					m_yColor = value;
					m_parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the grid lines and of the plot area border.
		/// </summary>
		[Category("The Appearance"), DefaultValue(1f), Description("The thickness of the grid lines in pixels.")]
		public float Thickness
		{
			get { return m_thickness; }
			set
			{
				if(m_thickness != value)
				{
					m_thickness = value;
					m_parent.UpdatePlotArea();
					m_parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets which grid lines are drawn.
		/// </summary>
		[Category("The Appearance"), DefaultValue(GridStyle.Both), Description("Which grid lines are drawn.")]
		public GridStyle GridStyle
		{
			get { return m_gridStyle; }
			set
			{
				if(m_gridStyle != value)
				{
					m_gridStyle = value;
					m_parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns the grid style.
		/// </summary>
		public override string ToString()
		{
			return string.Format("GridStyle={0}", m_gridStyle);
		}
	}
}
