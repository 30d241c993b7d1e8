namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid mouse modes that are used within the graph control.
    /// </summary>
    internal enum MouseModeInternal
    {
        /// <summary>
        /// Clicking and dragging on a graph with this mode set does nothing,
        /// i.e. the mouse is in no mode.
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set zooms in a plot area,
        /// and shift-clicking resets the zoom to the previous zoom.
        /// </summary>
        ZoomIn = 1,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set pans a zoomed plot area.
        /// </summary>
        Pan = 2,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set moves the selected marker(s).
        /// </summary>
        MoveMarker = 3,
        /// <summary>
        /// Enables zoom and pan on the graph.
        /// </summary>
        EnableAll = 4,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set links closest waveform to mouse click.
        /// </summary>
        LinkingMarker = 5,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set B delta marker(s).
        /// </summary>
        SetDeltaMarker = 6,
        /// <summary>
        /// Clicking and dragging on a graph with this mode set mouse zoom OUT 
        /// </summary>
        ZoomOut = 7, 
        /// <summary>
        /// Pan mode, internal used only
        /// </summary>
        PanningByClick = 8,
        /// <summary>
        /// Used internally by Waveform Graph, etc.
        /// </summary>
        MoveCursor = 9
    }
} 
