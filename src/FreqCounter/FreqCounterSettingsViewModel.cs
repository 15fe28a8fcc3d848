/*
 * Builds result window 2, which lists the frequency counter settings. It adds tuning frequency
 * mode and value, gate time mode and value, and resolution bandwidth, all read from the
 * measurement data. Each boolean mode is added just before its numeric value. After these explicit
 * values, ValueUtils.AddValuesByName adds further values named in the view data. Unlike the setup
 * settings view data, the label type is passed to the boolean constructors. Units come from the
 * predefined UnitTerminations sets rather than being parsed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using ViewModelEx = Keysight.XFramework.Presentation.ViewModelBase;
using InputValue = Keysight.XFramework.Common.InputValue;
using Locator = Keysight.XFramework.Common.Locator;
using ViewAttribute = Keysight.XFramework.Presentation.ViewAttribute;
using ViewModelBase = Keysight.XFramework.Presentation.ViewModelBase;
using ValueMetadataBase = Keysight.XFramework.Presentation.ValueMetadataBase;
using IViewModel = Keysight.XFramework.Presentation.IViewModel;
using IDiagnosticsService = Keysight.XFramework.Common.IDiagnosticsService;
using MetadataBase = Keysight.XFramework.Presentation.MetadataBase;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.FreqCounter
{
    [View(typeof(FreqCounterSettingsView))]
    public class FreqCounterSettingsViewModel : ResultViewModelEx
    {
        public FreqCounterSettingsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can call it after its own
            // construction.
            if (GetType() == typeof(FreqCounterSettingsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ResultName = SoftpanelResources.Settings;
            ResultNumber = 2;

            // The window title is computed lazily through GetWindowTitle each time the label is
            // read.
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.Settings); };
            Name.GetFunction = SoftpanelResources.Methods.Settings;

            // The explicit values are added before the ones added by name from the view data.
            AddValues();

            ValueUtils.AddValuesByName(this, ViewData);
        }

        private void AddValues()
        {
            BooleanParamValue tuningFreqMode = new BooleanParamValue(Data, "TuningFreqMode", BoolLabelType.BoolLabel);
            AddValue(tuningFreqMode);

            NumericParamValue tuningFreq = new NumericParamValue(Data, "TuningFreq", null, true);
            tuningFreq.LabelFunc = SoftpanelResources.Methods.TuningFrequency;
            tuningFreq.Units = UnitTerminations.FrequencyUnits;
            AddValue(tuningFreq);

            BooleanParamValue gateTimeMode = new BooleanParamValue(Data, "GateTimeMode", BoolLabelType.BoolLabel);
            AddValue(gateTimeMode);

            NumericParamValue gateTime = new NumericParamValue(Data, "GateTime", null, true);
            gateTime.LabelFunc = SoftpanelResources.Methods.GateTime;
            gateTime.Units = UnitTerminations.TimeUnits;
            AddValue(gateTime);

            // The parameter name includes spaces and must be given exactly as written here.
            NumericParamValue rbw = new NumericParamValue(Data, "Resolution Band Width", null, true);
            rbw.LabelFunc = SoftpanelResources.Methods.RBW;
            rbw.Units = UnitTerminations.FrequencyUnits;
            AddValue(rbw);
        }
    }
}
