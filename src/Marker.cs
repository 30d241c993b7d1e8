/*
 * Places a marker on one data point of a chart trace, draws it with optional crosshair lines, and
 * writes its readout text. The marker holds its shape, the two cursor lines, X and Y format and
 * unit settings, and two lists of markers: delta markers and linked markers. Setting PointIndex
 * clamps the index to the trace's data, caches X and Y from the trace's double or float arrays,
 * and asks the graph reached through ParentTrace.Parent to repaint the affected area. During
 * painting, DrawMarker draws the shape and cursor at a scaled point. DrawMkrInfo writes one text
 * row for this marker and one row per delta marker, using the display's LineCount as a shared row
 * cursor. InitMkrFormatUnits replaces "DEFAULT" placeholders with values chosen by graph type.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines a Marker object used to indicate where the mouse pointer is in the graph display area.
    /// </summary>
    [TypeConverterAttribute(typeof(MarkerConverter))]
	public class Marker 
	{
		/// <summary>
		/// Graph stored by DrawMkrInfo or the Parent setter. It can differ from ParentTrace.Parent,
		/// and the Shape setter falls back to it when no trace is attached.
		/// </summary>
		private GraphBase	m_parent;
		/// <summary>
		/// Trace whose data arrays and scaled points this marker reads. Most setters repaint only
		/// when this trace and its Parent graph are both set; otherwise they just store the value.
		/// </summary>
		private Trace		m_parentTrace;
        private Shape m_mkrShape;
		private Line		m_vLine;
		private Line		m_hLine;
		private bool		m_visible ;
		private bool		m_trackingEnabled ;
		/// <summary>
		/// Current point index, plus the index it held before the last PointIndex assignment, so
		/// the old screen position can be repainted.
		/// </summary>
		private int			m_pointIndex ;
		private int			m_lastPntIdx ;
		/// <summary>
		/// Rectangle exposed as ShapeRect. Visible and PointIndex invalidate it; code outside this
		/// class assigns it.
		/// </summary>
		private Rectangle	m_curRect ;
		private int			m_mkrIdx ;
		/// <summary>
		/// Data values cached by the PointIndex setter and by DrawMkrInfo; both are read only
		/// through the X and Y getters.
		/// </summary>
		private double		m_x;
		private double		m_y ;
		/// <summary>
		/// Delta markers get a difference row under this marker's readout. Linked markers follow
		/// this marker's index through MoveLinkedMarkers.
		/// </summary>
		private MarkerCollection m_deltaMarkers;
		private MarkerCollection m_linkedMarkers;
		private bool		m_ctxtMenuAdded ;
		private Utility		m_utility;
		private string		m_name;
		private bool		m_isReferenced ;
		/// <summary>
		/// Format strings, units and providers for the X and Y readouts. "DEFAULT" in a format or
		/// unit field is a placeholder that InitMkrFormatUnits replaces.
		/// </summary>
		private string      m_xFormat;
        private string      m_xUnits;
        private string      m_xUnitsInternal;
        private IFormatProvider m_xFormatter;
        private string      m_yFormat;
        private string      m_yUnits;
        private string      m_yUnitsInternal;
        private IFormatProvider m_yFormatter;
        /// <summary>
        /// Widest header text measured by the last DrawMkrInfo call, in the display font's units.
        /// </summary>
        private double m_mkrHeaderWidth;
        private bool m_mkrInfoInit;

        /// <summary>
		/// construct with default setting.
		/// </summary>
		///
		public Marker()
		{
            // The Shape setter flags the shape as a marker shape and gives it this marker's
            // Parent, which is still null at this point.
            this.Shape = new Shape();
            m_mkrShape.ParentMarker = this;
            m_vLine = new Line();
            m_hLine = new Line();
            m_vLine.Visible = false;
            m_hLine.Visible = false;
            // m_visible starts false, so this setter stores true. No trace is attached yet, so
            // nothing is repainted.
            this.Visible = true;
			m_isReferenced = false ;
			m_trackingEnabled = false ;
			m_pointIndex = 0 ;
			m_lastPntIdx = 0 ;
			m_x = 0 ;
			m_y = 0 ;
			m_deltaMarkers = new MarkerCollection();
			m_deltaMarkers.IsDeltaMarkers = true;
			m_linkedMarkers = new MarkerCollection();
			m_linkedMarkers.IsLinkedMarkers = true;
			m_mkrInfoInit = true ;
			m_utility = new Utility();
			m_name = "";
            // The fields are written directly, so these placeholders skip the XFormat and YFormat
            // validation until InitMkrFormatUnits resolves them.
            m_xFormat = "DEFAULT";
            m_xUnits = "DEFAULT";
            m_xFormatter = new EngineeringFormatter();
            m_yFormat = "DEFAULT";
            m_yUnits = "DEFAULT";
            m_yFormatter = new EngineeringFormatter();
            m_mkrHeaderWidth = 0;
			m_ctxtMenuAdded = false ;
		}		
		
		///
		/// construct with parameters.
		/// 
		public Marker(Shape shape, Line hLine, Line vLine, bool visible, string xFormat, string xUnit, string yFormat, string yUnit, string displayName)
		{
			// The Shape setter throws NullReferenceException on a null shape. Unlike the
			// parameterless constructor, this one does not set the shape's ParentMarker.
			this.Shape = shape;
            this.Shape.IsMarkerShape = true;
			// The arguments are stored directly, so visibility triggers no repaint, and the format
			// strings are not checked the way the XFormat and YFormat setters check them.
			m_visible = visible;
			// The line objects are kept as passed; their Parent is assigned only by the
			// VerticalLine and HorizontalLine setters when a trace graph exists.
			m_vLine = vLine ;
			m_hLine = hLine ;
			m_xFormat = xFormat;
			m_xUnits = xUnit ;
			m_yFormat = yFormat;
			m_yUnits = yUnit ;
            m_mkrInfoInit = true;
			m_trackingEnabled = false ;
			m_utility = new Utility();
			m_deltaMarkers = new MarkerCollection();
			m_deltaMarkers.IsDeltaMarkers = true;
			m_linkedMarkers = new MarkerCollection();
			m_linkedMarkers.IsLinkedMarkers = true;
			m_name = displayName;
			m_xFormat = xFormat;
			m_xUnits = xUnit;
            m_xFormatter = new EngineeringFormatter();
			m_yFormat = yFormat;
			m_yUnits = yUnit ;
            m_yFormatter = new EngineeringFormatter();
            m_mkrHeaderWidth = 0 ;
			m_ctxtMenuAdded = false ;
             
		}

		///
		/// marker's name.
		/// 
		[Description("Name of the Marker."), Category("Graph"), DefaultValue("Mkr1")] 
		public string DisplayName
		{
			get
			{
				return m_name ;
			}
			set
			{
                // A repeated value is ignored, so no repaint happens.
                if (m_name != value)
                {
                    m_name = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        // The marker display's LongestMkrHeader is cleared before repainting,
                        // because the header text drawn by DrawMkrInfo contains this name.
                        this.ParentTrace.Parent.MarkerDisplay.LongestMkrHeader = 0;
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
		}

        /// <summary>
        /// Format string of the Marker's XData.
        /// </summary>
        [Description("Format String of the Marker's XData."), 
            Category("Graph"),
            DefaultValue("A4")]
        public string XFormat
        {
            get
            {
                return m_xFormat;
            }
            set
            {
                if (m_xFormat != value)
                {
                    // A trial format validates the new value. For example, "A4" builds the pattern
                    // "{0:A4}", and 0d is formatted with it through the current XFormatProvider. A
                    // FormatException is rethrown as ArgumentException with a localized prefix,
                    // and m_xFormat keeps its old value. A provider assigned later does not
                    // re-check the stored format.
                    try
                    {
                        string testStr = string.Format("{{0:{0}}}", value);
                        if (this.XFormatProvider == null)
                        {
                            testStr = string.Format(testStr, 0d);
                        }
                        else
                        {
                            testStr = string.Format(this.XFormatProvider, testStr, 0d);
                        }
                    }
                    catch (FormatException e)
                    {
                        throw new ArgumentException(ResMgr.GetString("InvalidFormat") + e.Message);
                    }
                    
                    // The value is stored only after the trial format succeeds, then the attached
                    // graph is repainted.
                    m_xFormat = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Format string of the Marker's YData.
        /// </summary>
        [Description("Format String of the Marker's YData."),
            Category("Graph"),
            DefaultValue("A4")]
        public string YFormat
        {
            get
            {
                return m_yFormat;
            }
            set
            {
                if (m_yFormat != value)
                {   
                    // Same trial format as XFormat, here using YFormatProvider.
                    try
                    {
                        string testStr = string.Format("{{0:{0}}}", value);
                        if (this.YFormatProvider == null)
                        {
                            testStr = string.Format(testStr, 0d);
                        }
                        else
                        {
                            testStr = string.Format(this.YFormatProvider, testStr, 0d);
                        }
                    }
                    catch (FormatException e)
                    {
                        throw new ArgumentException(ResMgr.GetString("InvalidFormat") + e.Message);
                    }
                    m_yFormat = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Unit string of the Marker's XData.
        /// </summary>
        [Description("Unit String of the Marker's XData."),
            Category("Graph"),
            DefaultValue("")]
        public string XUnits
        {
            get
            {
                return m_xUnits;
            }
            set
            {
                if (m_xUnits != value)
                {
                    m_xUnits = value;
                    if (ParentTrace != null && ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Unit string of the Marker's YData.
        /// </summary>
        [Description("Unit String of the Marker's YData."),
            Category("Graph"),
            DefaultValue("")]
        public string YUnits
        {
            get
            {
                return m_yUnits;
            }
            set
            {
                if (m_yUnits != value)
                {
                    m_yUnits = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// XFormat provider of the Marker's XData.
        /// </summary>
        [Description("FormatProvider of the Marker's XData."),
            Category("Graph"),
            Browsable(false)]
        public IFormatProvider XFormatProvider
        {
            get
            {
                return m_xFormatter;
            }
            set
            {
                if (m_xFormatter != value)
                {
                    m_xFormatter = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// YFormat provider of the Marker's YData.
        /// </summary>
        [Description("FormatProvider of the Marker's YData."),
            Category("Graph"),
            Browsable(false)]
        public IFormatProvider YFormatProvider
        {
            get
            {
                return m_yFormatter;
            }
            set
            {
                if (m_yFormatter != value)
                {
                    m_yFormatter = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        this.ParentTrace.Parent.Invalidate();
                    }
                }
            }
        }

		/// <summary>
		/// The marker shape -- 
        /// shape for default, and others are based on shape value.
		/// </summary>
		[TypeConverterAttribute(typeof(ShapeConverter)), Category("Graph")]
        [Description("Shape of Marker drawn at the current point.")]
        public Shape Shape
        { get
            { 
                    return m_mkrShape;
            }
           set
            {
                // The flag and Parent are set on the incoming shape before the equality check, so
                // even an unchanged shape is updated. A null value throws NullReferenceException
                // here.
                value.IsMarkerShape = true;
                value.Parent = Parent;
                if (m_mkrShape != value)
                {
                    m_mkrShape = value;
                    // With a trace attached, the shape's Parent is replaced by the trace's graph
                    // and that graph repaints. Without a trace, only the stored Parent graph, if
                    // any, is repainted.
                    if (this.ParentTrace != null)
                    {
                        m_mkrShape.Parent = ParentTrace.Parent;
                        if (this.ParentTrace.Parent != null)
                        {
                            this.ParentTrace.Parent.Invalidate();
                        }
                    }
                    else if (this.Parent != null)
                        this.Parent.Invalidate();
                }
            }
         }

		/// <summary>
		/// Vertical Line of MarkerCursor.
		/// </summary>
		[TypeConverterAttribute(typeof(LineConverter)),
		Category("Graph"),
		Description("Vertical Line of MarkerCursor.")]
		public Line VerticalLine
		{
			get
			{
				return m_vLine;
			}
			set
			{
				if (m_vLine != value)
				{
					// The new line's Parent is assigned only when a trace graph exists; otherwise
					// it keeps whatever Parent it already had.
					m_vLine = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        m_vLine.Parent = this.ParentTrace.Parent ;
                        this.ParentTrace.Parent.Invalidate();
                    }
				}
			}
		}

		/// <summary>
		/// Horizontal Line of MarkerCursor.
		/// </summary>
		[TypeConverterAttribute(typeof(LineConverter)),
		Description("Vertical Line of MarkerCursor."), 
		Category("Graph")]
		public Line   HorizontalLine
		{
			get
			{
				return m_hLine;
			}
			set
			{
				if (m_hLine != value)
				{
					m_hLine = value;
                    if (this.ParentTrace != null && this.ParentTrace.Parent != null)
                    {
                        m_hLine.Parent = this.ParentTrace.Parent;
                        this.ParentTrace.Parent.Invalidate();
                    }
				}
			}
		}

		/// <summary>
		/// Get the Marker's current XData Value.
		/// </summary>
		[Description(" Get the Marker's current XData Value."),
		Category("Graph"),
		Browsable(false),
		DefaultValue(0)]
		public double X
		{
			get
			{
				return m_x;
			}
		}

		/// <summary>
		/// Get the Marker's current YData Value.
		/// </summary>
		[Description(" Get the Marker's current YData Value."),
		Category("Graph"),
		Browsable(false),
		DefaultValue(0)]
		public double Y
		{
			get
			{
				return m_y;
			}
		}

		/// <summary>
		/// Indicates whether the marker is visible or invisible.
		/// </summary>
		[Description("Indicates whether the marker is visible or invisible."),
		Category("Graph"),
        DefaultValue(false)]
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set 
			{
				if (m_visible != value)
				{
					m_visible = value;
                    // Only the shape rectangle and the marker display bound are repainted here,
                    // not the whole graph.
                    if (ParentTrace != null && ParentTrace.Parent != null)
                    {
                        ParentTrace.Parent.Invalidate(ShapeRect);
                        ParentTrace.Parent.Invalidate(ParentTrace.Parent.MarkerDisplay.Bound);
                    }
                }
			}
		}

		/// <summary>
		/// Delta Markers of This Marker.
		/// </summary>
		[Browsable(false)]
		public MarkerCollection DeltaMarkers
		{
			get
			{
				return m_deltaMarkers ;
			}
		}

		/// <summary>
		/// Linked Markers of This Marker.
		/// </summary>
		[Browsable(false)]
		public MarkerCollection LinkedMarkers
		{
			get
			{
				return m_linkedMarkers ;
			}
		}

		/// <summary>
		/// Indicates whether the marker has Tracking Enabled
		/// </summary>
		[Description("Indicates whether the marker has Tracking Enabled."), Category("Graph")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		internal bool TrackingEnabled
		{
			get
			{
				return m_trackingEnabled ;
			}
			set
			{
				// The flag is stored even without a parent trace; the graph's TrackableMarker
				// changes only when a trace with a graph is attached.
				m_trackingEnabled = value ;
				if (ParentTrace != null)
				{
                    if (m_trackingEnabled)
                    {
                        if (ParentTrace.Parent != null)
                        {
                            // A graph has at most one trackable marker. Turning another marker's
                            // tracking off runs its own setter, which sets TrackableMarker to
                            // null, and the next line then claims the slot for this marker.
                            if (ParentTrace.Parent.TrackableMarker != null && ParentTrace.Parent.TrackableMarker != this)
                            {
                                ParentTrace.Parent.TrackableMarker.TrackingEnabled = false;
                            }
                            ParentTrace.Parent.TrackableMarker = this;
                        }

                    }
					else
					{
						// Disabling clears the graph's TrackableMarker whether or not this marker
						// held it.
						if (ParentTrace.Parent != null)
                        {
                            ParentTrace.Parent.TrackableMarker = null;
                        }
					}
				}
			}
		}

		/// <summary>
		/// The Position Index of Marker at this marker's parent trace.
		/// </summary>
		[Description("The Position Index of Marker at this marker's parent trace."),
		Category("Graph"),
		DefaultValue(0)]
		public int   PointIndex
		{
			get
			{ 
				return m_pointIndex ;
			}
			set
			{
				// The old index is saved before the overwrite so the repaint below can invalidate
				// the old position.
				m_lastPntIdx = m_pointIndex ;
				m_pointIndex = value ;
				if (ParentTrace != null)
				{
					// Only an index past the end is clamped, and only when the trace is
					// ReadyToPlot. With 100 points, 150 becomes 99; with 0 points it becomes -1.
					// No lower bound is applied, so a negative index reaches the array reads
					// below.
					if (m_pointIndex >= ParentTrace.PointCount && ParentTrace.ReadyToPlot)
					{
						m_pointIndex =  ParentTrace.PointCount - 1;
					}
					// Double data fills the double arrays; float and complex data fill the float
					// arrays.
					if (ParentTrace.DataSetType == DataSetType.Double)
					{
						if (ParentTrace.XDataD != null && ParentTrace.YDataD != null)
						{
							m_x = ParentTrace.XDataD[m_pointIndex];
							m_y = ParentTrace.YDataD[m_pointIndex];
						}
					}
					else
					{
						if (ParentTrace.XDataF != null && ParentTrace.YDataF != null)
						{
							m_x = ParentTrace.XDataF[m_pointIndex];
							m_y = ParentTrace.YDataF[m_pointIndex];
						}
					}
					if (this.ParentTrace.Parent != null)
					{
						// If there are no scaled points, or the old index is past them, the old
						// rectangle is built around (0,0).
						int x = 0;
						int y = 0;

						// The old index may be past the data when the trace got fewer points.
						if (ParentTrace.ScaledPointArray != null && m_lastPntIdx < ParentTrace.ScaledPointArray.Length)
						{
							x = ParentTrace.ScaledPointArray[m_lastPntIdx].X - 8 ;
							y = ParentTrace.ScaledPointArray[m_lastPntIdx].Y - 8 ;
						}
						Rectangle smallRect;
						// The old position is padded by twice the line thickness. For a point at
						// (100,50) with thickness 1, x and y become 92 and 42, giving a rectangle
						// at (90,40) sized 19 by 15.
						smallRect = new Rectangle(new Point(x -(int)(Shape.LineThickness *2), y-(int)(Shape.LineThickness *2)), new Size(17 + (int)(Shape.LineThickness *2), 13 + (int)(Shape.LineThickness *2)));
						// Cursor lines span the plot area, so any visible line forces a full
						// repaint.
						if (VerticalLine.Visible || HorizontalLine.Visible)
						{
							this.ParentTrace.Parent.Invalidate();
						}
						else
						{
                            // Thin shapes repaint only three areas: the old rectangle, the current
                            // ShapeRect and the marker display. Thicker shapes repaint the whole
                            // graph.
                            if (this.Shape.LineThickness <= 1)
                            {
                                this.ParentTrace.Parent.Invalidate(smallRect);
                                this.ParentTrace.Parent.Invalidate(m_curRect);
                                this.ParentTrace.Parent.Invalidate(ParentTrace.Parent.MarkerDisplay.Bound);
                            }
                            else
                            {
                                this.ParentTrace.Parent.Invalidate();                                              
                            }
						}

					}
				}
			}
		}

        /// <summary>
        /// Internal usage -- do not use
        /// XUnits don't refer to Hz, Db, V, s in TSS chart!
        /// </summary>
        internal string XUnitsInternal
        {
            get
            {
                return m_xUnitsInternal;
            }
            set
            {
                // Also overwrites the public units directly, with no repaint.
                m_xUnitsInternal = value;
                m_xUnits = value;
            }
        }

        /// <summary>
        /// Internal usage -- do not use
        /// YUnits don't refer to Hz, Db, V, s in TSS chart!
        /// </summary>
        internal string YUnitsInternal
        {
            get
            {
                return m_yUnitsInternal;
            }
            set
            {
                m_yUnitsInternal = value;
                m_yUnits = value;
            }
        }

        internal double MkrHeaderWidth
        {
            get
            {
                return m_mkrHeaderWidth;
            }
            set
            {
                m_mkrHeaderWidth = value;
            }
        }
		
		/// <summary>
		/// Assigned by DrawMkrInfo on every draw. FormattedStripChartDeltaXValue reads it, and the
		/// Shape setter reads it as a fallback.
		/// </summary>
		internal GraphBase Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}

		internal bool CtxtMenuAdded
		{
			get
			{
				return m_ctxtMenuAdded;
			}
			set
			{
				m_ctxtMenuAdded = value;
			}
		}

		///Properties of Marker Who Parent Trace 
		internal Trace ParentTrace 
		{
			get
			{ 
				return m_parentTrace;
			} 
			set
			{
				m_parentTrace = value;
			}
		}

		internal bool		MkrInfoInit
		{
			get
			{
				return m_mkrInfoInit;
			}
			set
			{
				m_mkrInfoInit = value;
			}
		}

		internal bool IsReferenced
		{
			get
			{
				return m_isReferenced;
			}
			set
			{
				m_isReferenced = value;
			}
		}

		internal int MarkerIndex
		{
			get
			{
				return m_mkrIdx ;
			}
			set
			{
				m_mkrIdx = value ;
			}
		}

		/// <summary>
		/// ShapeRect is not computed here; it is whatever rectangle was last assigned.
		/// </summary>
		internal Rectangle  ShapeRect
		{ 
			get
			{
				return  m_curRect ;
			}
			set
			{
				m_curRect = value;	
			}
		}
		/// <summary>
		/// this function can identify current pointIndex of a marker at 
		/// parentTrace according to current marker's position;
		/// and simultaneity can identify this point's position beyond graph viewable range ,
		/// if it does ,represent this point with the latest position within graph viewable range ,
		/// normally first viewable data ;
		/// it is iterated from the first point with point +1 step ;
		/// </summary>
		/// <param name="parentTrace"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		internal int GetPntIdxAt1stViewablePosition(Trace parentTrace, GraphBase parent)
		{
            
            // Scans the scaled points from index 0 and stops at the first one inside the plot
            // area. The loop runs to PointCount, so ScaledPointArray must hold at least that many
            // points.
            for (int i = 0; i < parentTrace.PointCount; i ++)
            {
                if (parent.IsInPlotArea(parentTrace.ScaledPointArray[i].X, parentTrace.ScaledPointArray[i].Y) == true)
                {
                    // Writes the field directly, so X, Y and the repaint logic of the PointIndex
                    // setter are bypassed. If no point is visible, the previous index is kept and
                    // returned.
                    m_pointIndex = parent.ToDataPointIndex(i);                    
                    break;
                }
            }
			return m_pointIndex;
		}

		internal void  DrawMarker(Graphics g, int pointIndex, Trace parentTrace, GraphBase parent)
		{
            // All three pens are created before drawing and disposed in the finally block, even if
            // a draw throws.
            Pen pen = new Pen(this.Shape.Color, this.Shape.LineThickness);
			Pen hPen = new Pen(HorizontalLine.Color, HorizontalLine.Thickness);
			hPen.DashStyle = HorizontalLine.DashStyle ;
			Pen vPen = new Pen(VerticalLine.Color, VerticalLine.Thickness);
			vPen.DashStyle = VerticalLine.DashStyle ;
			try
			{
				// This checks only the shape's own Visible flag. The marker's Visible property is
				// not consulted here.
				if (this.Shape.Visible)
				{
                    m_utility.DrawShape(g,
                            pen,
                            parentTrace.ScaledPointArray[pointIndex],
                            this.Shape.Type,
                            this.Shape.Size);
                }

                // pointIndex indexes ScaledPointArray directly, and the cursor is centred on that
                // pixel whether or not the shape was drawn.
                int x = parentTrace.ScaledPointArray[pointIndex].X;
                int y = parentTrace.ScaledPointArray[pointIndex].Y;
				if (HorizontalLine.Visible || VerticalLine.Visible)
				{
					DrawCursor(g, hPen, vPen, x, y );
				}
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				} 
				if (hPen != null)
				{
					hPen.Dispose();
				} 
				if (vPen != null)
				{
					vPen.Dispose();
				} 
			}
		}

		internal void  DrawMarkerAtPoint(Graphics g, Trace parentTrace, GraphBase parent, Point point)
		{
            // Unlike DrawMarkerAtPointOfMarkerDisplay, this method draws the shape even when
            // Shape.Visible is false.
            Pen pen = new Pen(this.Shape.Color, this.Shape.LineThickness);
			try
			{
                m_utility.DrawShape(g,
                    pen,
                    point,
                    this.Shape.Type,
                    this.Shape.Size);

            }
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				} 				
			}
		}

		internal void  DrawMarkerAtPointOfMarkerDisplay(Graphics g, Trace parentTrace, GraphBase parent, Point point)
		{ 
            // A hidden shape draws nothing and creates no pen.
            if (!this.Shape.Visible)
			{
				return;
			}
            Pen pen = new Pen(this.Shape.Color, this.Shape.LineThickness);
			try
			{
                m_utility.DrawShape(g, 
                    pen,
                    point,
                    this.Shape.Type,
                    this.Shape.Size);
            }
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				} 				
			}
		}

		///this method draws marker info in one row:
		///the marker's name, X value of marker and Y value of marker;
		///if there are delta markers, each is drawn in a following row.
		internal void  DrawMkrInfo(Graphics g, GraphBase parent, Trace parentTrace, int mkrIdx)
		{
            // Stores the graph so that later formatting and Shape assignments can reach it.
            this.Parent = parent;
			PointF headerLoc;
			// The row's vertical position comes from the display's running LineCount. For a
			// display at (10,20) with LineCount 2 and LineHeight 15, the header starts at (29,50),
			// and the shape icon below is centred at (21,56).
			headerLoc = new PointF(parent.MarkerDisplay.Location.X + 13 + 6, parent.MarkerDisplay.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
			RectangleF nbound = new RectangleF(headerLoc, parent.MarkerDisplay.Size);
			Point loc = new Point((int)(headerLoc.X - 6 - 2), (int)(headerLoc.Y + 6));
			// Only the icon depends on Visible; the text rows are drawn either way.
			if (Visible)
				DrawMarkerAtPointOfMarkerDisplay(g, parentTrace, parent, loc);
			PointF xvPt, yvPt;
			// The X and Y value columns use the display's XBound and YBound, shifted down by the
			// same row offset as the header.
			PointF xPt = parent.MarkerDisplay.XBound.Location;
			xvPt = new PointF(xPt.X, parent.MarkerDisplay.XBound.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
			PointF yPt = parent.MarkerDisplay.YBound.Location;
			yvPt = new PointF(yPt.X, parent.MarkerDisplay.YBound.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
			RectangleF xBound = new RectangleF(xvPt, parent.MarkerDisplay.XBound.Size);
			RectangleF yBound = new RectangleF(yvPt, parent.MarkerDisplay.YBound.Size);
			// The header reads as marker name, the localized "On" text, then the trace name.
			string markerHeader = string.Format("{0} {1} {2}", this.DisplayName, ResMgr.GetString("On"), parentTrace.DisplayName);
			SizeF headerS = g.MeasureString(markerHeader, parent.MarkerDisplay.Font);
			// Reset to this row's width on every draw; delta rows below can only widen it.
			this.MkrHeaderWidth = headerS.Width ;

			double x = 0, y = 0 ;
			// Values are read at PointIndex with no bounds check. When both a double and a float
			// array exist, the float value overwrites the double one.
			if (parentTrace.XDataD != null)
			{
				x = parentTrace.XDataD[PointIndex];
			}
			if (parentTrace.XDataF != null)
			{
				x = parentTrace.XDataF[PointIndex];
			}
			if (parentTrace.YDataD != null)
			{
				y = parentTrace.YDataD[PointIndex];
			}
			if (parentTrace.YDataF != null)
			{
				y = parentTrace.YDataF[PointIndex];
			}

			// The values shown in the readout are also cached as X and Y.
			m_x = x;
			m_y = y;

			// FormattedValue formats the magnitude and adds the sign through the prefix spacing.
			string xFormattedVal = this.FormattedValue(x, "  X:", XFormatProvider, XFormat, XUnits);
			string yFormattedVal = this.FormattedValue(y, "  Y:", YFormatProvider, YFormat, YUnits);

			SolidBrush trBrush = new SolidBrush(parentTrace.Line.Color),
				mBrush = new SolidBrush(this.Shape.Color),
				bkBrush = new SolidBrush(parent.MarkerDisplay.BackColor),
				fntBrush = new SolidBrush(parent.MarkerDisplay.FontColor);
			try
			{
				g.DrawString(markerHeader, parent.MarkerDisplay.Font, fntBrush, nbound);
				g.DrawString(xFormattedVal, parent.MarkerDisplay.Font, fntBrush, new RectangleF(xBound.Location, new SizeF(xBound.Size.Width , parent.MarkerDisplay.LineHeight)));
				g.DrawString(yFormattedVal, parent.MarkerDisplay.Font, fntBrush, new RectangleF(yBound.Location, new SizeF(yBound.Size.Width , parent.MarkerDisplay.LineHeight)));

				// LineCount is state shared with the marker display, so the next row drawn into it
				// lands one LineHeight lower.
				parent.MarkerDisplay.LineCount += 1;

                //if there are delta markers;
				if (DeltaMarkers.Count != 0 && this.ParentTrace.Parent.DataPlotted == true)
				{
					double[] deltaY = new double[DeltaMarkers.Count];
					double[] deltaX = new double[DeltaMarkers.Count];
					double dx = 0, dy = 0;
					
					for (int i = 0 ; i < DeltaMarkers.Count; i ++)
					{
						// A delta whose point is past its trace's data, which may have shrunk, gets no row.
						if (DeltaMarkers[i] != null && DeltaMarkers[i].PointIndex < DeltaMarkers[i].ParentTrace.PointCount)
						{
							if (DeltaMarkers[i].ParentTrace.XDataD != null)
							{
								dx = DeltaMarkers[i].ParentTrace.XDataD[DeltaMarkers[i].PointIndex];
							}
							if (DeltaMarkers[i].ParentTrace.XDataF != null)
							{
								dx = DeltaMarkers[i].ParentTrace.XDataF[DeltaMarkers[i].PointIndex];
							}
							if (DeltaMarkers[i].ParentTrace.YDataD != null)
							{
								dy = DeltaMarkers[i].ParentTrace.YDataD[DeltaMarkers[i].PointIndex];
							}
							if (DeltaMarkers[i].ParentTrace.YDataF != null)
							{
								dy = DeltaMarkers[i].ParentTrace.YDataF[DeltaMarkers[i].PointIndex];
							}

							// Each delta row uses the same layout as the main row, recomputed with
							// the incremented LineCount.
							headerLoc = new PointF(parent.MarkerDisplay.Location.X + 13 + 6, parent.MarkerDisplay.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
							string to = "To";
							SizeF toSize = g.MeasureString(to, parent.MarkerDisplay.Font);
							PointF tPtF = new PointF(parent.MarkerDisplay.Location.X + 13 + 6, headerLoc.Y);
							RectangleF toRect = new RectangleF(tPtF, new Size(30, 20));
							// The delta marker's icon sits after the "To" label: 6 pixels past the
							// label's measured width, and 6 pixels down.
							Point tpLoc = new Point((int)(tPtF.X + 6 + toSize.Width), (int)(headerLoc.Y + 6));
							DeltaMarkers[i].DrawMarkerAtPointOfMarkerDisplay(g, DeltaMarkers[i].ParentTrace,
								DeltaMarkers[i].ParentTrace.Parent, tpLoc);
							nbound = new RectangleF(new PointF(tpLoc.X + 6, headerLoc.Y), parent.MarkerDisplay.Size);
							xPt = parent.MarkerDisplay.XBound.Location;
							xvPt = new PointF(xPt.X, parent.MarkerDisplay.XBound.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
							yPt = parent.MarkerDisplay.YBound.Location;
							yvPt = new PointF(yPt.X, parent.MarkerDisplay.YBound.Location.Y + (parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight));
							xBound = new RectangleF(xvPt, parent.MarkerDisplay.XBound.Size );
							yBound = new RectangleF(yvPt, parent.MarkerDisplay.YBound.Size);
							markerHeader = string.Format("{0} On {1}", DeltaMarkers[i].DisplayName, DeltaMarkers[i].ParentTrace.DisplayName);
							
							// The width of "To" plus the header can widen MkrHeaderWidth, so it
							// ends up holding the widest of this marker's rows.
							string markerALLHeader = to + markerHeader;
							SizeF headerSize = g.MeasureString(markerALLHeader, parent.MarkerDisplay.Font);
							MkrHeaderWidth = parent.Utility.GetMaxFrom(headerSize.Width, MkrHeaderWidth);
							// Differences are taken as delta minus this marker. For example, this
							// marker at x 1.0 and a delta at 1.5 gives dX 0.5; a delta at 0.5
							// gives -0.5, which is shown with the " - " prefix form.
							deltaY[i] = dy - y;
							deltaX[i] = dx - x;

							xFormattedVal = this.FormattedValue(deltaX[i], "dX:", XFormatProvider, XFormat, XUnits);
							yFormattedVal = this.FormattedValue(deltaY[i], "dY:", YFormatProvider, YFormat, YUnits);

							g.DrawString(to, parent.MarkerDisplay.Font, fntBrush, toRect);
							g.DrawString(markerHeader, parent.MarkerDisplay.Font, fntBrush, nbound);
							g.DrawString(xFormattedVal, parent.MarkerDisplay.Font, fntBrush, 
								new RectangleF(xBound.Location, new SizeF(xBound.Size.Width , parent.MarkerDisplay.LineHeight)));
							g.DrawString(yFormattedVal, parent.MarkerDisplay.Font, fntBrush, 
								new RectangleF(yBound.Location, new SizeF(yBound.Size.Width, parent.MarkerDisplay.LineHeight)));
							parent.MarkerDisplay.LineCount += 1;
						}
					}
				}
			}
			finally
			{
                if (trBrush != null)
				    trBrush.Dispose();
                if (mBrush != null)
				    mBrush.Dispose();
                if (fntBrush != null)
				    fntBrush.Dispose();
                if (bkBrush != null)
                    bkBrush.Dispose();	
			}
		}

		private void  DrawCursor(Graphics g, Pen pen, Pen vPen, int x, int y)
		{
            // The gap left around the point shrinks with the shape size: Large 6, Medium 5, Small
            // 4, Smaller 3, Smallest 2. Any other size keeps 6.
            int pix = 6;
            if (this.Shape.Size == ShapeSize.Large)
			{
				pix = 6 ;
			}
            if (this.Shape.Size == ShapeSize.Medium)
			{
				pix = 5 ;
			}
            if (this.Shape.Size == ShapeSize.Small)
			{
				pix = 4 ;
			}
            if (this.Shape.Size == ShapeSize.Smaller)
			{
				pix = 3 ;
			}
            if (this.Shape.Size == ShapeSize.Smallest)
			{
				pix = 2 ;
			}

            // When the shape is drawn, the cursor lines stop short of it. When the shape is
            // hidden, the lines meet at the point.
            if (this.Shape.Visible)
			{
                DrawCursorExcludeShape(g, pen, vPen, x, y, pix);
            }
			else
			{
                DrawCursorIncludeShape(g, pen, vPen, x, y);
            }
		}

		internal void  MoveLinkedMarkers()
		{
			// Each linked marker goes through its own PointIndex setter, which updates its X and Y
			// and repaints. That setter does not call MoveLinkedMarkers, so links are followed one
			// level only.
			if (this.LinkedMarkers.Count != 0)
			{
				for (int i = 0; i < this.LinkedMarkers.Count; i ++)
				{
					// A linked marker whose trace has too few points keeps its old index.
					if (this.PointIndex < this.LinkedMarkers[i].ParentTrace.PointCount)
					{
						this.LinkedMarkers[i].PointIndex = this.PointIndex ;
					}
				}
			}
		}

		private void DrawCursorExcludeShape(Graphics g, Pen pen, Pen vPen, int x, int y, int pix)
		{
			// Each vertical half runs from an axis pixel bound to the point, leaving a 2*pix gap.
			// With pix 4 and y 100, rows 96 to 104 stay clear.
			if( VerticalLine.Visible)
			{
				g.DrawLine(
					vPen,
					new Point(x,ParentTrace.Parent.YAxis.MaxPix),
					new Point(x,y+pix)); 
				g.DrawLine(
					vPen,
					new Point(x,ParentTrace.Parent.YAxis.MinPix),
					new Point(x,y-pix));
			}
			// The horizontal halves run from the X axis pixel bounds and leave the same pix gap on
			// each side of x.
			if (HorizontalLine.Visible)
			{
				// The horizontal cursor uses the HorizontalLine pen that DrawMarker passes in as pen.
				g.DrawLine(
					pen,
					new Point(x-pix,y),
					new Point(ParentTrace.Parent.XAxis.MinPix,y));
				g.DrawLine(
					pen,
					new Point(x+pix,y),
					new Point(ParentTrace.Parent.XAxis.MaxPix,y));
			}
		}

        private void DrawCursorIncludeShape(Graphics g, Pen pen, Pen vPen, int x, int y)
        {
            // Both halves end exactly at (x,y), so the lines cross at the point.
            if (VerticalLine.Visible)
            {
                g.DrawLine(
                    vPen,
                    new Point(x, ParentTrace.Parent.YAxis.MaxPix),
                    new Point(x, y));
                g.DrawLine(
                    vPen,
                    new Point(x, ParentTrace.Parent.YAxis.MinPix),
                    new Point(x, y));
            }
            if (HorizontalLine.Visible)
            {
                g.DrawLine(
                    pen,
                    new Point(x, y),
                    new Point(ParentTrace.Parent.XAxis.MinPix, y));
                g.DrawLine(
                    pen,
                    new Point(x, y),
                    new Point(ParentTrace.Parent.XAxis.MaxPix, y));
            }
        }

        // check unit and format strings for DEFAULT;
        internal void InitMkrFormatUnits(GraphBase parent)
        {
            // Each of the four fields is replaced only while it still equals "DEFAULT", so
            // user-set values are kept. The property setters are used, so formats are validated
            // and an attached graph repaints.
            if (parent.GraphType == GraphType.WaveformGraph)
            {
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "s";
                }
                if (this.YUnits == "DEFAULT")
                {
                    this.YUnits = "V";
                }
                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "A4";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "A4";
                }
            }
            else if (parent.GraphType == GraphType.YGraph)
            {
                // YGraph: no units, "G" for X and "A4" for Y.
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "";
                }
                if (this.YUnits == "DEFAULT")
                {
                    this.YUnits = "";
                }
                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "G";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "A4";
                }

            } 
            else if (parent.GraphType == GraphType.MagnitudeSpectrumGraph)
            {
                // Magnitude spectrum: Hz on X, no Y unit, "A4" and "Mt4" formats.
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "Hz";
                }
                if (this.YUnits == "DEFAULT")
                {
                    this.YUnits = "";
                }
                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "A4";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "Mt4";
                }
            }
            else if (parent.GraphType == GraphType.PhaseSpectrumGraph)
            {
                // Phase spectrum: the same as magnitude except for the Y unit.
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "Hz";
                }
                if (this.YUnits == "DEFAULT")
                {
                    // Units are appended with no separator in FormattedValue, so this unit carries
                    // its own leading space.
                    this.YUnits = " rad";
                }

                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "A4";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "Mt4";
                }
            }
            else if (parent.GraphType == GraphType.StripChart)
            {
                // Strip chart: the same defaults as YGraph.
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "";
                }
                if (this.YUnits == "DEFAULT")
                {
                    this.YUnits = "";
                }
                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "G";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "A4";
                }
            }
            else
            {
                // Any other graph type: no units and "A4" for both axes.
                if (this.XUnits == "DEFAULT")
                {
                    this.XUnits = "";
                }
                if (this.YUnits == "DEFAULT")
                {
                    this.YUnits = "";
                }
                if (this.XFormat == "DEFAULT")
                {
                    this.XFormat = "A4";
                }
                if (this.YFormat == "DEFAULT")
                {
                    this.YFormat = "A4";
                }
            }
        }

        private string FormattedValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit)
        {
            string str = "";
            string xstr = "";
            // The magnitude is formatted, and the sign comes only from the prefix spacing. With
            // prefix "dX:" and unit "s", the value -2.5 gives "dX: - " plus the formatted 2.5 plus
            // "s".
            double val = Math.Abs(x);
            str = GetFormattedValueNearBound(formatProvider, format, val);
            xstr = str + unit;
            if (x >= 0)
            {
                str = string.Format("{0}   {1}", prefix, xstr);
            }
            else
            {
                str = string.Format("{0} - {1}", prefix, xstr);
            }
           
            return str;
        }

        private string FormattedStripChartXValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit, GraphBase parent)
        {
            double val = 0;
            
            DateTime dt = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            string formattedString = "";
            string str = "";
            string xstr = "";
            // An empty unit treats x as a millisecond offset from the graph's InitPlotTime and
            // formats it as a date and time in the graph's culture.
            if (unit == "")
            {
                formattedString = format;
                     dt = parent.InitPlotTime.AddMilliseconds(x);

                      xstr = dt.ToString(formattedString, parent.CultureInfo);
            }
            else if(unit == "s")
            {
                // The unit "s" treats x as milliseconds and shows seconds: 2500 becomes 2.5 before
                // formatting. Any other unit leaves the value text empty, so only the unit follows
                // the prefix.
                formattedString = string.Format("{{0:{0}}}", format);
                val = x/1000;
                
                if (formatProvider != null)
                {
                    xstr = string.Format(formatProvider, formattedString, val);
                }
                else
                {
                    xstr = string.Format(formattedString, val);
                }
            }
            xstr += unit;
            if (x >= 0)
            {
                str = string.Format("{0}   {1}", prefix, xstr);
            }
            else
            {
                str = string.Format("{0} - {1}", prefix, xstr);
            }

            return str;
        }

        private string FormattedStripChartDeltaXValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit)
        {
            double val = 0;
            string formattedString = "";
            string str = "";
            // Reads Parent.GraphType, so Parent must have been set, as DrawMkrInfo does. In a
            // strip chart, an empty unit forces the "A4" format and the unit "s", so 2500
            // milliseconds is shown as 2.5 with "s".
            if (unit == "" && Parent.GraphType == GraphType.StripChart)
            {
                format = "A4";
                formattedString = string.Format("{{0:{0}}}", format);
                unit = "s";
                val = x / 1000;
                if (formatProvider != null)
                {
                    str = string.Format(formatProvider, formattedString, val);
                }
                else
                {
                    str = string.Format(formattedString, val);
                }

            }
            else if (unit == "s" && Parent.GraphType == GraphType.StripChart)
            {
                // A strip chart with the unit "s" keeps the caller's format but still converts
                // milliseconds to seconds.
                formattedString = string.Format("{{0:{0}}}", format);
                val = x / 1000;

                if (formatProvider != null)
                {
                    str = string.Format(formatProvider, formattedString, val);
                }
                else
                {
                    str = string.Format(formattedString, val);
                }
            }
            else
            {
                // Every other case formats the magnitude and leaves the sign to the prefix, as
                // FormattedValue does.
                formattedString = string.Format("{{0:{0}}}", format);
                if (formatProvider != null)
                {
                    if (x >= 0)
                    {
                        str = string.Format(formatProvider, formattedString, x);
                    }
                    else
                    {
                        str = string.Format(formatProvider, formattedString, -x);
                    }
                }
                else
                {
                    if (x >= 0)
                    {
                        str = string.Format(formattedString, x);
                    }
                    else
                    {
                        str = string.Format(formattedString, -x);
                    }
                }
            }

            str += unit;
            if (x >= 0)
            {
                 str = string.Format("{0}   {1}", prefix, str);
            }
            else
            {
                str = string.Format("{0} - {1}", prefix, str);
            }

            return str;
        }

        internal string GetFormattedValueNearBound(IFormatProvider formatProvider, string format, double value)
        {
            string locStr = "";
            // Only values beyond ±1e300 take this path. The format's first character is read, so
            // an empty format throws ArgumentOutOfRangeException here.
            if (value < -1e300 || value > 1e300)
            {
                // A one-letter format such as "M" has no digits to keep and becomes plain "E".
                if (format.Substring(0, 1) == "A" || format.Substring(0, 1) == "M" || format.Substring(0, 1) == "m" || format.Substring(0, 1) == "S")
                {
                    // The trailing digits are kept as the exponential precision: "A4" becomes
                    // "E4", and "Mt4" skips the "t" and also becomes "E4". A format with any other
                    // first letter is used unchanged.
                    string digits = "1";
                    int digitCount = 1;
                    int formatLength = format.Length;
                    if (format.Length > 1 && format.Substring(1, 1) == "t")
                    {
                        digitCount = formatLength - 2;
                        digits = format.Substring(2, digitCount);
                        format = "E" + digits;
                    }
                    else
                    {
                        digitCount = formatLength - 1;
                        digits = format.Substring(1, digitCount);
                        format = "E" + digits;
                    }
                }

                // Values this large are formatted without the provider.
                format = string.Format("{{0:{0}}}", format);
                locStr = string.Format(format, value);
            }
            else
            {
                // Values in range go through the provider when one is set, otherwise through the
                // default formatting of string.Format.
                format = string.Format("{{0:{0}}}", format);
                if (formatProvider != null)
                {
                    locStr = string.Format(formatProvider, format, value);
                }
                else
                {
                    locStr = string.Format(format, value);
                }
            }
           
            return locStr;
        }

	}
}
