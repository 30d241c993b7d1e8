using System;
using System.Globalization;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Formats numbers to a number of significant digits with an SI prefix ("A"), an engineering
    /// exponent ("M") or a scientific exponent ("S"). A 't' after the letter trims trailing zeros,
    /// so "A4" of 1234.5 is "1.235k" and "At4" of 1000 is "1k". Other formats are left to .NET.
    /// </summary>
    internal class EngineeringFormatter : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// SI prefixes for the powers of 1000 from 1E-24 to 1E+24.
        /// </summary>
        private static readonly string[] m_prefixes =
        {
            "y", "z", "a", "f", "p", "n", "\u00B5", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y"
        };

        /// <summary>
        /// Index of the empty prefix (1E+0) in m_prefixes.
        /// </summary>
        private const int UnitPrefixIndex = 8;

        /// <summary>
        /// Returns this object when a custom formatter is asked for, otherwise null.
        /// </summary>
        /// <param name="formatType">The type of format object requested.</param>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Formats a number with an "A", "M" or "S" format. Any other format, or an argument that
        /// is not a number, is formatted as .NET formats it.
        /// </summary>
        /// <param name="format">The format, for example "A4", "Mt3" or "S2".</param>
        /// <param name="arg">The value to format.</param>
        /// <param name="formatProvider">Not used; the current culture is used.</param>
        /// <exception cref="FormatException">"A", "M" or "S" is not followed by digits.</exception>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(format) && "AMS".IndexOf(format[0]) >= 0 && IsNumber(arg))
            {
                return FormatNumber(format, Convert.ToDouble(arg, CultureInfo.InvariantCulture));
            }
            IFormattable formattable = arg as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            }
            return arg.ToString();
        }

        /// <summary>
        /// True when the argument is one of the numeric primitive types or decimal.
        /// </summary>
        private static bool IsNumber(object arg)
        {
            IConvertible convertible = arg as IConvertible;
            if (convertible == null)
            {
                return false;
            }
            TypeCode code = convertible.GetTypeCode();
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        /// <summary>
        /// Formats a value with a format whose first letter is 'A', 'M' or 'S'.
        /// </summary>
        private static string FormatNumber(string format, double value)
        {
            char style = format[0];
            bool trim = format.Length > 1 && format[1] == 't';
            int digits;
            if (!int.TryParse(format.Substring(trim ? 2 : 1), NumberStyles.None, CultureInfo.InvariantCulture, out digits))
            {
                throw new FormatException("Format '" + format + "' needs the number of significant digits.");
            }
            digits = Math.Max(1, digits);

            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
            if (value == 0)
            {
                string zero = 0.0.ToString("F" + (trim ? 0 : digits - 1), CultureInfo.CurrentCulture);
                return style == 'A' ? zero : zero + "E+0";
            }

            // "E" formatting rounds to the significant digits, so a value such as 999.96 with
            // four digits already comes back as 1.000E+003 and moves to the next prefix.
            string rounded = Math.Abs(value).ToString("E" + (digits - 1), CultureInfo.InvariantCulture);
            int ePos = rounded.IndexOf('E');
            string mantissaDigits = rounded.Substring(0, ePos).Replace(".", "");
            int exponent = int.Parse(rounded.Substring(ePos + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);

            int groupExponent = exponent;
            if (style != 'S')
            {
                groupExponent = exponent - ((exponent % 3) + 3) % 3;
            }
            int prefixIndex = groupExponent / 3 + UnitPrefixIndex;
            if (style == 'A' && (prefixIndex < 0 || prefixIndex >= m_prefixes.Length))
            {
                style = 'S';
                groupExponent = exponent;
            }

            // Digits before the decimal point (1 to 3) and after it.
            int integerDigits = exponent - groupExponent + 1;
            int decimals = Math.Max(0, digits - integerDigits);
            if (trim)
            {
                while (decimals > 0 && mantissaDigits[integerDigits + decimals - 1] == '0')
                {
                    decimals--;
                }
            }
            // Dividing by a positive power of ten gives the closest double, e.g. 1235 / 1000.
            double mantissa = double.Parse(mantissaDigits, CultureInfo.InvariantCulture);
            if (digits > integerDigits)
            {
                mantissa /= Math.Pow(10, digits - integerDigits);
            }
            else
            {
                mantissa *= Math.Pow(10, integerDigits - digits);
            }
            if (value < 0)
            {
                mantissa = -mantissa;
            }
            string text = mantissa.ToString("F" + decimals, CultureInfo.CurrentCulture);

            if (style == 'A')
            {
                return text + m_prefixes[prefixIndex];
            }
            return text + (groupExponent < 0 ? "E-" : "E+")
                + Math.Abs(groupExponent).ToString(CultureInfo.InvariantCulture);
        }
    }
}
