namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for ColorAdjustPageView.xaml
    /// </summary>
    public partial class ColorAdjustPageView : View
    {
        public ColorAdjustPageView()
        {
            InitializeComponent();
        }
    }
}
