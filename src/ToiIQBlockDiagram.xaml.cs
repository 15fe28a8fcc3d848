namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ToiIQBlockDiagram.xaml
    /// </summary>
    public partial class ToiIQBlockDiagram : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToiIQBlockDiagram"/> class.
        /// </summary>
        public ToiIQBlockDiagram()
        {
            // InitializeComponent creates the named blocks that the selector matches against
            // hardkeys.
            this.InitializeComponent();
        }
    }
}
