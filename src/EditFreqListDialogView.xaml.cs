using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class EditFreqListDialogView : View
    {
        /// <summary>
        /// Loads the markup; the named controls come from it, which declares four setting tables
        /// side by side.
        /// </summary>
        public EditFreqListDialogView()
        {
            InitializeComponent();
        }
    }
}
