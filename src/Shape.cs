using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Encapsulates shape properties of a Waveform Point or Marker.
	/// </summary>
	[TypeConverter(typeof(ShapeConverter))]
	public class Shape
	{
		//a shape always has to have a parent,graph or trace. Can also have a marker as a parent
		private GraphBase m_parent;
		/// <summary>
		/// Points use Parent for repainting. Markers use ParentTrace and ParentMarker.
		/// </summary>
		private Trace m_parentTrace;
		private Marker	m_parentMarker;

		//essential shape properties color and shape are necessary to uniquely identify a marker//shape
		//There is an exception in the waveform graph where shape is auto assigned by the graph if none
		//are specified by the user
        private bool m_shapeSetByAuto = false;
		/// <summary>
		/// These flags keep a user's choice from being replaced when the graph auto-assigns shapes
		/// by trace index.
		/// </summary>
		private bool m_shapeSetByUser = false;

		private System.Drawing.Color m_color;
		private ShapeStyle m_shape;

		//standard properties to define a shape
		private ShapeSize m_shapeSize;
		private bool m_visible = true;
		private float m_lineThickness = 1.0F;

		//Flags to determine if the color of the shape has been set by the user,auto or is the default color
		//These flags are useful when autoscaling/autodisplaying so that user chosen colors are not overridden
		private bool m_colorSetByUser = false;
		private bool m_colorSetByAuto = false;

		//Flags to determine if the shape is a marker or point
		private bool m_isMarker = false;
		private bool m_isPoints = false;

		//utility class contains functions to determine unique shapes and colors
		private Utility m_utility;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Shape()
		{
			// The default is a red medium diamond. Neither color flag is set, so SetInitShapeColor
			// may still replace the color.
			m_color = Color.Red;
			m_shape = ShapeStyle.Diamond;
			m_shapeSize = ShapeSize.Medium;
			m_lineThickness = 1;
			m_visible = true;
			m_colorSetByAuto = false;
			m_colorSetByUser = false;
			m_utility = new Utility(); 
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public Shape(System.Drawing.Color color, ShapeStyle shape, ShapeSize shapeSize, 
			float lineThickness, bool visible, bool shapeSetByUser, bool colorSetByUser)
		{
			// IsMarkerShape and IsPoints stay false and the auto flags are cleared, so setters
			// cause no repaint until a caller marks the shape as a marker or points.
			m_color = color;
			m_shape = shape;
			m_shapeSize = shapeSize;
			m_lineThickness = lineThickness;
			m_visible = visible;
			m_utility = new Utility(); 
			m_shapeSetByUser = shapeSetByUser;
			m_colorSetByUser = colorSetByUser;
		}

		/// <summary>
		/// Specifies the color of the marker or point.
		/// </summary>
		[DefaultValue(typeof(Color),"Color.Red"),Category("Graph"),
		 Description("Specifies the color of the marker or point.")]
		public Color Color
		{
			get
			{
				return m_color;
			}
			set
			{
				// Setting the current value again does nothing, which avoids a redundant repaint.
				if(m_color != value)
				{
					m_color = value;
					// ParentTrace is refreshed from the marker before use. Both the marker's own
					// rectangle and the marker display area are invalidated, since the shape
					// appears in both.
					if(IsMarkerShape)
					{
						if(this.ParentMarker != null)
							this.ParentTrace = this.ParentMarker.ParentTrace;
						if(this.ParentTrace != null)
						{
							if(this.ParentTrace.Parent != null)
							{
								this.ParentTrace.Parent.Invalidate(this.ParentMarker.ShapeRect);
								this.ParentTrace.Parent.Invalidate(
									this.ParentTrace.Parent.MarkerDisplay.Bound);
							}
						}
					}
					// A shape can be both a marker and points. Both branches run independently.
					if(IsPoints)
					{
						if(Parent != null)
						{
							this.Parent.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// Specifies the shape of the marker or point.
		/// </summary>
		[DefaultValue(ShapeStyle.Diamond),Category("Graph"),
		 Description("Specifies the shape of the marker or point.")]
		public ShapeStyle Type
		{
			get
			{
				return m_shape;
			}
			set
			{
				if(m_shape != value)
				{
					m_shape = value;
					if(IsMarkerShape)
					{
						// During auto-assignment (ShapeSetByAuto true) no change counts as the
						// user's. Otherwise any marker shape other than NoShape, or any point
						// shape other than Cross, marks the shape as chosen by the user.
						if(this.ShapeSetByAuto == false)
						{
							if(value != ShapeStyle.NoShape)
							{
								m_shapeSetByUser = true;
							}
						}
						if(this.ParentMarker != null)
							this.ParentTrace = this.ParentMarker.ParentTrace;
						if(this.ParentTrace != null)
						{
							if(this.ParentTrace.Parent != null)
							{
								this.ParentTrace.Parent.Invalidate(this.ParentMarker.ShapeRect);
								this.ParentTrace.Parent.Invalidate(
									this.ParentTrace.Parent.MarkerDisplay.Bound);
							}
						}
					}
					if(IsPoints)
					{
						if(this.ShapeSetByAuto == false)
						{
							if(value != ShapeStyle.Cross)
							{
								m_shapeSetByUser = true;
							}
						}
						if(Parent != null)
						{
							this.Parent.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// Specifies the size of the marker or point.
		/// </summary>
		[DefaultValue(ShapeSize.Medium),Category("Graph"),
		 Description("Specifies the size of the marker or point.")]
		public ShapeSize Size
		{
			get
			{
				return m_shapeSize;
			}
			set
			{
				if(m_shapeSize != value)
				{
					m_shapeSize = value;
					if(IsMarkerShape)
					{
						if(this.ParentMarker != null)
							this.ParentTrace = this.ParentMarker.ParentTrace;
						if(this.ParentTrace != null)
						{
							if(this.ParentTrace.Parent != null)
							{
								this.ParentTrace.Parent.Invalidate(this.ParentMarker.ShapeRect);
								this.ParentTrace.Parent.Invalidate(
									this.ParentTrace.Parent.MarkerDisplay.Bound);
							}
						}
					}
					if(IsPoints)
					{
						if(Parent != null)
						{
							this.Parent.Invalidate();
						}
					}
				}												   
			}
		}

		/// <summary>
		/// Specifies the lineThickness of the marker or the point.
		/// </summary>
		[DefaultValue(1.0F),Category("Graph"),
		 Description("Specifies the line thickness of the marker or the point.")]
		public float LineThickness
		{
			get
			{
				return m_lineThickness;
			}
			set
			{
				if(m_lineThickness != value)
				{
					// The check comes after the equality test, so assigning the current value
					// never throws. On a throw the old thickness is kept.
					if(value <= 0)
					{
						throw new System.ArgumentException(ResMgr.GetString("RequirePositive"));
					}
					m_lineThickness = value;
					if(IsMarkerShape)
					{
						if(this.ParentMarker != null)
							this.ParentTrace = this.ParentMarker.ParentTrace;
						if(this.ParentTrace != null)
						{
							if(this.ParentTrace.Parent != null)
							{
								this.ParentTrace.Parent.Invalidate(this.ParentMarker.ShapeRect);
								this.ParentTrace.Parent.Invalidate(
									this.ParentTrace.Parent.MarkerDisplay.Bound);
							}
						}
					}
					if(IsPoints)
					{
						if(Parent != null)
						{
							this.Parent.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the marker or point is visible or invisible.
		/// </summary>
		[DefaultValue(true),Category("Graph"),
		 Description("Indicates whether the marker or point is visible or invisible.")]
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if(m_visible != value)
				{
					m_visible = value;
					if(IsMarkerShape)
					{
						if(this.ParentMarker != null)
							this.ParentTrace = this.ParentMarker.ParentTrace;
						if(this.ParentTrace != null)
						{
							if(this.ParentTrace.Parent != null)
							{
								this.ParentTrace.Parent.Invalidate(this.ParentMarker.ShapeRect);
								this.ParentTrace.Parent.Invalidate(
									this.ParentTrace.Parent.MarkerDisplay.Bound);
							}
						}
					}
					if(IsPoints)
					{
						if(Parent != null)
						{
							this.Parent.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// The parent to which this Shape belongs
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

		/// <summary>
		/// The parent to which this Shape belongs
		/// </summary>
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

		/// <summary>
		/// The parent to which this Shapebelongs
		/// </summary>
		internal Marker ParentMarker
		{
			get
			{
				return m_parentMarker;
			}
			set
			{
				m_parentMarker = value;
			}
		}

		/// <summary>
		/// Indicates whether the color of the shape has been set by user or auto
		/// </summary>
		internal bool ColorSetByAuto
		{
			get
			{
				return m_colorSetByAuto;
			}
			set
			{
				m_colorSetByAuto = value;
			}
		}


		/// <summary>
		/// Indicates whether the color of the shape has been set by user
		/// </summary>
		internal bool ColorSetByUser
		{
			get
			{
				return m_colorSetByUser;
			}
			set
			{
				m_colorSetByUser = value;
			}
		}


		/// <summary>
		/// Indicates whether the shape of the shape has been set by user or auto
		/// </summary>
		internal bool ShapeSetByAuto
		{
			get
			{
				return m_shapeSetByAuto;
			}
			set
			{
				m_shapeSetByAuto = value;
			}
		}


		/// <summary>
		/// Indicates whether the shape of the shape has been set by user 
		/// </summary>
        internal bool ShapeSetByUser
        {
            get
            {
                return m_shapeSetByUser;
            }
            set
            {
                m_shapeSetByUser = value;
            }
        }

		/// <summary>
		/// Indicates whether the shape is a marker shape or point shape
		/// </summary>
		internal bool IsMarkerShape
		{
			get
			{
				return this.m_isMarker;
			}
			set
			{
				m_isMarker = value;
			}
		}

		/// <summary>
		/// Indicates whether the shape is marker or point shape
		/// </summary>
		internal bool IsPoints
		{
			get
			{
				return this.m_isPoints;
			}
			set
			{
				this.m_isPoints = value;
			}
		}

		/// <summary>
		/// Set the default shape type.
		/// </summary>
		/// <param name="i"></param>
		internal void SetInitShapeType(int i)
		{
			if (ShapeSetByAuto == false && ShapeSetByUser == false)
			{
				// ShapeSetByAuto is set before Type is assigned, so the Type setter does not mark
				// this auto choice as the user's.
				this.ShapeSetByAuto = true;
				this.Type = m_utility.ShapeByIndex(i);
			}
			// A shape that differs from the one for index i is kept from now on. For example, a
			// diamond on a trace whose index maps to another shape is marked as set by the user.
			if (this.Type != m_utility.ShapeByIndex(i))
			{
				this.ShapeSetByUser = true;
			}
		}

		/// <summary>
		/// Set the default shape color.
		/// </summary>
		/// <param name="i"></param>
		internal void SetInitShapeColor(int i)
		{
			if (ColorSetByAuto == false && ColorSetByUser == false)
			{
				// ColorSetByAuto stays true after the first call. A later call with another index
				// therefore leaves the color and marks it as set by the user, because it no longer
				// matches ColorByIndex(i).
				this.ColorSetByAuto = true;
				this.Color = m_utility.ColorByIndex(i);
			}
			if (this.Color != m_utility.ColorByIndex(i))
			{
				this.ColorSetByUser = true;
			}
		}
	}

	/// <summary>
	/// The class defines the appearance of scrollbar.
	/// </summary>
	internal class ScrollBarStyle
	{
		private StripChart m_parent;
		private System.Drawing.Size m_size;
		private System.Drawing.Point m_location;
		private int m_smallChange;
		private int m_largeChange;
		private int m_parentWidth;
		private int m_parentHeight;

		public ScrollBarStyle()
		{
			// The default bar spans x 64 to 302 and y 210 to 224, which is inside the 320 by 230
			// parent size stored here.
			this.m_location = new System.Drawing.Point(64,210);
			this.m_size = new System.Drawing.Size(238,14);
			this.m_smallChange = 1;
			this.m_largeChange = 10;
			this.m_parentWidth = 320;
			this.m_parentHeight = 230;
		}

		public ScrollBarStyle( int smallChange, int largeChange, 
            System.Drawing.Point location, System.Drawing.Size size,
			int wid, int ht)
		{
			this.m_location = new Point(location.X,location.Y);
			this.m_size = new System.Drawing.Size(size.Width, size.Height);
			this.m_smallChange = smallChange;
			this.m_largeChange = largeChange;
			this.m_parentWidth = wid;
			this.m_parentHeight = ht;
		}

		/// <summary>
		///  HScrollBar's location.
		/// </summary>
		[Category("Graph"),Description(" HScrollBar's location.")]
		public System.Drawing.Point Location
		{
			get
			{
				return this.m_location;
			}
			set
			{
				if(m_location != value)
				{
					// The value is always stored, but it is pushed to the scroll bar only once a
					// parent chart is attached.
					this.m_location = value;
					//set the location of hscrollbar
					if(this.Parent != null)
					{
						this.Parent.HScrollBar.Location = 
							new System.Drawing.Point(this.m_location.X , this.m_location.Y);
					}
				}
			}
		}

		/// <summary>
		///  HScrollBar's Size.
		/// </summary>
		[Category("Graph"),Description(" HScrollBar's Size.")]
		public System.Drawing.Size Size
		{
			get
			{
				return this.m_size;
			}
			set
			{
				if(this.m_size != value)
				{
					this.m_size = value;
					//set the size of hscrollbar
					if(this.Parent != null)
					{
						this.Parent.HScrollBar.Size = 
							new System.Drawing.Size(this.m_size.Width , this.m_size.Height);
					}
				}
			}
		}

		/// <summary>
		///  The value to be added to or subtracted from the Value 
		///  property when the scroll box is moved a large distance
		/// </summary>
		[Category("Graph"),
		Description(" The value to be added to or subtracted from the Value property when the scroll box is moved a large distance"),DefaultValue(10)]
		public int LargeChange
		{
			get
			{
				return this.m_largeChange;
			}
			set
			{
				if(m_largeChange != value)
				{
					// Only a repaint is requested here. The new value is not written to the
					// parent's HScrollBar in this class.
					this.m_largeChange = value;
					//scroll bar's large change
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}
		/// <summary>
		///  The value to be added to or subtracted from the Value 
		///  property when the scroll box is moved a small distance
		/// </summary>
		[Category("Graph"),
		Description(" The value to be added to or subtracted from the Value property when the scroll box is moved a small distance"),DefaultValue(1)]
		public int SmallChange
		{
			get
			{
				return this.m_smallChange;
			}
			set
			{
				if(m_smallChange != value)
				{
					this.m_smallChange = value;
					//scroll bar's small change
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}
		/// <summary>
		/// Read-only.<br></br>Scroll bar's current value.
		/// </summary>
		public int Value
		{
			get
			{
				if(this.Parent != null)
					return this.Parent.HScrollBar.Value;
				// -1 signals that no parent chart is attached.
				return -1;
			}
		}
		/// <summary>
		/// Returns the parent of ScrollBarStyle.
		/// </summary>
		internal StripChart Parent
		{
			get
			{
				return this.m_parent;
			}
			set
			{
				this.m_parent = value;
			}
		}
		/// <summary>
		///  ScrollBarStyle's parent width.
		/// </summary>
		internal int ParentWidth
		{
			get
			{
				return this.m_parentWidth;
			}
			set
			{
				this.m_parentWidth = value;
			}
		}
		/// <summary>
		///  ScrollBarStyle's parent height.
		/// </summary>
		internal int ParentHeight
		{
			get{
				return this.m_parentHeight;
			}
			set{
				this.m_parentHeight = value;
			}
		}
	}
}
