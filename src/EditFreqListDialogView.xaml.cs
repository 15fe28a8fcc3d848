using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class EditFreqListDialogView : View
    {
        /// <summary>
        /// Constructor is intentionally empty; the named controls come from the XAML markup, which
        /// declares four setting tables side by side.
        /// </summary>
        public EditFreqListDialogView()
        {
        }
    }
}
