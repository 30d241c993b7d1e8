using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	internal class SpectrumTraceConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof (string) || destinationType == typeof (InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context,
		System.Globalization.CultureInfo culture,
		object value,
		Type destinationType)
		{
			if (destinationType == typeof (string))
			{
				SpectrumTrace spt = (SpectrumTrace) value;
				if (spt.TraceIndex == 0)
				{
					// Index 0 is shown as the default trace rather than by its display name.
					return "SpectrumTrace<Default>";
				}
				return string.Format("DisplayName:{0}", spt.DisplayName);
			}
			if (destinationType == typeof (InstanceDescriptor))
			{				
				// The order of these types must match the values in objs and an existing public
				// constructor. If no constructor matches, GetConstructor returns null and the
				// descriptor has no constructor to call.
				Type[] partypes = {typeof (Line), typeof (FillBar), typeof (Shape), typeof (bool),
					typeof (string)};
				ConstructorInfo constructor = typeof (SpectrumTrace).GetConstructor(partypes);
				SpectrumTrace spt = (SpectrumTrace) value;
				object[] objs = {spt.Line, spt.FillBarStyle, spt.Points, spt.Visible, spt.DisplayName};
				return new InstanceDescriptor(constructor, objs);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		/// <summary>
		/// Returns whether this object supports properties, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that specifies the context for this type converter .</param>
		/// <returns>true if the GetProperties method should be successful for this type converter and the specified context; otherwise, false. </returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		/// <summary>
		/// Returns a PropertyDescriptorCollection, using the specified context, object value, and array of Attribute objects.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that specifies the context for this type converter.</param>
		/// <param name="value">The Object to get the properties for.</param>
		/// <param name="attributes">An array of Attribute objects to use as a filter.</param>
		/// <returns>The properties of the given object, filtered by the attributes.</returns>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value,
			System.Attribute[] attributes)
		{
			// Returning the instance's own properties lets the property grid expand a trace into
			// its members.
			return TypeDescriptor.GetProperties(value, attributes);
		}
	}
	
	[TypeConverter(typeof (DrawnPointStyleConverter))]
	internal class DrawnPointStyle : Shape
	{
		private int m_dataPointsPerDrawnPoint;
		
		public DrawnPointStyle() : base()
		{
			// The default of 1 means one data point per drawn point; it matches the DefaultValue
			// attribute below.
			m_dataPointsPerDrawnPoint = 1;
		}
		
		public DrawnPointStyle(Color color,
		ShapeStyle shape,
		ShapeSize shapeSize,
		float lineThickness,
		bool visible,
		int pntCnt)
		{
			Color = color;
			Type = shape;
			Size = shapeSize;
			LineThickness = lineThickness;
			Visible = visible;
			m_dataPointsPerDrawnPoint = pntCnt;
		}
		
		[Category("Graph")]
		[DefaultValue(1)]
		[Description("Specify drawn point density.")]
		public int DataPointsPerDrawnPoint
		{
			get
			{
				return m_dataPointsPerDrawnPoint;
			}
			set
			{
				// The parent is redrawn only when the value actually changes, and only if a parent
				// is attached.
				if (m_dataPointsPerDrawnPoint != value)
				{
					m_dataPointsPerDrawnPoint = value;
					if (Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}		
	}
}

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A trace of a spectrum: the magnitude of each complex point against frequency.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(SpectrumTraceConverter))]
	public class SpectrumTrace : Trace
	{
		/// <summary>
		/// Initializes an empty trace.
		/// </summary>
		public SpectrumTrace()
		{
		}

		/// <summary>
		/// Initializes a trace with all of its settings; used by designer serialization.
		/// </summary>
		public SpectrumTrace(Line line, FillBar fillBar, Shape points, bool visible, string displayName)
			: base(line, fillBar, points, visible, displayName)
		{
		}

		/// <summary>
		/// Sets the spectrum: the points are spread evenly from startFrequency to stopFrequency
		/// and plotted as their magnitudes. Call the graph's PlotAll to show them.
		/// </summary>
		public void SetData(System.Numerics.Complex[] complexData, double startFrequency, double stopFrequency)
		{
			float[] xData = new float[complexData.Length];
			float[] yData = new float[complexData.Length];
			double step = complexData.Length > 1 ? (stopFrequency - startFrequency) / (complexData.Length - 1) : 0;
			for(int i = 0; i < complexData.Length; i++)
			{
				xData[i] = (float)(startFrequency + i * step);
				yData[i] = (float)complexData[i].Magnitude;
			}
			SetFloatData(xData, yData, DataSetType.Complex);
		}
	}
}
