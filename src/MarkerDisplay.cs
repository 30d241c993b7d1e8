using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The marker readout: a row with the name, X and Y of each visible marker, and a row per
	/// delta marker, in the top right corner of the plot area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MarkerDisplay : InformationDisplay
	{
		private double m_longestMkrHeader;
		private RectangleF m_xBound;
		private RectangleF m_yBound;

		/// <summary>
		/// Initializes a hidden readout.
		/// </summary>
		public MarkerDisplay()
		{
			BackColor = Color.LightYellow;
			SideOfPlotArea = AnchorStyles.Top;
		}

		/// <summary>
		/// The width of the widest marker header; 0 makes the next paint measure them again.
		/// </summary>
		internal double LongestMkrHeader
		{
			get { return m_longestMkrHeader; }
			set { m_longestMkrHeader = value; }
		}

		/// <summary>
		/// The column of the X values; its location is that of the first row.
		/// </summary>
		internal RectangleF XBound
		{
			get { return m_xBound; }
			set { m_xBound = value; }
		}

		/// <summary>
		/// The column of the Y values; its location is that of the first row.
		/// </summary>
		internal RectangleF YBound
		{
			get { return m_yBound; }
			set { m_yBound = value; }
		}

		/// <summary>
		/// Returns whether the readout is visible.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Visible={0}", Visible);
		}
	}
}
