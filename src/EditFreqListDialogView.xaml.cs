using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class EditFreqListDialogView : View
    {
        /// <summary>
        /// The named controls come from the XAML markup, which declares four setting tables side by
        /// side.
        /// </summary>
        public EditFreqListDialogView()
        {
            InitializeComponent();
        }
    }
}
