/*
 * Code-behind whose constructor only loads the view's XAML layout through InitializeComponent.
 */
namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IqConstellationTraceView.xaml
    /// </summary>
    public partial class IqConstellationTraceView : View
    {
        public IqConstellationTraceView()
        {
            InitializeComponent();
        }
    }
}
