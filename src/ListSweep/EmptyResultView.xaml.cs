using Keysight.XFramework.Controls;

namespace Xsa.Presentation.ListSweep
{
    public partial class EmptyResultView : View
    {
        /// <summary>
        /// Loads the markup, which declares the layout control.
        /// </summary>
        public EmptyResultView()
        {
            InitializeComponent();
        }
    }
}
