/*
 * Drives the all-range spurious emission graph. It draws the merged trace and the merged limit
 * line across a fixed x span running from the minimum start frequency to the maximum stop
 * frequency, both shifted by any frequency offset. Initialize sets up the axis value mapping,
 * three display traces, the x-axis start and stop values, and the marker context menu. Refresh
 * then copies the merged data into traces 0 and 2. When a marker is moved, its x position is
 * matched against the enabled ranges, and the matching range becomes the displayed range number.
 * The range-frequency helpers are protected static so a derived view model can reuse them.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.SpuriousEmission;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using Units = Keysight.XFramework.Common.Units;
using Xsa.Presentation.Graph;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    [View(typeof(SpurTraceView))]
    public class SpurAllRangeTraceViewModel : TraceResultViewModelBase
    {
        public SpurAllRangeTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            ResultName = "AllRangeTrace";
            // Initialize runs only for this exact type; SpurRangeConfigTraceViewModel calls it
            // itself from InitializeBarGraph.
            if (this.GetType() == typeof(SpurAllRangeTraceViewModel)) Initialize();
            // Every marker trace number maps to 0, so markers always act on the merged trace in
            // Traces[0].
            MarkerAdapter.TraceNumberConverter = n => 0;// no multi trace
        }

        public ComputedValue<string> XStart { get { return (ComputedValue<string>)Values["XStart"]; } }
        public ComputedValue<string> XStop { get { return (ComputedValue<string>)Values["XStop"]; } }
        public ComputedValue<double> XAxisMin { get { return (ComputedValue<double>)Values["XAxisMin"]; } }
        public ComputedValue<double> XAxisMax { get { return (ComputedValue<double>)Values["XAxisMax"]; } }

        protected void Initialize()
        {
            // The key mapping and the units added by SetRefValueUnitermination must be complete
            // before Initialize(valuesInfo) consumes valuesInfo.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");

            // Virtual hook; the default limits reference level units to dBm only, and a subclass
            // may register other units.
            SetRefValueUnitermination(valuesInfo);

            Initialize(valuesInfo);

            // Refresh fills only indices 0 (merged trace) and 2 (merged limit line); trace 1 is
            // created but never updated by this class.
            for (int i = 0; i < 3; ++i)// three traces
            {
                Traces.Add(new DisplayTrace(i));
            }

            this.WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.Methods.AllRangeGraph);

            Name.GetFunction = () => SoftpanelResources.Methods.AllRangeGraph;
            ValueConverter frequencyValueConverter = new NumericConverter(Units.Hz, 3);

            _minStartFrequency = Data.SafeGet<IFrequencyParameter>(SpuriousEmissionNameStrings.MinStartFrequency);
            // The start label is the minimum start frequency plus the offset. For example, a 9 kHz
            // minimum start with a 1 MHz offset gives 1.009 MHz, and with no offset key it gives 9
            // kHz.
            var value = new ComputedValue<string>(Data, "XStart", true, _minStartFrequency, FrequencyOffset);
            value.LabelFunc = () => SoftpanelResources.Methods.Start();
            value.GetFunction = () => frequencyValueConverter.ConvertToString(_minStartFrequency.Value + GetFrequencyOffset());
            AddValue(value);

            _maxStopFrequency = Data.SafeGet<IFrequencyParameter>(SpuriousEmissionNameStrings.MaxStopFrequency);
            value = new ComputedValue<string>(Data, "XStop", true, _maxStopFrequency, FrequencyOffset);
            value.LabelFunc = () => SoftpanelResources.Methods.Stop();
            value.GetFunction = () => frequencyValueConverter.ConvertToString(_maxStopFrequency.Value + GetFrequencyOffset());
            AddValue(value);

            // Numeric counterparts of XStart and XStop, using the same sums as GetXAxisMin and
            // GetXAxisMax.
            AddValue(new ComputedValue<double>(Data, "XAxisMin", true, _minStartFrequency) { GetFunction = () => _minStartFrequency.Value + GetFrequencyOffset() });
            AddValue(new ComputedValue<double>(Data, "XAxisMax", true, _maxStopFrequency) { GetFunction = () => _maxStopFrequency.Value + GetFrequencyOffset() });

            InitializeContextMenus();
        }

        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        private void InitializeContextMenus()
        {
            // The mode value is created on element 0 of the marker mode array. Its modifier then
            // moves ActiveIndex to the selected marker minus one, so selecting marker 2 edits
            // element 1.
            var ModeMazas = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            EnumParamValue mode;
            AddValue(mode = new EnumParamValue(ModeMazas, 0, typeof(MarkerDepInfos.MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => { paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; }, selectedMarkerParameter)
            }
            );

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // All three mode items share the same mode value, so each one sets the selected
            // marker's mode to its own enum member.
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.Normal),
                mode, MarkerDepInfos.MarkerType.Normal);

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.Delta),
                mode, MarkerDepInfos.MarkerType.Delta);

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.Fix),
                mode, MarkerDepInfos.MarkerType.Fix);

            // Each peak search item runs a marker action by its string name.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch,
                () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight,
                () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft,
                () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak,
                () => ExecuteMarkerAction("MinSearchAction"));

            // CreateItems comes after every registration so the menu includes all registered
            // items.
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Returns 0 when the data dictionary has no "Frequency Offset" entry; otherwise it returns
        /// that entry's value.
        /// </summary>
        double GetFrequencyOffset()
        {
            if (!Data.Contains("Frequency Offset"))
                return 0;
            return Data.SafeGetValue<double>("Frequency Offset");
        }

        protected override void Refresh()
        {
            base.Refresh();

            var mergedTrace = Data.SafeGet<SAListParameter<float>>(SpuriousEmissionNameStrings.MergedTrace);
            // The full merged list is copied in, with its own length as the point count.
            Traces[0].Update(mergedTrace.Value, mergedTrace.Value.Length);
            Traces[0].IsVisible = true;

            var mergedLimitLine = Data.SafeGet<SAListParameter<float>>(SpuriousEmissionNameStrings.MergedLimitLine);
            Traces[2].Update(mergedLimitLine.Value, mergedLimitLine.Value.Length);
            Traces[2].IsVisible = true;

            // One change notification after both traces are updated, so the view redraws once.
            this.NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// The axis span is fixed by the measurement's overall limits, shifted by the offset,
        /// rather than by any zoom state.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return _maxStopFrequency.Value + GetFrequencyOffset();
        }
        protected override double GetXAxisMin()
        {
            return _minStartFrequency.Value + GetFrequencyOffset();
        }
        /// <summary>
        /// Intentionally empty: graph x-range requests change nothing here, so the span comes only
        /// from GetXAxisMin and GetXAxisMax.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // do nothing
        }

        /// <summary>
        /// The preview uses the same span as the main axis.
        /// </summary>
        protected override double GetPreviewXAxisMin()
        {
            return GetXAxisMin();
        }
        protected override double GetPreviewXAxisMax()
        {
            return GetXAxisMax();
        }

        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            base.SetMarkerPositionOverride(markerIndex, xValue, yValue);

            // The marker x value is compared with the range start and stop arrays as they are,
            // with no frequency offset applied.
            int rangeNumber = FindRangeForCurrentMarker(xValue, Data);
            // When no enabled range contains the marker, the displayed range number keeps its
            // previous value.
            if (rangeNumber != -1)
            {
                Data.SafeGet<IIntParameter>(SpuriousEmissionNameStrings.DisplayRangeNumber).Value = rangeNumber;
            }
        }
        private static int FindRangeForCurrentMarker(double xValue, IDataDictionary dictionary)
        {
            var rangeStartFrequency = GetRangeStartFrequencyParameterArray(dictionary);
            var rangeStopFrequency = GetRangeStopFrequencyParameterArray(dictionary);
            var rangeStateArray = dictionary.SafeGet<IBooleanParameterArray>(SpuriousEmissionNameStrings.RangeStateArray);
            // Scanning from the last range to the first means the highest-numbered enabled range
            // wins on overlap. For example, with range 1 ending and range 2 starting at 150 kHz, a
            // marker at 150 kHz returns 2 because both bounds are inclusive.
            for (int i = rangeStateArray.Size - 1; i >= 0; i--)
            {
                bool rangeState = rangeStateArray[i].Value;
                double startFrequency = rangeStartFrequency[i].Value;
                double stopFrequency = rangeStopFrequency[i].Value;
                if (rangeState && startFrequency <= xValue && xValue <= stopFrequency)
                {
                    // Converts the 0-based array index to the 1-based range number.
                    return (i + 1);
                }
            }
            return -1;
        }

        protected static IFrequencyParameterArray GetRangeStartFrequencyParameterArray(IDataDictionary dictionary)
        {
            return SpurEmissionUtil.GetAppropirateFrequencyData(dictionary, SpuriousEmissionNameStrings.RangeStartFrequencyUIArray, SpuriousEmissionNameStrings.RangeStartFrequencyArray);
        }
        protected static IFrequencyParameterArray GetRangeStopFrequencyParameterArray(IDataDictionary dictionary)
        {
            return SpurEmissionUtil.GetAppropirateFrequencyData(dictionary, SpuriousEmissionNameStrings.RangeStopFrequencyUIArray, SpuriousEmissionNameStrings.RangeStopFrequencyArray);
        }

        /// <summary>
        /// Set in Initialize and read by the x-axis lambdas and overrides; they are null until
        /// Initialize runs.
        /// </summary>
        private IFrequencyParameter _minStartFrequency;
        private IFrequencyParameter _maxStopFrequency;
    }
}
