namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid coordinate system of the x- or y-axis.
    /// </summary>
    public enum CoordStyle
    {
        /// <summary>
        /// The axis is displayed on linear scale.
        /// </summary>
        Linear = 0,

        /// <summary>
        /// The axis is displayed on log scale.
        /// </summary>
        Log = 1
    }
}
