namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid mouse modes that are exposed through the GraphBase property Mode.
    /// </summary>
    public enum MouseMode
    {
        /// <summary>
        /// Clicking and dragging on a graph with this mode set moves the selected marker(s).
        /// </summary>
        MoveMarker = 0,
        ///<summary>
        /// The mouse zoom mode.
        ///</summary>
        ZoomIn=1,
        /// <summary>
        /// The mouse pan mode.
        /// </summary>
        Pan = MouseModeInternal.Pan,
        /// <summary>
        /// Enables zoom and pan on the graph.
        /// </summary>
        EnableAll = 3,
        /// <summary>
        /// The mouse is in no mode; clicking and or dragging on a graph yields no action.  
        /// </summary>
        Disabled = 4
    }
}
