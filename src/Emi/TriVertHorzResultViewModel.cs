using System.Globalization;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    /// <summary>
    /// Result layout with three results side by side in an upper row and a fourth result in a
    /// horizontal band below them. Results fill the panes in order: the three upper panes from
    /// left to right, then the lower band.
    /// </summary>
    public class TriVertHorzResultViewModel : ResultSetViewModelEx
    {
        public TriVertHorzResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// The upper row takes upperHeight and the lower band lowerHeight of the height; the three
        /// upper panes take leftWidth, middleWidth and rightWidth of the row's width.
        /// </summary>
        public void SetSize(double upperHeight, double lowerHeight, double leftWidth, double middleWidth, double rightWidth)
        {
            SetLayoutFromText(string.Format(CultureInfo.InvariantCulture,
                "[V [H {0} [L {2}] [L {3}] [L {4}]] [L {1}]]",
                upperHeight, lowerHeight, leftWidth, middleWidth, rightWidth));
        }
    }
}
