namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid shape sizes associated with a shape plot.
    /// </summary>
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
    /// <image src="../docresources/dsstyle.jpg" />
    /// </example>
    public enum ShapeSize
    {
        /// <summary>
        /// Draws large shape.
        /// </summary>
        Large = 0,
        /// <summary>
        /// Draws medium shape.
        /// </summary>
        Medium = 1,
        /// <summary>
        /// Draws small shape.
        /// </summary>
        Small = 2,
        /// <summary>
        /// Draws smaller shape.
        /// </summary>
        Smaller = 3,
        /// <summary>
        /// Draws smallest shape.
        /// </summary>
        Smallest = 4
    }
}
