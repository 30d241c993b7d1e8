/*
 * Converts a StripChartTrace for design-time use, either into a display string or into an
 * InstanceDescriptor that names a constructor and its arguments for code serialization.
 * CanConvertTo and ConvertTo accept the same two target types and hand everything else to
 * TypeConverter. GetPropertiesSupported together with GetProperties lets the trace expand into its
 * own properties in a property grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Summary description for StripChartTraceConverter.
	/// </summary>
	internal class StripChartTraceConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}

			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				StripChartTrace trace = (StripChartTrace)value;
				// The trace at index 0 is labelled as the default; every other trace is labelled
				// by its DisplayName.
				if (trace.TraceIndex == 0)
				{
					return "StripChartTrace<Default>";
				}
				else
				{
					return string.Format("DisplayName:{0}", trace.DisplayName);
				}
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				// The argument array must match these parameter types one for one and in order:
				// Line, FillBarStyle, Points, Visible, DisplayName.
				Type[] types = new Type[] 
					{ typeof(Line), typeof(FillBar), typeof(Shape), typeof(bool), typeof(string) };
				ConstructorInfo ci = typeof(StripChartTrace).GetConstructor(types);
				StripChartTrace trace = (StripChartTrace)value;
				object[] args = new Object[] { trace.Line, trace.FillBarStyle, trace.Points, trace.Visible, trace.DisplayName };
				return new InstanceDescriptor(ci, args);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
		{
			// The trace's own properties are returned, filtered by the attributes passed in.
			return TypeDescriptor.GetProperties(value, attributes);
		}
	}
}
