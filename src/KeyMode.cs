namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid key mode.
    /// </summary>
    internal enum KeyMode
    {
        /// <summary>
        /// Pressing a arrow key will move the marker the graph control has focus.
        /// </summary>
        MoveMarker = 0,
        /// <summary>
        /// Pressing a arrow key will expand/shrink the plot area horizontally or vertically.
        /// </summary>
        Zooming = 1,
        /// <summary>
        /// Pressing a arrow key will pan the plot area horizontally or vertically.
        /// </summary>
        Panning = 2
    }
}
