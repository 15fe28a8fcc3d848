/*
 * Code-behind whose constructor does nothing but build the view from its XAML markup.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class MarkerPeakSearchView : View
    {
        public MarkerPeakSearchView()
        {
            InitializeComponent();
        }
    }
}
