namespace Xsa.Presentation.DrawEngineBase
{
    /// <summary>
    /// The area a graph part is drawn into, in pixels, as <see cref="Graph.ColorBarGraph"/> hands it to the color
    /// bar.
    /// </summary>
    public class Rectangle
    {
        /// <summary>Initializes a new instance of the <see cref="Rectangle"/> class.</summary>
        /// <param name="rect">The area.</param>
        public Rectangle(System.Windows.Rect rect)
        {
            Rect = rect;
        }

        /// <summary>Gets the area.</summary>
        public System.Windows.Rect Rect { get; }
    }
}
