/*
 * A limit property panel for one limit index. It runs the base setup first, then takes the
 * "LimitTestTrace" value from the view data and hides its Trace4 through Trace7 options. Only the
 * remaining trace options stay visible in this panel's choice. The adjusted value is then added to
 * the panel.
 */
using Agilent.SA.GPSA;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {
    [ViewAttribute(typeof(NfigLimitPropertyPanelView))]
    internal class NfigLimitPropertyPanelViewModel : LimitPropertyPanelViewModel {
        public NfigLimitPropertyPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, index, parent, viewLocator, serviceContext) {

            if (GetType() == typeof(NfigLimitPropertyPanelViewModel)) {
                // Initialize runs only for this exact type, so a subclass does not run it from
                // here.
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData) {
            base.Initialize(viewData);

            // The cast throws if the "LimitTestTrace" entry is not a WhichTrace enum value.
            LocalEnumValue<WhichTrace> limitTestTraceViewValue =
                (LocalEnumValue<WhichTrace>)viewData["LimitTestTrace"];

            limitTestTraceViewValue.Values[WhichTrace.Trace4].IsVisible = false;
            limitTestTraceViewValue.Values[WhichTrace.Trace5].IsVisible = false;
            limitTestTraceViewValue.Values[WhichTrace.Trace6].IsVisible = false;
            limitTestTraceViewValue.Values[WhichTrace.Trace7].IsVisible = false;

            // The value is added only after the four options are hidden.
            AddValue(limitTestTraceViewValue);
        }
    }
}
