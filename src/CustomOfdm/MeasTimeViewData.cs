/*
 * Builds the measurement-time controls for custom OFDM: search length, result length, measurement
 * interval and offset, result-length selection, and the burst search group. Every parameter
 * control is bound to the provider returned by ActiveCcDataProvider on the measurement's
 * IDataProviders interface, not to this object's Data. The constructor adds all values once, in
 * the order they appear.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.CustomOfdm
{
    public class MeasTimeViewData : ViewData
    {

        public MeasTimeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddMeasTimeViewValues(meas);
        }

        private void AddMeasTimeViewValues(IMeasurementEx meas)
        {
            // The provider is fetched once, and every control below keeps this same provider.
            var activeCcDict = meas.GetInterface<IDataProviders>().ActiveCcDataProvider;

            // One converter instance is shared by the three controls that use symbol units.
            var symbolsUnitConverter = new NumericConverter(UnitTerminations.SymbolsUnits);
            var searchLengthInput = new NumericParamValue(activeCcDict, "DemodFlexOfdmSrchLen")
                                        {LabelFunc = SoftpanelResources.Methods.SearchLength};
            // Search length is entered in time units and has no converter, unlike the symbol-based
            // controls below.
            searchLengthInput.Units = UnitTerminations.TimeUnits;
            AddValue(searchLengthInput);

            var trigSearchLength = new NumericParamValue(activeCcDict, "DemodFlexOfdmResLen")
                                       {
                                           LabelFunc = SoftpanelResources.Methods.ResultLength,
                                           Units = UnitTerminations.SymbolsUnits,
                                           Converter = symbolsUnitConverter
                                       };
            AddValue(trigSearchLength);

            var trigSearchInterval = new NumericParamValue(activeCcDict, "DemodFlexOfdmMeasInt")
                                         {
                                             LabelFunc = SoftpanelResources.Methods.MeasInterval,
                                             Units = UnitTerminations.SymbolsUnits,
                                             Converter = symbolsUnitConverter
                                         };
            AddValue(trigSearchInterval);

            var trigSearchOffset = new NumericParamValue(activeCcDict, "DemodFlexOfdmMeasOffset")
                                       {
                                           LabelFunc = SoftpanelResources.Methods.MeasOffset,
                                           Units = UnitTerminations.SymbolsUnits,
                                           Converter = symbolsUnitConverter
                                       };
            AddValue(trigSearchOffset);

            // The enum choices come from the ResultLengthSelection type, and no label function is
            // set here.
            AddValue(new EnumParamValue(activeCcDict, "DemodFlexOfdmResLenSel", typeof(ResultLengthSelection)));

            // A local string value that carries only the BurstSearch label and binds to no
            // parameter.
            AddValue(new LocalStringValue("BurstSearchLabel")
            {
                LabelFunc = SoftpanelResources.Methods.BurstSearch
            });

            // Uses a top label, while the auto threshold toggle further down uses a left label.
            var burstSearchOn = new BooleanParamValue(activeCcDict, "DemodFlexOfdmPulseSrch")
                                    {
                                        InitLabelType = BoolLabelType.TopLabel,
                                        LabelFunc = SoftpanelResources.Methods.BurstSearch
                                    };
            AddValue(burstSearchOn);

            // No units or converter are set on the threshold, unlike the length controls above.
            var burstSearchThreshold =
                new NumericParamValue(activeCcDict, "DemodFlexOfdmPulseThresh")
                {
                    LabelFunc = SoftpanelResources.Methods.BurstSearchThreshold,
                };
            AddValue(burstSearchThreshold);

            // Added last, after the threshold value, with its label on the left.
            var burstSearchThreshAuto =
                new BooleanParamValue(activeCcDict, "DemodFlexOfdmPulseThreshAuto")
                    {
                        InitLabelType = BoolLabelType.LeftLabel,
                        LabelFunc = SoftpanelResources.Methods.BurstAutoThreshold                        
                    };

            AddValue(burstSearchThreshAuto);
        }
    }
}
