namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid grid styles setting on the Graph.
    /// </summary>
    public enum GridStyle
    {
        /// <summary>
        /// Shows only the vertical grid lines.
        /// </summary>
        VerticalOnly = 0,
        /// <summary>
        /// Shows only the horizontal grid lines.
        /// </summary>
        HorizontalOnly = 1,
        /// <summary>
        /// Shows both the vertical and horizontal grid lines.
        /// </summary>
        Both = 2,
        /// <summary>
        /// Shows no grid lines.
        /// </summary>
        None = 3
    }
}
