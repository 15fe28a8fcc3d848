/*
 * Builds the noise figure settings summary panel. Construction first caches a set of measurement
 * parameters from Data. It then adds view data values and computed string annotations for start
 * and stop frequency, point count, resolution bandwidth, noise source and Tcold. Each
 * ComputedValue is created over the parameters its GetFunction reads, so its text is rebuilt from
 * them through the Get* methods. InitDataObjects has to run before the Add* builders, because they
 * pass the cached fields as dependencies and their functions dereference them.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(SettingsDisplayView))]
    class SettingsDisplayViewModel : ResultViewModelEx
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsDisplayViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type. For a derived type,
            // this constructor skips it.
            if (GetType() == typeof (SettingsDisplayViewModel))
                Initialize();
        }
        #endregion
        #region Functions
        /// <summary>
        /// Call order matters. The parameter fields must be cached first, because every annotation
        /// builder after it passes them to ComputedValue. The sequence of Add* calls also fixes the
        /// order in which values are added to the panel.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            InitDataObjects();
            AddStartStopFreqAndPoints();
            AddRbw();
            AddNosieSourceAnnot();
            AddTColdAnnot();
        }

        private void InitDataObjects()
        {
            _nsPreference = Data.SafeGet<IEnumParameter>(NameStrings.NoiseSourcePreference);
            _snsAttached = Data.SafeGet<IBooleanParameter>("SNS Attached");
            _tCold = Data.SafeGet<ITemperatureParameter>(NameStrings.TCold);
            _tColdMode = Data.SafeGet<IEnumParameter>(NameStrings.TColdMode);
            _snsTColdValue = Data.SafeGet<ITemperatureParameter>(NameStrings.SNSTColdValue);
            _snsTColdMode = Data.SafeGet<IBooleanParameter>(NameStrings.SNSTColdMode);
            _displayFreqList = Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);
        }

        private void AddRbw()
        {
            // The Rbw and RbwMode view data values are added before and after the computed
            // bandwidth annotation.
            var rbwModeVal = ViewData["Rbw"];
            AddValue(rbwModeVal);

            var bw = Data.SafeGet<IFrequencyParameter>("Resolution Band Width");
            // The bandwidth parameter is the only dependency, so the annotation text follows
            // changes to its value.
            var cmpRBW = new ComputedValue<string>(Data, "RbwAnnot", true, bw);
            cmpRBW.LabelFunc = SoftpanelResources.Methods.BW;
            // The text is the bandwidth formatted with one digit of precision, a space, and the
            // unit string chosen for the same value.
            cmpRBW.GetFunction = () => NumericStringFormatter.DoubleToFrequencyString(bw.Value, 1, false) + " "
                                       + NumericStringFormatter.FreqUnitString(bw.Value);
            AddValue(cmpRBW);

            var noValue = ViewData["RbwMode"];
            AddValue(noValue);
        }

        private void AddStartStopFreqAndPoints()
        {
            #region Start Stop Freq Points
            // 1. display start freq
            // 2. display stop freq
            // 3. display points number

            AddAllFreqViewData();

            // Start, stop and points all depend only on the display frequency list. Any change to
            // that list recomputes all three.
            var startFreqFmt = new ComputedValue<string>(Data, "StartFreqAnnot", null, _displayFreqList);
            startFreqFmt.LabelFunc = SoftpanelResources.Methods.Start;
            startFreqFmt.GetFunction = GetStartFreq;
            AddValue(startFreqFmt);

            var stopFreqFmt = new ComputedValue<string>(Data, "StopFreqAnnot", null, _displayFreqList);
            stopFreqFmt.LabelFunc = SoftpanelResources.Methods.Stop;
            stopFreqFmt.GetFunction = GetStopFreq;
            AddValue(stopFreqFmt);

            var pointsFmt = new ComputedValue<string>(Data, "PointsAnnot", null, _displayFreqList);
            pointsFmt.LabelFunc = SoftpanelResources.Methods.Points;
            pointsFmt.GetFunction = GetPoints;
            AddValue(pointsFmt);
            #endregion
        }

        private void AddAllFreqViewData()
        {
            // This cast throws InvalidCastException unless ViewData is a MeasurementViewData.
            var viewData = ((MeasurementViewData)ViewData).Frequency;
            // Every entry of the Frequency value collection is added, in the collection's key
            // enumeration order.
            foreach (var key in viewData.Values.Keys)
            {
                var value = viewData.Values[key];
                AddValue(value);
            }
        }

        private void AddTColdAnnot()
        {
            // Tcold
            AddValue(ViewData[NameStrings.TColdMode]);
            AddValue(ViewData[NameStrings.TCold]);
            AddValue(ViewData["UpdateTColdFromSns"]);
            AddValue(ViewData[NameStrings.SNSTColdMode]);

            // All six parameters that GetTCold reads are listed, so a change to any of them
            // refreshes the Tcold text.
            var tColdAnnot = new ComputedValue<string>(Data, "Tcold", null,
                _snsAttached, _snsTColdMode, _snsTColdValue, _tColdMode, _tCold, _nsPreference);
            tColdAnnot.LabelFunc = SoftpanelResources.Methods.TCold;
            tColdAnnot.GetFunction = GetTCold;
            AddValue(tColdAnnot);
        }

        private void AddNosieSourceAnnot()
        {
            // Noise source preference
            var nsPreferenceVal = ViewData[NameStrings.NoiseSourcePreference];
            AddValue(nsPreferenceVal);

            // Both inputs of GetNoiseSource are dependencies: the preference and the attached
            // flag.
            var nsAnnot = new ComputedValue<string>(Data, "NoiseSource", null,
                _nsPreference, _snsAttached);
            nsAnnot.LabelFunc = SoftpanelResources.Methods.NoiseSource;
            nsAnnot.GetFunction = GetNoiseSource;
            AddValue(nsAnnot);
        }

        private string GetNoiseSource()
        {
            // Only the Auto preference consults the attached flag. Any other preference gives the
            // normal annotation whether or not a source is attached.
            if ((NoiseFigureEnums.NFNoiseSourceType)_nsPreference.Value == NoiseFigureEnums.NFNoiseSourceType.Auto)
            {
                if (_snsAttached.Value)
                    return SoftpanelResources.Methods.AutoSnsAnnot();
                else
                    return SoftpanelResources.Methods.AutoNsNormalAnnot();
            }
            else
                return SoftpanelResources.Methods.NsNormalAnnot();
        }

        private string GetTCold()
        {
            string tcoldStr;
            string another;
            // The SNS value is used only when all four checks hold. Example: attached and SNS mode
            // on, but preference not Auto, falls through to the Tcold mode branch.
            if (_snsAttached.Value &&
                _snsTColdMode.Value && _snsTColdMode.Enabled &&
                (NoiseFigureEnums.NFNoiseSourceType)_nsPreference.Value == NoiseFigureEnums.NFNoiseSourceType.Auto)
            {
                tcoldStr = _snsTColdValue.FormattedValue;
                another = "(" + SoftpanelResources.Methods.SNS() + ")";
            }
            else
            {
                NoiseFigureEnums.TColdMode tcoldMode = (NoiseFigureEnums.TColdMode)_tColdMode.Value;
                if (tcoldMode == NoiseFigureEnums.TColdMode.Default)
                {
                    // In Default mode, this fixed text is shown and the _tCold parameter is not
                    // read.
                    tcoldStr = "296.50 K";
                    another = "(" + SoftpanelResources.Methods.Default() + ")";
                }
                else
                {
                    tcoldStr = _tCold.FormattedValue;
                    another = "(" + SoftpanelResources.Methods.User() + ")";
                }
            }
            // The result is the temperature text followed by its source in parentheses, joined by
            // one space.
            return tcoldStr + " " + another;
        }

        private string GetStartFreq()
        {
            return GetFreq(true);
        }

        private string GetStopFreq()
        {
            return GetFreq(false);
        }

        private string GetFreq(bool isStartFreq)
        {
            // An empty list shows "---" for both start and stop. GetPoints shows "0" for the same
            // list.
            int points = _displayFreqList.Value.Length;
            if (points == 0)
                return "---";
            // Start is the first element and stop is the last. For a list of three values, start
            // is index 0 and stop is index 2. A one-element list gives the same frequency for
            // both.
            var freq = isStartFreq ? (double)_displayFreqList.Value[0] : (double)(_displayFreqList.Value[points - 1]);
            // Frequencies are formatted with three digits of precision, unlike the one used for
            // bandwidth.
            return NumericStringFormatter.DoubleToFrequencyString(freq, 3, false) + " " + NumericStringFormatter.FreqUnitString(freq, true);
        }

        private string GetPoints()
        {
            // No empty-list guard is needed here, since length 0 simply formats as "0".
            return _displayFreqList.Value.Length.ToString();
        }
        #endregion
        #region Fields

        /// <summary>
        /// These fields stay null until InitDataObjects runs during Initialize. Every Get* method
        /// dereferences them.
        /// </summary>
        private IEnumParameter _nsPreference;
        private IBooleanParameter _snsAttached;
        private ITemperatureParameter _tCold;
        private IEnumParameter _tColdMode;
        private ITemperatureParameter _snsTColdValue;
        private IBooleanParameter _snsTColdMode;
        private IListParameter _displayFreqList;
        #endregion
    }
}
