namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SourceSetupTable.xaml
    /// </summary>
    public partial class SourceSetupTable : View
    {
    }
}
