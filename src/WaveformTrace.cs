using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A trace of a waveform graph.
	/// </summary>
	[TypeConverter(typeof(WaveformTraceConverter))]
	public class WaveformTrace : Trace
	{
		/// <summary>
		/// Initializes an empty trace.
		/// </summary>
		public WaveformTrace()
		{
		}

		/// <summary>
		/// Initializes a trace with all of its settings; used by designer serialization.
		/// </summary>
		public WaveformTrace(Line line, FillBar fillBar, Shape points, bool visible, string displayName)
			: base(line, fillBar, points, visible, displayName)
		{
		}
	}
}
