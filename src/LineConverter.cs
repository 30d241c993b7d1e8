using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Converts a Line to a short string, and to an InstanceDescriptor of its all-argument
	/// constructor for designer serialization; a property grid expands it into its properties.
	/// </summary>
	internal class LineConverter : ExpandableObjectConverter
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
			Line source = value as Line;
			if(source != null && destinationType == typeof(string))
			{
				return string.Format("{0}, {1}", source.Color.Name, source.Thickness);
			}
			if(source != null && destinationType == typeof(InstanceDescriptor))
			{
				// The types and the arguments must match the public constructor one for one.
				ConstructorInfo constructor = typeof(Line).GetConstructor(new Type[] {
					typeof(Color), typeof(float), typeof(DashStyle), typeof(bool)});
				return new InstanceDescriptor(constructor, new object[] {
					source.Color, source.Thickness, source.DashStyle, source.Visible});
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
