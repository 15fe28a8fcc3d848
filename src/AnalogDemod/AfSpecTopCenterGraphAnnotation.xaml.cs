using System.Windows.Controls;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Interaction logic for AfSpecTopCenterGraphAnnotation.xaml
    /// </summary>
    public partial class AfSpecTopCenterGraphAnnotation : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public AfSpecTopCenterGraphAnnotation()
        {
            // The control has no content of its own.
            InitializeComponent();
        }
        #endregion
    }
}
