/*
 * Code-behind for a XAML view deriving from View, whose constructor adds no work of its own.
 */
using System.Windows.Controls;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Audio
{
    public partial class AmptdAttenPanelView : View
    {
        #region Constructors

        public AmptdAttenPanelView()
        {
        }

        #endregion
    }
}
