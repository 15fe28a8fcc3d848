/*
 * Backs the noise figure uncertainty calculator dialog by turning measurement parameters and fixed
 * label text into named values for the view, and by plotting three uncertainty traces against the
 * sweep parameter. Initialize registers labels, notes, frequency inputs and dependencies, then
 * builds the three display traces in a fixed order. Activated hooks the calculator's TracesUpdated
 * event and the hyperlink, and Deactivated unhooks them. Every redraw goes through
 * UpdateSweepResults, which asks CalYMinMax for the y range, rebuilds GraphProperties from the
 * sweep bounds, sets trace visibility from the show flags and hands each trace its points.
 * Parameter handles are fetched once in InitDataObjects and shared by every later step.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Navigation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// Pairs this view model with UncertaintyCalcDialogView, the type that Activated and
    /// Deactivated cast to in order to reach the hyperlink.
    /// </summary>
    [View(typeof(UncertaintyCalcDialogView))]
    internal class UncertaintyCalcDialogPageViewModel : DialogPageViewModelEx
    {
        #region Private Data

        /// <summary>
        /// Backing field for ExtPreampParamValid; written only from the external preamp dependency
        /// callback.
        /// </summary>
        private bool _extPreampParamValid;
        private IDoubleParameter _sweepLower;
        private IDoubleParameter _sweepUpper;
        private SAListParameter<float> _userCalUncertaintyTrace;
        private SAListParameter<float> _intCalUncertaintyTrace;
        private SAListParameter<float> _unCalUncertaintyTrace;
        /// <summary>
        /// Calculator results: the source of TracesUpdated and of IntCalValid, which gates the
        /// internal cal trace in both the y range and its visibility.
        /// </summary>
        private IUncertCalcResults _results;
        /// <summary>
        /// The three show flags decide trace visibility and which arrays CalYMinMax scans; a change
        /// to any of them reaches UpdateSweepResults through the TraceOnOffDep value.
        /// </summary>
        private IBooleanParameter _showUserCal;
        private IBooleanParameter _showIntCal;
        private IBooleanParameter _showUncal;

        #endregion

        #region Public Properties

        /// <summary>
        /// True when the external preamp selection is any nonzero enum value; notification fires
        /// only on a real change, so repeated writes of the same value don't refresh bindings.
        /// </summary>
        public bool ExtPreampParamValid
        {
            get { return _extPreampParamValid; }
            set
            {
                if (_extPreampParamValid != value)
                {
                    _extPreampParamValid = value;
                    NotifyOfPropertyChange("ExtPreampParamValid");
                }
            }
        }
        /// <summary>
        /// Reads the entry stored in Values under this name; the cast throws if that entry is not a
        /// LocalDataTable.
        /// </summary>
        public LocalDataTable UncertaintiesTable
        {
            get { return (LocalDataTable) Values["UncertaintiesTable"]; }
        }
        /// <summary>
        /// Replaced with a new object on every UpdateSweepResults call rather than changed in
        /// place, which is why a change notification follows each rebuild.
        /// </summary>
        public GraphProperties GraphProperties { get; private set; }
        /// <summary>
        /// Order is fixed: index 0 is user cal, 1 is internal cal, 2 is uncal; UpdateSweepResults
        /// addresses the traces by these indices.
        /// </summary>
        public List<DisplayTrace> Traces { get; private set; }

        #endregion

        #region Construction/Destruction

        public UncertaintyCalcDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this exact type is built; for a derived type the check
            // fails here, so that type must call Initialize itself.
            if (GetType() == typeof(UncertaintyCalcDialogPageViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            // Fills Values from the view data; UncertaintiesTable reads from this same collection.
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // Must run before AddDeps, AddSweepResultsXAxisAnnots and the TraceOnOffDep value,
            // which all use the fetched parameter handles.
            InitDataObjects();

            // Held for the page's lifetime so Activated and Deactivated subscribe and unsubscribe
            // on the same results object.
            _results = Measurement.GetInterface<INFUncertCalculator>().Results;

            AddLables();
            AddNotes();
            AddReadOnlyValues();

            // Both frequency inputs share the label function and frequency units; only the
            // parameter and the value name differ.
            var sFreq = Data.SafeGet<IFrequencyParameter>(NameStrings.UncertaintyCalcNoiseSourceFreq);
            NumericParamValue enrFreqValue = new NumericParamValue(sFreq, "NsFreqAnnot", true)
            {
                LabelFunc = SoftpanelResources.Methods.Freq,
                Units = UnitTerminations.FrequencyUnits
            };
            AddValue(enrFreqValue);

            sFreq = Data.SafeGet<IFrequencyParameter>(NameStrings.UncertaintyCalcInstrumentFreq);

            NumericParamValue instFreqValue = new NumericParamValue(sFreq, "InstFreqAnnot", true)
            {
                LabelFunc = SoftpanelResources.Methods.Freq,
                Units = UnitTerminations.FrequencyUnits
            };
            AddValue(instFreqValue);

            // Comes after AddLables because its callback casts the preamp and instrument label
            // entries out of Values.
            AddDeps();

            // The index given to each DisplayTrace matches its position in the list.
            Traces = new List<DisplayTrace>();
            Traces.Add(new DisplayTrace(0) { LabelText = SoftpanelResources.UserCal });
            Traces.Add(new DisplayTrace(1) { LabelText = SoftpanelResources.IntCal });
            Traces.Add(new DisplayTrace(2) { LabelText = SoftpanelResources.UncalShort});

            AddSweepResultsXAxisAnnots();

            // Any change to one of the three show flags redraws, so both the y range and the
            // visibility follow the flags.
            AddValue(new DependencyValue(Data, "TraceOnOffDep", true, _showUserCal, _showIntCal, _showUncal)
            {
                ChangedAction = UpdateSweepResults
            });

            Name.GetFunction = SoftpanelResources.Methods.UncertaintyCalc;
        }

        /// <summary>
        /// Looks up each handle once by name; later code reads .Value on every use, so it sees
        /// current settings without fetching again.
        /// </summary>
        private void InitDataObjects()
        {
            _sweepLower = Data.SafeGet<IDoubleParameter>(NameStrings.UncertaintyCalcSweepParamLower);
            _sweepUpper = Data.SafeGet<IDoubleParameter>(NameStrings.UncertaintyCalcSweepParamUpper);
            _userCalUncertaintyTrace = Data.SafeGet<SAListParameter<float>>(NameStrings.UncertaintyCalcUserCalUncertaintyTrace);
            _intCalUncertaintyTrace = Data.SafeGet<SAListParameter<float>>(NameStrings.UncertaintyCalcIntCalUncertaintyTrace);
            _unCalUncertaintyTrace = Data.SafeGet<SAListParameter<float>>(NameStrings.UncertaintyCalcUnCalUncertaintyTrace);
            _showUserCal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowUserCalTrace);
            _showIntCal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowIntCalTrace);
            _showUncal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowUncalTrace);
        }

        /// <summary>
        /// Subscribes only while the page is shown and draws once at once, so results computed
        /// while it was hidden still appear.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            // If the view is of another type the hyperlink stays unhooked, but the results
            // subscription still happens.
            var calcDialogView = view as UncertaintyCalcDialogView;

            if (calcDialogView != null)
                calcDialogView.JavaCalcHyperlink.RequestNavigate += JavaCalcHyperlinkOnRequestNavigate;

            _results.TracesUpdated += ResultsOnTracesUpdated;

            UpdateSweepResults();
        }

        /// <summary>
        /// Mirrors Activated, removing the same handler instances so repeated activations don't
        /// stack subscriptions.
        /// </summary>
        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            var calcDialogView = view as UncertaintyCalcDialogView;

            if (calcDialogView != null)
                calcDialogView.JavaCalcHyperlink.RequestNavigate -= JavaCalcHyperlinkOnRequestNavigate;

            _results.TracesUpdated -= ResultsOnTracesUpdated;
        }

        private void ResultsOnTracesUpdated(object sender, System.EventArgs eventArgs)
        {
            UpdateSweepResults();
        }

        /// <summary>
        /// The y range is computed first because GraphProperties takes it as constructor input; the
        /// x range spans the sweep bounds, passed upper first and then lower.
        /// </summary>
        private void UpdateSweepResults()
        {
            float yMax, yMin;
            CalYMinMax(out yMax, out yMin);
            GraphProperties = new GraphProperties(
                GraphDrawType.Rectangular,
                _sweepUpper.Value,
                _sweepLower.Value,
                yMax,
                yMin,
                DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData,
                DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData,
                10,
                false,
                true,
                true,
                false,
                0.0,
                0.0,
                10,
                null,
                double.NaN);

            NotifyOfPropertyChange(() => GraphProperties);

            Traces[0].IsVisible = _showUserCal.Value;
            // The internal cal trace stays hidden while the calculator reports it invalid, even
            // with its flag on, matching CalYMinMax, which skips that array in the same case.
            Traces[1].IsVisible = _showIntCal.Value && _results.IntCalValid;
            Traces[2].IsVisible = _showUncal.Value;
            // N=Number of Points;
            var nParam = Data.SafeGet<IIntParameter>(NameStrings.UncertaintyCalcSweepPoints);
            // Used only for its length, which equals the sweep point count.
            float[] yTraceVals = new float[nParam.Value];
            // this step value is for x, so we need 1 less than N
            double stepVal = (_sweepUpper.Value - _sweepLower.Value) / (nParam.Value - 1);
            // All three traces share the same start and step, and the point count is passed for
            // both count arguments.
            Traces[0].Update(_userCalUncertaintyTrace.Value, _sweepLower.Value, stepVal, yTraceVals.Length, yTraceVals.Length);
            Traces[1].Update(_intCalUncertaintyTrace.Value, _sweepLower.Value, stepVal, yTraceVals.Length, yTraceVals.Length);
            Traces[2].Update(_unCalUncertaintyTrace.Value, _sweepLower.Value, stepVal, yTraceVals.Length, yTraceVals.Length);

            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Returns the span of all shown, valid trace values, widened by a tenth of that span on
        /// each side; missing or mismatched arrays give a range of 0 to 0.
        /// </summary>
        private void CalYMinMax(out float yMax, out float yMin)
        {
            float[] userCalArray = (float[])_userCalUncertaintyTrace.Value.ToArray();
            float[] intCalArray = (float[])_intCalUncertaintyTrace.Value.ToArray();
            float[] uncalArray = (float[])_unCalUncertaintyTrace.Value.ToArray();

            // User cal and uncal arrays are checked whatever the show flags say, so either one
            // being empty collapses the range.
            if (userCalArray == null || userCalArray.Length == 0
                || uncalArray == null || uncalArray.Length == 0)
            {
                yMin = yMax = 0;
                return;
            }
            // Equal lengths let a single index walk every array, with the loop bound taken from
            // userCalArray.
            if (userCalArray.Length != uncalArray.Length)
            {
                yMin = yMax = 0;
                return;
            }
            // The internal cal array is checked only when valid, because only then does the loop
            // read it.
            if (_results.IntCalValid)
            {
                if (intCalArray == null || intCalArray.Length == 0)
                {
                    yMin = yMax = 0;
                    return;
                }
                if (intCalArray.Length != userCalArray.Length)
                {
                    yMin = yMax = 0;
                    return;
                }
            }

            int nValues = userCalArray.Length;
            // Sentinels start inverted so the first shown value sets both bounds.
            float tempMin = float.MaxValue, tempMax = float.MinValue;
            bool dataPresent = false;
            for (int i = 0; i < nValues; i++)
            {
                if (_showUserCal.Value)
                {
                    if (userCalArray[i] > tempMax)
                        tempMax = userCalArray[i];
                    if (userCalArray[i] < tempMin)
                        tempMin = userCalArray[i];
                    dataPresent = true;
                }
                if (_showIntCal.Value && _results.IntCalValid)
                {
                    if (intCalArray[i] > tempMax)
                        tempMax = intCalArray[i];
                    if (intCalArray[i] < tempMin)
                        tempMin = intCalArray[i];
                    dataPresent = true;
                }
                if (_showUncal.Value)
                {
                    if (uncalArray[i] > tempMax)
                        tempMax = uncalArray[i];
                    if (uncalArray[i] < tempMin)
                        tempMin = uncalArray[i];
                    dataPresent = true;
                }
            }
            // With every flag off the sentinels are never touched; resetting them gives a 0 to 0
            // range.
            if (!dataPresent)
                tempMax = tempMin = 0;
            
            float tempDelta = tempMax - tempMin;

            // An infinite span, such as one from an infinite sample value, falls back to 0 to 0.
            if (float.IsInfinity(tempDelta))
            {
                yMax = yMin = 0;
                return;
            }

            // Example: min 1.0 and max 3.0 give a span of 2.0 and a range of 0.8 to 3.2; a flat
            // trace has span 0, so both bounds equal its value.
            yMax = tempMax + tempDelta / 10;
            yMin = tempMin - tempDelta / 10;

        }

        #endregion

        #region Private Methods

        private void AddDeps()
        {
            var uncertCalcExtPreamp = Data.SafeGet<IEnumParameter>(NameStrings.UncertaintyCalcExtPreamp);
            AddValue(new DependencyValue(Data, "ExtPreampParamEnabledDep", true, uncertCalcExtPreamp)
            {
                ChangedAction = () =>
                {
                    // A nonzero selection makes the four external preamp labels writable and sets
                    // the instrument match and NFE labels read-only; zero does the reverse.
                    ExtPreampParamValid =
                        (int) (NoiseFigureEnums.UncertaintyCalcExtPreamp) ((IEnumParameter)uncertCalcExtPreamp).Value !=
                        0;
                    ((LocalStringValue)(Values["ExtPreampNFLabel"])).IsReadOnly = !ExtPreampParamValid;
                    ((LocalStringValue)(Values["ExtPreampGainLabel"])).IsReadOnly = !ExtPreampParamValid;
                    ((LocalStringValue)(Values["ExtPreampMatchLabel"])).IsReadOnly = !ExtPreampParamValid;
                    ((LocalStringValue)(Values["ExtPreampNfeLabel"])).IsReadOnly = !ExtPreampParamValid;
                    ((LocalStringValue)(Values["InstMatchLabel"])).IsReadOnly = ExtPreampParamValid;
                    ((LocalStringValue)(Values["InstNfeLabel"])).IsReadOnly = ExtPreampParamValid;
                }
            });
        }

        /// <summary>
        /// Registers fixed label text under value names the view binds to; AddDeps later switches
        /// the read-only state of six of them. Text ending in ** refers to NoteForMatch.
        /// </summary>
        private void AddLables()
        {
            LocalStringValue localStringValue = new LocalStringValue("SpecStyleLabel") { Value = SoftpanelResources.SpecStyle};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("DistributionLabel") { Value = SoftpanelResources.Distribution};
            AddValue(localStringValue);

            localStringValue = new LocalStringValue("DutLabel") { Value = "DUT: "};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("DutNFLabel") { Value = "DUT NF (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("DutGainLabel") { Value = "DUT Gain (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("DutInputMatchLabel") { Value = "DUT In Match**"};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("DutOutputMatchLabel") { Value = "DUT Out Match**" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("NsLabel") { Value = "NS: " };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("EnrUncertLabel") { Value = "NS ENR Uncert (dB)"};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("NsMatchLabel") { Value = "NS Match**" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstLabel") { Value = "Instrument: "};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstNFLabel") { Value = "Inst NF (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstNFUncertLabel") { Value = "Inst NF Uncert (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstGainUncertLabel") { Value = "Inst Gain Uncert (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstMatchLabel") { Value = "Inst Match**" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstNfeLabel") { Value = "Inst NFE Impr (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("ExtPreampLabel") { Value = "Ext Preamp: "};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("ExtPreampNFLabel") { Value = "Ext PA NF (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("ExtPreampGainLabel") { Value = "Ext PA Gain (dB)" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("ExtPreampMatchLabel") { Value = "Ext PA Match**" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("ExtPreampNfeLabel") { Value = "Ext PA NFE Impr (dB)" }; 
            AddValue(localStringValue);
            // Same text as the next entry but a separate name, one for each frequency input.
            localStringValue = new LocalStringValue("NsFreqLabel") { Value = "Freq: " }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("InstFreqLabel") { Value = "Freq: " }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("SweepParameterLabel") { Value = "Parameter" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("LowerLabel") { Value = "Lower" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("UpperLabel") { Value = "Upper" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("PointsLabel") { Value = "Points" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("UserCalLabel") { Value = "User Cal" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("IntCalLabel") { Value = "Int Cal" }; 
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("UncalLabel") { Value = "Uncal" };
            AddValue(localStringValue);
        }

        /// <summary>
        /// Footnote text for the * and ** markers used on labels and read-only values.
        /// </summary>
        private void AddNotes()
        {
            LocalStringValue localStringValue = new LocalStringValue("FixedValueNote") { Value = "* Fixed value, not editable" };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("NoteForMatch") {Value = "** May be entered as Return Loss (-xx.x dB), VSWR or Refl Coefficient"};
            AddValue(localStringValue);
        }

        /// <summary>
        /// Read-only column text; the trailing asterisk ties each entry to FixedValueNote.
        /// </summary>
        private void AddReadOnlyValues()
        {
            LocalStringValue localStringValue = new LocalStringValue("Fixed") { Value = "Fixed*", IsReadOnly = true};
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("95%ile") { Value = "95th %ile*", IsReadOnly = true };
            AddValue(localStringValue);
            localStringValue = new LocalStringValue("Gaussian") { Value = "Gaussian*", IsReadOnly = true };
            AddValue(localStringValue);
        }

        private void AddSweepResultsXAxisAnnots()
        {
            // Each annotation depends on its sweep parameter, so the text refreshes when that
            // bound changes; the empty label function leaves only the value shown.
            AddValue(new ComputedValue<string>(Data, "SweepLowerAnnot", true, _sweepLower)
            {
                GetFunction = () => _sweepLower.Value.ToString(),
                LabelFunc = () => string.Empty
            });

            AddValue(new ComputedValue<string>(Data, "SweepUpperAnnot", true, _sweepUpper)
            {
                GetFunction = () => _sweepUpper.Value.ToString(),
                LabelFunc = () => string.Empty
            });
        }

        /// <summary>
        /// Starts the browser on a separate task, so the handler returns without waiting for the
        /// process to launch.
        /// </summary>
        public void JavaCalcHyperlinkOnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var openBrowserTask = new System.Threading.Tasks.Task(() =>
                                                       {
                                                           StartBrowserProcess(e);
                                                       });
            openBrowserTask.Start();
        }

        /// <summary>
        /// Handled becomes true only after Process.Start returns without throwing; an exception
        /// leaves it unset and goes no further than the catch.
        /// </summary>
        private void StartBrowserProcess(RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
                e.Handled = true;
            }
            catch (System.Exception)
            {
                // empty catch;
            }
        }
        #endregion
    }
}
