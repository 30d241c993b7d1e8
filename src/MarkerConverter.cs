using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Converts a Marker to a short string, and to an InstanceDescriptor of its all-argument
	/// constructor for designer serialization; a property grid expands it into its properties.
	/// </summary>
	internal class MarkerConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			Marker source = value as Marker;
			if(source != null && destinationType == typeof(string))
			{
				return source.DisplayName;
			}
			if(source != null && destinationType == typeof(InstanceDescriptor))
			{
				// The types and the arguments must match the public constructor one for one.
				ConstructorInfo constructor = typeof(Marker).GetConstructor(new Type[] {
					typeof(Shape), typeof(Line), typeof(Line), typeof(bool), typeof(string), typeof(string),
					typeof(string), typeof(string), typeof(string)});
				return new InstanceDescriptor(constructor, new object[] {
					source.Shape, source.HorizontalLine, source.VerticalLine, source.Visible, source.XFormat,
					source.XUnits, source.YFormat, source.YUnits, source.DisplayName});
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
