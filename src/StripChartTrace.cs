using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A trace of a strip chart.
	/// </summary>
	[TypeConverter(typeof(StripChartTraceConverter))]
	public class StripChartTrace : Trace
	{
		/// <summary>
		/// Initializes an empty trace.
		/// </summary>
		public StripChartTrace()
		{
		}

		/// <summary>
		/// Initializes a trace with all of its settings; used by designer serialization.
		/// </summary>
		public StripChartTrace(Line line, FillBar fillBar, Shape points, bool visible, string displayName)
			: base(line, fillBar, points, visible, displayName)
		{
		}
	}
}
