/*
 * View model for a power-control result graph that maps display keys to measurement parameters,
 * builds the annotation values around the graph, and feeds two trace arrays into two display
 * traces. The constructor passes one ValuesInfo to the base and calls Initialize itself only when
 * it is the most derived type, while the overridden hooks add the traces, bind the X-axis
 * parameters and register the annotation values. MeasMethodChanged swaps between an RF-envelope
 * set and a chip-power set of annotations, and it runs when "Meas Method" changes, when the view
 * is activated and on every results update. UpdateResults copies both trace arrays into the
 * display traces and labels them from the current method and type.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.PowerStep;
using Agilent.SA.MAC;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// View model for the power trace result.
    /// </summary>
    public class PowerTraceResultViewModel : PconTraceResultViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewData">View data for this view model</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="locator">Service locator</param>
        /// <param name="serviceContext">Service context</param>
        public PowerTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Created in the constructor ahead of the Initialize call below.
            MarkerAdapter = new PowerControlMarkerAdapter(viewData, true);

            // Set before Initialize so the name is already in place when initialization runs.
            ResultName = "PowerGraph";

            // if this is the most derived type, go ahead and call initialize
            if (GetType() == typeof(PowerTraceResultViewModel))
            {
                // InitValuesInfo runs a second time here, so Initialize gets a separate instance
                // from the one handed to the base constructor.
                Initialize(InitValuesInfo());
            }
        }

        #region Initialization
        /// <summary>
        /// Adds result traces.
        /// </summary>
        protected override void AddTraces()
        {
            // The order of the adds fixes the indexes, and UpdateResults relies on them: index 0
            // takes trace array 0 (RF envelope or chip power) and index 1 takes trace array 1
            // (threshold or slot average).
            Traces.Add(new DisplayTrace(0) { IsVisible = true });
            Traces.Add(new DisplayTrace(1) { IsVisible = true });
        }

        /// <summary>
        /// Initializes the values info struct.
        /// </summary>
        /// <returns>Displayable parameters</returns>
        protected static ValuesInfo InitValuesInfo()
        {
            // KeyMap ties each display key used by the values in AddValues to a parameter name in
            // Data, and LabelFuncs, Units, EnumTypes and MiscItems attach display details to the
            // same keys.
            var info = new ValuesInfo();

            // XLeftRow2Value and XLeftPopup2 both map to "Info BW", so the row and its popup show
            // one parameter; row 3 and popup 3 share "Chip Rate" the same way.
            info.KeyMap.Add("XLeftRow2Value", "Info BW");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.FilterType);
            info.KeyMap.Add("XLeftRow3Value", "Chip Rate");

            info.KeyMap.Add("XLeftPopup1", NameStringDisplay.XRefValue_RFEnv);
            info.KeyMap.Add("XLeftPopup2", "Info BW");
            info.KeyMap.Add("XLeftPopup3", "Chip Rate");

            info.KeyMap.Add("XCenterRow1Value", "PRACH Threshold");
            info.KeyMap.Add("XCenterRow2Value", "Filter Type");
            info.KeyMap.Add("XCenterRow3Value", "Filter Alpha");

            info.KeyMap.Add("XCenterPopup1", "Filter Type");

            // The filter type is limited to two choices, Gaussian and Flattop, listed in that
            // order.
            info.EnumTypes.Add("RbwFilterType", typeof(RBWType));
            info.EnumTypeLists.Add("RbwFilterType", new List<object> { RBWType.Gaussian, RBWType.Flattop });
            info.LabelFuncs.Add("RbwFilterType", SoftpanelResources.Methods.InfoBwFilterType);

            info.KeyMap.Add("XRightRow2_1Value", NameStringTimeFreq.CaptureTime);
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.MeasTime);
            info.KeyMap.Add("XRightRow2_2Value", NameStringDataAcq.AcqPoints);

            info.KeyMap.Add("XRightPopup1", NameStringDisplay.XScalePerDiv_RFEnv);

            info.KeyMap.Add("ReferenceLevel", NameStringDisplay.YRefValue_RFEnv);
            // Only dBm terminations are accepted for the reference level.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            info.KeyMap.Add("ScalePerDivision", NameStringDisplay.YScalePerDiv_RFEnv);

            info.KeyMap.Add("YRefPosition", NameStringDisplay.YRefPosition_RFEnv);
            info.KeyMap.Add("YAutoScaling", NameStringDisplay.YAutoScale_RFEnv);
            // Identity map for three positions: index 0 maps to 0, 1 to 1 and 2 to 2.
            info.MiscItems[XRefPosMapKey] = new Dictionary<int, int> { {0, 0}, {1, 1}, {2, 2} };

            // The key and the parameter name are the same string.
            info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            return info;
        }

        /// <summary>
        /// Initializes data objects.
        /// </summary>
        /// <param name="info">Values info</param>
        protected override void InitializeDataObjects(ValuesInfo info)
        {
            // The three X-axis parameters are bound to the RF-envelope display names, the same
            // names that XLeftPopup1 and XRightPopup1 map to in InitValuesInfo.
            base.InitializeDataObjects(info);

            XRefValue = Data.SafeGet<IDoubleParameter>(NameStringDisplay.XRefValue_RFEnv);
            XScalePerDiv = Data.SafeGet<IDoubleParameter>(NameStringDisplay.XScalePerDiv_RFEnv);
            XRefPos = Data.SafeGet<IEnumParameter>(NameStringDisplay.XRefPosition_RFEnv);
        }

        /// <summary>
        /// Adds values.
        /// </summary>
        /// <param name="info">Values info</param>
        protected override void AddValues(ValuesInfo info)
        {
            // The base values come first because the "ScalePerDivision" value adjusted at the end
            // of this method is not added here.
            base.AddValues(info);

            var keyMap = info.KeyMap;

            // Right hand side of window title
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Power);

            // Softkey menu title
            Name.GetFunction = SoftpanelResources.Methods.Power;

            // annotUtils is captured by the GetFunction lambdas below, so it stays alive as long
            // as those computed values do.
            var annotUtils = new AnnotationUtilities(Data, 3);

            // Left side items
            AddValue(new LocalLabelEx("RfEnvelopeAnnotation") { IsVisible = true, LabelFunc = SoftpanelResources.Methods.RfEnvelope });
            // The RF-envelope label starts visible and the chip-power label starts hidden, and
            // MeasMethodChanged swaps them later.
            AddValue(new LocalLabelEx("ChipPowerAnnotation") { IsVisible = false, LabelFunc = SoftpanelResources.Methods.ChipPower });

            // The chip-rate row and popup start hidden because they belong to the chip-power set.
            AddValue(new NumericParamValue(Data, "XLeftRow2Value", keyMap, true) { LabelFunc = SoftpanelResources.Methods.InfoBw, Units = _freqUnits });
            AddValue(new NumericParamValue(Data, "XLeftRow3Value", keyMap, true) { IsVisible = false, LabelFunc = SoftpanelResources.Methods.ChipRate, Converter = _chipConverter, Units = _chipUnits });

            // The popup takes its units from the frequency terminations rather than from
            // _freqUnits.
            AddValue(new NumericParamValue(Data, "XLeftPopup2", keyMap, true) { LabelFunc = SoftpanelResources.Methods.InfoBw, Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations) });
            AddValue(new NumericParamValue(Data, "XLeftPopup3", keyMap, true) { IsVisible = false, LabelFunc = SoftpanelResources.Methods.ChipRate, Converter = _chipConverter, Units = _chipUnits });

            // Both filter-type values share this map, and its keys match the two RBWType members
            // listed in InitValuesInfo.
            var filterType = new Dictionary<object, LabelProvider>
            {
                {RBWType.Gaussian, new LabelProvider(EnumDisplayNames.Methods.FilterTypeGaussian)},
                {RBWType.Flattop, new LabelProvider(EnumDisplayNames.Methods.FilterTypeFlattop)}
            };

            // Center items
            AddValue(new EnumParamValue(Data, "XCenterRow2Value", filterType, keyMap));
            // The three RRC parameters are passed as the sources of this value, and annotUtils
            // formats them into one string; it starts hidden as part of the chip-power set.
            AddValue(new ComputedValue<string>(Data, "XCenterRow3Value", keyMap, RrcFilterState, RrcFilterAuto, RrcFilterAlpha)
            {
                IsVisible = false,
                GetFunction = () => annotUtils.GetRrcFilterAnnotation(RrcFilterState, RrcFilterAuto, RrcFilterAlpha)
            });

            // Shows the same enum as XCenterRow2Value, with the filter-type label used for the
            // popup.
            AddValue(new EnumParamValue(Data, "XCenterPopup1", filterType, keyMap) { LabelFunc = SoftpanelResources.Methods.InfoBwFilterType });

            // Need these so we can enable rrc alpha input as appropriate
            AddValue(new BooleanParamValue(Data, "RRC Filter State", keyMap, BoolLabelType.OffOn) { IsVisible = false, TrueLabelFunc = SoftpanelResources.Methods.On, FalseLabelFunc = SoftpanelResources.Methods.Off, LabelFunc = SoftpanelResources.Methods.RrcFilter });
            // Only the Auto state gets a custom true label, so the false label and the caption
            // come from whatever BooleanParamValue supplies by default.
            AddValue(new BooleanParamValue(Data, "RRC Filter Auto", keyMap, BoolLabelType.OffOn) { IsVisible = false, TrueLabelFunc = SoftpanelResources.Methods.Auto });
            AddValue(new NumericParamValue(Data, "Filter Alpha", keyMap, true) { IsVisible = false, LabelFunc = SoftpanelResources.Methods.FilterAlpha, Units = Units.NoUnits });

            // Right side items
            AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, MeasTime, MeasType, MeasMethod, PreambleSignature, PreambleSignatureAuto, DetectedPreambleSignature) { GetFunction = () => annotUtils.GetPointsTimeAnnotation(MeasTime, MeasType, MeasMethod, PreambleSignature, PreambleSignatureAuto, DetectedPreambleSignature) });

            // Bound straight to the parameter with no label map or key map, yet MeasMethodChanged
            // reads it back as Values["Meas Method"]. Its OnChange hook makes a change of method
            // swap the visible annotations.
            var measMethodParam = new EnumParamValue(Data.SafeGet<IEnumParameter>("Meas Method"), null, null);
            measMethodParam.OnChange = MeasMethodChanged;
            AddValue(measMethodParam);

            // Scale per division is displayed in dB units.
            Values.SafeGetValue<NumericParamValue>("ScalePerDivision").Converter = new NumericConverter(new Units("dB"), 1);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Local Label for Rf Envelope annotation
        /// </summary>
        public LocalLabelEx RfEnvelopeAnnotation { get { return (LocalLabelEx)Values["RfEnvelopeAnnotation"]; } }

        /// <summary>
        /// Local Label for Chip Power annotation.
        /// </summary>
        public LocalLabelEx ChipPowerAnnotation { get { return (LocalLabelEx)Values["ChipPowerAnnotation"]; } }

        /// <summary>
        /// View value for XLeftRow1Value.
        /// </summary>
        public ComputedValue<string> XLeftRow1Value { get { return (ComputedValue<string>)Values["XLeftRow1Value"]; } }

        /// <summary>
        /// View value for XLeftRow2Value.
        /// </summary>
        public NumericParamValue XLeftRow2Value { get { return (NumericParamValue)Values["XLeftRow2Value"]; } }

        /// <summary>
        /// View value for XLeftRow3Value.
        /// </summary>
        public NumericParamValue XLeftRow3Value { get { return (NumericParamValue)Values["XLeftRow3Value"]; } }

        /// <summary>
        /// View value for XLeftPopup1.
        /// </summary>
        public NumericParamValue XLeftPopup1 { get { return (NumericParamValue)Values["XLeftPopup1"]; } }

        /// <summary>
        /// View value for XLeftPopup2.
        /// </summary>
        public NumericParamValue XLeftPopup2 { get { return (NumericParamValue)Values["XLeftPopup2"]; } }

        /// <summary>
        /// View value for XLeftPopup3.
        /// </summary>
        public NumericParamValue XLeftPopup3 { get { return (NumericParamValue)Values["XLeftPopup3"]; } }

        /// <summary>
        /// View value for XCenterRow1Value.
        /// </summary>
        public ComputedValue<string> XCenterRow1Value { get { return (ComputedValue<string>)Values["XCenterRow1Value"]; } }

        /// <summary>
        /// View value for XCenterRow2Value.
        /// </summary>
        public EnumParamValue XCenterRow2Value { get { return (EnumParamValue)Values["XCenterRow2Value"]; } }

        /// <summary>
        /// View value for XCenterRow3Value.
        /// </summary>
        public ComputedValue<string> XCenterRow3Value { get { return (ComputedValue<string>)Values["XCenterRow3Value"]; } }

        /// <summary>
        /// View value for XCenterPopup1.
        /// </summary>
        public EnumParamValue XCenterPopup1 { get { return (EnumParamValue)Values["XCenterPopup1"]; } }

        /// <summary>
        /// View value for RRC Filter State.
        /// </summary>
        public BooleanParamValue RRCFilterState { get { return (BooleanParamValue)Values["RRC Filter State"]; } }

        /// <summary>
        /// View value for RRC Filter Auto.
        /// </summary>
        public BooleanParamValue RRCFilterAuto { get { return (BooleanParamValue)Values["RRC Filter Auto"]; } }

        /// <summary>
        /// View value for Filter Alpha.
        /// </summary>
        public NumericParamValue FilterAlpha { get { return (NumericParamValue)Values["Filter Alpha"]; } }

        /// <summary>
        /// View value for XRightRow1Value.
        /// </summary>
        public ComputedValue<string> XRightRow1Value { get { return (ComputedValue<string>)Values["XRightRow1Value"]; } }

        /// <summary>
        /// View value for XRightRow2Value.
        /// </summary>
        public ComputedValue<string> XRightRow2Value { get { return (ComputedValue<string>)Values["XRightRow2Value"]; } }

        /// <summary>
        /// View value for XRightPopup1.
        /// </summary>
        public NumericParamValue XRightPopup1 { get { return (NumericParamValue)Values["XRightPopup1"]; } }
        #endregion

        #region Nonpublic methods and Actions
        /// <summary>
        /// Meas method changed callback.
        /// </summary>
        protected void MeasMethodChanged()
        {
            // Only Cpower selects the chip-power set, and each item gets the opposite visibility
            // of its counterpart. For example, with Cpower, isChipPower is true, so the
            // RF-envelope label, the Info BW row and popup, and the filter-type row and popup are
            // hidden, while the chip-power label, the chip-rate row and popup, the RRC annotation
            // and the three RRC inputs are shown.
            bool isChipPower = (MeasMethodEnum)Values["Meas Method"].Value == MeasMethodEnum.Cpower;
            RfEnvelopeAnnotation.IsVisible = !isChipPower;
            XLeftRow2Value.IsVisible = !isChipPower;
            XLeftPopup2.IsVisible = !isChipPower;
            XCenterRow2Value.IsVisible = !isChipPower;
            XCenterPopup1.IsVisible = !isChipPower;

            ChipPowerAnnotation.IsVisible = isChipPower;
            XLeftRow3Value.IsVisible = isChipPower;
            XLeftPopup3.IsVisible = isChipPower;
            XCenterRow3Value.IsVisible = isChipPower;
            RRCFilterState.IsVisible = isChipPower;
            RRCFilterAuto.IsVisible = isChipPower;
            FilterAlpha.IsVisible = isChipPower;
        }

        /// <summary>
        /// Called when this view becomes visible.
        /// </summary>
        /// <param name="view">The view</param>
        protected override void Activated(object view)
        {
            // Brings visibility in line with the current Meas Method before the base activation
            // runs.
            MeasMethodChanged();

            // Call the base method
            base.Activated(view);
        }

        /// <summary>
        /// Update results.
        /// </summary>
        protected override void UpdateResults()
        {
            // Visibility is recomputed on every update so the annotations match the method the new
            // results were measured with.
            MeasMethodChanged();

            // trace
            var trace = Data.SafeGet<SAListParameterArray<double>>(NameStringTrace.TraceArray);
            // If the array is null or either trace has fewer than two points, both display traces
            // keep their previous data and labels, and no change notification is raised. The check
            // reads trace[0] and trace[1] directly.
            if (trace == null || trace[0].Value.Length < 2 || trace[1].Value.Length < 2)
            {
                return;
            }

            // Both traces start at zero and are spaced by the sample interval. For example, 1000
            // points at a 1 µs interval span 0 to 999 µs.
            double startOffset = 0.0;
            double sampleInterval = Data.SafeGet<ITimeParameter>(NameStringTimeFreq.SampleInterval).Value;
            Traces[0].Update(trace[0].Value, startOffset, sampleInterval, trace[0].Value.Length);

            var measMethod = (MeasMethodEnum)Data.SafeGet<IEnumParameter>("Meas Method").Value;

            // Any method other than Rfenv is labelled Chip Power here.
            Traces[0].LabelText = (measMethod == MeasMethodEnum.Rfenv) ? SoftpanelResources.RfEnvelope : SoftpanelResources.ChipPower;

            Traces[1].Update(trace[1].Value, startOffset, sampleInterval, trace[1].Value.Length);

            var measType = (MeasTypeEnum)Data.SafeGet<IEnumParameter>("Meas Type").Value;

            // Any type other than Threshold is labelled Slot Average.
            Traces[1].LabelText = (measType == MeasTypeEnum.Threshold) ? SoftpanelResources.Threshold : SoftpanelResources.SlotAverage;

            // A single notification is raised after both traces are updated, so bindings re-read
            // the trace collection once.
            NotifyOfPropertyChange(() => Traces);
        }
        #endregion
    }
}
