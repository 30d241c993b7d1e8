using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Converts a Shape to a short string, and to an InstanceDescriptor of its all-argument
	/// constructor for designer serialization; a property grid expands it into its properties.
	/// </summary>
	internal class ShapeConverter : ExpandableObjectConverter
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
			Shape source = value as Shape;
			if(source != null && destinationType == typeof(string))
			{
				return string.Format("{0}, {1}", source.Type, source.Color.Name);
			}
			if(source != null && destinationType == typeof(InstanceDescriptor))
			{
				// The types and the arguments must match the public constructor one for one.
				ConstructorInfo constructor = typeof(Shape).GetConstructor(new Type[] {
					typeof(Color), typeof(ShapeStyle), typeof(ShapeSize), typeof(float), typeof(bool), typeof(bool), typeof(bool)});
				return new InstanceDescriptor(constructor, new object[] {
					source.Color, source.Type, source.Size, source.LineThickness, source.Visible, source.ShapeSetByUser, source.ColorSetByUser});
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
