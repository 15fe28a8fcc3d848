using System.Globalization;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    /// <summary>
    /// Result layout with three horizontal bands, the middle one split into three results side by
    /// side. Results fill the panes in order: the top band, the three middle panes from left to
    /// right, then the bottom band.
    /// </summary>
    public class TriHorzTriVertResultViewModel : ResultSetViewModelEx
    {
        public TriHorzTriVertResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// The bands take topHeight, middleHeight and bottomHeight of the height; the three middle
        /// panes take leftWidth, centerWidth and rightWidth of the band's width.
        /// </summary>
        public void SetSize(double topHeight, double middleHeight, double bottomHeight, double leftWidth, double centerWidth, double rightWidth)
        {
            SetLayoutFromText(string.Format(CultureInfo.InvariantCulture,
                "[V [L {0}] [H {1} [L {3}] [L {4}] [L {5}]] [L {2}]]",
                topHeight, middleHeight, bottomHeight, leftWidth, centerWidth, rightWidth));
        }
    }
}
