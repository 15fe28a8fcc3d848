/*
 * Builds the panel values for the noise figure frequency settings: the frequency mode selector,
 * span, center, start and stop values for RF, LO and IF, and fixed-frequency values. Each numeric
 * value gets a modifier that reads the live frequency context, frequency mode and, for LO and IF
 * fixed frequencies, DUT type parameters to decide whether it is shown. A dependency on the
 * frequency mode calls FreqModeChanged, which shows Sweep Points only in sweep mode. After its own
 * values, the constructor creates a list-mode child view data, registers it and merges its values
 * in.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    class FrequencyViewData : ViewData
    {
        /// <summary>
        /// Assigned only by AddListModeFreqViewData, which the constructor calls, so it is set once
        /// construction finishes.
        /// </summary>
        private ListFreqModeViewData _listModeViewData;
        public ListFreqModeViewData ListModeViewData
        {
            get { return _listModeViewData; }
        }

        public FrequencyViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Own parameters are registered first; the list-mode child is created and merged
            // afterwards.
            AddParameters();
            AddListModeFreqViewData(meas, info, serviceContext);
        }

        private void AddParameters()
        {
            // Each group after the mode adds RF, LO and IF variants, so the four sweep groups
            // register twelve values; the fixed group registers seven.
            AddFreqMode();
            AddSpans();
            AddCenterFreqs();
            AddStartFreqs();
            AddStopFreqs();
            AddFixedFreqs();
        }

        private void AddFreqMode()
        {
            EnumParamValue freqModeParam = new EnumParamValue(Data, Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode);
            freqModeParam.LabelFunc = SoftpanelResources.Methods.FreqMode;
            AddValue(freqModeParam);

            // Watches the FrequencyMode parameter so that FreqModeChanged runs whenever the mode
            // changes, keeping Sweep Points visibility in step.
            AddValue(new DependencyValue(Data, "PointsDep", false, Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode) { ChangedAction = FreqModeChanged });
        }

        private void AddFixedFreqs()
        {
            Func<string> labelFunc = SoftpanelResources.Methods.FixedFrequency;

            // RF fixed frequency depends only on context and mode; LO and IF each get three
            // entries, one per DUT type, and only the one matching the current DUT can show.
            AddRFFixedFreqParameter();
            AddFixedFreqParameter("LOFixedFreqDownConv", labelFunc, FrequencyContext.Local, DUTTypes.DownConvert);
            AddFixedFreqParameter(Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage, labelFunc, FrequencyContext.Local, DUTTypes.MultiStage);
            AddFixedFreqParameter("LOFixedFreqUpConv", labelFunc, FrequencyContext.Local, DUTTypes.UpConvert);

            AddFixedFreqParameter("IFFixedFreqDownConv", labelFunc, FrequencyContext.Intermediate, DUTTypes.DownConvert);
            AddFixedFreqParameter(Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage, labelFunc, FrequencyContext.Intermediate, DUTTypes.MultiStage);
            AddFixedFreqParameter("IFFixedFreqUpConv", labelFunc, FrequencyContext.Intermediate, DUTTypes.UpConvert);
        }

        private void AddRFFixedFreqParameter()
        {
            // Both parameters are fetched once here and captured by the modifier, which reads
            // their current values each time it runs.
            var freqContextParam = Data.SafeGet<IEnumParameter>(Keys.Context);
            var freqModeParam = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode);
            NumericParamValue dutFreqParam = new NumericParamValue(Data, NoiseFigureKeys.Key_RFFixedFreq);
            dutFreqParam.LabelFunc = SoftpanelResources.Methods.FixedFrequency;
            dutFreqParam.Units = UnitTerminations.FrequencyUnits;
            dutFreqParam.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                var freqContext = (FrequencyContext)freqContextParam.Value;
                var freqMode = (NoiseFigureEnums.FreqMode)freqModeParam.Value;
                // For example, context RF with mode FixedFreq shows this value; switching the mode
                // to Sweep or the context to Local hides it.
                pv.IsVisible = (freqContext == FrequencyContext.RF && freqMode == NoiseFigureEnums.FreqMode.FixedFreq);
            });
            AddValue(dutFreqParam);
        }

        private void AddStopFreqs()
        {
            Func<string> labelFunc = SoftpanelResources.Methods.StopFreq;
            // Keys are plain strings and must match the parameter names held in Data.
            AddFreqParameter("RFFreqStop", labelFunc, FrequencyContext.RF);
            AddFreqParameter("LOFreqStop", labelFunc, FrequencyContext.Local);
            AddFreqParameter("IFFreqStop", labelFunc, FrequencyContext.Intermediate);
        }

        private void AddStartFreqs()
        {
            Func<string> labelFunc = SoftpanelResources.Methods.StartFreq;
            AddFreqParameter("RFFreqStart", labelFunc, FrequencyContext.RF);
            AddFreqParameter("LOFreqStart", labelFunc, FrequencyContext.Local);
            AddFreqParameter("IFFreqStart", labelFunc, FrequencyContext.Intermediate);
        }

        private void AddCenterFreqs()
        {
            Func<string> labelFunc = SoftpanelResources.Methods.CenterFrequency;
            AddFreqParameter("RFCenterFreq", labelFunc, FrequencyContext.RF);
            AddFreqParameter("LOCenterFreq", labelFunc, FrequencyContext.Local);
            AddFreqParameter("IFCenterFreq", labelFunc, FrequencyContext.Intermediate);
        }

        private void AddSpans()
        {
            Func<string> labelFunc = SoftpanelResources.Methods.Span;
            AddFreqParameter(NameStrings.RFSpan, labelFunc, FrequencyContext.RF);
            AddFreqParameter(NameStrings.LOSpan, labelFunc, FrequencyContext.Local);
            AddFreqParameter(NameStrings.IFSpan, labelFunc, FrequencyContext.Intermediate);
        }

        private void AddListModeFreqViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            _listModeViewData = new ListFreqModeViewData(meas, info, serviceContext);
            // The child is kept in the collection as its own view data as well as merged.
            ViewDataCollection.Add(_listModeViewData);
            // this add the values from the list mode to the main freq view data
            Merge(_listModeViewData);     
        }

        private void FreqModeChanged()
        {
            // Looked up by key among this view data's values, which include merged list-mode
            // values; only Sweep mode makes it visible.
            var pointsParam = SafeGetValue<NumericParamValue>("Sweep Points");
            var freqModeParam = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode);
            pointsParam.IsVisible = (NoiseFigureEnums.FreqMode) freqModeParam.Value == NoiseFigureEnums.FreqMode.Sweep;
        }

        /// <summary>
        /// Registers one swept frequency value that is visible only when the current context equals
        /// expectedContext and the mode is Sweep.
        /// </summary>
        private void AddFreqParameter(string key, Func<string> labelFunc, FrequencyContext expectedContext)
        {
            var freqContextParam = Data.SafeGet<IEnumParameter>(Keys.Context);
            var freqModeParam = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode);
            NumericParamValue freqParam = new NumericParamValue(Data, key);
            freqParam.LabelFunc = labelFunc;
            freqParam.Units = UnitTerminations.FrequencyUnits;
            freqParam.Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    var freqContext = (FrequencyContext) freqContextParam.Value;
                    var freqMode = (NoiseFigureEnums.FreqMode) freqModeParam.Value;
                    // For example, with context Local and mode Sweep, LOFreqStart, LOFreqStop,
                    // LOCenterFreq and the LO span show, while the RF and IF versions stay hidden.
                    pv.IsVisible = (freqContext == expectedContext && freqMode == NoiseFigureEnums.FreqMode.Sweep);
                });
            AddValue(freqParam);
        }

        /// <summary>
        /// Like AddFreqParameter, but the value needs FixedFreq mode and a matching DUT type as
        /// well as a matching context.
        /// </summary>
        private void AddFixedFreqParameter(string key, Func<string> labelFunc, FrequencyContext expectedContext, DUTTypes expectedDut)
        {
            var freqContextParam = Data.SafeGet<IEnumParameter>(Keys.Context);
            var freqModeParam = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.FrequencyMode);
            var dutParam = Data.SafeGet<IEnumParameter>(Keys.DUT);
            NumericParamValue freqParam = new NumericParamValue(Data, key);
            freqParam.LabelFunc = labelFunc;
            freqParam.Units = UnitTerminations.FrequencyUnits;
            freqParam.Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    var freqContext = (FrequencyContext)freqContextParam.Value;
                    var freqMode = (NoiseFigureEnums.FreqMode)freqModeParam.Value;
                    var dut = (Agilent.SA.Types.DUTTypes)dutParam.Value;
                    // For example, context Intermediate, mode FixedFreq and DUT UpConvert show
                    // IFFixedFreqUpConv alone; the other two IF entries and all LO entries stay
                    // hidden.
                    pv.IsVisible = (freqContext == expectedContext && freqMode == NoiseFigureEnums.FreqMode.FixedFreq && dut == expectedDut);
                });
            AddValue(freqParam);
        }
    }
}
