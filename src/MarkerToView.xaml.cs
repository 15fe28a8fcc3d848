using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for MarkerToView.xaml
    /// </summary>
    public partial class MarkerToView : View
    {
        public MarkerToView()
        {
            // Loads the XAML content, so any code that touches named elements must follow this
            // call.
            InitializeComponent();
        }
    }
}
