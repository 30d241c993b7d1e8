using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	public abstract class Axis : Line
	{
		#region internal constants
		internal const int LOGCYCLE = 4;
		#endregion

		#region private members
		private Caption m_caption;
		private int m_logCycle;

        // This flag is to indicate TicksPerLabelLoop based on MaxValue.
		private bool m_isLoopBreakByTicksPerLabelSet = false;
		private bool m_ticksPerLabelIsSet = false;
		private int m_autoScaleMargin;
		private int m_minPix;
		private int m_maxPix;
		private bool m_needRescale = false;
        internal bool m_isInitialDraw = true;
		private double m_maxValue;
		private double m_initMax;
		private double m_logMax;
		private double m_zoomStartMax;
		private double m_minValue;
		private double m_initMin;
		private double m_logMin;
		private double m_zoomStartMin;
		private double m_initMajorTickSpacing;
		private int m_initTicksPerLabel;

		/// <summary>
		/// double.MaxValue means no deferred max is pending. It is reset to this after the deferred
		/// value is applied.
		/// </summary>
		private double m_savedMaxV = double.MaxValue;				// used for setting MaxV (if < MinV) after setting MinV
		/// <summary>
		/// double.MinValue means no deferred min is pending.
		/// </summary>
		private double m_savedMinV = double.MinValue;				// used for setting MinV (if > MaxV) after setting MaxV
		private bool m_setMinAfterMaxNeeded = false;
		private bool m_setMaxAfterMinNeeded = false;
		private bool m_zoomFactorSetByMinMax = false;
		private bool m_zoomFactorRestored = false;
		private bool m_isAxisX;
		private double m_zoomFactor;
		private bool m_isCenter;
		private CoordStyle m_coordStyle;
		private bool m_isAutoScale;
		private MajorTick m_majorTick;
		private TickLabels m_tickLabels;
		private int m_tickMarginDelta;
		private int m_minorTickLength;
		private int m_minorTicksPerMajorTick;
		private Utility m_utility;
		private bool m_linearChangedToLog;
		private bool m_logChangedToLinear;
		private double m_preLogMinValue;
		private double m_preLogMaxValue;
		internal int m_labelMinSpacing = 2;
		private SizeF m_previousLabelSize = new SizeF(25, 12);
		#endregion

		#region constructor
		internal Axis(GraphBase parentGraph)
		{
			Parent = parentGraph;
			m_logCycle = LOGCYCLE;
			m_autoScaleMargin = 0;
			m_isAxisX = true;
			m_caption = new Caption(parentGraph);
			m_majorTick = new MajorTick(this);
			m_tickLabels = new TickLabels(this);
			m_tickMarginDelta = 0;
			// The label count the TickLabels instance starts with is kept as the initial value.
			m_initTicksPerLabel = m_tickLabels.TicksPerLabel;
			m_isCenter = false;
			m_coordStyle = CoordStyle.Linear;
			m_linearChangedToLog = false;
			m_logChangedToLinear = false;
			m_isAutoScale = true;
			// These are the default pixel extent of the axis until the plot area is measured.
			m_minPix = 128;
			m_maxPix = 528;
			m_preLogMinValue = m_minValue;
			// The default range -100..100 also becomes the initial range used for serialization
			// checks and for zoom factors.
			m_minValue = -100;
			m_maxValue = 100;
			m_initMin = m_minValue;
			m_initMax = m_maxValue;
			m_initMajorTickSpacing = 25;
			m_savedMaxV = double.MaxValue;
			m_savedMinV = double.MinValue;
			m_setMinAfterMaxNeeded = false;
			m_setMaxAfterMinNeeded = false;
			m_zoomFactorSetByMinMax = false;
			m_zoomFactorRestored = false;
			// A factor of 1 means the range equals the initial range.
			m_zoomFactor = 1;
			m_minorTickLength = 3;
			m_minorTicksPerMajorTick = 5;
			m_isInitialDraw = true;
			m_needRescale = false;
			m_utility = new Utility();
		}
		#endregion

		#region internal properties
		/// <summary>
		/// This flag is to indicate TicksPerLabelLoop based on MaxValue.
		/// </summary>
		internal bool IsLoopBreakByTicksPerLabelSet
		{
			get { return m_isLoopBreakByTicksPerLabelSet; }
			set { m_isLoopBreakByTicksPerLabelSet = value; }
		}

		internal bool TicksPerLabelIsSet
		{
			get { return m_ticksPerLabelIsSet; }
			set { m_ticksPerLabelIsSet = value; }
		}
		
		internal Utility Utility
		{
			get { return m_utility; }
		}

		internal int MinPix
		{
			get { return m_minPix; }
			set { m_minPix = value; }
		}

		internal SizeF PreviousLabelSize
		{
			get { return m_previousLabelSize; }
			set { m_previousLabelSize = value; }
		}

		internal int MaxPix
		{
			get { return m_maxPix; }
			set { m_maxPix = value; }
		}

		internal double InitMajorTickSpacing
		{
			get { return m_initMajorTickSpacing; }
			set
			{
				m_initMajorTickSpacing = value;
				if(Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		internal int InitTicksPerLabel
		{
			get { return m_initTicksPerLabel; }
			set
			{
				m_initTicksPerLabel = value;
				if(Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		internal double InitMaxValue
		{
			get { return m_initMax; }
			set
			{
				m_initMax = value;
				m_zoomStartMax = value;
				if(Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		internal double InitMinValue
		{
			get { return m_initMin; }
			set
			{
				m_initMin = value;
				m_zoomStartMin = value;
				if(Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		internal double ZoomStartMin
		{
			get { return m_zoomStartMin; }
			set { m_zoomStartMin = value; }
		}

		internal double ZoomStartMax
		{
			get { return m_zoomStartMax; }
			set { m_zoomStartMax = value; }
		}

		internal double MinV
		{
			get { return m_minValue; }
			set { m_minValue = value; }
		}

		internal double MaxV
		{
			get { return m_maxValue; }
			set { m_maxValue = value; }
		}

		internal bool MinMaxChangedByZoom
		{
			get { return m_zoomFactorSetByMinMax; }
			set { m_zoomFactorSetByMinMax = value; }
		}

		internal bool ZoomFactorRestored
		{
			get { return m_zoomFactorRestored; }
			set { m_zoomFactorRestored = value; }
		}

		internal bool LinearChangedToLog
		{
			get { return m_linearChangedToLog; }
			set { m_linearChangedToLog = value; }
		}

		internal bool LogChangedToLinear
		{
			get { return m_logChangedToLinear; }
			set { m_logChangedToLinear = value; }
		}

		internal double LogMax
		{
			get { return m_logMax; }
			set { m_logMax = value; }
		}

		internal double LogMin
		{
			get { return m_logMin; }
			set { m_logMin = value; }
		}

		/// <summary>
		/// Gets or sets the logCycle property.
		/// </summary>
		internal int LogCycle
		{
			get { return m_logCycle; }
			set { m_logCycle = value; }
		}

		internal int TickMarginDelta
		{
			get { return m_tickMarginDelta; }
			set
			{
				if(m_tickMarginDelta != value)
				{
					m_tickMarginDelta = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		internal bool NeedRescale
		{
			get { return m_needRescale; }
			set { m_needRescale = value; }
		}

		internal double MinValuePreLogScaling
		{
			get { return m_preLogMinValue; }
			set { m_preLogMinValue = value; }
		}

		internal double MaxValuePreLogScaling
		{
			get { return m_preLogMaxValue; }
			set { m_preLogMaxValue = value; }
		}
		#endregion

		#region public and protected methods

		/// <summary>
		/// Spacing in DataValue units between Major Ticks.
		/// </summary>
		[System.ComponentModel.DefaultValue(25d)]
		[System.ComponentModel.Description("Spacing in DataValue units between Major Ticks.")]
		public double MajorTickSpacing
		{
			get { return MajorTick.Spacing; }
			set
			{
				// Spacing must be strictly positive. Zero or negative spacing throws before it is
				// stored.
				if(value <= 0)
					throw new ArgumentOutOfRangeException(ResMgr.GetString("RequirePositive"));
				MajorTick.Spacing = value;
			}
		}

		/// <summary>
		/// The length of the Major Ticks measured in pixels.
		/// </summary>
		[System.ComponentModel.DefaultValue(6)]
		[System.ComponentModel.Description("The length of the Major Ticks measured in pixels.")]
		public int MajorTickLength
		{
			get { return MajorTick.Length; }
			set
			{
				if(value < 0)
				{
					throw new ArgumentException(ResMgr.GetString("NoLessThan0"));
				}
				else
				{
					if(MajorTick.Length != value)
					{
					MajorTick.Length = value;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the Color property.
		/// </summary>
		/// <remarks>This occludes the Line.Color to set the Graticule's color too.</remarks>
		[Category("The Appearance")]
		public override Color Color
		{
			get { return base.Color; }
			set
			{
				if(base.Color != value)
				{
					base.Color = value;
					if(Parent != null)
					{
						// The graticule color of this axis direction follows the axis color.
						if(IsAxisX)
						{
							Parent.Graticule.XColor = value;
						}
						else
						{
							Parent.Graticule.YColor = value;
						}
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets/sets the MajorTick property
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("MajorTick's configuration.")]
		internal MajorTick MajorTick
		{
			get { return m_majorTick; }
			set
			{
				// The tick object is re-parented to this axis even when it is the same instance.
				value.ParentAxis = this;
				if(m_majorTick != value)
				{
					m_majorTick = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the TickLabels property.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("The Label configuration for Ticks.")]
		public TickLabels TickLabels
		{
			get { return m_tickLabels; }
			set
			{
				value.ParentAxis = this;
				m_tickLabels.ParentAxis = this;
				// The current labels take the incoming TicksPerLabel before the instance is
				// swapped, so the count carries over even when the same object is assigned.
				m_tickLabels.TicksPerLabel = value.TicksPerLabel;

				if(m_tickLabels != value)
				{
					m_tickLabels = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Axis Caption
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("The Axis Caption is drawn beside the Axis. It is the title.")]
		public Caption Caption
		{
			get { return m_caption; }
			set
			{
				value.Parent = Parent;
				if(m_caption != value)
				{
					// A replacement caption gets the caption type of this axis direction.
					if(IsAxisX)
					{
						value.CaptionType = CaptionType.XAxis;
					}
					else
					{
						value.CaptionType = CaptionType.YAxis;
					}
					m_caption = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// minimum data value
		/// </summary>
		/// <remarks>Setting this to a value less than MaxValue is the only acceptable behavior.</remarks>
		/// <overloads>
		/// <summary>
		/// minimum data value
		/// </summary>
		/// </overloads>
		[System.ComponentModel.Description("Minimum data value setting for the Axes in the PlotArea.")]
		public double MinValue
		{
			get { return m_minValue; }
			set
			{
				double labelSpacingPix=1;
				double tickSpacingPix=1;
				double tickSpacingValue=1;
				bool isAutoMagicOutChecked=false;
				bool isAutoMagicInChecked=false;
				bool labelSpacingPixIsChecked=false;
				bool tickSpacingPixIsChecked=false;

				// Force the Magnification to change when the new Min is set.
				if(m_zoomFactorSetByMinMax)
				{
					// While a zoom drives the range, the zoom factor is kept as the initial span
					// over the new span. For example, an initial -100..100 with a max of 100 and a
					// new min of 0 gives 200/100 = 2. This runs before the range check, so a
					// rejected or deferred min still changes the factor.
					m_zoomFactor = (m_initMax-m_initMin)/(m_maxValue-value);
				}

				// An inverted or equal range is never stored. In design mode it throws. At run
				// time the value is parked and applied once MaxValue is raised above it, so
				// callers may set Min and Max in either order.
				if(value >= MaxValue)
				{
					if(Parent != null)
					{
						if(Parent.IsDesignMode)
						{
							if(value >= MaxValue)
							{
								throw new ArgumentException(ResMgr.GetString("MinNoLessThanMax"));
							}
						}
						else
						{
							// This returns before the pixel mapping, autoscale flag and
							// invalidation are touched. The axis keeps its old range until the
							// matching MaxValue set completes the pair.
							m_savedMinV = value;		// save this value, then set MinV when MaxV is set higher.
							m_setMinAfterMaxNeeded = true;
							return;
						}
					}
				}
				else
				{
					m_minValue = value;
					m_needRescale = true;

					// auto-magic to change Spacing and TicksPerLabel
					if(Parent !=null)
					{
						// Any new bound clears the scaler's truncation flags so the next draw
						// re-evaluates clipping against the new range.
						this.ResetValueTruncated();

                        // Just show the min and max bounds in designer
						if(Parent.IsDesignMode || !Parent.DataPlotted)
						{ 
							// we need this for if they (graph control designer) change anything in the GC Properties window
							// after the traces are initially plotted, we don't want it to change min and max to the trace values again.
							if(m_isAutoScale)
							{
								m_isAutoScale = false;
							}
						}

                        // If trace data is plotted, check if their min or max bounds are different from the min or max of the trace.
						if(Parent.DataPlotted)
						{
							if(IsAxisX)
							{
                                // If not, don't autoscale.
								if(m_isAutoScale 
									&& MinValue != Parent.XMin - m_autoScaleMargin*(Parent.XMax-Parent.XMin)/100)
								{
									m_isAutoScale = false;
								}
							}
							else
							{
                                // If not, don't autoscale.
								if(m_isAutoScale 
									&& MinValue != Parent.YMin - m_autoScaleMargin*(Parent.YMax-Parent.YMin)/100)
								{
									m_isAutoScale = false;
								}
							}
						}

						// Auto-magic spacing for a linear axis. It first widens MajorTick.Spacing
						// until the minor ticks are at least 2 pixels apart. Otherwise it narrows
						// the spacing when a single major interval covers more than half the plot.
						// Each change records the previous spacing and a flag so it can be undone
						// when the range moves back. This block is repeated in the MaxValue and
						// MinorTicksPerMajorTick setters and must be kept in step with them.
						if(CoordStyle == CoordStyle.Linear)
						{
							// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
							// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
							if(IsAxisX)
							{
								labelSpacingPix = Parent.Scaler.XPixToXDelta(1);	// 1 pixel in data value units
								// Worked example: if 1 pixel maps to 0.5 units and there are 5
								// minor ticks, the smallest acceptable major spacing is 2*5*0.5 =
								// 5 units.
								tickSpacingPix = 2*MinorTicksPerMajorTick*labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !labelSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true; // put this flag in Back to false to restore tickspacing thru spacingb4automagic.
									isAutoMagicOutChecked = true;
								}
								else
								{
									// The widening is undone only when the spacing saved before it
									// would again give at least 2 pixels per minor tick. That
									// prevents flipping back and forth between the two spacings.
									if(MajorTick.AutoMagicIsOut && !labelSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/2);
								// A widening in this same call blocks the narrowing step, so the
								// two adjustments never fight within one set.
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked ) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/3);

									// Rounding to the smaller one, try to get around 25 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									// The narrowing is undone only when the spacing saved before
									// it again fits within half the plot width, and no widening
									// happened in this set.
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked
										&& MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
							// Y Axis
							else
							{
								// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
								// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
								labelSpacingPix = Parent.Scaler.YPixToYDelta(1);	// 1 pixel in data value units
								tickSpacingPix = 2*MinorTicksPerMajorTick * labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !tickSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true;
									isAutoMagicOutChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsOut && !tickSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/2);
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/3);

									// Rounding to the smaller one, try to get around 12 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked && MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
						}
						else if(m_coordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Log)
						{
							// A log axis cannot show zero or negatives. A non-positive min is
							// replaced by a power of ten three decades below MaxValue's decade.
							// For example, MaxValue 500 gives (int)2.69 = 2, so the min becomes
							// 10^-1 = 0.1. The value the caller asked for is kept in
							// MinValuePreLogScaling.
							if(MaxValue > 0)
							{	// clip it to a small positive value
								if(MinValue <= 0)
								{
									MinValuePreLogScaling = MinValue;
									m_minValue = Math.Pow(10, (int)Math.Log10(MaxValue)-3);
									// The (int) cast truncates toward zero, so for MaxValue below
									// 1 the exponent goes up. For example, 0.5 gives (int)-0.30 =
									// 0, so the spacing becomes 10^0/10 = 0.1.
									if(MaxValue<1)
									{
										MajorTick.Spacing = Math.Pow(10, (int)Math.Log10(MaxValue))/10;
									}
								}
								// both negative
							}
							else
							{
								// When the whole range is non-positive, the axis falls back to a
								// fixed 1e-6..1e-3 range and remembers both requested bounds. The
								// spacing is computed from the new max: log10(1e-3) = -3, so the
								// spacing is 1e-3/10 = 1e-4.
								MinValuePreLogScaling = MinValue;
								m_minValue = 1e-6;
								MaxValuePreLogScaling = MaxValue;
								m_maxValue = 1.0e-3;
								MajorTick.Spacing = Math.Pow(10, (int)Math.Log10(MaxValue))/10;
							}
							// LogMin and LogMax are recomputed after clipping, so they always
							// describe the range actually shown.
							LogMin = Math.Log10(MinValue);
							LogMax = Math.Log10(MaxValue);
						}

						// m_minValue may be smaller, larger, or equal to minValue, and here maxValue is larger.
						if(m_setMaxAfterMinNeeded)
						{
							if(m_savedMaxV != double.MaxValue && m_savedMaxV > m_minValue)
							{
								m_maxValue = m_savedMaxV;
							}
							else
							{
								if(IsAxisX)
								{
									if(m_savedMaxV < m_minValue)
									{
										throw new ArgumentException(ResMgr.GetString("XAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MaxValue")+":"+m_savedMaxV+"<"+ResMgr.GetString("MinValue")+":"+m_minValue);
									}
									else
									{
										throw new ArgumentException(ResMgr.GetString("XAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MaxValue")+":"+m_savedMaxV+" = "+ResMgr.GetString("MinValue")+":"+m_minValue);
									}
								}
								else if(m_savedMaxV < m_minValue)
								{
									throw new ArgumentException(ResMgr.GetString("YAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MaxValue")+":"+m_savedMaxV+" < "+ResMgr.GetString("MinValue")+":"+m_minValue);
								}
								else
								{
									throw new ArgumentException(ResMgr.GetString("YAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MaxValue")+":"+m_savedMaxV+" = "+ResMgr.GetString("MinValue")+":"+m_minValue);
								}
							}
							if(m_coordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Log)
							{
								LogMax = Math.Log10(MaxValue);
							}
							// The saved value and the flag are cleared together, so a later
							// MinValue set does not re-apply a stale max.
							m_savedMaxV = double.MaxValue;
							m_setMaxAfterMinNeeded = false;
						}
                        // Refresh the toplevel parent after MinValues change.
						Parent.Invalidate();
					}
				}
			}
		}

		private bool ShouldSerializeMinValue()
		{
			// The designer writes MinValue only when it differs from the initial min.
			return (m_minValue != m_initMin);
		}

		/// <summary>
		/// maximum data value
		/// </summary>
		/// <remarks>Setting this to a value greater than MinV is the only acceptable behavior.</remarks>
		/// <overloads>
		/// <summary>
		/// maximum data value
		/// </summary>
		/// </overloads>
		[System.ComponentModel.Description("Maximum data value setting for the Axes in the PlotArea.")]
		public double MaxValue
		{
			get { return m_maxValue; }
			set
			{
				double labelSpacingPix=1;
				double tickSpacingPix=1;
				double tickSpacingValue=1;
				bool isAutoMagicOutChecked=false;
				bool isAutoMagicInChecked=false;
				bool labelSpacingPixIsChecked=false;
				bool tickSpacingPixIsChecked=false;

				// Change the m_zoomFactor when the new Max is set.
				if(m_zoomFactorSetByMinMax)
				{
					// This mirrors MinValue: while a zoom drives the range, the factor becomes the
					// initial span over the new span.
					m_zoomFactor = (m_initMax-m_initMin)/(value-m_minValue);
				}
				// esentially, it is checking if maxV is going to be changed.
				if(value <= MinValue)
				{
					if(Parent != null && Parent.IsDesignMode)
					{
						if(value <= MinValue)
						{
							throw new ArgumentException(ResMgr.GetString("MaxNoGreaterThanMin"));
						}
					}
					else
					{
						m_savedMaxV = value;		// save this value, then set MaxV when MinV is set lower.
						m_setMaxAfterMinNeeded = true;
						return;
					}
				}
				else
				{
					m_maxValue = value;
					m_needRescale  = true;

					// auto-magic to change Spacing and TicksPerLabel
					if(Parent !=null)
					{
						this.ResetValueTruncated();

                        // Just show the min and max bounds in designer
						if(Parent.IsDesignMode || !Parent.DataPlotted)
						{ 
							// we need this for if they (graph control designer) change anything in the GC Properties window
							// after the traces are initially plotted, we don't want it to change min and max to the trace values again.
							if(m_isAutoScale)
							{
								m_isAutoScale = false;
							}
						}

                        // If trace data is plotted, check if their min or max bounds are different from the min or max of the trace.
						if(Parent.DataPlotted)
						{
							if(IsAxisX)
							{
                                // If not, don't autoscale.
								if(m_isAutoScale 
									&& MaxValue != Parent.XMax + m_autoScaleMargin*(Parent.XMax-Parent.XMin)/100)
								{
									m_isAutoScale = false;
								}
							}
							else
							{
                                // If not, don't autoscale.
								if(m_isAutoScale
									 && MaxValue != Parent.YMax + m_autoScaleMargin*(Parent.YMax-Parent.YMin)/100)
								{
									m_isAutoScale = false;
								}
							}
						}

						if(CoordStyle == CoordStyle.Linear)
						{
							// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
							// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
							if(IsAxisX)
							{
								labelSpacingPix = Parent.Scaler.XPixToXDelta(1);	// 1 pixel in data value units
								tickSpacingPix = 2*MinorTicksPerMajorTick*labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !labelSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true; // put this flag in Back to false to restore tickspacing thru spacingb4automagic.
									isAutoMagicOutChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsOut && !labelSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/2);
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked ) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/3);

									// Rounding to the smaller one, try to get around 25 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked
										&& MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
							else
							{
								// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
								// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
								labelSpacingPix = Parent.Scaler.YPixToYDelta(1);	// 1 pixel in data value units
								tickSpacingPix = 2*MinorTicksPerMajorTick * labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !tickSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true;
									isAutoMagicOutChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsOut && !tickSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/2);
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/3);

									// Rounding to the smaller one, try to get around 12 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked && MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
						}
						else if(m_coordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Log)
						{
							// This is the same log clipping as in MinValue. A non-positive min is
							// lifted three decades below MaxValue's decade, and a fully
							// non-positive range becomes 1e-6..1e-3.
							if(MaxValue > 0)
							{	// clip it to a small positive value
								if(MinValue <= 0)
								{
									MinValuePreLogScaling = MinValue;
									m_minValue = Math.Pow(10, (int)Math.Log10(MaxValue)-3);
									if(MaxValue<1)
									{
										MajorTick.Spacing = Math.Pow(10, (int)Math.Log10(MaxValue))/10;
									}
								}
								// both negative
							}
							else
							{
								MinValuePreLogScaling = MinValue;
								m_minValue = 1e-6;
								MaxValuePreLogScaling = MaxValue;
								m_maxValue = 1.0e-3;
								MajorTick.Spacing = Math.Pow(10, (int)Math.Log10(MaxValue))/10;
							}
							LogMin = Math.Log10(MinValue);
							LogMax = Math.Log10(MaxValue);
						}

						// This completes a deferred MinValue that was parked while it was not
						// below the old max. double.MinValue marks "nothing saved".
						if(m_setMinAfterMaxNeeded)
						{
							if(m_savedMinV != double.MinValue && m_savedMinV < m_maxValue)
							{
								m_minValue = m_savedMinV;
							}
							else
							{
								if(IsAxisX)
								{
									if(m_savedMinV > m_maxValue)
									{
										throw new ArgumentException(ResMgr.GetString("XAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MinValue")+":"+m_savedMinV+">"+ResMgr.GetString("MaxValue")+":"+m_maxValue);
									}
									else
									{
										throw new ArgumentException(ResMgr.GetString("XAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MinValue")+":"+m_savedMinV+" = "+ResMgr.GetString("MaxValue")+":"+m_maxValue);
									}
								}
								else if(m_savedMinV > m_maxValue)
								{
									throw new ArgumentException(ResMgr.GetString("YAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MinValue")+":"+m_savedMinV+">"+ResMgr.GetString("MaxValue")+":"+m_maxValue);
								}
								else
								{
									throw new ArgumentException(ResMgr.GetString("YAxis")+ResMgr.GetString("Setting")+ResMgr.GetString("MinValue")+":"+m_savedMinV+" = "+ResMgr.GetString("MaxValue")+":"+m_maxValue);
								}
							}
							if(m_coordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Log)
							{
								LogMin = Math.Log10(MinValue);
							}
							m_savedMinV = double.MinValue;
							m_setMinAfterMaxNeeded = false;
						}
						Parent.Invalidate();
					}
				}
			}
		}

		private bool ShouldSerializeMaxValue()
		{
			return (m_maxValue != m_initMax);
		}

		/// <summary>
		/// If you change the View CoordX or CoordY, the ZoomFactor of the corresponding Axes are changed. 
		/// Thus the whole GraphControl is magnified by 2 times.
		/// ZoomFactor is the ratio of the absolute difference of MaxValue/MinValue of the GraphControl and 
		/// the absolute difference of the current MaxValue/MinValue of the Axis.
		/// Now, the default value of ZoomFactor is 1.
		/// If you set the ZoomFactor of XAxis to 2, the XAxis only displays [Min+(Init_Max-Init_Min)/2*ZoomFactor, Max-(Init_Max-Init_Min)/2*ZoomFactor] data area. 
		/// That is, the data area's length is half as the original one. So the view of the whole GraphControl is magnified by 2 times.
		/// Similarly, the same thing happens to YAxis's setting of ZoomFactor.
		/// </summary>
		[System.ComponentModel.DefaultValue(1d)]
		[System.ComponentModel.Category("Scaling Configuration")]
		[System.ComponentModel.Description("ZoomFactor is the ratio of the absolute difference of MaxValue/MinValue of the GraphControl and the absolute difference of the current MaxValue/MinValue of the Axis")]
		internal double ZoomFactor
		{
			get { return m_zoomFactor; }
			set 
			{
				// Zero or negative factors are rejected before anything is stored, because the
				// range below divides by the factor.
				if(value <= 0)
					throw new ArgumentException(ResMgr.GetString("RequirePositive"));
				m_zoomFactor = value;
				// The factor is turned into a range only for direct sets. When MinValue or
				// MaxValue produced the factor, or a restore is in progress, applying it again
				// would recurse and rescale twice.
				if(Parent != null && !m_zoomFactorSetByMinMax && !m_zoomFactorRestored)			
				{
					// The zoom-start bounds are divided by the factor. For example, a start of
					// -100..100 at factor 2 gives -50..50. The min is set first, so if it would
					// cross the current max, the MinValue setter defers it until the max is set.
					MinValue = ZoomStartMin/m_zoomFactor;
					MaxValue = ZoomStartMax/m_zoomFactor;
				}
			}
		}

		/// <summary>
		/// Margin is percentage based on MinV and MaxV of the PlotArea
		/// </summary>
		/// <remarks>Setting this property to a negative value will throw an exception.</remarks>
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Category("Scaling Configuration")]
		[System.ComponentModel.Description("Specify the absolute difference, as a percentage, of the distance between the MaxValue and the axis when autoscaled or the MinValue and the Axis when AutoScaled. This distance is a configurable margin.")]
		public int AutoScaleMargin
		{
			get { return m_autoScaleMargin; }
			set
			{
				if(m_autoScaleMargin != value)
				{
					// The margin is a percentage limited to 0..31. Values outside that range throw
					// before anything changes.
					if(value<0||value > 31)
					{
						throw new ArgumentOutOfRangeException(ResMgr.GetString("InvalidAutoScaleMargin"));
					}
					
					m_autoScaleMargin = value;
					if(Parent != null)
					{
						if(AutoScale)
						{
							if(IsAxisX)
							{
								if(!Parent.IsDesignMode && Parent.DataPlotted)
								{
									// The zoom flag is raised around the two sets so the zoom
									// factor follows the new span. It is then lowered again so
									// later user sets behave normally.
									MinMaxChangedByZoom = true;
									// AutoScale applies the margin. Worked example: margin 10 with
									// data 0..200 gives 20, so the axis shows -20..220. Flat data
									// takes AutoScale's fallback margin.
									AutoScale = true;
									MinMaxChangedByZoom = false;
									Parent.PushXMinMaxValue(Parent);
								}
							}
							else
							{
								if(!Parent.IsDesignMode && Parent.DataPlotted)
								{
									MinMaxChangedByZoom = true;
									AutoScale = true;
									MinMaxChangedByZoom = false;
									Parent.PushYMinMaxValue(Parent);
								}
							}
						}
						Parent.Invalidate();
					}
				}	
			}
		}

        /// <summary>
        /// Indicates whether the Axis' Min/Max are automatically scaled when the Traces are initially plotted.
        /// </summary>
        [Category("Scaling Configuration")]
		[Description("Indicates whether the Axis' Min/Max are automatically scaled when the Traces are initially plotted.")]
		public bool AutomaticScaling
		{
			get { return AutoScale; }
			set { AutoScale = value; }
		}

        /// <summary>
        /// Indicates whether the GraphControl's traces are automtically scaled or not.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Category("Scaling Configuration")]
		[System.ComponentModel.Description("Indicates whether the GraphControl's traces are automtically scaled or not.")]
		internal bool AutoScale
		{
			get{ return m_isAutoScale;}
			set
			{	
				if(Parent != null)
				{
					if(value)
					{
						if(IsAxisX)
						{
							if(Parent != null && !Parent.IsDesignMode)
							{
								double margin;
								// A non-zero data span uses the percentage margin. A flat trace
								// would otherwise give a zero-width range, so the margin falls
								// back to 20% of the value, or 0.02 when the value is 0. The major
								// spacing is set to that margin. For example, a flat trace at 50
								// gives margin 10, a range of 40..60, and spacing 10.
								if(Parent.XMax - Parent.XMin != 0)
								{
									margin = Math.Abs(m_autoScaleMargin*(Parent.XMax-Parent.XMin)/100);
								}
								else
								{
									if(Parent.XMax != 0)
									{
										margin = Math.Abs(Parent.XMax*20/100);
									}
									else	// both are 0
									{
										margin = 0.02;
									}
									MajorTick.Spacing = margin;
								}
								// The bounds are applied only when the parent holds real extents.
								// XMin still equal to double.MaxValue, or XMax equal to
								// double.MinValue, is treated as "no data" and leaves that bound
								// as it is.
								if(Parent.XMin != double.MaxValue)
								{
									MinValue = Parent.XMin - margin;
								}
								if(Parent.XMax != double.MinValue)
								{
									MaxValue = Parent.XMax + margin;
								}
							}
						}
						else
						{
							if(Parent != null && !Parent.IsDesignMode)
							{
								double margin;
								if(Parent.YMax - Parent.YMin != 0)
								{
									margin = Math.Abs(m_autoScaleMargin*(Parent.YMax-Parent.YMin)/100);
								}
								else
								{
									if(Parent.YMax != 0)
									{
										margin = Math.Abs(Parent.YMax*20/100);
									}
									else	// both are 0
									{
										margin = 0.02;
									}
									MajorTick.Spacing = margin ;
								}
								if(Parent.YMin != double.MaxValue)
								{
									MinValue = Parent.YMin - margin;
								}
								if(Parent.YMax != double.MinValue)
								{
									MaxValue = Parent.YMax + margin;
								}
							}
						}
					}
				}
				// This is stored after the bounds are set. The MinValue and MaxValue setters may
				// have cleared autoscale, and this assignment puts back the requested value.
				m_isAutoScale = value;
			}
		}

		/// <summary>
		/// Describes the way the coordinates changes. The options may be Linear or Log.
		/// The default value is Linear.
		/// </summary>
		[System.ComponentModel.DefaultValue(CoordStyle.Linear)]
		[System.ComponentModel.Category("Scaling Configuration")]
		[System.ComponentModel.Description("Indicates whether the Axis Coordinate Style is Log or Linear.")]
		public CoordStyle CoordStyle
		{
			get { return m_coordStyle; }
			set
			{ 
				if(m_coordStyle != value)
				{
					m_coordStyle = value;
					// Switching to log saves the linear range so it can be restored later. The
					// same clipping as in MinValue and MaxValue then keeps both bounds positive
					// before their logarithms are taken.
					if(m_coordStyle == CoordStyle.Log)
					{
						LinearChangedToLog = true;
						MinValuePreLogScaling = this.MinValue;
						MaxValuePreLogScaling = this.MaxValue;
						if(MaxValue > 0)
						{
							if(MinValue <= 0)
							{
								MinValuePreLogScaling = MinValue;
								m_minValue = Math.Pow(10, (int)Math.Log10(MaxValue)-3);
							}
							// both negative
						}
						else
						{
							MinValuePreLogScaling = MinValue;
							m_minValue = 1e-6;
							MaxValuePreLogScaling = MaxValue;
							m_maxValue = 1.0e-3;
						}
						LogMin = Math.Log10(MinValue);
						LogMax = Math.Log10(MaxValue);

						// On a log axis, every major tick gets a label.
						this.TickLabels.TicksPerLabelV = 1;
					} 
					else if(m_coordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Linear) 
					{
						LogChangedToLinear = true;
						// The saved linear range is restored only if this axis was switched to log
						// earlier. Otherwise the current bounds are kept.
						if(LinearChangedToLog)
						{
							MinValue = MinValuePreLogScaling;
							MaxValue = MaxValuePreLogScaling;
							LinearChangedToLog = false;
						}
					}
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the Axes are drawn centered.
		/// </summary>
		[Category("The Appearance")]
		internal bool Centered
		{
			get { return m_isCenter; }
			set
			{
				if(m_isCenter != value)
				{
					m_isCenter = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		internal bool IsAxisX
		{
			get { return m_isAxisX; }
			set
			{
				// The caption type follows the axis direction whenever it is set.
				m_isAxisX = value;
				if(m_isAxisX)
				{
					m_caption.CaptionType = CaptionType.XAxis;
				}
				else
				{
					m_caption.CaptionType = CaptionType.YAxis;
				}
			}
		}

		/// <summary>
		/// The length of the MinorTick measured in pixels.
		/// The default value is 3.
		/// </summary>
		[System.ComponentModel.DefaultValue(3)]
		[System.ComponentModel.Description("The MinorTick in pixels.")]
		[System.ComponentModel.Category("Tick Configuration")]
		public int MinorTickLength
		{
			get { return m_minorTickLength; }
			set
			{
				if(m_minorTickLength != value)
				{
					if(value < 0)
					{
						throw new ArgumentException(ResMgr.GetString("NoLessThan0"));
					}
					m_minorTickLength = value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// MinorTicks between adjacent MajorTicks
		/// </summary>
		/// <remarks>In autoscale mode, the Major ticks are spaced to guarantee that the
		/// labels or Minor tick labels do not overlap. Therefore if you change the font
		/// size or the minorticks per major tick, the spacing between the major ticks
		/// will probably change.</remarks>
		[System.ComponentModel.DefaultValue(5)]
		[System.ComponentModel.Description("The number of MinorTicks between two MajorTicks.")]
		[System.ComponentModel.Category("Tick Configuration")]
		public int MinorTicksPerMajorTick
		{
			get { return m_minorTicksPerMajorTick; }
			set
			{
				double labelSpacingPix=1;
				double tickSpacingPix=1;
				double tickSpacingValue=1;
				bool isAutoMagicOutChecked=false;
				bool isAutoMagicInChecked=false;
				bool labelSpacingPixIsChecked=false;
				bool tickSpacingPixIsChecked=false;

				// Only an actual change re-runs the spacing adjustment. The new count is stored
				// first, because the 2-pixel minimum below is computed from it.
				if(m_minorTicksPerMajorTick != value)
				{
					if(value < 0)
					{
						throw new ArgumentException(ResMgr.GetString("NoLessThan0"));
					}
					m_minorTicksPerMajorTick = value;
					if(Parent != null)
					{
						// This is the same auto-magic spacing as in the MinValue setter. More
						// minor ticks raise the minimum major spacing.
						if(CoordStyle == CoordStyle.Linear)
						{
							// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
							// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
							if(IsAxisX)
							{
								labelSpacingPix = Parent.Scaler.XPixToXDelta(1);	// 1 pixel in data value units
								tickSpacingPix = 2*MinorTicksPerMajorTick*labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !labelSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true; // put this flag in Back to false to restore tickspacing thru spacingb4automagic.
									isAutoMagicOutChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsOut && !labelSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/2);
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked ) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width-2)/3);

									// Rounding to the smaller one, try to get around 25 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked
										&& MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
							else
							{
								// adjust MinorTicksPerMajorTick to make it not smaller than 2 pixels
								// either out to a bigger tickspacing(that might be out of range) or in keeping the smallestticksperlabel.
								labelSpacingPix = Parent.Scaler.YPixToYDelta(1);	// 1 pixel in data value units
								tickSpacingPix = 2*MinorTicksPerMajorTick * labelSpacingPix; // 2 pixels in data value units
								if(MajorTick.Spacing < tickSpacingPix && !tickSpacingPixIsChecked) // less than two pixels within MajorTicks
								{
									// Set tickspacing to the first larger multiple of labelSpacingPix. Rounding will floor if needed.
									// that is, go first outwards for space.
									MajorTick.SpacingB4AutoMagicOut = MajorTick.Spacing;
									tickSpacingPix = m_utility.Round(tickSpacingPix, TickLabels.SignificantDigit, true);
									MajorTick.Spacing = tickSpacingPix;
									MajorTick.AutoMagicIsOut = true;
									isAutoMagicOutChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsOut && !tickSpacingPixIsChecked
										&& MajorTick.SpacingB4AutoMagicOut >= tickSpacingPix) // if we're auto-zooming out then zoom in
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicOut;
										MajorTick.AutoMagicIsOut = false;
										isAutoMagicOutChecked = true;
									}
								}

								// Or, set it to a smaller multiple of labelSpacingPix(space inwards). Rounding it ceils.
								tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/2);
								if(MajorTick.Spacing > tickSpacingValue && !isAutoMagicOutChecked) // more than PlotArea Half-Width
								{
									MajorTick.SpacingB4AutoMagicIn = MajorTick.Spacing; // record MajorTick.Spacing before smaller

									// first, we consider smaller TickSpacing
									tickSpacingValue = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height-2)/3);

									// Rounding to the smaller one, try to get around 12 pix TickSpacing. 1.898ms/loop for rounding
									tickSpacingValue = m_utility.Round(tickSpacingValue, TickLabels.SignificantDigit, false);
									MajorTick.Spacing = tickSpacingValue;
									MajorTick.AutoMagicIsIn = true;
									isAutoMagicInChecked = true;
								}
								else
								{
									if(MajorTick.AutoMagicIsIn && !isAutoMagicOutChecked && MajorTick.SpacingB4AutoMagicIn <= tickSpacingValue)  // if we're auto-zooming in then zoom out
									{
										MajorTick.Spacing = MajorTick.SpacingB4AutoMagicIn;
										MajorTick.AutoMagicIsIn = false;
										isAutoMagicInChecked = true;
									}
								}
							}
						}
						Parent.Invalidate();
					}
				}
			}
		}

		public override string ToString()
		{
			return string.Format(
				"Autoscale={0}, CoordStyle={1}",
				AutoScale, CoordStyle
				);
		}

		#endregion

		internal int GetMaxPix( GraphBase parent )
		{
			// This is the far pixel edge of the plot, inset by two graticule widths. For example,
			// MarginLeft 40, width 400 and thickness 1 give 438.
			if(IsAxisX)
				return parent.MarginLeft + parent.PlotArea.Size.Width - 2*(int)parent.Graticule.Thickness;
			else
				return parent.MarginTop + parent.PlotArea.Size.Height-2*(int)parent.Graticule.Thickness;
		}

		internal int GetMinPix( GraphBase parent )
		{
			// This is the near pixel edge, inset by one graticule width from the margin. For
			// example, MarginLeft 40 with thickness 1 gives 41.
			if(IsAxisX)
				return parent.MarginLeft+(int)parent.Graticule.Thickness;
			else
				return parent.MarginTop+(int)parent.Graticule.Thickness;
		}

		internal void ResetValueTruncated()
		{
			if(IsAxisX)
			{
				// Only the flag for this axis is cleared, but the shared ValueTruncated flag is
				// cleared as well.
				Parent.Scaler.XValueTruncated = false;
			}
			else
			{
				Parent.Scaler.YValueTruncated = false;
			}
			Parent.Scaler.ValueTruncated = false;
		}

		/// <summary>
		/// The current range becomes the new zoom baseline with factor 1, so later ZoomFactor sets
		/// divide these bounds.
		/// </summary>
		internal void ResetZoomFactor()
		{
			m_zoomFactor = 1;
			ZoomStartMin = MinValue;
			ZoomStartMax = MaxValue;
		}

		protected string GetTickLabelStringForDataValue(double val)
		{
			// The parsed format is wrapped into a composite format string. For example, "F2"
			// becomes "{0:F2}". The units text is appended after formatting.
			string lblTicksFormat = String.Format("{{0:{0}}}", TickLabels.ParsedFormat);
			string label;
			if (TickLabels.FormatProvider != null)
				label = string.Format(TickLabels.FormatProvider, lblTicksFormat, val);
			else
				label = string.Format(lblTicksFormat, val);
			label += TickLabels.Units;
			return label;
		}

		internal string GetFormattedValueNearBound(string format, double value)
		{
			string str = "";
			// Bounds beyond ±1e300 are formatted with exponential notation instead of the given
			// format.
			if(MinValue < -1.0E+300||MinValue > 1.0E+300||MaxValue < -1.0E+300||MaxValue > 1.0E+300)
			{
				// For formats starting with A, M, m or S, the digits after the letter, or after a
				// following 't', are reused as the exponential precision. For example, "M4"
				// becomes "E4" and "At3" becomes "E3". The result is written back into
				// TickLabels.LabelFormat.
				if(TickLabels.Format.Substring(0,1)=="A"||TickLabels.Format.Substring(0,1)=="M"||TickLabels.Format.Substring(0,1)=="m"||TickLabels.Format.Substring(0,1)=="S")
				{
					string digits="1";
					int digitCount=1;
					int formatLength=TickLabels.Format.Length;
					if(TickLabels.Format.Length > 1 && TickLabels.Format.Substring(1,1)=="t")
					{
						digitCount = formatLength-2;
						digits = TickLabels.Format.Substring(2,digitCount);
						TickLabels.LabelFormat = "E"+digits;
					}
					else
					{
						digitCount = formatLength -1;
						digits = TickLabels.Format.Substring(1,digitCount);
						TickLabels.LabelFormat = "E"+digits;
					}
				}
				// The format argument passed in is replaced here, so for extreme bounds only
				// LabelFormat decides the text, and FormatProvider is not used.
				format = String.Format("{{0:{0}}}",TickLabels.LabelFormat);
				str = String.Format(format,value);
			}
			else if(TickLabels.FormatProvider != null)
				str = string.Format(TickLabels.FormatProvider, format, value);
			else
				str = String.Format(format, value);

			return str;
		}
	}
}
