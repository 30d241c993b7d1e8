using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid types associated with a data set.
    /// </summary>
    internal enum DataSetType
    {
        /// <summary>
        /// The data type is float.
        /// </summary>
        Float = 0,
        /// <summary>
        /// The data type is double.
        /// </summary>
        Double = 1,
        /// <summary>
        /// The data type is complex.  The x-axis corresponds to the real part while the y-axis corresponds to the imaginary part.
        /// </summary>
        Complex = 2
    }

}
