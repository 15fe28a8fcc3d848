using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// A viewmodel corresponding to the limit properties panel which exists at the bottom of the limit fact.
    /// This handles all the individual limits, not the pass/fail icons/messages.
    /// There will only ever appear to be a single instance of this class,
    /// because multiple limits of the same type are aggregated by limit type.
    /// </summary>
    [View(typeof(LogPlotLimitPropertyPanelView))]
    internal class LogPlotLimitPropertyPanelViewModel : LimitPropertyPanelViewModel 
    {
        public LogPlotLimitPropertyPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, index, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can call it after its own
            // setup.
            if (GetType() == typeof(LogPlotLimitPropertyPanelViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize(viewData);

            var limitTestTraceEnum = (LocalEnumValue<WhichTrace>)viewData["LimitTestTrace"];

            // Traces A3 to A5 are hidden from the test trace choice, leaving only the remaining
            // traces selectable for limit testing.
            limitTestTraceEnum.Values[WhichTrace.TraceA3].IsVisible = false;
            limitTestTraceEnum.Values[WhichTrace.TraceA4].IsVisible = false;
            limitTestTraceEnum.Values[WhichTrace.TraceA5].IsVisible = false;

            AddValue(limitTestTraceEnum);
        }

        /// <summary>
        /// Re-raising the selected limit change after attach refreshes the panel with the limit
        /// selected at the time; a ViewData that is not LimitViewData is skipped.
        /// </summary>
        protected override void Attach(bool attach)
        {
            base.Attach(attach);
            (ViewData as LimitViewData)?.OnSelectedLimitChanged();
        }
    }
}
