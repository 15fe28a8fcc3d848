namespace Xsa.Presentation.Graph
{
    using System.Windows.Controls;

    /// <summary>
    /// TimeDomain Bottom Center Graph Annotation
    /// </summary>
    public partial class TimeDomainBottomCenterGraphAnnotation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the TimeDomainBottomCenterGraphAnnotation class.
        /// </summary>
        public TimeDomainBottomCenterGraphAnnotation()
        {
            // Loads the XAML markup, which declares no child elements for this control.
            this.InitializeComponent();
        }
    }
}
