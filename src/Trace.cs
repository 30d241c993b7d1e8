using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// One data channel of a graph: its data, how it is drawn, and its markers.
	/// </summary>
	[DesignTimeVisible(false), ToolboxItem(false)]
	public abstract class Trace : Component
	{
		private GraphBase m_parent;
		private Line m_line;
		private Shape m_points;
		private FillBar m_fillBar;
		private bool m_visible;
		private string m_displayName;
		private int m_traceIndex;
		private MarkerCollection m_markers;
		private bool m_readyToPlot;
		private bool m_dataPlotted;
		private int m_pointCount;
		private DataSetType m_dataSetType;
		private float[] m_xDataF;
		private float[] m_yDataF;
		private double[] m_xDataD;
		private double[] m_yDataD;
		private Point[] m_scaledPointArray;
		private float m_xMinFloat = float.PositiveInfinity;
		private float m_xMaxFloat = float.NegativeInfinity;
		private float m_yMinFloat = float.PositiveInfinity;
		private float m_yMaxFloat = float.NegativeInfinity;
		private double m_xMinDouble = double.PositiveInfinity;
		private double m_xMaxDouble = double.NegativeInfinity;
		private double m_yMinDouble = double.PositiveInfinity;
		private double m_yMaxDouble = double.NegativeInfinity;

		/// <summary>
		/// Initializes a visible trace drawn as a solid line in the first palette color, with
		/// hidden points and no fill.
		/// </summary>
		protected Trace()
			: this(new Line(new Utility().ColorByIndex(0), 1, DashStyle.Solid, true), new FillBar(),
				new Shape(), true, "")
		{
			m_points.Visible = false;
		}

		/// <summary>
		/// Initializes a trace with all of its settings; used by designer serialization.
		/// </summary>
		protected Trace(Line line, FillBar fillBar, Shape points, bool visible, string displayName)
		{
			m_line = line;
			m_fillBar = fillBar;
			m_points = points;
			m_points.IsPoints = true;
			m_visible = visible;
			m_displayName = displayName;
			m_markers = new MarkerCollection(this);
		}

		/// <summary>
		/// Gets or sets the line that joins the data points.
		/// </summary>
		[Category("Graph"), TypeConverter(typeof(LineConverter)), Description("The line that joins the data points.")]
		public Line Line
		{
			get { return m_line; }
			set
			{
				m_line = value;
				m_line.Parent = m_parent;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the shape drawn at each data point.
		/// </summary>
		[Category("Graph"), Description("The shape drawn at each data point.")]
		public Shape Points
		{
			get { return m_points; }
			set
			{
				m_points = value;
				m_points.IsPoints = true;
				m_points.Parent = m_parent;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the fill under the trace.
		/// </summary>
		[Category("Graph"), Description("The fill under the trace.")]
		public FillBar FillBarStyle
		{
			get { return m_fillBar; }
			set
			{
				m_fillBar = value;
				m_fillBar.Parent = m_parent;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether the trace is drawn.
		/// </summary>
		[Category("Graph"), DefaultValue(true), Description("Indicates whether the trace is drawn.")]
		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if(m_visible != value)
				{
					m_visible = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name shown in the legend and the marker readout.
		/// </summary>
		[Category("Graph"), Description("The name shown in the trace legend and the marker readout.")]
		public string DisplayName
		{
			get { return m_displayName; }
			set
			{
				if(m_displayName != value)
				{
					m_displayName = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the markers that stand on this trace.
		/// </summary>
		[Category("Graph"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Description("The markers that stand on this trace.")]
		public MarkerCollection Markers
		{
			get { return m_markers; }
		}

		/// <summary>
		/// The trace's position in its graph's collection. A trace that takes an index takes the
		/// point shape and color of that index unless the user set them, and the name "Trace"
		/// and its number when it has none.
		/// </summary>
		internal int TraceIndex
		{
			get { return m_traceIndex; }
			set
			{
				m_traceIndex = value;
				m_points.SetInitShapeType(value);
				m_points.SetInitShapeColor(value);
				if(string.IsNullOrEmpty(m_displayName))
				{
					m_displayName = "Trace" + (value + 1);
				}
			}
		}

		internal GraphBase Parent
		{
			get { return m_parent; }
			set
			{
				m_parent = value;
				m_line.Parent = value;
				m_points.Parent = value;
				m_fillBar.Parent = value;
				m_markers.Attach();
			}
		}

		/// <summary>
		/// True once the trace holds data.
		/// </summary>
		internal bool ReadyToPlot
		{
			get { return m_readyToPlot; }
			set { m_readyToPlot = value; }
		}

		/// <summary>
		/// True once the graph has plotted the trace's data.
		/// </summary>
		internal bool DataPlotted
		{
			get { return m_dataPlotted; }
			set { m_dataPlotted = value; }
		}

		internal int PointCount
		{
			get { return m_pointCount; }
		}

		internal DataSetType DataSetType
		{
			get { return m_dataSetType; }
		}

		internal float[] XDataF { get { return m_xDataF; } }
		internal float[] YDataF { get { return m_yDataF; } }
		internal double[] XDataD { get { return m_xDataD; } }
		internal double[] YDataD { get { return m_yDataD; } }

		/// <summary>
		/// The data points in client pixels, as last scaled by the graph.
		/// </summary>
		internal Point[] ScaledPointArray
		{
			get { return m_scaledPointArray; }
			set { m_scaledPointArray = value; }
		}

		internal float XMinFloat { get { return m_xMinFloat; } }
		internal float XMaxFloat { get { return m_xMaxFloat; } }
		internal float YMinFloat { get { return m_yMinFloat; } }
		internal float YMaxFloat { get { return m_yMaxFloat; } }
		internal double XMinDouble { get { return m_xMinDouble; } }
		internal double XMaxDouble { get { return m_xMaxDouble; } }
		internal double YMinDouble { get { return m_yMinDouble; } }
		internal double YMaxDouble { get { return m_yMaxDouble; } }

		/// <summary>
		/// Stores float or complex data and its extents; the double arrays are cleared.
		/// </summary>
		internal void SetFloatData(float[] xData, float[] yData, DataSetType dataSetType)
		{
			m_xDataF = xData;
			m_yDataF = yData;
			m_xDataD = null;
			m_yDataD = null;
			m_xMinFloat = m_yMinFloat = float.PositiveInfinity;
			m_xMaxFloat = m_yMaxFloat = float.NegativeInfinity;
			for(int i = 0; i < xData.Length; i++)
			{
				m_xMinFloat = Math.Min(m_xMinFloat, xData[i]);
				m_xMaxFloat = Math.Max(m_xMaxFloat, xData[i]);
				m_yMinFloat = Math.Min(m_yMinFloat, yData[i]);
				m_yMaxFloat = Math.Max(m_yMaxFloat, yData[i]);
			}
			SetDataDone(xData.Length, dataSetType);
		}

		/// <summary>
		/// Stores double data and its extents; the float arrays are cleared.
		/// </summary>
		internal void SetDoubleData(double[] xData, double[] yData)
		{
			m_xDataD = xData;
			m_yDataD = yData;
			m_xDataF = null;
			m_yDataF = null;
			m_xMinDouble = m_yMinDouble = double.PositiveInfinity;
			m_xMaxDouble = m_yMaxDouble = double.NegativeInfinity;
			for(int i = 0; i < xData.Length; i++)
			{
				m_xMinDouble = Math.Min(m_xMinDouble, xData[i]);
				m_xMaxDouble = Math.Max(m_xMaxDouble, xData[i]);
				m_yMinDouble = Math.Min(m_yMinDouble, yData[i]);
				m_yMaxDouble = Math.Max(m_yMaxDouble, yData[i]);
			}
			SetDataDone(xData.Length, DataSetType.Double);
		}

		private void SetDataDone(int pointCount, DataSetType dataSetType)
		{
			m_pointCount = pointCount;
			m_dataSetType = dataSetType;
			m_scaledPointArray = null;
			m_readyToPlot = pointCount > 0;
			m_dataPlotted = false;
		}

		private void Invalidate()
		{
			if(m_parent != null)
			{
				m_parent.Invalidate();
			}
		}
	}
}
