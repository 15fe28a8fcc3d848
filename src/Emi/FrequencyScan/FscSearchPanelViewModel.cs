/*
 * Builds the frequency scan's peak search settings panel. FscSearchPanelViewData registers
 * threshold and excursion values, each followed by its on/off switch, then a threshold-line switch
 * and a peak search criteria selector, all bound to measurement parameters by string names.
 * FscSearchPanelViewModel adds those values by name in framework order and sets the panel caption.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using PresentCommon = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscSearchPanelViewData : ViewData
    {
        public FscSearchPanelViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : 
            base(meas, info, serviceContext)
        {
            // peak search thresholds
            var thresh = new NumericParamValue(this.Data, "PeakThreshold") { LabelFunc = SoftpanelResources.Methods.PeakThreshold };
            AddValue(thresh);
            // The on/off switches use OffOn labels and have no custom label function, unlike the
            // threshold-line switch below.
            this.AddValue(new BooleanParamValue(Data, "PeakThresholdOn", BoolLabelType.OffOn));
            var excursion = new NumericParamValue(this.Data, "PeakExcursion") { LabelFunc = SoftpanelResources.Methods.PeakExcursion };
            AddValue(excursion);
            this.AddValue(new BooleanParamValue(Data, "PeakExcursionOn", BoolLabelType.OffOn));
            var threshold = new BooleanParamValue(Data, "PeakThreshLineState", BoolLabelType.OffOn) { LabelFunc = SoftpanelResources.Methods.PeakThresholdLine };
            AddValue(threshold);

            // peak search criteria/mode
            this.AddEnumValue("PeakSearchCriteria", typeof(PeakSearchCriteria), SoftpanelResources.Methods.PeakSearchMode);
        }
    }

    /// <summary>
    /// This class defines the view model class for the frequency scan measurement settings panel.
    /// </summary>
    [View(typeof(FscSearchPanelView))]
    public class FscSearchPanelViewModel : SettingsPanelViewModelEx
    {
        public FscSearchPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
            base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type. A derived panel skips this call and
            // must call Initialize itself.
            if (this.GetType() == typeof(FscSearchPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // add those values that can be collected by name, maintaining framework defined order
            ValueUtils.AddValuesByName(this, ViewData);

            this.Name.GetFunction = SoftpanelResources.Methods.SearchCaps;
        }
    }
}
