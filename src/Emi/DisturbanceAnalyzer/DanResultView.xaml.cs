namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for DanResultView.xaml
    /// </summary>
    public partial class DanResultView : View
    {
        /// <summary>
        /// Y axis annotations sit in an auto-width column to the left of the graph.
        /// </summary>
        public DanResultView()
        {
            InitializeComponent();
        }
    }
}
