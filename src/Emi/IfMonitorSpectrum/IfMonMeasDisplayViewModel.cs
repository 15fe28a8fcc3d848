/*
 * Soft panel for the IF monitor spectrum display settings, with two switch toggles: expand meters
 * and meter RBW lines.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Xsa.Presentation.Measurement;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    // class for soft panel of emi
    [View(typeof(IfMonMeasDisplayView))]
    public class IfMonMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public IfMonMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo info, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for the exact type, so a derived class can call Initialize
            // itself once its own construction is done.
            if (GetType() == typeof (IfMonMeasDisplayViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();
            AddParameters();
            // The panel title comes from the measure display resource.
            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }

        private void AddParameters()
        {
            var item = new BooleanParamValue(Data, NameStrings.ExpandMetersFlag, BoolLabelType.WithSwitcher);
            item.LabelFunc = SoftpanelResources.Methods.ExpandMeters;
            AddValue(item);

            item = new BooleanParamValue(Data, NameStrings.MetersRBWLine, BoolLabelType.WithSwitcher);
            item.LabelFunc = SoftpanelResources.Methods.MetersRBWLines;
            AddValue(item);
        }
    }
}
