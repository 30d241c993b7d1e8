namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid caption types.
    /// </summary>
    internal enum CaptionType
    {
        /// <summary>
        /// The graph caption.
        /// </summary>
        MainTitle = 0,
        /// <summary>
        /// The title for the horizontal axis.
        /// </summary>
        XAxis = 1,
        /// <summary>
        /// The title for the vertical axis.
        /// </summary>
        YAxis = 2
    }

}
