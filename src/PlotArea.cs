using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The rectangle inside the margins where the traces are drawn.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PlotArea
	{
		private GraphBase m_parent;

		internal PlotArea(GraphBase parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Gets the size of the plot area: the client size less the margins.
		/// </summary>
		[Description("The size of the plot area: the client size less the margins.")]
		public Size Size
		{
			get { return ScalingBound.Size; }
		}

		/// <summary>
		/// The plot area in client coordinates.
		/// </summary>
		internal Rectangle ScalingBound
		{
			get
			{
				Size client = m_parent.ClientSize;
				return new Rectangle(m_parent.MarginLeft, m_parent.MarginTop,
					System.Math.Max(1, client.Width - m_parent.MarginLeft - m_parent.MarginRight),
					System.Math.Max(1, client.Height - m_parent.MarginTop - m_parent.MarginBottom));
			}
		}

		/// <summary>
		/// Returns the size of the plot area.
		/// </summary>
		public override string ToString()
		{
			return Size.ToString();
		}
	}
}
