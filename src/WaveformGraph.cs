using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A graph of waveform traces.
	/// </summary>
	[Designer(typeof(WaveformGraph.WaveformGraphDesigner))]
	[DefaultProperty("Traces")]
	public sealed class WaveformGraph : GraphBase
	{
		private WaveformTraceCollection m_waveformTraceCollection;

		/// <summary>
		/// Initializes a graph with its default trace.
		/// </summary>
		public WaveformGraph()
		{
			this.Name = "WaveformGraph";
			this.GraphType = GraphType.WaveformGraph;
			m_waveformTraceCollection = new WaveformTraceCollection(this);
			this.TracesInternal = m_waveformTraceCollection;
			this.Title.Text = "WaveformGraph";
		}

		/// <summary>
		/// Collection of the traces that hold markers and data display configurations for each
		/// data channel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance")]
		public WaveformTraceCollection Traces
		{
			get { return m_waveformTraceCollection; }
		}

		internal override Trace CreateTrace()
		{
			return new WaveformTrace();
		}

		internal class WaveformGraphDesigner : ControlDesigner
		{
			public override System.Collections.ICollection AssociatedComponents
			{
				get { return ((WaveformGraph)this.Component).Traces; }
			}
		}
	}
}
