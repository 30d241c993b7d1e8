using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The labels written at the major ticks of an axis: how many ticks per label, their format
	/// and their units.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TickLabels
	{
		private Axis m_parentAxis;
		private string m_format;
		private string m_labelFormat;
		private string m_units;
		private IFormatProvider m_formatProvider;
		private int m_significantDigit;

		/// <summary>
		/// Initializes the labels of the given axis with the "G" format and no units.
		/// </summary>
		/// <param name="parentAxis">The axis the labels belong to.</param>
		public TickLabels(Axis parentAxis)
		{
			m_parentAxis = parentAxis;
			m_format = "G";
			m_labelFormat = m_format;
			m_units = "";
			m_formatProvider = new EngineeringFormatter();
			m_significantDigit = 1;
		}

		internal Axis ParentAxis
		{
			get { return m_parentAxis; }
			set { m_parentAxis = value; }
		}

		/// <summary>
		/// Gets or sets how many major ticks there are per tick label: the axis's
		/// MajorTick.CountPerTickLabel.
		/// </summary>
		[DefaultValue(2), Description("The number of major ticks per tick label.")]
		public int TicksPerLabel
		{
			get { return m_parentAxis.MajorTick.CountPerTickLabel; }
			set
			{
				m_parentAxis.MajorTick.CountPerTickLabel = value;
				m_parentAxis.TicksPerLabelIsSet = true;
			}
		}

		/// <summary>
		/// Sets the ticks per label without marking it as set by the user.
		/// </summary>
		internal int TicksPerLabelV
		{
			get { return m_parentAxis.MajorTick.CountPerTickLabel; }
			set { m_parentAxis.MajorTick.CountPerTickLabel = value; }
		}

		/// <summary>
		/// Gets or sets the format of the labels: a .NET numeric format, or an engineering format
		/// such as "A4", "Mt4" or "S3" (see EngineeringFormatter).
		/// </summary>
		[DefaultValue("G"), Description("The format of the tick labels.")]
		public string Format
		{
			get { return m_format; }
			set
			{
				if(m_format != value)
				{
					m_format = value;
					m_labelFormat = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text appended to each label.
		/// </summary>
		[DefaultValue(""), Description("The units appended to each tick label.")]
		public string Units
		{
			get { return m_units; }
			set
			{
				if(m_units != value)
				{
					m_units = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the provider that formats the labels; an EngineeringFormatter by default.
		/// </summary>
		[Browsable(false)]
		public IFormatProvider FormatProvider
		{
			get { return m_formatProvider; }
			set
			{
				if(m_formatProvider != value)
				{
					m_formatProvider = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the significant digits to which the automatic major tick spacing is
		/// rounded.
		/// </summary>
		[DefaultValue(1), Description("The significant digits of the automatic major tick spacing.")]
		public int SignificantDigit
		{
			get { return m_significantDigit; }
			set { m_significantDigit = value; }
		}

		/// <summary>
		/// The format used for labels within the normal range.
		/// </summary>
		internal string ParsedFormat
		{
			get { return m_format; }
		}

		/// <summary>
		/// The format used for labels of bounds beyond ±1e300.
		/// </summary>
		internal string LabelFormat
		{
			get { return m_labelFormat; }
			set { m_labelFormat = value; }
		}

		/// <summary>
		/// Returns the format and units.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Format={0}, Units={1}", m_format, m_units);
		}

		private void Invalidate()
		{
			if(m_parentAxis != null && m_parentAxis.Parent != null)
			{
				m_parentAxis.Parent.Invalidate();
			}
		}
	}
}
