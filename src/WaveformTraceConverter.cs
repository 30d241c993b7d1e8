/*
 * Turns a WaveformTrace into a short display string or into an InstanceDescriptor, which designer
 * serialization uses to write the constructor call that rebuilds the trace. It also reports that
 * the trace has sub-properties, so a property grid can expand it and list them.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Converts WaveformTrace to string.
    /// </summary>
    internal class WaveformTraceConverter : TypeConverter
    {
        #region implement ITypeConverter interface
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string and InstanceDescriptor are handled here. Every other target type falls
            // through to the base converter.
            if ((destinationType == typeof(string)) ||
                (destinationType == typeof(InstanceDescriptor)))
            {
                return true;
            }
            else
                return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                WaveformTrace t = (WaveformTrace)value;
                // A trace whose TraceIndex is 0 gets a fixed label. Any other trace is labelled by
                // its display name, for example "DisplayName:Ch2".
                if (t.TraceIndex == 0)
                    return "WaveformTrace<Default>";
                return String.Format("DisplayName:{0}", t.DisplayName);
            }
            else if(destinationType == typeof(InstanceDescriptor))
            {
                // The five parameter types must match, in order, the argument array built below:
                // Line, FillBar, Shape, bool, string. Changing one list without the other breaks
                // serialization.
                ConstructorInfo c = typeof(WaveformTrace).GetConstructor(
                    new Type[]{typeof(Line),
                              typeof(FillBar),
                              typeof(Shape),
                              typeof(bool),
                              typeof(string)});
                WaveformTrace t = (WaveformTrace)value;
                return new InstanceDescriptor(c,
                    new object[]{t.Line,
                                    t.FillBarStyle,
                                    t.Points,
                                    t.Visible,
                                    t.DisplayName});
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object value,
            Attribute[] attributes)
        {
	        // The list comes from the trace instance itself, filtered by the given attributes.
	        return TypeDescriptor.GetProperties(value, attributes);
        }
   
        #endregion
    }
}
