namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SweptEmixBlockDiagram.xaml
    /// </summary>
    public partial class SweptEmixBlockDiagram : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SweptEmixBlockDiagram"/> class.
        /// </summary>
        public SweptEmixBlockDiagram()
        {
            // InitializeComponent creates the named blocks that the selector matches against
            // hardkeys.
            this.InitializeComponent();
        }
    }
}
