/*
 * Two-pane result set for overlaid traces that, on activation, shows the selection border and
 * makes the result at ordinal 1 the selected result when one exists.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class OverlaidTracesResultSetViewModel : DualHorizontalResultViewModel
    {
        public OverlaidTracesResultSetViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
           // Only the exact type initializes here; subclasses call Initialize themselves after
           // their own construction.
           if(GetType() == typeof(OverlaidTracesResultSetViewModel)) Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            ShowSelectionBorder.Value = true;
            var result = GetResultByOrdinal(1);
            if (result != null)
            {
                NavigationService.SelectedResult = result;
            }
        }
    }
}
