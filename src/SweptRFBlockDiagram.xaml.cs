namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SweptRFBlockDiagram.xaml
    /// </summary>
    public partial class SweptRFBlockDiagram : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SweptRFBlockDiagram"/> class.
        /// </summary>
        public SweptRFBlockDiagram()
        {
            // InitializeComponent creates the named blocks that the selector matches against
            // hardkeys.
            this.InitializeComponent();
        }
    }
}
