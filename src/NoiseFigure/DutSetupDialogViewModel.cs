/*
 * Builds the Setup dialog as a set of child tab view models that share this dialog's view data and
 * service context. The measurement and calibration tabs are always added, and a signal path
 * configuration tab is added only when the measurement exposes INoiseFigureSignalPathConfig. Each
 * tab gets its own child locator named after the tab.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    class DutSetupDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind
        {
            get
            {
                // Uses the expanded layout when DisplayUtil.Is4U() is true and the narrow layout
                // otherwise.
                return DisplayUtil.Is4U() ? DialogKind.Expanded : DialogKind.Narrow;
            }
        }

        public DutSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(DutSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            IViewModel measTab = new MeasTabDialogViewModel(ViewData, this, ViewLocator.CreateChild("MeasurementTab"), ServiceContext);
            IViewModel calTab = new CalTabDialogViewModel(ViewData, this, ViewLocator.CreateChild("CalibrationTab"), ServiceContext);
            AddChild(measTab);
            AddChild(calTab);

            // The configuration tab depends on the measurement supporting that interface, so the
            // dialog ends up with two or three tabs.
            if (Measurement.GetInterface<INoiseFigureSignalPathConfig>() != null)
            {
                var configTab = new SignalPathConfigTabDialogViewModel(ViewData, this, ViewLocator.CreateChild("SignalPathConfigTab"), ServiceContext);
                AddChild(configTab);
            }

            Name.GetFunction = () => "Setup";
        }
    }
}
