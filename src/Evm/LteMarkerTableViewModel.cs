/*
 * Runs the LTE EVM marker table: it extends the swept SA marker table view model, takes each
 * cell's text from the LTE EVM marker adapter, and adds a results drop-down child plus downlink
 * and uplink trace-result values. The link type is read from the DemodLTELinkType parameter, and
 * on activation or a link-type change the matching trace-result value is reset. The ShowResultMenu
 * action opens the drop-down seeded with the current result. When the user picks a different
 * result, it reports that choice through DataChangedCallback.
 */
using System;
using System.Linq;
using System.Windows;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.SA.Data;
using AgtMMF = Agilent.SA.Drawing.AgtMMF;
using System.Windows.Media;
using Agilent.SA.Types;
using System.Windows.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [ViewAttribute(typeof(Xsa.Presentation.SweptSA.MarkerTable))]
	public class LteMarkerTableViewModel : Xsa.Presentation.SweptSA.MarkerTableViewModel
	{
		private LteEvmMarkerAdapter _markerAdapter;
	    /// <summary>
	    /// Drop-down state reused across every Show call; before each call its downlink or uplink
	    /// result name is set from the matching trace-result value.
	    /// </summary>
	    private LteWndDropDownData _params;
        private Keysight.SA.Data.IEnumParameter _direction;
        /// <summary>
        /// May be null, so callers check it before invoking; it receives this view model and the
        /// newly picked downlink or uplink result enum.
        /// </summary>
        public Action<IViewModel, object> DataChangedCallback;
        /// <summary>
        /// Holds the enum default until Initialize reads the link-type parameter.
        /// </summary>
        public LteLinkType CurrentLinkType { get; private set; }

	    /// <summary>
	    /// Wraps the DownlinkResultForTraceMarker enum parameter that Initialize adds under this
	    /// key.
	    /// </summary>
	    public EnumParamValue DlTraceData
	    {
            get { return (EnumParamValue)Values["DlTraceData"]; }
	    }
	    public EnumParamValue UlTraceData
        {
            get { return (EnumParamValue)Values["UlTraceData"]; }
        }
        
        public LteMarkerTableViewModel(LteEvmMarkerAdapter adapter, IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(adapter, viewData, info, parent, viewLocator, serviceContext)
        {
            _markerAdapter = adapter;
            _params = new LteWndDropDownData();

            // Initialize runs here only for this exact type, so a derived class can finish its own
            // constructor before initializing.
            if (GetType() == typeof(LteMarkerTableViewModel))
                Initialize();
        }

        public void Initialize()
        {
            base.Initialize();
            ////Adding result selector widget
            LteWndDropdownViewModel resultSelectorChild = new LteWndDropdownViewModel(this, ViewData, ViewLocator.CreateChild("ResultsMenu", default(LocatorTokenFlags)), ServiceContext);
            // These three entries are removed from the child's values so the widget added here
            // does not carry them.
            resultSelectorChild.Values.Remove("TraceCc");
            resultSelectorChild.Values.Remove("TraceFormat");
            resultSelectorChild.Values.Remove("ConfigureWindows");
            AddChild(resultSelectorChild, true, false);
            
            //Result Selector
            AddValue("DlTraceData", new EnumParamValue((IEnumParameter)Measurement.DataDictionary["DownlinkResultForTraceMarker"]));
            AddValue("UlTraceData", new EnumParamValue((IEnumParameter)Measurement.DataDictionary["UplinkResultForTraceMarker"]));

            _direction = Data.SafeGet<IEnumParameter>("DemodLTELinkType");
            // CurrentLinkType starts from the link type parameter, and SetVisibility runs whenever
            // it changes, keeping CurrentLinkType in step with the measurement.
            AddValue(new DependencyValue(Data, "ActiveResultListDependency", _direction) { ChangedAction = SetVisibility });
            // SafeGet can yield null when the parameter is absent, in which case CurrentLinkType
            // keeps its default.
            if (_direction != null)
            {
                CurrentLinkType = (LteLinkType)_direction.Value;
            }

            // A ShowResultMenu entry already present is removed so the action below can be added
            // under the same name.
            Values.Remove("ShowResultMenu");

            //Added to show Downlink or Uplink result options for Result menu on graph on button click
            AddValue(new LocalActionValue("ShowResultMenu")
            {
                Action= () =>
                {
                    // Without a drop-down child there is nothing to show, so the action does
                    // nothing.
                    LteWndDropdownViewModel resultSelectorWidget = ChildViewModels.OfType<LteWndDropdownViewModel>().FirstOrDefault();
                    if (resultSelectorWidget == null) return;
                    IViewModel resultSet = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
                    

                    //ResultSelectors
                    if (CurrentLinkType== LteLinkType.Downlink)
                    {
                        // The Downlink branch reads and reports only downlink results; every other
                        // link type takes the uplink branch.
                        var resultDataValue = (IEnumViewValue)this.Values["DlTraceData"];
                        
                        //Assigning item from the "Result" dropdown as list is populated from the selected item
                        _params.DownlinkResultName = (LteAdvEvmDownlinkResult)resultDataValue.Value;

                        //Added to populate the "Results" dropdown on Button click on graph instead of choosing the dropdown manually
                        resultSelectorWidget.Show((UIHelper.FindChild<ResultPanelTitle>(View)), _params, Enumerable.Empty<string>(), (paras) =>
                        {
                            // Reports only a real change that is not EVMVsSymbol. Example: with
                            // DlTraceData at EVMVsSymbol, picking another result invokes the
                            // callback with it, while picking EVMVsSymbol invokes nothing.
                            if((LteAdvEvmDownlinkResult)resultDataValue.Value != paras.DownlinkResultName && paras.DownlinkResultName != LteAdvEvmDownlinkResult.EVMVsSymbol )
                            {
                                if (DataChangedCallback != null)
                                {
                                    DataChangedCallback(this, paras.DownlinkResultName);
                                }
                            }
                        });
                    }
                    else
                    {
                        var resultDataValue = (IEnumViewValue)this.Values["UlTraceData"];
                        
                        // Seeds the drop-down with the current uplink result so its list starts
                        // from that selection.
                        _params.UplinkResultName = (LteAdvEvmUplinkResult)resultDataValue.Value;
                        //Added to populate the "Results" dropdown on Button click on graph instead of choosing the dropdown manually
                        resultSelectorWidget.Show((UIHelper.FindChild<ResultPanelTitle>(View)), _params, Enumerable.Empty<string>(), (paras) =>
                        {
                            // Same rule as downlink: a pick equal to UlTraceData's current value,
                            // or OffPowerTTI, is not reported.
                            if ((LteAdvEvmUplinkResult)resultDataValue.Value != paras.UplinkResultName && paras.UplinkResultName != LteAdvEvmUplinkResult.OffPowerTTI )
                            {
                                if (DataChangedCallback != null)
                                {
                                    DataChangedCallback(this, paras.UplinkResultName);
                                }
                            }

                        });
                    }
                }
            });

        }

        protected override void Activated(object view)
        {
            // Base activation runs first; the trace result is then reset for the current link
            // type.
            base.Activated(view);
            SetMarkerTableTraceName();
        }

        private void SetVisibility()
        {
            // Re-reads the parameter on each change and casts it to LteLinkType before resetting
            // the trace result.
            CurrentLinkType = (LteLinkType)_direction.Value;
            SetMarkerTableTraceName();
        }

        private void SetMarkerTableTraceName()
        {
            // Only the value for the current link direction is reset; the other direction keeps
            // its value.
            if (CurrentLinkType == LteLinkType.Downlink)
            {
                DlTraceData.Value = LteAdvEvmDownlinkResult.EVMVsSymbol;
            }
            else
            {
                UlTraceData.Value = LteAdvEvmUplinkResult.OffPowerTTI;
            }
        }

        protected override void AddWindowTitle()
        {
            // The title is a function, so the resource string is fetched each time the label is
            // requested.
            WindowTitle.LabelFunc = () =>
            {
                return SoftpanelResources.Methods.MarkerTable();
            };
        }

        protected override void ConfigureMarkerTable()
        {
            var selectedMarker = Data.SafeGet<IIntParameter>(_markerAdapter.Keys.SelectedMarker);
            // Maps the 1-based marker parameter to a 0-based table row. Example: marker 3 selects
            // row 2, and selecting row 0 writes 1.
            AddValue(new TransformedParamValue<int>(selectedMarker, "SelectedIndex") { GetFunction = p => (int)p.Value - 1, SetFunction = (p, v) => p.Value = v + 1 });
            // The row count is asked of the adapter on each query, so it follows markers being
            // added or removed.
            AddValue(new LocalDataTable("MarkerTable") { RowCountFunction = () => _markerAdapter.GetNumberOfMarkers() });
            // Shows row plus one, so row 0 is labelled marker 1, matching the selection mapping
            // above.
            MarkerTable.AddColumn(new TableResultColumn("Index") { LabelFunction = SoftpanelResources.Methods.Marker, GetFunction = (i) => i + 1 });
            MarkerTable.AddColumn(new TableResultColumn("Mode") { LabelFunction = SoftpanelResources.Methods.Mode, GetFunction = (i) => GetModeString(i) });
            // Cell text and colour both come from the adapter, so each trace number appears in its
            // trace's brush.
            MarkerTable.AddColumn(new TableResultColumn("Trace") { LabelFunction = SoftpanelResources.Methods.Trace, GetFunction = (i) => GetTraceNumberString(i), StyleFunc = i => _markerAdapter.GetTraceBrush(i, View) });
            // The delta columns have empty headers; only their cells carry text.
            MarkerTable.AddColumn(new TableResultColumn("Delta") { LabelFunction = () => { return ""; }, GetFunction = (i) => GetDeltaString(i) });
            MarkerTable.AddColumn(new TableResultColumn("FuncDelta") { LabelFunction = () => { return ""; }, GetFunction = (i) => GetFuncDeltaString(i) });
            MarkerTable.AddColumn(new TableResultColumn("XValue") { LabelFunction = () => { return "X"; }, GetFunction = (i) => GetXString(i) });
            MarkerTable.AddColumn(new TableResultColumn("YValue") { LabelFunction = () => { return "Y"; }, GetFunction = (i) => GetYString(i) });
            MarkerTable.AddColumn(new TableResultColumn("Function") { LabelFunction = SoftpanelResources.Methods.Function, GetFunction = (i) => GetFunctionLabel(i) });
            MarkerTable.AddColumn(new TableResultColumn("FunctionWidth") { LabelFunction = SoftpanelResources.Methods.FunctionWidth, GetFunction = (i) => GetFunctionWidthString(i) });
            MarkerTable.AddColumn(new TableResultColumn("FunctionValue") { LabelFunction = SoftpanelResources.Methods.FunctionValue, GetFunction = (i) => GetFunctionValueString(i) });
        }

        protected override string GetTraceNumberString(int index)
        {
            int trace = _markerAdapter.GetTraceNumber(index);
            // An adapter result of -1 is shown as a blank cell; any other trace number is shown as
            // its digits.
            return trace != -1 ? trace.ToString() : String.Empty;
        }

        protected override string GetYString(int index)
        {
            // Uses the adapter's table-specific Y string rather than its plain Y text.
            return _markerAdapter.GetTableYString(index);
        }

        protected override string GetXString(int index)
        {
            return _markerAdapter.GetXString(index);
        }

        protected override string GetFunctionValueString(int index)
        {
            // The function value cell shows the adapter's band result for that marker.
            return _markerAdapter.GetBandResult(index);
        }

        protected override string GetFunctionWidthString(int index)
        {
            // Width text comes directly from the adapter for the marker at this row.
            return _markerAdapter.GetFunctionWidth(index);
        }

        protected override string GetFunctionLabel(int index)
        {
            // The function name shown in the Function column comes from the adapter for this
            // marker.
            return _markerAdapter.GetFunctionLabel(index);
        }

     }
}
