namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid dragging modes.
    /// </summary>
    internal enum DraggingMode
    {
        /// <summary>
        /// Draw a line formed by zoom marker one and mouse cursor location. 
        /// </summary>
        DrawLine = 0,
        /// <summary>
        /// Move the marker around.
        /// </summary>
        MoveMarker = 1,
        /// <summary>
        /// Draw a box based on zoom marker one and the mouse cursor location.
        /// </summary>
        DrawBox = 2,
        /// <summary>
        /// Keep the plot area size unchanged while shifting it.
        /// </summary>
        Panning = 3,
        /// <summary>
        /// Enlarging/shrinking the parent area along the northwest direction.
        /// </summary>
        SizeNW = 4,
        /// <summary>
        /// Enlarging/shrinking the parent area along the northeast direction.
        /// </summary>
        SizeNE = 5,
        /// <summary>
        /// Enlarging/shrinking the parent area along the southwest direction.
        /// </summary>
        SizeSW = 6,
        /// <summary>
        /// Enlarging/shrinking the parent area along the southeast direction.
        /// </summary>
        SizeSE = 7,
        /// <summary>
        /// Enlarging/shrinking the parent area along the north or south direction.
        /// </summary>
        /// <remarks>
        /// NS stands for north/south.
        /// </remarks>
        SizeNSUp = 8,
        /// <summary>
        /// Enlarging/shrinking the parent area along the south direction. 
        /// </summary>
        /// <remarks>
        /// NS stands for north/south.
        /// </remarks>
        SizeNSDown = 9,
        /// <summary>
        /// Enlarging/shrinking the parent area along the left or right direction.
        /// </summary>
        /// <remarks>
        /// WE stands for west/east.
        /// </remarks>
        SizeWELeft = 10,
        /// <summary>
        /// Enlarging/shrinking the parent area along the right direction.
        /// </summary>
        /// <remarks>
        /// WE stands for west/east.
        /// </remarks>
        SizeWERight = 11
    }

}
