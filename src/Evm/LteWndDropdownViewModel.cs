/*
 * Builds the drop-down panel that picks which LTE EVM result, component carrier and Y format a
 * trace window shows, and opens the window-configuration dialog. Initialize registers named
 * values: one result selector per link direction, a cascading tree for each, the carrier and
 * format selectors, and a configure action. Show is then called on each pop-up. It reads the
 * current DemodLTELinkType and disables results already on screen. It seeds the selectors from the
 * caller's data without firing their handlers, then opens the panel. Its dialog lambda copies
 * every selector into one shared LteWndDropDownData and hands it to the caller's callback.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// The view model is bound to LteWndDropdownView. Its values are looked up by the string keys
    /// given in Initialize ("DlTraceData", "UlTraceData", "TraceCc", "TraceFormat"), so the keys in
    /// Show and the private properties must match them exactly.
    /// </summary>
    [View(typeof(LteWndDropdownView))]
    public class LteWndDropdownViewModel : DialogViewModelBase
    {
        #region Private data
        /// <summary>
        /// This one instance is created in the constructor and refilled by every Show. Each result
        /// callback therefore receives the same object rather than a fresh copy.
        /// </summary>
        private LteWndDropDownData _params;
        /// <summary>
        /// This is the view data that supplies the DemodLTELinkType parameter and, cast to
        /// MeasurementViewData, the trace used by the configure dialog.
        /// </summary>
        private IViewDataEx _viewData;
        #endregion
        /// <summary>
        /// The constructor calls this only when the runtime type is exactly this class. A derived
        /// class must call it itself, or none of the values that Show casts and indexes will exist.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The link-type parameter is captured once and reused by both visibility modifiers
            // below. Each modifier reads its current value whenever it is evaluated.
            IEnumParameter direction = _viewData.Data.SafeGet<IEnumParameter>("DemodLTELinkType");
            // This is the downlink result selector. It starts on Diagram and is visible only while
            // the link type is Downlink, because the modifier compares direction.Value against
            // LteLinkType.Downlink and lists direction as its dependency.
            var downlinkResultName = new LocalEnumValueEx<LteAdvEvmDownlinkResult>("DlTraceData")
            {
                Value = LteAdvEvmDownlinkResult.Diagram,
                LabelFunc = SoftpanelResources.Methods.Data,
                Converter = new LteLocalEnumConverter<LteAdvEvmDownlinkResult>(),
                Modifier = new ValueModifier<LocalValueEx<LteAdvEvmDownlinkResult>>(
                    pv => pv.IsVisible = (LteLinkType)direction.Value == LteLinkType.Downlink, new object[] { direction })
            };
            AddValue(downlinkResultName);

            // This is the uplink counterpart of the selector above, with the same start value and
            // converter pattern. It is visible only while the link type is Uplink, so at any
            // moment at most one of the two selectors shows.
            var uplinkResultName = new LocalEnumValueEx<LteAdvEvmUplinkResult>("UlTraceData")
            {
                Value = LteAdvEvmUplinkResult.Diagram,
                LabelFunc = SoftpanelResources.Methods.Data,
                Converter = new LteLocalEnumConverter<LteAdvEvmUplinkResult>(),
                Modifier = new ValueModifier<LocalValueEx<LteAdvEvmUplinkResult>>(
                    pv => pv.IsVisible = (LteLinkType)direction.Value == LteLinkType.Uplink, new object[] { direction })
            };
            AddValue(uplinkResultName);

            // Downlink result name cascading group is create and set as the value's value explicitly.
            // Because the grouping of the result names isn't default group symbol like "/" like in platform resource key/value pairs.
            var downlinkResultCascadingInfo = new LocalValue<object>("DownlinkResultCascadingInfo")
            {
                Value = new XCascadingListNode(null, SoftpanelResources.Methods.RootString,
                    new XCascadingListNodeParams(
                        new Func<string>[] { SoftpanelResources.Methods.GroupWithoutSymbol, SoftpanelResources.Methods.Result }))
                {
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Predemod))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.DemodEVMMeas,
                                        LteAdvEvmDownlinkResult.DemodMERMeas,
                                        LteAdvEvmDownlinkResult.DemodPilotMERMeas,
                                        LteAdvEvmDownlinkResult.DemodErrorVectorSpec,
                                        LteAdvEvmDownlinkResult.DemodChannelFreqResp),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Demod))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.DemodPdschResults,
                                        LteAdvEvmDownlinkResult.DemodPbchResults,
                                        LteAdvEvmDownlinkResult.DemodPcfichResults,
                                        LteAdvEvmDownlinkResult.DemodPdcchResults,
                                        LteAdvEvmDownlinkResult.DemodMchReport),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.DemodError))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.DemodLTETestModelErrSummary,
                                        LteAdvEvmDownlinkResult.DemodPssTiming,
                                        LteAdvEvmDownlinkResult.DemodSssTiming,
                                        LteAdvEvmDownlinkResult.DemodTxTiming,
                                        LteAdvEvmDownlinkResult.DemodChanEstTapsFd,
                                        LteAdvEvmDownlinkResult.DemodNeighbor,
                                        LteAdvEvmDownlinkResult.DemodSrsTimeCharact,
                                        LteAdvEvmDownlinkResult.DemodLtePscConstDiagram,
                                        LteAdvEvmDownlinkResult.DemodLteSscConstDiagram,
                                        LteAdvEvmDownlinkResult.DemodLtePdschConstDiagram,
                                        LteAdvEvmDownlinkResult.DemodECTMeas),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Tables))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.ReportTableL1Id,
                                        LteAdvEvmDownlinkResult.ReportTableUeC,
                                        LteAdvEvmDownlinkResult.ReportTableNcell,
                                        LteAdvEvmDownlinkResult.ReportFtlTable,
                                        LteAdvEvmDownlinkResult.ReportPucchID,
                                        LteAdvEvmDownlinkResult.ReportPucchIDSummarized),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Response))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.ReplayDemodSymbolTable,
                                        LteAdvEvmDownlinkResult.TrackingHistRepDemodSymbolTable,
                                        LteAdvEvmDownlinkResult.TrackingSummaryTable,
                                        LteAdvEvmDownlinkResult.TrackingResultsQPSK,
                                        LteAdvEvmDownlinkResult.TrackingResultsQAM),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.MIMO))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.MimoSinr,
                                    LteAdvEvmDownlinkResult.MimoChEigen,
                                    LteAdvEvmDownlinkResult.MimoPrecMat,
                                    LteAdvEvmDownlinkResult.MimoPhaseNoiseSp,
                                    LteAdvEvmDownlinkResult.MimoSnrDistribution),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.ACP))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.AcpSeLow,
                                    LteAdvEvmDownlinkResult.AcpSeHigh,
                                    LteAdvEvmDownlinkResult.AcpMeasuredSpectrum,
                                    LteAdvEvmDownlinkResult.AcpWeightedSe,
                                    LteAdvEvmDownlinkResult.AcpCumulativeSe,
                                    LteAdvEvmDownlinkResult.AcpSefft),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.OBW))
                        .AddEnumNodes(LteAdvEvmDownlinkResult.ObwOccpBw,
                                    LteAdvEvmDownlinkResult.ObwPower,
                                    LteAdvEvmDownlinkResult.ObwOccpChart,
                                    LteAdvEvmDownlinkResult.ObwPowerPerPrb,
                                    LteAdvEvmDownlinkResult.ObwMeasuredSpectrum,
                                    LteAdvEvmDownlinkResult.ObwSummary),
                LteAdvEvmDownlinkResult.Question.GenOneCascadingListNode(),
                LteAdvEvmDownlinkResult.Diagram.GenOneCascadingListNode()
                }
            };
            // The downlink tree has a root with two levels, group then result. It holds eight
            // groups: Predemod, Demod, DemodError, Tables, Response, MIMO, ACP and OBW. Question
            // and Diagram are appended after the groups as single nodes directly under the root.
            AddValue(downlinkResultCascadingInfo);

            // Uplink result name cascading group is create and set as the value's value explicitly.
            // Because the grouping of the result names isn't default group symbol like "/" like in platform resource key/value pairs.
            var uplinkResultCascadingInfo = new LocalValue<object>("UplinkResultCascadingInfo")
            {
                Value = new XCascadingListNode(null, SoftpanelResources.Methods.RootString,
                    new XCascadingListNodeParams(
                        new Func<string>[] { SoftpanelResources.Methods.GroupWithoutSymbol, SoftpanelResources.Methods.Result }))
                {
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Predemod))
                        .AddEnumNodes(LteAdvEvmUplinkResult.DemodEVMMeas,
                                        LteAdvEvmUplinkResult.DemodMERMeas,
                                        LteAdvEvmUplinkResult.DemodPilotMERMeas,
                                        LteAdvEvmUplinkResult.DemodErrorVectorSpec,
                                        LteAdvEvmUplinkResult.DemodChannelFreqResp),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Demod))
                        .AddEnumNodes(LteAdvEvmUplinkResult.DemodPuschResults,
                                        LteAdvEvmUplinkResult.DemodPrachResults,
                                        LteAdvEvmUplinkResult.DemodPucchResults,
                                        LteAdvEvmUplinkResult.DemodSrResult,
                                        LteAdvEvmUplinkResult.DemodPucchFormat2Result,
                                        LteAdvEvmUplinkResult.DemodPucchFormat2ResultAck_Nack,
                                        LteAdvEvmUplinkResult.DemodPucchFormat3Result,
                                        LteAdvEvmUplinkResult.DemodResultSummary,
                                        LteAdvEvmUplinkResult.DemodErrorSummary,
                                        LteAdvEvmUplinkResult.DemodFemtoAckNack,
                                        LteAdvEvmUplinkResult.DemodFemtoData),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.DemodError))
                        .AddEnumNodes(LteAdvEvmUplinkResult.DemodCrsTiming,
                                        LteAdvEvmUplinkResult.DemodTxTiming,
                                        LteAdvEvmUplinkResult.DemodSrsEvmDefineSubcarrierBW,
                                        LteAdvEvmUplinkResult.DemodSrsEvmEqual,
                                        LteAdvEvmUplinkResult.DemodSrsEvmPow,
                                        LteAdvEvmUplinkResult.DemodSrsEvmSubcarrier,
                                        LteAdvEvmUplinkResult.DemodSrsResult,
                                        LteAdvEvmUplinkResult.DemodSrsTimeCharact,
                                        LteAdvEvmUplinkResult.DemodSrsPower,
                                        LteAdvEvmUplinkResult.DemodFemtoConstDiag,
                                        LteAdvEvmUplinkResult.DemodFemtoChanEst,
                                        LteAdvEvmUplinkResult.DemodFemtoChanPower,
                                        LteAdvEvmUplinkResult.DemodFemtoAckNackConst),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Tables))
                        .AddEnumNodes(LteAdvEvmUplinkResult.ReportTableChannelBitmap,
                                        LteAdvEvmUplinkResult.ReportTableL1Id,
                                        LteAdvEvmUplinkResult.ReportTableUeC,
                                        LteAdvEvmUplinkResult.ReportTableNcell, 
                                        LteAdvEvmUplinkResult.ReportFtlTable,
                                        LteAdvEvmUplinkResult.ReportSrsTiming),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.Response))
                        .AddEnumNodes(LteAdvEvmUplinkResult.ReplayDemodSymbolTable,
                                        LteAdvEvmUplinkResult.TrackingHistRepDemodSymbolTable,
                                        LteAdvEvmUplinkResult.TrackingSummaryTable,
                                        LteAdvEvmUplinkResult.TrackingResultsQPSK,
                                        LteAdvEvmUplinkResult.TrackingResultsQAM,
                                        LteAdvEvmUplinkResult.TrackingResults256QAM),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.ACP))
                        .AddEnumNodes(LteAdvEvmUplinkResult.AcpSeLow,
                                    LteAdvEvmUplinkResult.AcpSeHigh, 
                                    LteAdvEvmUplinkResult.AcpMeasuredSpectrum,
                                    LteAdvEvmUplinkResult.AcpWeightedSe, 
                                    LteAdvEvmUplinkResult.AcpCumulativeSe, 
                                    LteAdvEvmUplinkResult.AcpSefft),
                    (new XCascadingListNode(null, SoftpanelResources.Methods.OBW))
                        .AddEnumNodes(LteAdvEvmUplinkResult.ObwOccpBw, 
                                    LteAdvEvmUplinkResult.ObwPower,
                                    LteAdvEvmUplinkResult.ObwOccpChart, 
                                    LteAdvEvmUplinkResult.ObwPowerPerPrb, 
                                    LteAdvEvmUplinkResult.ObwMeasuredSpectrum,
                                    LteAdvEvmUplinkResult.ObwSummary),
                LteAdvEvmUplinkResult.Question.GenOneCascadingListNode(),
                LteAdvEvmUplinkResult.Diagram.GenOneCascadingListNode()
                }
            };
            // The uplink tree has the same shape as the downlink one. It has no MIMO group, and
            // its Response group adds TrackingResults256QAM. Question and Diagram again sit
            // directly under the root.
            AddValue(uplinkResultCascadingInfo);

            // This is the component-carrier selector. Show seeds it from paras.SelectedCC and
            // reads it back into _params.SelectedCC.
            var selectedCCValue = new LocalEnumValue<LteAdvComponentCarrier>("TraceCc")
            {
                LabelFunc = () => SoftpanelResources.Methods.ComponentCarrier()
            };
            AddValue(selectedCCValue);

            // This is the Y-coordinate format selector. A change to it closes the panel without
            // marking the layout dirty, unlike result-name and carrier changes.
            var selectedFormatValue = new LocalEnumValue<YCoordinateType>("TraceFormat")
            {
                LabelFunc = () => SoftpanelResources.Methods.Format()
            };
            AddValue(selectedFormatValue);

            // The configure dialog is built once, here, for the trace held by the view data. It is
            // registered as a child so the action below can open that same instance on every
            // click.
            IViewModel configureWindowsDialog = new LteWndConfigViewModel(((MeasurementViewData)_viewData).Trace, this, ViewLocator.CreateChild("Configure"), ServiceContext);
            AddChild(configureWindowsDialog);

            // The action opens the configure dialog first and then closes this drop-down, so the
            // dialog is requested while this panel is still open.
            ActionValue configureWindows = new ActionValue("ConfigureWindows")
            {
                LabelFunc = SoftpanelResources.Methods.ConfigureWindows,
                Action = () =>
                {
                    NavigationService.OpenDialog(configureWindowsDialog);
                    Close();
                }
            };
            AddValue(configureWindows);
        }

        /// <summary>
        /// The link-type parameter is not read here. Initialize and Show each read DemodLTELinkType
        /// at the time they run.
        /// </summary>
        public LteWndDropdownViewModel(IViewModel parent, IViewDataEx viewData, Locator locator, ServiceContext serviceContext) : base(parent, locator, serviceContext)
        {
            _viewData = viewData;
            _params = new LteWndDropDownData();
            // Initialize runs only for this exact type. This lets a subclass finish its own
            // construction before calling Initialize itself.
            if (GetType() == typeof(LteWndDropdownViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Call this in the View when the PopUp is opened to initialize the ViewModel.
        /// 
        /// This is a dirty little hack which enables us to reinitialize values.
        /// these values are initialized to the traces on that PopUp.
        /// 
        /// </summary>
        public void Show(FrameworkElement resultTitleControl, LteWndDropDownData paras, IEnumerable<object> resultsNamesDisplayed, Action<LteWndDropDownData> resultCallback)
        {

            // Find the result name content of the respective trace.
            var selectedCCValue = (LocalEnumValue<LteAdvComponentCarrier>)Values["TraceCc"];
            // The casts match the value types registered in Initialize. The null checks below
            // guard both selectors before any use.
            var selectedFormatValue = (LocalEnumValue<YCoordinateType>)Values["TraceFormat"];

            // find whether the displayed result names
            // are displayed, and if so disable the context menu item to show the result again
            IEnumParameter direction = _viewData.Data.SafeGet<IEnumParameter>("DemodLTELinkType");
            // Only the selector for the current link direction is prepared. The other selector
            // keeps whatever value it held from earlier calls.
            if ((LteLinkType)direction.Value == LteLinkType.Downlink)
            {
                // Only entries whose value is a downlink enum are visited. Each one is enabled
                // unless resultsNamesDisplayed contains it. Contains on an object sequence
                // compares the boxed enums with Equals, so a displayed
                // LteAdvEvmDownlinkResult.ObwPower matches the ObwPower entry.
                DownlinkTraceData.Values.Select(info => info.Value).OfType<LteAdvEvmDownlinkResult>().ForEach(resultName =>
                {
                    var isResultDisplayed = resultsNamesDisplayed.Contains(resultName);
                    var resultValue = DownlinkTraceData.Values[resultName];
                    resultValue.IsEnabled = !isResultDisplayed;
                    // An enabled entry gets an empty message, so text left over from a previous
                    // Show does not remain.
                    resultValue.DisabledErrorMsg = isResultDisplayed ? "Result is already visible" : "";
                });
                // OnChange is cleared before seeding and restored afterwards. Otherwise, putting
                // paras.DownlinkResultName into the selector could run DLResultSettingOnChanged,
                // which closes the panel and marks the layout dirty before the user has chosen
                // anything.
                DownlinkTraceData.OnChange = null;
                DownlinkTraceData.Value = paras.DownlinkResultName;
                DownlinkTraceData.OnChange = DLResultSettingOnChanged;

                // The same detach, seed and reattach order applies to the carrier and format
                // selectors. C# picks the DLResultSettingOnChanged overload that matches each
                // value's enum type.
                if (selectedCCValue != null)
                {
                    selectedCCValue.OnChange = null;
                    selectedCCValue.Value = paras.SelectedCC;
                    selectedCCValue.OnChange = DLResultSettingOnChanged;
                }
                if (selectedFormatValue != null)
                {
                    selectedFormatValue.OnChange = null;
                    selectedFormatValue.Value = paras.SelectedFormat;
                    selectedFormatValue.OnChange = DLResultSettingOnChanged;
                }

                // The lambda given to the dialog service reads all selectors when it is invoked.
                // It copies both result names, even though only the downlink one was seeded in
                // this branch.
                this.DialogService.Show(this, resultTitleControl, () =>
                {
                    // Both directions are written so the caller always receives a complete
                    // LteWndDropDownData. The uplink name is whatever that selector last held.
                    _params.DownlinkResultName = DownlinkTraceData.Value;
                    _params.UplinkResultName = UplinkTraceData.Value;

                    if (selectedCCValue != null)
                    {
                        _params.SelectedCC = selectedCCValue.Value;
                    }
                    if (selectedFormatValue != null)
                    {
                        _params.SelectedFormat = selectedFormatValue.Value;
                    }

                    // The caller receives the shared _params instance. Anything it keeps is
                    // overwritten by the next Show.
                    resultCallback(_params);
                });

            }
            else
            {
                // This is the uplink mirror of the downlink branch. It disables uplink results
                // that resultsNamesDisplayed already contains and clears the message on the rest.
                UplinkTraceData.Values.Select(info => info.Value).OfType<LteAdvEvmUplinkResult>().ForEach(resultName =>
                {
                    var isResultDisplayed = resultsNamesDisplayed.Contains(resultName);
                    var resultValue = UplinkTraceData.Values[resultName];
                    resultValue.IsEnabled = !isResultDisplayed;
                    resultValue.DisabledErrorMsg = isResultDisplayed ? "Result is already visible" : "";
                });
                // Seeding with the handler detached keeps ULResultSettingOnChanged from closing
                // the panel because of the programmatic value.
                UplinkTraceData.OnChange = null;
                UplinkTraceData.Value = paras.UplinkResultName;
                UplinkTraceData.OnChange = ULResultSettingOnChanged;

                if (selectedCCValue != null)
                {
                    selectedCCValue.OnChange = null;
                    selectedCCValue.Value = paras.SelectedCC;
                    selectedCCValue.OnChange = ULResultSettingOnChanged;
                }
                if (selectedFormatValue != null)
                {
                    selectedFormatValue.OnChange = null;
                    selectedFormatValue.Value = paras.SelectedFormat;
                    selectedFormatValue.OnChange = ULResultSettingOnChanged;
                }

                // The callback is the same as in the downlink branch. It gathers both result names
                // plus carrier and format into _params and passes that object on.
                this.DialogService.Show(this, resultTitleControl, () =>
                {
                    _params.DownlinkResultName = DownlinkTraceData.Value;
                    _params.UplinkResultName = UplinkTraceData.Value;

                    if (selectedCCValue != null)
                    {
                        _params.SelectedCC = selectedCCValue.Value;
                    }
                    if (selectedFormatValue != null)
                    {
                        _params.SelectedFormat = selectedFormatValue.Value;
                    }

                    resultCallback(_params);
                });
            }
        }

        #region private properties
        /// <summary>
        /// The cast assumes Initialize registered "DlTraceData" as a LocalEnumValueEx of the
        /// downlink enum.
        /// </summary>
        private LocalEnumValueEx<LteAdvEvmDownlinkResult> DownlinkTraceData
        {
            get { return (LocalEnumValueEx<LteAdvEvmDownlinkResult>)this.Values["DlTraceData"]; }
        }
        private LocalEnumValueEx<LteAdvEvmUplinkResult> UplinkTraceData
        {
            get { return (LocalEnumValueEx<LteAdvEvmUplinkResult>)this.Values["UlTraceData"]; }
        }

        #endregion
        #region private methods

        /// <summary>
        /// Choosing a new downlink result closes the panel and marks the selected result set's
        /// layout dirty.
        /// </summary>
        private void DLResultSettingOnChanged(LteAdvEvmDownlinkResult res)
        {
            CustomizedClose();
        }
        private void ULResultSettingOnChanged(LteAdvEvmUplinkResult res)
        {
            CustomizedClose();
        }
        /// <summary>
        /// A carrier change is handled like a result change: the panel closes and the layout is
        /// marked dirty.
        /// </summary>
        private void DLResultSettingOnChanged(LteAdvComponentCarrier res)
        {
            CustomizedClose();
        }
        private void ULResultSettingOnChanged(LteAdvComponentCarrier res)
        {
            CustomizedClose();
        }
        /// <summary>
        /// A format change closes the panel with changeIsDirty false, so the result set's IsDirty
        /// is left as it was.
        /// </summary>
        private void DLResultSettingOnChanged(YCoordinateType res)
        {
            CustomizedClose(false);
        }
        private void ULResultSettingOnChanged(YCoordinateType res)
        {
            CustomizedClose(false);
        }

        /// <summary>
        /// When changeIsDirty is true, the layout is flagged dirty before closing. When it is
        /// false, the method only closes.
        /// </summary>
        private void CustomizedClose(bool changeIsDirty = true)
        {
            if (changeIsDirty)
            {
                // Set layout dirty flag explicitly, because custom button eating the default Save Layout action
                var resultSet = (ResultSetViewModel)this.GetService<INavigationService>().SelectedResultSet;
                // The selected result set from the navigation service is cast to
                // ResultSetViewModel. Setting its IsDirty to true marks the changed layout.
                resultSet.IsDirty.Value = true;
            }

            // Closing comes after the dirty flag is set, so the flag is already in place when the
            // panel's close runs.
            this.Close();
        }
        #endregion
    }
}
