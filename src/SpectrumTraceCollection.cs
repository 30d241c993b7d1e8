using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection that stores <see cref='SpectrumTrace'/> objects.
	/// </summary>
	[Serializable]
	public class SpectrumTraceCollection : TraceCollection
	{
		/// <summary>
		/// Initializes an empty collection of the given graph.
		/// </summary>
		public SpectrumTraceCollection(MagnitudeSpectrumGraph parentControl)
			: base(parentControl)
		{
		}

		/// <summary>
		/// Gets or sets the trace at the given index.
		/// </summary>
		[TypeConverter(typeof(ComponentConverter))]
		public SpectrumTrace this[int index]
		{
			get { return ((SpectrumTrace)(List[index])); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a trace to the end of the collection.
		/// </summary>
		/// <returns>The index of the trace.</returns>
		public int Add(SpectrumTrace trace)
		{
			return base.Add(trace);
		}
	}
}
