using System;
using System.Collections;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The traces of a graph. Each trace added takes the graph as its parent and its position as
	/// its index.
	/// </summary>
	[Serializable]
	public class TraceCollection : CollectionBase
	{
		[NonSerialized]
		private GraphBase m_parent;

		/// <summary>
		/// Initializes an empty collection of the given graph.
		/// </summary>
		public TraceCollection(GraphBase parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Adds a trace to the end of the collection.
		/// </summary>
		/// <returns>The index of the trace.</returns>
		public int Add(Trace trace)
		{
			return List.Add(trace);
		}

		/// <summary>
		/// Adds the traces of an array to the end of the collection.
		/// </summary>
		public void AddRange(Trace[] traces)
		{
			foreach(Trace trace in traces)
			{
				Add(trace);
			}
		}

		/// <summary>
		/// Adds the traces of another collection to the end of this one.
		/// </summary>
		public void AddRange(TraceCollection traces)
		{
			Trace[] copy = new Trace[traces.Count];
			traces.InnerList.CopyTo(copy);
			AddRange(copy);
		}

		/// <summary>
		/// Inserts a trace at the given index.
		/// </summary>
		public void Insert(int index, Trace trace)
		{
			List.Insert(index, trace);
		}

		/// <summary>
		/// The trace at the given index.
		/// </summary>
		internal Trace TraceAt(int index)
		{
			return (Trace)InnerList[index];
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Reindex();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Reindex();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Reindex();
		}

		private void Reindex()
		{
			for(int i = 0; i < Count; i++)
			{
				Trace trace = TraceAt(i);
				trace.Parent = m_parent;
				trace.TraceIndex = i;
			}
			if(m_parent != null)
			{
				m_parent.Invalidate();
			}
		}
	}
}
