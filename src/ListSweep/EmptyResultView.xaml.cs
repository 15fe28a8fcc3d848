using Keysight.XFramework.Controls;

namespace Xsa.Presentation.ListSweep
{
    public partial class EmptyResultView : View
    {
        /// <summary>
        /// Constructor is intentionally empty; the layout control is declared in the XAML markup.
        /// </summary>
        public EmptyResultView()
        {
        }
    }
}
