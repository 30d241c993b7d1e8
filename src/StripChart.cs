using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A strip chart: a graph of strip chart traces with a horizontal scroll bar.
	/// </summary>
	[Designer(typeof(StripChart.StripChartDesigner))]
	[DefaultProperty("Traces")]
	public sealed class StripChart : GraphBase
	{
		private TraceCollection m_stripChartTraceCollection;
		private HScrollBar m_hScrollBar;
		private ScrollBarStyle m_scrollBarStyle;

		/// <summary>
		/// Initializes a chart with its default trace and its scroll bar.
		/// </summary>
		public StripChart()
		{
			this.Name = "StripChart";
			this.GraphType = GraphType.StripChart;
			m_stripChartTraceCollection = new TraceCollection(this);
			this.TracesInternal = m_stripChartTraceCollection;
			this.Title.Text = "StripChart";
			m_hScrollBar = new HScrollBar();
			m_scrollBarStyle = new ScrollBarStyle();
			m_scrollBarStyle.Parent = this;
			m_hScrollBar.Location = m_scrollBarStyle.Location;
			m_hScrollBar.Size = m_scrollBarStyle.Size;
			this.Controls.Add(m_hScrollBar);
		}

		/// <summary>
		/// Collection of the traces that hold markers and data display configurations for each
		/// data channel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance")]
		public TraceCollection Traces
		{
			get { return m_stripChartTraceCollection; }
		}

		/// <summary>
		/// The scroll bar under the plot area.
		/// </summary>
		internal HScrollBar HScrollBar
		{
			get { return m_hScrollBar; }
		}

		/// <summary>
		/// The location, size and steps of the scroll bar.
		/// </summary>
		internal ScrollBarStyle ScrollBarStyle
		{
			get { return m_scrollBarStyle; }
		}

		internal override Trace CreateTrace()
		{
			return new StripChartTrace();
		}

		internal class StripChartDesigner : ControlDesigner
		{
			public override System.Collections.ICollection AssociatedComponents
			{
				get { return ((StripChart)this.Component).Traces; }
			}
		}
	}
}
