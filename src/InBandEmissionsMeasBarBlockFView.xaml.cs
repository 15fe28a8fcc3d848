namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InBandEmissionsMeasBarBlockFView.xaml
    /// </summary>
    public partial class InBandEmissionsMeasBarBlockFView : View
    {
    }
}
