using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Holds the major tick settings of an axis.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    internal class MajorTick
    {
        /// <summary>
        /// Creates a MajorTick Instance with default property values.
        /// </summary>
        /// <param name="parentAxis">The Axis that the major tick belongs to.</param>
        internal MajorTick(Axis parentAxis)
        {
            m_parentAxis = parentAxis;
            m_length = 6;
            m_spacing = 25.0;
            // Both saved spacings start equal to the current spacing, so restoring either one
            // before any zoom adjustment leaves the spacing unchanged.
            m_spacingB4AutoMagicOut = m_spacing;
            m_spacingB4AutoMagicIn = m_spacing;
            m_autoMagicIsOut = false;
            m_autoMagicIsIn = false;
            // CountPerTickLabel's designer default attribute says 2 as well.
            m_countPerLabel = 2;
        }

        /// <summary>
        /// Creates a MajorTick instance with specified spacing and client-defined property values.
        /// </summary>
        /// <param name="length">The length of the major ticks in pixel</param>
        /// <param name="spacing">Spacing between the major ticks in the specified unit</param>
        /// <param name="countPerLabel">Count per label</param>
        [Obsolete("This constructor will be removed in the next release")]
        public MajorTick(int length, double spacing, int countPerLabel)
        {
            // This constructor leaves the parent axis null, so setting Spacing, Length or
            // CountPerTickLabel afterwards repaints nothing until ParentAxis is assigned.
            m_length = length;
            m_spacing = spacing;
            m_spacingB4AutoMagicOut = m_spacing;
            m_spacingB4AutoMagicIn = m_spacing;
            m_countPerLabel = countPerLabel;
        }

        /// <summary>
        /// Gets or sets a double value which reprsentes the space between two major ticks.
        /// </summary>
        [DefaultValue(25.0)]
        [Description("Spacing in DataValue unit between Major Ticks.")]
        public double Spacing
        {
            get 
            {
                return m_spacing; 
            }
            set 
            {
                // Assigning an unchanged value skips the redraw.
                if (m_spacing != value)
                {
                    m_spacing = value;
                    // Without a parent graph no rounding happens, so the axis check must see the
                    // graph type before the value is trusted.
                    if (ParentGraph != null)
                    {
                        // On a YGraph x axis the spacing is stored as a whole number of at least
                        // 1, so 3.7 becomes 3 and 0.4 becomes 1.0. The stored value can then
                        // differ from what the caller assigned, and a later set of the same raw
                        // value is not skipped.
                        if ((ParentGraph.GraphType == GraphType.YGraph) && (ParentAxis != null) && (ParentAxis.IsAxisX))
                        {
                            if (m_spacing > 1.0)
                            {
                                m_spacing = (int)m_spacing;
                            }
                            else
                            {
                                m_spacing = 1.0;
                            }
                        }
                        ParentGraph.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets an integer value which is the length of the major ticks in pixels.
        /// </summary>
        [DefaultValue(6)]
        [Description("The length of the major ticks in pixels.")]
        public int Length
        {
            get 
            {
                return m_length; 
            }
            set 
            {
                if (m_length != value)
                {
                    m_length = value;
                    if (ParentGraph != null)
                    {
                        ParentGraph.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets an integer value which determines how many major ticks there are between tick labels. The Value must be greater than 0.
        /// </summary>
        [DefaultValue(2)]
        [Description("This property defines the number of major ticks per tick label.")]
        public int CountPerTickLabel
        {
            get 
            {
                return m_countPerLabel; 
            }
            set 
            {
                // Zero or negative values are rejected before the equality check, so an invalid
                // value throws even when it matches nothing stored.
                if (value < 1)
                {
                    throw new ArgumentException("Invalid Property Value. This property requires value  greater than 0.");
                }
                if (m_countPerLabel != value)
                {
                    m_countPerLabel = value;
                    if (ParentGraph != null)
                    {
                        ParentGraph.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Reads through the parent axis; null while ParentAxis is not set.
        /// </summary>
        private GraphBase ParentGraph 
        {
            get
            {
                return m_parentAxis == null ? null : m_parentAxis.Parent;
            }
        }

        internal Axis ParentAxis
        {
            get { return m_parentAxis; }
            set { m_parentAxis = value; }
        }

        #region Internal used variables and routines for High Zoom Performance
        /// <summary>
        /// Spacing saved before the zoom logic changes it, kept so it can be restored afterwards.
        /// </summary>
        internal double SpacingB4AutoMagicOut
        {
            get { return m_spacingB4AutoMagicOut; }
            set { m_spacingB4AutoMagicOut = value; }
        }

        internal double SpacingB4AutoMagicIn
        {
            get { return m_spacingB4AutoMagicIn; }
            set { m_spacingB4AutoMagicIn = value; }
        }

        internal bool AutoMagicIsIn
        {
            get { return m_autoMagicIsIn; }
            set { m_autoMagicIsIn = value; }
        }

        internal bool AutoMagicIsOut
        {
            get { return m_autoMagicIsOut; }
            set { m_autoMagicIsOut = value; }
        }
        #endregion

        private Axis m_parentAxis;
        private int m_length;
        private int m_countPerLabel;
        private double m_spacing;

        // These variables are used internally for calculating the Major Tick spacing
        private double m_spacingB4AutoMagicOut ;
        private double m_spacingB4AutoMagicIn;
        private bool m_autoMagicIsOut;
        private bool m_autoMagicIsIn;
    }
}
