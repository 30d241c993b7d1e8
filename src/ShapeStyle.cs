namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the styles associated with a shape plot. Shape plot is member of data value link style.
    /// </summary>
    /// <remarks>
    /// <image src="../docresources/dsstyle.jpg" />
    /// </remarks>
    /// <example>
    /// This example sets the graph's datashapestyle property to box plot and pulse plot set to on, 
    /// then sets the box plot properties to red outline color, blue box color, and large box size.
    /// The pulse properties are set to blue pulse color and medium pulse height.
    /// <code language="Visual Basic, C#, C and C++">
    /// Graph1.DataShapeStyle = DataShapeStyle.Box;
    /// Graph1.ShapePulseOn = true;
    /// Graph1.ShapeBorderColor = Color.Red;
    /// Graph1.ShapeFillColor = Color.Blue;
    /// Graph1.ShapeSize = ShapeSize.Large;
    /// Graph1.ShapePulseColor = Color.Blue;
    /// Graph1.ShapePulseHeight = ShapeSize.Medium;
    /// </code>
    /// </example>
    /// 
    public enum ShapeStyle
    {
        /// <summary>
        /// Marks the data point with a diamond.
        /// </summary>
        Diamond = 0,
        /// <summary>
        /// Marks the data point with a box.
        /// </summary>
        Box = 1,
        /// <summary>
        /// Marks the data point with a cross.
        /// </summary>
        Cross = 2,
        /// <summary>
        /// Marks the data point with a plus.
        /// </summary>
        Plus = 3,
        /// <summary>
        /// Marks the data point with an up triangle.
        /// </summary>
        UpTriangle = 4,
        /// <summary>
        /// Marks the data point with a down triangle.
        /// </summary>
        DownTriangle = 5,
        /// <summary>
        /// Marks the data point with a right triangle.
        /// </summary>
        RightTriangle = 6,
        /// <summary>
        /// Marks the data point with a left triangle.
        /// </summary>
        LeftTriangle = 7,
        /// <summary>
        /// Marks the data point with an up home.
        /// </summary>
        UpHome = 8,
        /// <summary>
        /// Marks the data point with a down home.
        /// </summary>
        DownHome = 9,
        /// <summary>
        /// Marks the data point with a splat.
        /// </summary>
        Splat = 10,
        /// <summary>
        /// Marks the data point with a circle.
        /// </summary>
        Circle = 11,
        /// <summary>
        /// Marks the data point with a star.
        /// </summary>
        Star = 12,
        /// <summary>
        /// Draws no shape at the data point.
        /// </summary>
        NoShape = 13
    }
}
