using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Lte Evm Save Data View
    /// </summary>
    public partial class LteEvmSaveDataView : View
    {
        /// <summary>Default Constructor</summary>
        public LteEvmSaveDataView()
        {
            // Loads the XAML, which declares no child elements, so the view starts empty.
            InitializeComponent();
        }
    }
}
