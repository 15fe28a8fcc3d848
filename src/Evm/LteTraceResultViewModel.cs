/*
 * Backs one numbered trace window of the LTE EVM display. Initialize binds the window's parameters
 * from the measurement data dictionary (trace data name, component carrier, downlink and uplink
 * result, Y format, link type) and replaces ShowResultMenu with an action that opens the results
 * drop-down and writes back one changed choice. The title is the one-based window number plus the
 * trace data name, tagged LTE or NB-IoT. On activation the view's draw engine is connected to the
 * measurement display, with per-trace state kept in DrawEngineStates, and save/recall hands result
 * selection to the parent LteEvmViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using System.Windows;

using System.Diagnostics;

using Keysight.XFramework.Controls.Infrastructure;

using Agilent.SA.Measurements;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Types;
using Xsa.Presentation.Graph;

using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;
using UIHelper = Keysight.XFramework.Controls.Infrastructure.UIHelper;

namespace Xsa.Presentation.Evm
{
	[View(typeof(LteTraceResultView))]
	public class LteTraceResultViewModel : TraceResultViewModelBase, ILteTraceResultViewModel
	{
		/// <summary>
		/// Returned unchanged by CreateMarkerAdapter, so it is null when the constructor got no
		/// adapter.
		/// </summary>
		private LteEvmMarkerAdapter _markerAdapter;

		private LteWndDropDownData _params;

		private ILteaMeasurementDisplay _lteaMeasDisp;

		public int TraceIndex{ get; set; }

		public int TraceIndex0{ get; set; }

		/// <summary>
		/// Called with (this, null) when the menu picks SymbolErrorClusterChannel (downlink) or
		/// AggregateClusterRSTP (uplink). Both delegates are invoked without null checks, so they
		/// must be set before the menu is used.
		/// </summary>
		public System.Action<IViewModel, object> DataChangedCallback;

		/// <summary>
		/// Checked on each menu change of result; when it returns true the new result is not
		/// applied.
		/// </summary>
		public System.Func<bool> IsMarkerTableOn;

		/// <summary>
		/// Same value as TraceIndex0; it selects this window's entries in the per-trace parameter
		/// arrays and gives the title number.
		/// </summary>
		private int _index;

		private IEnumParameter _direction;

		public LteTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, int index, LteEvmMarkerAdapter adapter = null) : base(viewData, info, parent, viewLocator, serviceContext)
		{
			_markerAdapter = adapter;
			// Index 2 gives TraceIndex 3 (one-based) and TraceIndex0 2 (zero-based).
			TraceIndex = index + 1;
			TraceIndex0 = index;
			_params = new LteWndDropDownData();

			if (GetType() == typeof(LteTraceResultViewModel))
			{
				Initialize(info, index);
			}
		}

		protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
		{
			return _markerAdapter;
		}

		public LteLinkType CurrentLinkType{ get; private set; }

		public StringParamValue WindowTitleParamValue
		{
			get
			{
				return (StringParamValue) Values["LteAdvEvmTotalResult"];
			}
		}

		/// <summary>
		///     Gets the window title.
		/// </summary>
		/// <returns>Window title.</returns>
		private string GetWindowTitle()
		{
			return WindowTitleString;
		}

		public string WindowTitleString
		{
			get
			{
				string result = ((ParamValue) WindowTitleParamValue).ValueAsString;
				// Code 1 appends " (LTE)", -1 appends " (NB-IoT)", and any other value adds no
				// tag. For example, _index 0, name "Summary" and code -1 give "1 Summary
				// (NB-IoT)".
				int linkType = _lteaMeasDisp.CheckLTENBIoTOnlyTrace(result);
				
				if (result.IndexOf("Derotated") >= 0) {
					result = result.Replace("Derotated", "De-rotated");
				}

				switch (linkType) {
					case 1:
						return (_index + 1).ToString() + " " + result + " (LTE)";
					case -1:
						return (_index + 1).ToString() + " " + result + " (NB-IoT)";
					default:
						return (_index + 1).ToString() + " " + result;
				}
			}
		}

		public EnumParamValue DlTraceData
		{
			get
			{
				return (EnumParamValue) Values["DlTraceData"];
			}
		}

		public EnumParamValue UlTraceData
		{
			get
			{
				return (EnumParamValue) Values["UlTraceData"];
			}
		}

		public void NotifyWindowTitleChanged()
		{
			// Raises the change notification first, then copies the title into Name and refreshes
			// the result title.
			NotifyOfPropertyChange("WindowTitleString");
			Name.Value = GetWindowTitle();
			RefreshResultTitle();
		}

		protected void Initialize(ValuesInfo info, int index)
		{
			_index = index;
			// _index and _lteaMeasDisp are set before anything else, because the title built below
			// reads both.
			_lteaMeasDisp = Measurement.GetInterface<ILteaMeasurementDisplay>();

			base.Initialize(info);

			AddChild(new LteWndDropdownViewModel(this, ViewData, ViewLocator.CreateChild("ResultsMenu"),
				ServiceContext));

			// The trace name key uses the one-based number; it is registered as
			// "LteAdvEvmTotalResult", which WindowTitleParamValue reads.
			AddValue(new StringParamValue(Measurement.DataDictionary[TraceStateFactory.KeyTrc(NameStringTrace.DataName, _index + 1, "")] as IStringParameter, "LteAdvEvmTotalResult"));
			// The carrier, downlink and uplink parameters come from arrays indexed by the
			// zero-based _index, so _index must lie within each array.
			AddValue("SelectedCCForTrace",
				new EnumParamValue(Measurement.DataDictionary[NameStringDisp.SelectCCForTrace[_index]] as IEnumParameter));

			AddValue("DlTraceData",
				new EnumParamValue(Measurement.DataDictionary[NameStringDisp.DownlinkResultForTrace[_index]] as IEnumParameter));

			AddValue("UlTraceData",
				new EnumParamValue(Measurement.DataDictionary[NameStringDisp.UplinkResultForTrace[_index]] as IEnumParameter));

			// The Y format parameter is looked up by the one-based trace number.
			IParameter format = MeasUtil.StateIndex1(Measurement.DataDictionary, NameStringTrace.YCoordinate, _index + 1);

			AddValue("TraceFormat",
				new EnumParamValue(format as IEnumParameter));
			
			_direction = Data.SafeGet<IEnumParameter>("DemodLTELinkType");
			AddValue("DemodLTELinkType", new EnumParamValue(_direction));
			// CurrentLinkType starts from the link-type parameter and is kept in step with it; the
			// results menu uses it to choose the downlink or uplink list.
			AddValue(new DependencyValue(Data, "ActiveResultListDependency", _direction) {
				ChangedAction = SetVisibility
			});
			// When the link-type parameter is missing, CurrentLinkType stays at its default value.
			if (_direction != null)
			{
				CurrentLinkType = (LteLinkType)_direction.Value;
			}

			((ParamValue) WindowTitleParamValue).OnChange = () =>
			{
				// Runs on every change of the trace data name, so the title, Name and result title
				// follow the selected result.
				NotifyWindowTitleChanged();
			};

			WindowTitle.LabelFunc = () =>
			{
				return GetWindowTitle();
			};

			ResultTitle.Value = GetWindowTitle();

			// Show result menu but we don't have a custom control for the button
			Values.Remove("ShowResultMenu");
			// Replaces the inherited ShowResultMenu entry with a local action that opens this
			// window's results drop-down.
			AddValue(new LocalActionValue("ShowResultMenu")
			{
				Action = () =>
				{
					// When there is no results-menu child, the action does nothing.
					LteWndDropdownViewModel resultsMenu = ChildViewModels.OfType<LteWndDropdownViewModel>().FirstOrDefault();

					if (resultsMenu == null)
					{
						return;
					}

					var selectedCCForTrace = (IEnumViewValue) Values["SelectedCCForTrace"];
					var selectedFormatForTrace = (IEnumViewValue) Values["TraceFormat"];
					var resultSet = (ResultSetViewModel) GetService<INavigationService>().SelectedResultSet;

					// The same _params object is refilled from the current values on each show and
					// comes back to the callback as paras.
					_params.SelectedCC = (LteAdvComponentCarrier)selectedCCForTrace.Value;
					_params.SelectedFormat = (YCoordinateType)selectedFormatForTrace.Value;

					if (CurrentLinkType == LteLinkType.DownLink) {
						var resultDataValue = (IEnumViewValue) Values["DlTraceData"];
						_params.DownlinkResultName = (LteAdvEvmDownlinkResult) resultDataValue.Value;

						// The callback applies at most one change, checked in order: result, then
						// carrier, then format. If only the carrier differs, the carrier is
						// written; if neither the result nor the carrier differs, the format is
						// written even when it is unchanged.
						resultsMenu.Show(
						   UIHelper.FindChild<ResultPanelTitle>(View, false), _params, Enumerable.Empty<string>(),
							(paras) => {

								if ((LteAdvEvmDownlinkResult) resultDataValue.Value != paras.DownlinkResultName) {
									// With the marker table on, paras is reset to the current
									// result and no parameter is written.
									if (IsMarkerTableOn()) {
										paras.DownlinkResultName = (LteAdvEvmDownlinkResult) resultDataValue.Value;

									} else if (paras.DownlinkResultName == LteAdvEvmDownlinkResult.SymbolErrorClusterChannel) {

										// This result is not written to the parameter; control
										// passes to DataChangedCallback instead.
										DataChangedCallback(this, null);

										return;

									} else {

										resultDataValue.Value = paras.DownlinkResultName;
									}
								}
								else if ((LteAdvComponentCarrier) selectedCCForTrace.Value != paras.SelectedCC) {
									selectedCCForTrace.Value = paras.SelectedCC;
								}
								else {
									selectedFormatForTrace.Value = paras.SelectedFormat;
								}
							}
						);
					}
					else {
						// The uplink branch has the same steps, with AggregateClusterRSTP as the
						// result handed to DataChangedCallback.
						var resultDataValue = (IEnumViewValue) Values["UlTraceData"];
						_params.UplinkResultName = (LteAdvEvmUplinkResult) resultDataValue.Value;

						resultsMenu.Show(
						   UIHelper.FindChild<ResultPanelTitle>(View, false), _params, Enumerable.Empty<string>(),
							(paras) => {

								if ((LteAdvEvmUplinkResult)resultDataValue.Value != paras.UplinkResultName) {
									if (IsMarkerTableOn()) {
										paras.UplinkResultName = (LteAdvEvmUplinkResult)resultDataValue.Value;

									}
									else if (paras.UplinkResultName == LteAdvEvmUplinkResult.AggregateClusterRSTP) {

										DataChangedCallback(this, null);

										return;
									}
									else {

										resultDataValue.Value = paras.UplinkResultName;
									}
								}
								else if ((LteAdvComponentCarrier)selectedCCForTrace.Value != paras.SelectedCC) {
									selectedCCForTrace.Value = paras.SelectedCC;
								}
								else {
									selectedFormatForTrace.Value = paras.SelectedFormat;
								}
							}
						);
					}
				}
			});
		}

		/// <summary>
		/// The X axis range is fixed at 0 to 1.
		/// </summary>
		protected override double GetXAxisMin()
		{
			return 0;
		}

		protected override double GetXAxisMax()
		{
			return 1;
		}

		/// <summary>
		/// ChangedAction of the link-type dependency; it keeps CurrentLinkType equal to the
		/// parameter's current value.
		/// </summary>
		private void SetVisibility()
		{
			CurrentLinkType = (LteLinkType)_direction.Value;
		}

		// X axis and Y axis drop downs have their own visibility handling
		protected override void UpdateGraphProperties() { }

		protected override void UpdateMarkers()
		{
		}

		protected override void Activated(object view)
		{
			LteEvmViewModel baseViewModel = Parent as LteEvmViewModel;

			// The debug line records the parent screen and the draw engine's hash code, or "NA"
			// when the view or its engine is not available.
			if (_lteaMeasDisp.CanDebug) {
				string debugViewHashCode = "";
				if (View != null && View is LteTraceResultView) {
					LteTraceResultView traceView = View as LteTraceResultView;
					if (traceView.TraceControl != null && traceView.TraceControl.DrawEngine != null) {
						debugViewHashCode = traceView.TraceControl.DrawEngine.GetHashCode().ToString();
					}
					else {
						debugViewHashCode = "NA";
					}
				} else {
					debugViewHashCode = "NA";
				}

				if (baseViewModel != null) {
					_lteaMeasDisp.AddCallTraces("Trace Actived. Screen : " + baseViewModel.Name.ValueAsString + "\t" + baseViewModel.GetHashCode().ToString() + "\t" + (baseViewModel.IsMeasurementSelected ? "Selected" : "Unselected") + "\t" + debugViewHashCode);
				} else {
					_lteaMeasDisp.AddCallTraces("Trace Actived. Screen : NA\tNA\tNA\t" + debugViewHashCode);
				}
			}

			// The base activation runs before the early return below, so it happens even when the
			// parent measurement is not selected.
			base.Activated(view);

			// when lock trace, window list didn't update
			if (baseViewModel != null && !baseViewModel.IsMeasurementSelected)
				return;

			// The draw engine is connected before the title is refreshed.
			ConnectDisplayOnly();
			NotifyWindowTitleChanged();

			// In single mode, hidden windows and the display will not be updated for summary
			if (_lteaMeasDisp.IsSingleMode) {
				if (WindowTitleString.IndexOf("Summary") >= 0 ||
					WindowTitleString.IndexOf("Table1") >= 0 ||
					WindowTitleString.IndexOf("Info1") >= 0 ||
					WindowTitleString.IndexOf("Weights1") >= 0
					) {
					((LteTraceResultView)View).TraceControl.DrawEngine.Refresh(RefreshType.Display);
				}
			}
		}

		/// <summary>
		/// When DrawEngineStates shows the trace as Created, or CheckConnection reports that this
		/// view's engine is not connected, the display is connected, its events are hooked, the
		/// state is set to Connected and DisplayEnabled is raised for the zero-based trace index.
		/// </summary>
		public void ConnectDisplayOnly()
		{
			// Guards against hiding a trace view before it has been loaded

			if (View == null)
			{
				return;
			}
			if (_lteaMeasDisp.DrawEngineStates[TraceIndex0] == DrawEngineStatus.Created)
			{
				_lteaMeasDisp.ConnectDisplayOnly(GetDrawEngineCtlList(TraceIndex0));
				_lteaMeasDisp.ConnectDrawEngineCtlEvents(TraceIndex0);
				_lteaMeasDisp.DrawEngineStates[TraceIndex0] = DrawEngineStatus.Connected;
				_lteaMeasDisp.OnDisplayEnabled(this, new DisplayEnableEventArgs(TraceIndex0));
			}
			else
			{
				// View 実体化後に、表示・非表示する度に、DrawEngine を更新
				if (!_lteaMeasDisp.CheckConnection(((LteTraceResultView)View).TraceControl.DrawEngine, TraceIndex0))
				{
					_lteaMeasDisp.ConnectDisplayOnly(GetDrawEngineCtlList(TraceIndex0));
					_lteaMeasDisp.ConnectDrawEngineCtlEvents(TraceIndex0);
					_lteaMeasDisp.DrawEngineStates[TraceIndex0] = DrawEngineStatus.Connected;
					_lteaMeasDisp.OnDisplayEnabled(this, new DisplayEnableEventArgs(TraceIndex0));
				}
			}
		}

		// トレース結果の数だけdrawEngineCtlListのインデックスに作る
		protected List<DrawEngineCtl> GetDrawEngineCtlList(int index)
		{
			// インデックスまではnullで埋める
			List<DrawEngineCtl> list = new List<DrawEngineCtl>();
			// The list has index + 1 entries: nulls up to the index and this view's draw engine
			// last. For example, index 2 gives [null, null, engine].
			for (int i = 0; i < index; i++)
			{
				list.Add(null);
			}

			LteTraceResultView view = (LteTraceResultView)this.View;
			list.Add(view.TraceControl.DrawEngine);

			return list;
		}

		public override void Serialize(System.Xml.Linq.XElement element)
		{
			// The base state is written first; the parent then adds this window's result
			// selection, so Parent must be an LteEvmViewModel.
			base.Serialize(element);

			((LteEvmViewModel)this.Parent).ExportWindowResultSelection(TraceIndex0, element);
		}

		public override void Deserialize(System.Xml.Linq.XElement element)
		{
			// The reading order matches Serialize: base state first, then the parent imports the
			// result selection for TraceIndex0.
			base.Deserialize(element);

			((LteEvmViewModel)this.Parent).ImportWindowResultSelection(TraceIndex0, element);
		}
	}
}
