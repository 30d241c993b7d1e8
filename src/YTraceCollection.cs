using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection that stores <see cref='YTrace'/> objects.
	/// </summary>
	[Serializable]
	public class YTraceCollection : TraceCollection
	{
		/// <summary>
		/// Initializes an empty collection of the given graph.
		/// </summary>
		public YTraceCollection(YGraph parentControl)
			: base(parentControl)
		{
		}

		/// <summary>
		/// Gets or sets the trace at the given index.
		/// </summary>
		[TypeConverter(typeof(ComponentConverter))]
		public YTrace this[int index]
		{
			get { return ((YTrace)(List[index])); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a trace to the end of the collection.
		/// </summary>
		/// <returns>The index of the trace.</returns>
		public int Add(YTrace trace)
		{
			return base.Add(trace);
		}
	}
}
