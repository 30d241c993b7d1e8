using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The fill between a trace and the bottom of the plot area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FillBar
	{
		private GraphBase m_parent;
		private Color m_color;
		private bool m_visible;

		/// <summary>
		/// Initializes a hidden light gray fill.
		/// </summary>
		public FillBar()
		{
			m_color = Color.LightGray;
			m_visible = false;
		}

		/// <summary>
		/// Gets or sets the fill color.
		/// </summary>
		[Category("Graph"), Description("The color of the fill under the trace.")]
		public Color Color
		{
			get { return m_color; }
			set
			{
				if(m_color != value)
				{
					m_color = value;
					if(m_parent != null)
					{
						m_parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the fill is drawn.
		/// </summary>
		[Category("Graph"), DefaultValue(false), Description("Indicates whether the fill under the trace is drawn.")]
		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if(m_visible != value)
				{
					m_visible = value;
					if(m_parent != null)
					{
						m_parent.Invalidate();
					}
				}
			}
		}

		internal GraphBase Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// Returns whether the fill is visible.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Visible={0}", m_visible);
		}
	}
}
