/*
 * Creates the view models for noise figure results and chooses which ones fill the view's result
 * slots. CreateResults must run first. It builds a name-keyed dictionary holding a split-trace
 * result and a meter result for each of seven trace data types, plus a settings display, an
 * overlaid-traces result and a table. CreateViewData then adds slot and flag values to a view
 * model, with dependency values whose change actions call UpdateResult or UpdateResults. Those
 * methods point the slots at entries in that dictionary by layout, trace data type and overlay
 * state.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// The change actions created in CreateViewData capture this instance and keep using its fields
    /// after that method returns.
    /// </summary>
    internal class TableEditorResultManager
    {
        /// <summary>
        /// Passed to every result view model that CreateResults builds. _data is its data
        /// dictionary and serves all parameter lookups here.
        /// </summary>
        private IViewDataEx _measViewData;
        private IDataDictionary _data;

        /// <summary>
        /// Stays null until CreateResults runs. The keys are NfigResultNames constants, and
        /// UpdateResult indexes by them directly.
        /// </summary>
        private Dictionary<string, IViewModel> _results;

        /// <summary>
        /// Returns the same instance, not a copy, so changes a caller makes are seen by the update
        /// methods.
        /// </summary>
        public Dictionary<string, IViewModel> AllResults
        {
            get { return _results; }
        }

        public TableEditorResultManager(IViewDataEx viewData)
        {
            this._measViewData = viewData;
            this._data = viewData.Data;
        }

        public void CreateResults(IViewModel parent, Locator locator, ServiceContext serviceContext)
        {
            // Each call builds a fresh dictionary. The change actions read the _results field when
            // they run, so after another call they pick from the newest set of view models.
            _results = new Dictionary<string, IViewModel>();

            //SplitTrace NFIG
            var nfigSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Nfig),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Nfig),
                                                                serviceContext, NFTraceDataType.Nfig) { IsMenuDropDownVisible = false };
            // Each split-trace result gets a ValuesInfo for its own data type and a child locator
            // named after its key. UpdateResults later matches these entries by ResultType against
            // the trace 1 and trace 2 data types.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Nfig, nfigSplitResult);

            //SplitTrace Gain
            var gainSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Gain),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Gain),
                                                                serviceContext, NFTraceDataType.Gain) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Gain, gainSplitResult);

            //SplitTrace Nfac
            var nfacSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Nfac),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Nfac),
                                                                serviceContext, NFTraceDataType.Nfac) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Nfac, nfacSplitResult);

            //SplitTrace Yfac
            var yfacSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Yfac),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Yfac),
                                                                serviceContext, NFTraceDataType.Yfac) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Yfac, yfacSplitResult);

            //SplitTrace Teff
            var teffSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Teff),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Teff),
                                                                serviceContext, NFTraceDataType.Teff) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Teff, teffSplitResult);

            //SplitTrace Phot
            var photSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Phor),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Phot),
                                                                serviceContext, NFTraceDataType.Phor) { IsMenuDropDownVisible = false };
            // The Phot key holds the Phor data type, and Pcold below holds Polf. UpdateResult's
            // meter switch uses the same pairing.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Phot, photSplitResult);

            //SplitTrace Pcold
            var pcoldSplitResult = new SplitTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.Polf),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Pcold),
                                                                serviceContext, NFTraceDataType.Polf) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Pcold, pcoldSplitResult);

            //Settings Display
            var settingsDisplay = new SettingsDisplayViewModel(_measViewData,
                                                               parent,
                                                               locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.SettingsDisplay),
                                                               serviceContext);
            // It has no ValuesInfo. CreateViewData puts it in the Settings slot once and never
            // changes it.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.SettingsDisplay, settingsDisplay);

            //Overlay Traces
            var overlayResult = new OverlaidTracesResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(_data),
                                                                  parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.OverlayTraces),
                                                                  serviceContext) { IsMenuDropDownVisible = false };
            // Its ValuesInfo is built from the whole data dictionary rather than one trace type.
            // UpdateResult uses it for the SplitTrace layout and for any unrecognised layout.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.OverlayTraces, overlayResult);

            //MeterTrace NFIG
            var nfigMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Nfig),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.NfigMeter),
                                                                serviceContext, NFTraceDataType.Nfig) { IsMenuDropDownVisible = false };
            // The meter results use the meter variant of ValuesInfo. UpdateResult picks exactly
            // one of them, by the meter view trace data type, when the layout is Meter.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.NfigMeter, nfigMeterResult);

            //MeterTrace Gain
            var gainMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Gain),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.GainMeter),
                                                                serviceContext, NFTraceDataType.Gain) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.GainMeter, gainMeterResult);

            //MeterTrace Nfac
            var nfacMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Nfac),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.NfacMeter),
                                                                serviceContext, NFTraceDataType.Nfac) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.NfacMeter, nfacMeterResult);

            //MeterTrace Yfac
            var yfacMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Yfac),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.YfacMeter),
                                                                serviceContext, NFTraceDataType.Yfac) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.YfacMeter, yfacMeterResult);

            //MeterTrace Teff
            var teffMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Teff),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.TeffMeter),
                                                                serviceContext, NFTraceDataType.Teff) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.TeffMeter, teffMeterResult);

            //MeterTrace Phot
            var photMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Phor),
                                                                parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.PhotMeter),
                                                                serviceContext, NFTraceDataType.Phor) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.PhotMeter, photMeterResult);

            //MeterTrace Pcold
            var pcoldMeterResult = new MeterTraceResultViewModel(_measViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.Polf),
                                                                 parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.PcoldMeter),
                                                                 serviceContext, NFTraceDataType.Polf) { IsMenuDropDownVisible = false };
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.PcoldMeter, pcoldMeterResult);

            //Table Result
            var tableResult = new TableResultViewModel(_measViewData,
                                                       parent, locator.CreateChild(NoiseFigureMeasViewModel.NfigResultNames.Table),
                                                       serviceContext) { IsMenuDropDownVisible = false };

            // Shown in the single slot when the layout is TabularEditor.
            _results.Add(NoiseFigureMeasViewModel.NfigResultNames.Table, tableResult);
        }

        /// <summary>
        /// Points upperResult at the split-trace model whose ResultType equals the trace 1 data
        /// type, and lowerResult at the one matching trace 2. Entries that are not
        /// SplitTraceResultViewModel are skipped. A slot with no match keeps its previous view
        /// model.
        /// </summary>
        public void UpdateResults(Dictionary<string, IViewModel> viewModels, ViewModelValue upperResult, ViewModelValue lowerResult)
        {
            bool isUpperUpdated = false;
            bool isLowerUpdated = false;
            // Both parameter values are cast straight to NFTraceDataType, so their enum numbering
            // must match it.
            IEnumParameter trace1Type = _data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            IEnumParameter trace2Type = _data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            foreach (var one in viewModels)
            {
                var splitResultViewModel = one.Value as SplitTraceResultViewModel;
                if (splitResultViewModel != null)
                {
                    // Both checks run on the same model. For example, with trace 1 and trace 2
                    // both set to Gain, the Gain model fills both slots in one pass, and the loop
                    // returns right after.
                    if (splitResultViewModel.ResultType == (NFTraceDataType)trace1Type.Value)
                    {
                        upperResult.Value = splitResultViewModel;
                        isUpperUpdated = true;
                    }

                    if (splitResultViewModel.ResultType == (NFTraceDataType)trace2Type.Value)
                    {
                        lowerResult.Value = splitResultViewModel;
                        isLowerUpdated = true;
                    }

                    // The loop exits early only once both slots are set. Otherwise it scans every
                    // entry.
                    if (isUpperUpdated && isLowerUpdated)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the single result slot according to the current layout, reading the parameters
        /// fresh on each call.
        /// </summary>
        public void UpdateResult(Dictionary<string, IViewModel> allResults, ViewModelValue result)
        {
            IEnumParameter layout = _data.SafeGet<IEnumParameter>(NameStrings.Layout);
            IEnumParameter meterViewTrace = _data.SafeGet<IEnumParameter>(NameStrings.MeterViewTraceDataType);
            NoiseFigureEnums.Layout currentLayout = (NoiseFigureEnums.Layout)layout.Value;
            switch (currentLayout)
            {
                case NoiseFigureEnums.Layout.Meter:
                    // Starts as the noise figure meter, so a meter trace type that matches no case
                    // below falls back to it.
                    string meterViewID = NoiseFigureMeasViewModel.NfigResultNames.NfigMeter;
                    switch ((NFTraceDataType)meterViewTrace.Value)
                    {
                        case NFTraceDataType.Nfig:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.NfigMeter;
                            break;
                        case NFTraceDataType.Gain:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.GainMeter;
                            break;
                        case NFTraceDataType.Nfac:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.NfacMeter;
                            break;
                        case NFTraceDataType.Yfac:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.YfacMeter;
                            break;
                        case NFTraceDataType.Teff:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.TeffMeter;
                            break;
                        case NFTraceDataType.Phor:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.PhotMeter;
                            break;
                        case NFTraceDataType.Polf:
                            meterViewID = NoiseFigureMeasViewModel.NfigResultNames.PcoldMeter;
                            break;
                    }

                    // For example, Layout Meter with the meter trace type Phor selects the
                    // PhotMeter entry.
                    result.Value = allResults[meterViewID];
                    break;
                case NoiseFigureEnums.Layout.TabularEditor:
                    result.Value = allResults[NoiseFigureMeasViewModel.NfigResultNames.Table];
                    break;
                // SplitTrace and any other layout value put the overlay result here. Whether this
                // single slot is shown or the upper and lower pair instead is decided separately
                // by the visibility flags.
                case NoiseFigureEnums.Layout.SplitTrace:
                default:
                    result.Value = allResults[NoiseFigureMeasViewModel.NfigResultNames.OverlayTraces];
                    break;
            }
        }

        /// <summary>
        /// Requires CreateResults to have run, because _results is indexed directly below and a
        /// null dictionary would throw. Adds six values to the view model: four result slots and
        /// two visibility flags.
        /// </summary>
        public void CreateViewData(ViewModelBase viewModel)
        {
            ViewModelValue upperResult = new ViewModelValue("UpperResult");
            viewModel.AddValue(upperResult);

            ViewModelValue lowerResult = new ViewModelValue("LowerResult");
            viewModel.AddValue(lowerResult);

            ViewModelValue oneResult = new ViewModelValue("OneResult");
            viewModel.AddValue(oneResult);

            ViewModelValue settings = new ViewModelValue("Settings");
            viewModel.AddValue(settings);

            LocalBoolValue showOneResult = new LocalBoolValue("ShowOneResult");
            viewModel.AddValue(showOneResult);

            LocalBoolValue showTwoResults = new LocalBoolValue("ShowTwoResults");
            viewModel.AddValue(showTwoResults);

            // Set once here; no dependency value refreshes it.
            settings.Value = _results[NoiseFigureMeasViewModel.NfigResultNames.SettingsDisplay];

            IEnumParameter layout = _data.SafeGet<IEnumParameter>(NameStrings.Layout);
            // Its change action refreshes oneResult through UpdateResult from the layout
            // parameter. The lambda reads _results when it runs, not when it is built.
            var oneResultDep = new DependencyValue(_data, "oneResultDep", true, layout) {ChangedAction = () => { UpdateResult(_results, oneResult);}};
            viewModel.AddValue(oneResultDep);

            IEnumParameter trace1Type = _data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            IEnumParameter trace2Type = _data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            // Upper and lower are refreshed together through UpdateResults from the two trace data
            // types.
            var upperLowerDep = new DependencyValue(_data, "upperLowerDep", true, trace1Type, trace2Type) { ChangedAction = () => { UpdateResults(_results, upperResult, lowerResult); } }; ;
            viewModel.AddValue(upperLowerDep);

            IOnOffParameter overlay = _data.SafeGet<IOnOffParameter>(NameStrings.OverlayedTraces);
            // Two results are shown only in SplitTrace with overlay OFF; every other combination
            // shows the single result. The two flags are always set as opposites.
            var visibleDep = new DependencyValue(_data, "visibleDep", true, layout, overlay)
                {
                    ChangedAction =
                        () =>
                            {
                                // Any overlay value other than ON counts as off. For example,
                                // SplitTrace with overlay OFF shows the upper and lower pair.
                                // SplitTrace with overlay ON, or the Meter or TabularEditor
                                // layout, shows the single slot.
                                if ((NoiseFigureEnums.Layout)layout.Value == NoiseFigureEnums.Layout.SplitTrace
                                    && overlay.Value != OnOffValue.ON)
                                {
                                    showOneResult.Value = false;
                                    showTwoResults.Value = true;
                                }
                                else
                                {
                                    showOneResult.Value = true;
                                    showTwoResults.Value = false;
                                }
                            }
                };
            viewModel.AddValue(visibleDep);
        }
    }
}
