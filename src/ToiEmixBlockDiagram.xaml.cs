namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ToiEmixBlockDiagram.xaml
    /// </summary>
    public partial class ToiEmixBlockDiagram : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToiEmixBlockDiagram"/> class.
        /// </summary>
        public ToiEmixBlockDiagram()
        {
            // InitializeComponent creates the named blocks that the selector matches against
            // hardkeys.
            this.InitializeComponent();
        }
    }
}
