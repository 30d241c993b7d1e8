/*
 * An abstract WinForms control that holds a graph's traces, axes, title, graticule, marker readout
 * and legend, paints them in layers, and turns left-button drags into box zooms, pans or marker
 * moves. A derived graph supplies the traces through TracesInternal, and PlotAll widens the shared
 * extents (XMin to YMax) from them. Each paint, and each mouse action that needs positions, first
 * refills every trace's ScaledPointArray through the Scaler; drawing, marker hit tests and
 * MoveMarkersIntoView then read that array. Box zooms push the previous axis ranges onto two
 * stacks that UndoZoom pops, and every range change goes through SetRange. The context menu is
 * rebuilt from the ContextMenuOptions flags each time it opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The base control of every graph: the title, the axes with their ticks and labels, the
	/// graticule, the traces, the markers with their readout, the trace legend, and the mouse
	/// zoom, pan and marker moves, the context menu and the properties window.
	/// </summary>
	public abstract class GraphBase : UserControl
	{
		private GraphType m_graphType;
		/// <summary>
		/// Stays null until a derived graph assigns TracesInternal; PlotAll, painting and the mouse
		/// handlers read it without a null check, so that must happen before any of them run.
		/// </summary>
		private TraceCollection m_traces;
		private Caption m_title;
		private XAxis m_xAxis;
		private YAxis m_yAxis;
		private Scaler m_scaler;
		private PlotArea m_plotArea;
		private Graticule m_graticule;
		private Utility m_utility;
		private MarkerDisplay m_markerDisplay;
		private TraceLegend m_traceLegend;
		/// <summary>
		/// OnMouseMove moves this marker during a MoveMarker drag and does nothing while it is
		/// null; in this class only the TrackableMarker setter assigns it.
		/// </summary>
		private Marker m_trackableMarker;
		/// <summary>
		/// These four defaults must match the DefaultValue attributes on the margin properties, or
		/// the designer will treat the defaults as changed values.
		/// </summary>
		private int m_marginLeft = 78;
		private int m_marginRight = 20;
		private int m_marginTop = 40;
		private int m_marginBottom = 45;
		/// <summary>
		/// ResetMinMax sets these extents as "no data": each min starts at double.MaxValue and each
		/// max at double.MinValue, so the first Math.Min or Math.Max in GetMinMax takes the trace's
		/// value outright.
		/// </summary>
		private double m_xMin;
		private double m_xMax;
		private double m_yMin;
		private double m_yMax;
		private bool m_dataPlotted;
		private DateTime m_initPlotTime;
		/// <summary>
		/// Each entry is a new {min, max} pair. A box zoom pushes onto both stacks, and UndoZoom
		/// pops each stack on its own, and only when that stack is not empty.
		/// </summary>
		private Stack<double[]> m_xZoomHistory = new Stack<double[]>();
		private Stack<double[]> m_yZoomHistory = new Stack<double[]>();
		/// <summary>
		/// The public Mode property maps this internal value to and from MouseMode.
		/// </summary>
		private MouseModeInternal m_mouseMode = MouseModeInternal.ZoomIn;
		private ContextMenuOptions m_contextMenuOptions = ContextMenuOptions.ShowAll;
		private ContextMenuStrip m_contextMenu;
		/// <summary>
		/// Drag state: m_dragging is set only when OnMouseDown picks a drag mode. m_dragEnd is
		/// updated on every move, so panning always works from the previous mouse position.
		/// </summary>
		private bool m_dragging;
		private DraggingMode m_draggingMode;
		private Point m_dragStart;
		private Point m_dragEnd;

		/// <summary>
		/// Initializes a graph with no data: its axes, title, readout and legend.
		/// </summary>
		protected GraphBase()
		{
			m_graphType = GraphType.Base;
			m_utility = new Utility();
			m_scaler = new Scaler(this);
			m_plotArea = new PlotArea(this);
			m_graticule = new Graticule(this);
			// Must run before any GetMinMax call, because GetMinMax only widens these extents.
			ResetMinMax();
			m_title = new Caption(this);
			m_title.CaptionType = CaptionType.MainTitle;
			// The x axis is created before the y axis, so UpdatePlotArea's check for a null y axis
			// also covers the x axis.
			m_xAxis = new XAxis(this);
			m_yAxis = new YAxis(this);
			m_markerDisplay = new MarkerDisplay();
			m_markerDisplay.Parent = this;
			m_traceLegend = new TraceLegend();
			m_traceLegend.Parent = this;
			m_initPlotTime = DateTime.Now;
			m_contextMenu = new ContextMenuStrip();
			// The items are built when the menu opens, so they reflect ContextMenuOptions and the
			// marker readout's state at that moment.
			m_contextMenu.Opening += new CancelEventHandler(OnContextMenuOpening);
			this.ContextMenuStrip = m_contextMenu;
			this.BackColor = Color.White;
			// Double buffering avoids flicker when the drag box is redrawn on each move.
			// ResizeRedraw repaints the whole control on resize, which the layout needs because
			// every element is placed from the control's size.
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Set last, after the axes exist, so the OnSizeChanged this raises when the size
			// changes can give the axes their pixel range.
			this.Size = new Size(400, 300);
		}

		#region public properties
		/// <summary>
		/// Gets the title drawn above the plot area.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The title drawn above the plot area.")]
		public Caption Title
		{
			get { return m_title; }
		}

		/// <summary>
		/// Gets the horizontal axis.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The horizontal axis.")]
		public XAxis XAxis
		{
			get { return m_xAxis; }
		}

		/// <summary>
		/// Gets the vertical axis.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The vertical axis.")]
		public YAxis YAxis
		{
			get { return m_yAxis; }
		}

		/// <summary>
		/// Gets the plot area.
		/// </summary>
		[Category("Graph Appearance"), Description("The area inside the margins where the traces are drawn.")]
		public PlotArea PlotArea
		{
			get { return m_plotArea; }
		}

		/// <summary>
		/// Gets the grid lines of the plot area.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The grid lines of the plot area.")]
		public Graticule Graticule
		{
			get { return m_graticule; }
		}

		/// <summary>
		/// Gets the marker readout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The readout of the markers' values.")]
		public MarkerDisplay MarkerDisplay
		{
			get { return m_markerDisplay; }
		}

		/// <summary>
		/// Gets the legend of the visible traces.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance"), Description("The legend of the visible traces.")]
		public TraceLegend TraceLegend
		{
			get { return m_traceLegend; }
		}

		/// <summary>
		/// Gets or sets the space in pixels left of the plot area.
		/// </summary>
		[Category("Graph Appearance"), DefaultValue(78), Description("The space left of the plot area in pixels.")]
		public int MarginLeft
		{
			get { return m_marginLeft; }
			set
			{
				// No range check is made. The value goes straight to the axes' pixel range through
				// UpdatePlotArea, and the control is then repainted.
				m_marginLeft = value;
				UpdatePlotArea();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the space in pixels right of the plot area.
		/// </summary>
		[Category("Graph Appearance"), DefaultValue(20), Description("The space right of the plot area in pixels.")]
		public int MarginRight
		{
			get { return m_marginRight; }
			set
			{
				m_marginRight = value;
				UpdatePlotArea();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the space in pixels above the plot area.
		/// </summary>
		[Category("Graph Appearance"), DefaultValue(40), Description("The space above the plot area in pixels.")]
		public int MarginTop
		{
			get { return m_marginTop; }
			set
			{
				m_marginTop = value;
				UpdatePlotArea();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the space in pixels below the plot area.
		/// </summary>
		[Category("Graph Appearance"), DefaultValue(45), Description("The space below the plot area in pixels.")]
		public int MarginBottom
		{
			get { return m_marginBottom; }
			set
			{
				m_marginBottom = value;
				UpdatePlotArea();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets what a mouse drag in the plot area does.
		/// </summary>
		[Category("Behavior"), DefaultValue(MouseMode.ZoomIn), Description("What a mouse drag in the plot area does.")]
		public MouseMode Mode
		{
			get
			{
				// Any internal value without its own case, ZoomIn included, reads as ZoomIn; the
				// setter below maps unknown values the same way.
				switch(m_mouseMode)
				{
					case MouseModeInternal.MoveMarker: return MouseMode.MoveMarker;
					case MouseModeInternal.Pan: return MouseMode.Pan;
					case MouseModeInternal.EnableAll: return MouseMode.EnableAll;
					case MouseModeInternal.Disabled: return MouseMode.Disabled;
					default: return MouseMode.ZoomIn;
				}
			}
			set
			{
				switch(value)
				{
					case MouseMode.MoveMarker: m_mouseMode = MouseModeInternal.MoveMarker; break;
					case MouseMode.Pan: m_mouseMode = MouseModeInternal.Pan; break;
					case MouseMode.EnableAll: m_mouseMode = MouseModeInternal.EnableAll; break;
					case MouseMode.Disabled: m_mouseMode = MouseModeInternal.Disabled; break;
					default: m_mouseMode = MouseModeInternal.ZoomIn; break;
				}
			}
		}

		/// <summary>
		/// Gets or sets the items shown on the context menu.
		/// </summary>
		[Category("Behavior"), DefaultValue(ContextMenuOptions.ShowAll), Description("The items shown on the context menu.")]
		public ContextMenuOptions ContextMenuOptions
		{
			get { return m_contextMenuOptions; }
			set { m_contextMenuOptions = value; }
		}

		/// <summary>
		/// Takes every trace's extents, rescales each axis that scales automatically, and
		/// repaints. Call it after setting data with a trace's SetData.
		/// </summary>
		public void PlotAll()
		{
			// GetMinMax widens the current extents and never narrows them, so extents from earlier
			// data remain unless ResetMinMax is called first.
			if(m_traces.Count > 0)
			{
				GetMinMax(m_traces.Count - 1);
			}
			// AutoScale is set to true again even though it is already true; per this method's
			// summary, this is what rescales an auto-scaling axis to the new extents. An axis with
			// AutoScale off keeps its range.
			if(m_xAxis.AutoScale)
			{
				m_xAxis.AutoScale = true;
			}
			if(m_yAxis.AutoScale)
			{
				m_yAxis.AutoScale = true;
			}
			foreach(Trace trace in m_traces)
			{
				// Only traces that report ReadyToPlot are marked as plotted; the others are left
				// as they were.
				if(trace.ReadyToPlot)
				{
					trace.DataPlotted = true;
				}
			}
			Invalidate();
		}
		#endregion

		#region internal members
		internal GraphType GraphType
		{
			get { return m_graphType; }
			set { m_graphType = value; }
		}

		/// <summary>
		/// The graph's traces. A graph handed an empty collection adds its default trace to it.
		/// </summary>
		internal TraceCollection TracesInternal
		{
			get { return m_traces; }
			set
			{
				m_traces = value;
				// Adding the default trace makes sure index 0 exists whenever a graph is handed an
				// empty collection.
				if(m_traces.Count == 0)
				{
					m_traces.Add(CreateTrace());
				}
			}
		}

		/// <summary>
		/// Creates a trace of the graph's kind.
		/// </summary>
		internal abstract Trace CreateTrace();

		internal Utility Utility
		{
			get { return m_utility; }
		}

		internal Scaler Scaler
		{
			get { return m_scaler; }
		}

		internal bool IsDesignMode
		{
			get { return DesignMode; }
		}

		internal double XMin
		{
			get { return m_xMin; }
			set { m_xMin = value; }
		}

		internal double XMax
		{
			get { return m_xMax; }
			set { m_xMax = value; }
		}

		internal double YMin
		{
			get { return m_yMin; }
			set { m_yMin = value; }
		}

		internal double YMax
		{
			get { return m_yMax; }
			set { m_yMax = value; }
		}

		/// <summary>
		/// True once the traces' extents have been taken.
		/// </summary>
		internal bool DataPlotted
		{
			get { return m_dataPlotted; }
			set { m_dataPlotted = value; }
		}

		/// <summary>
		/// The marker that a mouse drag moves.
		/// </summary>
		internal Marker TrackableMarker
		{
			get { return m_trackableMarker; }
			set { m_trackableMarker = value; }
		}

		internal DateTime InitPlotTime
		{
			get { return m_initPlotTime; }
		}

		internal CultureInfo CultureInfo
		{
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// Marks the extents as "no data".
		/// </summary>
		internal void ResetMinMax()
		{
			// These are sentinels, not real limits: min greater than max means that no trace has
			// contributed yet.
			m_xMin = double.MaxValue;
			m_yMin = double.MaxValue;
			m_xMax = double.MinValue;
			m_yMax = double.MinValue;
		}

		/// <summary>
		/// Widens the extents to those of traces 0 to iTrc: the double extents of double data,
		/// the float extents of float and complex data.
		/// </summary>
		internal virtual void GetMinMax(int iTrc)
		{
			// The upper bound iTrc is inclusive, so PlotAll passes Count - 1 to cover every trace.
			// For example, with empty extents and one double trace whose x runs from 0 to 199, the
			// result is XMin 0 and XMax 199.
			for(int i = 0; i <= iTrc; i++)
			{
				Trace trace = m_traces.TraceAt(i);
				bool isDouble = trace.DataSetType == DataSetType.Double;
				// Any trace type other than Double reads the float extents, which the summary says
				// holds for float and complex data.
				m_xMin = Math.Min(m_xMin, isDouble ? trace.XMinDouble : trace.XMinFloat);
				m_xMax = Math.Max(m_xMax, isDouble ? trace.XMaxDouble : trace.XMaxFloat);
				m_yMin = Math.Min(m_yMin, isDouble ? trace.YMinDouble : trace.YMinFloat);
				m_yMax = Math.Max(m_yMax, isDouble ? trace.YMaxDouble : trace.YMaxFloat);
			}
			DataPlotted = true;
		}

		/// <summary>
		/// Keeps the x range of the given graph on the zoom history.
		/// </summary>
		internal void PushXMinMaxValue(GraphBase graph)
		{
			// The graph is passed in, so the pushed range can come from a graph other than this
			// one.
			m_xZoomHistory.Push(new double[] { graph.XAxis.MinValue, graph.XAxis.MaxValue });
		}

		/// <summary>
		/// Keeps the y range of the given graph on the zoom history.
		/// </summary>
		internal void PushYMinMaxValue(GraphBase graph)
		{
			m_yZoomHistory.Push(new double[] { graph.YAxis.MinValue, graph.YAxis.MaxValue });
		}

		/// <summary>
		/// Whether a client pixel lies within the axes' pixel range.
		/// </summary>
		internal bool IsInPlotArea(int x, int y)
		{
			// Both ends are inclusive. The y test assumes MinPix is the smaller pixel value; if
			// MinPix is greater than MaxPix, every point fails the test.
			return x >= m_xAxis.MinPix && x <= m_xAxis.MaxPix && y >= m_yAxis.MinPix && y <= m_yAxis.MaxPix;
		}

		/// <summary>
		/// The data index of an entry of a trace's ScaledPointArray: every point is scaled, so
		/// they are the same.
		/// </summary>
		internal int ToDataPointIndex(int i)
		{
			return i;
		}

		/// <summary>
		/// Gives the axes the pixel range of the plot area.
		/// </summary>
		internal void UpdatePlotArea()
		{
			// Lets this run before the constructor has created the axes, for example from an
			// OnSizeChanged raised during construction.
			if(m_yAxis == null)
			{
				return;
			}
			m_xAxis.MinPix = m_xAxis.GetMinPix(this);
			m_xAxis.MaxPix = m_xAxis.GetMaxPix(this);
			m_yAxis.MinPix = m_yAxis.GetMinPix(this);
			m_yAxis.MaxPix = m_yAxis.GetMaxPix(this);
		}
		#endregion

		#region painting
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdatePlotArea();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// ScalingBound is the rectangle that clipping, the frame, the graticule lines and the
			// placement of the legend, readout and title all use.
			Rectangle area = m_plotArea.ScalingBound;
			// Scaling comes first so that traces and markers are drawn with the axes' current
			// ranges; later mouse handlers reuse these arrays.
			ScaleTraces();
			DrawGraticule(g, area);
			// Traces and markers are clipped to the plot area so that points outside the axis
			// ranges do not spill into the margins. The graticule is drawn before the clip is set,
			// and the frame after it is reset, so the frame's line is not cut in half.
			g.SetClip(area);
			DrawTraces(g, area);
			DrawMarkers(g);
			g.ResetClip();
			using(Pen framePen = new Pen(Color.Gray, m_graticule.Thickness))
			{
				g.DrawRectangle(framePen, area);
			}
			if(m_traceLegend.Visible)
			{
				DrawTraceLegend(g, area);
			}
			m_xAxis.Draw(g);
			m_yAxis.Draw(g);
			using(Font titleFont = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
			using(Brush brush = new SolidBrush(ForeColor))
			{
				SizeF size = g.MeasureString(m_title.Text, titleFont);
				// Centers the title over the plot area, not over the whole control, at a fixed 4
				// px from the top. For example, with area.Left 78, width 302 and a 100 px title,
				// the title is drawn at x = 78 + 101 = 179.
				g.DrawString(m_title.Text, titleFont, brush, area.Left + (area.Width - size.Width) / 2, 4);
			}
			if(m_markerDisplay.Visible)
			{
				DrawMarkerDisplay(g, area);
			}
			// The dotted zoom box is drawn last so it stays visible over the readout and legend.
			if(m_dragging && m_draggingMode == DraggingMode.DrawBox)
			{
				using(Pen boxPen = new Pen(Color.Gray))
				{
					boxPen.DashStyle = DashStyle.Dot;
					g.DrawRectangle(boxPen, BoxOf(m_dragStart, m_dragEnd));
				}
			}
		}

		/// <summary>
		/// Scales every trace's data to pixels with the axes' current ranges.
		/// </summary>
		private void ScaleTraces()
		{
			foreach(Trace trace in m_traces)
			{
				// A trace that is not ReadyToPlot gets a null array, and every reader of
				// ScaledPointArray checks for that.
				trace.ScaledPointArray = trace.ReadyToPlot ? m_scaler.ScalePoints(trace) : null;
			}
		}

		private void DrawGraticule(Graphics g, Rectangle area)
		{
			GridStyle style = m_graticule.GridStyle;
			if(style == GridStyle.VerticalOnly || style == GridStyle.Both)
			{
				using(Pen pen = new Pen(m_graticule.XColor, m_graticule.Thickness))
				{
					pen.DashStyle = DashStyle.Dot;
					// Grid lines fall on the axes' major tick values. VerticalOnly draws the lines
					// that come from x ticks, and HorizontalOnly draws those from y ticks.
					foreach(double value in Scaler.MajorTickValues(m_xAxis))
					{
						int x = m_scaler.XValueToPix(value);
						g.DrawLine(pen, x, area.Top, x, area.Bottom);
					}
				}
			}
			if(style == GridStyle.HorizontalOnly || style == GridStyle.Both)
			{
				using(Pen pen = new Pen(m_graticule.YColor, m_graticule.Thickness))
				{
					pen.DashStyle = DashStyle.Dot;
					foreach(double value in Scaler.MajorTickValues(m_yAxis))
					{
						int y = m_scaler.YValueToPix(value);
						g.DrawLine(pen, area.Left, y, area.Right, y);
					}
				}
			}
		}

		/// <summary>
		/// Draws the fills of the visible traces first, so that no fill covers another trace's
		/// line, then their lines and point shapes.
		/// </summary>
		private void DrawTraces(Graphics g, Rectangle area)
		{
			foreach(Trace trace in m_traces)
			{
				Point[] points = trace.ScaledPointArray;
				if(trace.Visible && points != null && trace.FillBarStyle.Visible && points.Length > 1)
				{
					// Closes the trace down to the plot area's bottom edge. For points (10,50),
					// (20,40), (30,60), the polygon adds (30,bottom) and then (10,bottom).
					Point[] polygon = new Point[points.Length + 2];
					points.CopyTo(polygon, 0);
					polygon[points.Length] = new Point(points[points.Length - 1].X, area.Bottom);
					polygon[points.Length + 1] = new Point(points[0].X, area.Bottom);
					using(Brush brush = new SolidBrush(trace.FillBarStyle.Color))
					{
						g.FillPolygon(brush, polygon);
					}
				}
			}
			foreach(Trace trace in m_traces)
			{
				Point[] points = trace.ScaledPointArray;
				if(!trace.Visible || points == null)
				{
					continue;
				}
				// DrawLines needs at least two points, so a trace with one point gets only its
				// point shape.
				if(trace.Line.Visible && points.Length > 1)
				{
					using(Pen pen = trace.Line.CreatePen())
					{
						g.DrawLines(pen, points);
					}
				}
				if(trace.Points.Visible)
				{
					using(Pen pen = new Pen(trace.Points.Color, trace.Points.LineThickness))
					{
						foreach(Point point in points)
						{
							// Clipping alone would still draw half of a shape whose point lies
							// just outside the plot area, so shapes are drawn only for points
							// inside it.
							if(IsInPlotArea(point.X, point.Y))
							{
								m_utility.DrawShape(g, pen, point, trace.Points.Type, trace.Points.Size);
							}
						}
					}
				}
			}
		}

		private void DrawMarkers(Graphics g)
		{
			foreach(KeyValuePair<Marker, Trace> pair in ReadoutMarkers())
			{
				// Relies on ScaleTraces having run earlier in this paint, and on ReadoutMarkers
				// keeping PointIndex below PointCount.
				Point point = pair.Value.ScaledPointArray[pair.Key.PointIndex];
				// A 17 x 17 hit and draw rectangle centered on the point, covering X - 8 to X + 8.
				pair.Key.ShapeRect = new Rectangle(point.X - 8, point.Y - 8, 17, 17);
				pair.Key.DrawMarker(g, pair.Key.PointIndex, pair.Value, this);
			}
		}

		/// <summary>
		/// The visible markers whose traces hold data, each with its trace.
		/// </summary>
		private List<KeyValuePair<Marker, Trace>> ReadoutMarkers()
		{
			List<KeyValuePair<Marker, Trace>> markers = new List<KeyValuePair<Marker, Trace>>();
			foreach(Trace trace in m_traces)
			{
				foreach(Marker marker in trace.Markers)
				{
					// A marker is skipped if its trace is hidden or has no data, if the marker
					// itself is hidden, or if its index is not below the trace's point count.
					if(trace.Visible && trace.ReadyToPlot && marker.Visible && marker.PointIndex < trace.PointCount)
					{
						markers.Add(new KeyValuePair<Marker, Trace>(marker, trace));
					}
				}
			}
			return markers;
		}

		private void DrawMarkerDisplay(Graphics g, Rectangle area)
		{
			MarkerDisplay display = m_markerDisplay;
			List<KeyValuePair<Marker, Trace>> markers = ReadoutMarkers();
			if(markers.Count == 0)
			{
				return;
			}
			Font font = display.Font;
			float lineHeight = g.MeasureString("Mkr", font).Height;
			float toWidth = g.MeasureString("To", font).Width;
			double longest = 0;
			int rows = 0;
			// Counts one row per marker and one per delta marker, and tracks the widest header.
			// The delta headers are indented by the width of "To" plus 12 px.
			foreach(KeyValuePair<Marker, Trace> pair in markers)
			{
				Marker marker = pair.Key;
				if(marker.MkrInfoInit)
				{
					// The format and units are set up on the first draw only; the flag is then
					// cleared.
					marker.InitMkrFormatUnits(this);
					marker.MkrInfoInit = false;
				}
				string header = string.Format("{0} {1} {2}", marker.DisplayName, ResMgr.GetString("On"), pair.Value.DisplayName);
				longest = Math.Max(longest, g.MeasureString(header, font).Width);
				rows++;
				foreach(Marker delta in marker.DeltaMarkers)
				{
					string deltaHeader = string.Format("{0} On {1}", delta.DisplayName, delta.ParentTrace.DisplayName);
					longest = Math.Max(longest, toWidth + 12 + g.MeasureString(deltaHeader, font).Width);
					rows++;
				}
			}
			display.LongestMkrHeader = longest;
			// A fixed sample text sizes each of the two value columns, so their width does not
			// change with the values shown.
			float valueWidth = g.MeasureString("dX: - 888.8888E+888Hz", font).Width;
			// Width is a 19 px lead, the header, a 4 px gap, two value columns and 2 px of border.
			// For example, with a longest header of 80 and valueWidth 120, the width is ceil(19 +
			// 80 + 4 + 240) + 2 = 345.
			display.Size = new Size((int)Math.Ceiling(19 + longest + 4 + 2 * valueWidth) + 2, (int)Math.Ceiling(rows * lineHeight) + 2);
			// Placed 4 px inside the plot area's top-right corner. If the box is wider than the
			// plot area, it is pinned to area.Left instead.
			display.Location = new Point(Math.Max(area.Left, area.Right - display.Size.Width - 4), area.Top + 4);
			// The x value column starts after the lead, the header and the gap; the y column
			// follows directly after it.
			display.XBound = new RectangleF(display.Location.X + 19 + (float)longest + 4, display.Location.Y, valueWidth, lineHeight);
			display.YBound = new RectangleF(display.XBound.Right, display.Location.Y, valueWidth, lineHeight);
			using(Brush brush = new SolidBrush(display.BackColor))
			{
				g.FillRectangle(brush, display.Bound);
			}
			if(display.Border.Visible)
			{
				using(Pen pen = display.Border.CreatePen())
				{
					g.DrawRectangle(pen, display.Bound);
				}
			}
			// The row count starts at zero on each paint, before the markers' readout rows are
			// drawn.
			display.LineCount = 0;
			display.LineHeight = lineHeight;
			for(int i = 0; i < markers.Count; i++)
			{
				markers[i].Key.DrawMkrInfo(g, this, markers[i].Value, i);
			}
		}

		private void DrawTraceLegend(Graphics g, Rectangle area)
		{
			TraceLegend legend = m_traceLegend;
			float lineHeight = g.MeasureString("Trace Legend", legend.Font).Height;
			int rows = 0;
			foreach(Trace trace in m_traces)
			{
				if(trace.Visible)
				{
					rows++;
				}
			}
			// The legend sits 4 px from the control's left edge at the plot area's top, so it lies
			// mostly in the left margin. Its width is a fixed 62 px, and its height is the visible
			// traces' rows plus 4 px.
			legend.Location = new Point(4, area.Top);
			legend.Size = new Size(62, (int)Math.Ceiling(rows * lineHeight) + 4);
			legend.DrawTraceLegend(g, this);
			using(Brush fontBrush = new SolidBrush(legend.FontColor))
			{
				foreach(Trace trace in m_traces)
				{
					if(!trace.Visible)
					{
						continue;
					}
					// Row i begins 2 px below the legend's top plus i line heights.
					float y = legend.Location.Y + 2 + legend.LineCount * legend.LineHeight;
					using(Pen pen = trace.Line.CreatePen())
					{
						// A 14 px sample of the trace's line, drawn at mid-row from x + 3 to x +
						// 17.
						g.DrawLine(pen, legend.Location.X + 3, y + legend.LineHeight / 2, legend.Location.X + 17, y + legend.LineHeight / 2);
					}
					// The name is clipped to the space right of the line sample, which is the
					// legend width minus 21 px.
					g.DrawString(trace.DisplayName, legend.Font, fontBrush,
						new RectangleF(legend.Location.X + 20, y, legend.Size.Width - 21, legend.LineHeight));
					legend.LineCount++;
				}
			}
		}
		#endregion

		#region mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only a left press inside the plot area starts anything; the right button is left to
			// the context menu.
			if(e.Button != MouseButtons.Left || !IsInPlotArea(e.X, e.Y))
			{
				return;
			}
			// EnableAll zooms unless Ctrl is held, and with Ctrl held it pans.
			bool zoom = m_mouseMode == MouseModeInternal.ZoomIn
				|| (m_mouseMode == MouseModeInternal.EnableAll && (Control.ModifierKeys & Keys.Control) == 0);
			// Shift-clicking in zoom mode undoes one zoom step instead of starting a box.
			if(zoom && (Control.ModifierKeys & Keys.Shift) != 0)
			{
				UndoZoom();
				return;
			}
			if(zoom)
			{
				m_draggingMode = DraggingMode.DrawBox;
			}
			else if(m_mouseMode == MouseModeInternal.Pan || m_mouseMode == MouseModeInternal.EnableAll)
			{
				m_draggingMode = DraggingMode.Panning;
			}
			else if(m_mouseMode == MouseModeInternal.MoveMarker)
			{
				// With no readable marker there is nothing to move, so no drag begins.
				Marker marker = NearestMarker(e.Location);
				if(marker == null)
				{
					return;
				}
				marker.TrackingEnabled = true;
				m_draggingMode = DraggingMode.MoveMarker;
			}
			else
			{
				// Disabled mode, or any mode without a case here, starts no drag.
				return;
			}
			m_dragging = true;
			m_dragStart = e.Location;
			m_dragEnd = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(!m_dragging)
			{
				return;
			}
			if(m_draggingMode == DraggingMode.Panning)
			{
				// Each move shifts the ranges by the pixel offset since the previous event, not
				// since the press, so offsets are never applied twice. For example, if dx is 0.5,
				// an x range of 0 to 10 becomes -0.5 to 9.5.
				double dx = m_scaler.XPixToXDelta(e.X - m_dragEnd.X);
				double dy = m_scaler.YPixToYDelta(e.Y - m_dragEnd.Y);
				SetRange(m_xAxis, m_xAxis.MinValue - dx, m_xAxis.MaxValue - dx);
				SetRange(m_yAxis, m_yAxis.MinValue + dy, m_yAxis.MaxValue + dy);
			}
			else if(m_draggingMode == DraggingMode.MoveMarker && m_trackableMarker != null)
			{
				Trace trace = m_trackableMarker.ParentTrace;
				// The trace is rescaled because the ranges may have changed since the last paint.
				// The marker then takes the index of the trace point nearest the pointer in
				// pixels.
				trace.ScaledPointArray = m_scaler.ScalePoints(trace);
				m_trackableMarker.PointIndex = NearestPoint(trace.ScaledPointArray, e.Location);
				m_trackableMarker.MoveLinkedMarkers();
			}
			m_dragEnd = e.Location;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(!m_dragging)
			{
				return;
			}
			m_dragging = false;
			m_dragEnd = e.Location;
			if(m_draggingMode == DraggingMode.DrawBox)
			{
				Rectangle box = BoxOf(m_dragStart, m_dragEnd);
				// A click, or a drag of 2 px or less in either direction, does not zoom.
				if(box.Width > 2 && box.Height > 2)
				{
					// The old ranges are saved before they change, so UndoZoom can restore them.
					PushXMinMaxValue(this);
					PushYMinMaxValue(this);
					SetRange(m_xAxis, m_scaler.XPixToValue(box.Left), m_scaler.XPixToValue(box.Right));
					// Pixel y grows downward, so the box's bottom gives the new minimum and its
					// top gives the maximum.
					SetRange(m_yAxis, m_scaler.YPixToValue(box.Bottom), m_scaler.YPixToValue(box.Top));
					// Markers whose points are now outside the new ranges are moved back into
					// view.
					MoveMarkersIntoView();
				}
			}
			else if(m_draggingMode == DraggingMode.Panning)
			{
				MoveMarkersIntoView();
			}
			Invalidate();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// A double-click anywhere on the control opens the properties window, not only a
			// double-click inside the plot area.
			ShowPropertyDisplay();
		}

		/// <summary>
		/// Opens the properties window on the plot area, the graticule and the axes.
		/// </summary>
		internal PropertyDisplay ShowPropertyDisplay()
		{
			PropertyDisplay display = new PropertyDisplay();
			display.PropertyGridPlotArea.SelectedObject = m_plotArea;
			display.PropertyGridGraticule.SelectedObject = m_graticule;
			display.PropertyGridXAxis.SelectedObject = m_xAxis;
			display.PropertyGridYAxis.SelectedObject = m_yAxis;
			// The window is shown modelessly and returned, so the caller can keep or close it.
			display.Show();
			return display;
		}

		/// <summary>
		/// Gives the axes back the ranges they had before the last zoom.
		/// </summary>
		internal void UndoZoom()
		{
			if(m_xZoomHistory.Count > 0)
			{
				double[] range = m_xZoomHistory.Pop();
				SetRange(m_xAxis, range[0], range[1]);
			}
			if(m_yZoomHistory.Count > 0)
			{
				double[] range = m_yZoomHistory.Pop();
				SetRange(m_yAxis, range[0], range[1]);
			}
			// This runs even when both stacks were empty; in that case only the markers are
			// checked and the graph repainted.
			MoveMarkersIntoView();
			Invalidate();
		}

		private static void SetRange(Axis axis, double min, double max)
		{
			// The flag is raised around the two assignments so the axis can tell a zoom or pan
			// from a range set by code or the designer. It is cleared again afterward.
			axis.MinMaxChangedByZoom = true;
			axis.MinValue = min;
			axis.MaxValue = max;
			axis.MinMaxChangedByZoom = false;
		}

		private static Rectangle BoxOf(Point a, Point b)
		{
			// Normalizes a drag made in any direction. For example, a drag from (200,50) to
			// (100,150) gives left 100, top 50, right 200, bottom 150.
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		private static int NearestPoint(Point[] points, Point location)
		{
			int nearest = 0;
			long best = long.MaxValue;
			for(int i = 0; i < points.Length; i++)
			{
				// The squares are computed in long so that large pixel offsets cannot overflow
				// int. The strict < keeps the first point on ties, and an empty array returns 0.
				long dx = points[i].X - location.X;
				long dy = points[i].Y - location.Y;
				if(dx * dx + dy * dy < best)
				{
					best = dx * dx + dy * dy;
					nearest = i;
				}
			}
			return nearest;
		}

		/// <summary>
		/// The visible marker whose point is nearest the given pixel.
		/// </summary>
		private Marker NearestMarker(Point location)
		{
			// Rescales first, because the arrays from the last paint may be stale or null.
			ScaleTraces();
			List<KeyValuePair<Marker, Trace>> markers = ReadoutMarkers();
			if(markers.Count == 0)
			{
				return null;
			}
			// One pixel position per readable marker, in the same order as markers, so the nearest
			// position's index picks the marker.
			Point[] points = markers.ConvertAll(pair => pair.Value.ScaledPointArray[pair.Key.PointIndex]).ToArray();
			return markers[NearestPoint(points, location)].Key;
		}

		/// <summary>
		/// Moves each marker whose point left the plot area to the first point that is in it.
		/// </summary>
		private void MoveMarkersIntoView()
		{
			// Rescales so that the in-view test uses the ranges just set.
			ScaleTraces();
			foreach(KeyValuePair<Marker, Trace> pair in ReadoutMarkers())
			{
				Point point = pair.Value.ScaledPointArray[pair.Key.PointIndex];
				if(!IsInPlotArea(point.X, point.Y))
				{
					pair.Key.PointIndex = pair.Key.GetPntIdxAt1stViewablePosition(pair.Value, this);
				}
			}
		}
		#endregion

		#region context menu
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			BuildContextMenu();
			// Canceling when no option is turned on keeps an empty menu from appearing.
			e.Cancel = m_contextMenu.Items.Count == 0;
		}

		/// <summary>
		/// Fills the context menu with the items that ContextMenuOptions turns on.
		/// </summary>
		internal ContextMenuStrip BuildContextMenu()
		{
			// Clearing first keeps items from piling up across openings.
			m_contextMenu.Items.Clear();
			AddMenuItem(ContextMenuOptions.ShowAutoscale, "Autoscale", delegate
			{
				m_xAxis.AutoScale = true;
				m_yAxis.AutoScale = true;
				MoveMarkersIntoView();
			});
			AddMenuItem(ContextMenuOptions.ShowZoom, "Zoom In", delegate { Mode = MouseMode.ZoomIn; });
			AddMenuItem(ContextMenuOptions.ShowUndoZoom, "Undo Zoom", delegate { UndoZoom(); });
			AddMenuItem(ContextMenuOptions.ShowPrint, "Print", delegate { Print(); });
			ToolStripMenuItem viewMarker = AddMenuItem(ContextMenuOptions.ShowViewMarker, "View Marker",
				delegate { m_markerDisplay.Visible = !m_markerDisplay.Visible; });
			// AddMenuItem returns null when ShowViewMarker is off, so the check mark is set only
			// when the item exists.
			if(viewMarker != null)
			{
				// The check mark shows the readout's visibility at the moment the menu opens.
				viewMarker.Checked = m_markerDisplay.Visible;
			}
			AddMenuItem(ContextMenuOptions.ShowCopy, "Copy", delegate
			{
				using(Bitmap image = GetImage())
				{
					Clipboard.SetImage(image);
				}
			});
			AddMenuItem(ContextMenuOptions.ShowSave, "Save", delegate { Save(); });
			return m_contextMenu;
		}

		private ToolStripMenuItem AddMenuItem(ContextMenuOptions option, string text, EventHandler onClick)
		{
			// The option is a flag; an item is added only when its bit is set in
			// m_contextMenuOptions.
			if((m_contextMenuOptions & option) == 0)
			{
				return null;
			}
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, onClick);
			m_contextMenu.Items.Add(item);
			return item;
		}

		/// <summary>
		/// The graph as it is painted.
		/// </summary>
		internal Bitmap GetImage()
		{
			Bitmap image = new Bitmap(Width, Height);
			// Renders the control, including the trace legend and the marker readout, into a new
			// bitmap. The caller disposes it.
			DrawToBitmap(image, new Rectangle(0, 0, Width, Height));
			return image;
		}

		private void Print()
		{
			using(PrintDocument document = new PrintDocument())
			using(PrintDialog dialog = new PrintDialog())
			{
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					using(Bitmap image = GetImage())
					{
						// The image is drawn unscaled at the top-left corner of the page's
						// margins.
						e.Graphics.DrawImage(image, e.MarginBounds.Location);
					}
				};
				dialog.Document = document;
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					document.Print();
				}
			}
		}

		private void Save()
		{
			using(SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "PNG image (*.png)|*.png|Bitmap image (*.bmp)|*.bmp";
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					using(Bitmap image = GetImage())
					{
						// FilterIndex counts from 1, so 2 picks the bitmap format and any other
						// index saves PNG.
						image.Save(dialog.FileName, dialog.FilterIndex == 2 ? ImageFormat.Bmp : ImageFormat.Png);
					}
				}
			}
		}
		#endregion
	}
}
