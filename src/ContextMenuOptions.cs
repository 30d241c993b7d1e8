using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// This flag enum can be used to turn on/off particular items on the graph context menu.
    /// </summary>
    [Flags]
    [Editor(typeof(CheckedListBoxFlagsEditor), typeof(UITypeEditor))]
    public enum ContextMenuOptions
    {
        /// <summary>
        /// Show autoscale on the context menu.
        /// </summary>
        ShowAutoscale = 0x0001,
        /// <summary>
        /// Show zoom in on the context menu.
        /// </summary>
        ShowZoom = 0x0002,
        /// <summary>
        /// Show undo zoom on the context menu.
        /// </summary>
        ShowUndoZoom = 0x0004,
        /// <summary>
        /// Show print on the context menu.
        /// </summary>
        ShowPrint = 0x0008,

        /// <summary>
        /// Determines whether or not the Show View Marker menu item is available on the context menu.
        /// </summary>
        [Description("Determines whether or not the Show View Marker menu item is available on the context menu.")]
        ShowViewMarker = 0x0010,

        /// <summary>
        /// Show copy on the context menu.
        /// </summary>
        ShowCopy = 0x0020,
        /// <summary>
        /// Show save on the context menu.
        /// </summary>
        ShowSave = 0x0040,

        /// <summary>
        /// Show the follwing context menu items: Autoscale, zoom, Undo zoom, 
        /// print, view marker, copy, and save.
        /// </summary>
        ShowAll = ShowAutoscale | ShowZoom | ShowUndoZoom | ShowPrint
                | ShowViewMarker | ShowCopy | ShowSave
    }
}
