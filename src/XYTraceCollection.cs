using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection that stores <see cref='XYTrace'/> objects.
	/// </summary>
	[Serializable]
	public class XYTraceCollection : TraceCollection
	{
		/// <summary>
		/// Initializes an empty collection of the given graph.
		/// </summary>
		public XYTraceCollection(ComplexGraph parentControl)
			: base(parentControl)
		{
		}

		/// <summary>
		/// Gets or sets the trace at the given index.
		/// </summary>
		[TypeConverter(typeof(ComponentConverter))]
		public XYTrace this[int index]
		{
			get { return ((XYTrace)(List[index])); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a trace to the end of the collection.
		/// </summary>
		/// <returns>The index of the trace.</returns>
		public int Add(XYTrace trace)
		{
			return base.Add(trace);
		}
	}
}
