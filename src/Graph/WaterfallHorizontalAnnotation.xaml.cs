namespace Xsa.Presentation.Graph
{
    using System.Windows.Controls;

    /// <summary>
    /// Waterfall horizontal based annotation
    /// </summary>
    public partial class WaterfallHorizontalAnnotation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the WaterfallHorizontalAnnotation class.
        /// </summary>
        public WaterfallHorizontalAnnotation()
        {
            // Loads the XAML markup, which declares no child elements for this control.
            this.InitializeComponent();
        }
    }
}
