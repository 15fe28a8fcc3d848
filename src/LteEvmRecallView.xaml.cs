using System.Windows;
namespace Xsa.Presentation
{
    /// <summary>Interaction logic for LteEvmRecallView.xaml</summary>
    public partial class LteEvmRecallDataView
    {
        /// <summary>
        /// Constructor of LteEvmRecallDataView
        /// </summary>
        public LteEvmRecallDataView()
        {
            InitializeComponent();
        }
    }
}
