using System.Collections;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection of markers: the markers of a trace, or the delta or linked markers of a
	/// marker.
	/// </summary>
	public class MarkerCollection : CollectionBase
	{
		private Trace m_parentTrace;
		private bool m_isDeltaMarkers;
		private bool m_isLinkedMarkers;

		/// <summary>
		/// Initializes a collection that refers to markers of other traces.
		/// </summary>
		public MarkerCollection()
		{
		}

		/// <summary>
		/// Initializes the collection of the markers that stand on the given trace.
		/// </summary>
		internal MarkerCollection(Trace parentTrace)
		{
			m_parentTrace = parentTrace;
		}

		/// <summary>
		/// Gets or sets the marker at the given index.
		/// </summary>
		public Marker this[int index]
		{
			get { return (Marker)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a marker to the end of the collection.
		/// </summary>
		/// <returns>The index of the marker.</returns>
		public int Add(Marker marker)
		{
			return List.Add(marker);
		}

		internal bool IsDeltaMarkers
		{
			get { return m_isDeltaMarkers; }
			set { m_isDeltaMarkers = value; }
		}

		internal bool IsLinkedMarkers
		{
			get { return m_isLinkedMarkers; }
			set { m_isLinkedMarkers = value; }
		}

		/// <summary>
		/// Places the markers of a trace on it, gives each its index and, when it has none, the
		/// name "Mkr" and its number.
		/// </summary>
		internal void Attach()
		{
			if(m_parentTrace == null)
			{
				return;
			}
			for(int i = 0; i < Count; i++)
			{
				Marker marker = this[i];
				marker.ParentTrace = m_parentTrace;
				marker.MarkerIndex = i;
				marker.Shape.ParentMarker = marker;
				marker.Shape.ParentTrace = m_parentTrace;
				marker.Shape.Parent = m_parentTrace.Parent;
				marker.VerticalLine.Parent = m_parentTrace.Parent;
				marker.HorizontalLine.Parent = m_parentTrace.Parent;
				if(string.IsNullOrEmpty(marker.DisplayName))
				{
					marker.DisplayName = "Mkr" + (i + 1);
				}
			}
			if(m_parentTrace.Parent != null)
			{
				m_parentTrace.Parent.Invalidate();
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Attach();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Attach();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Attach();
		}
	}
}
