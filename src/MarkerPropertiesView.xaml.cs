using Keysight.XFramework.Controls;



namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for MarkerPropertiesView.xaml
    /// </summary>
    public partial class MarkerPropertiesView : View
    {
        public MarkerPropertiesView()
        {
            // Builds the controls defined in MarkerPropertiesView.xaml; keep it first in the
            // constructor.
            InitializeComponent();
        }
    }
}
