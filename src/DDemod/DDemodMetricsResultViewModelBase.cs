/*
 * Base view model for DDemod metrics results that builds a result-panel title menu and, when
 * cascading is on, replaces the ShowResultMenu action with one that opens that menu. The menu
 * opens with the current data/format pair and the ResultIndex of each DDemod result in the
 * selected result set. The pair chosen there is written back into the measurement's per-window
 * selection arrays. The constructor runs Initialize only for this exact type, so derived types
 * must call it themselves.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Measurements.DDemod;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Controls;
    using Keysight.XFramework.Controls.Infrastructure;
    using Keysight.XFramework.Presentation;
    
    public class DDemodMetricsResultViewModelBase : ResultViewModelEx, IDDemodResultViewModel
    {

        public int ResultIndex
        {
            get;
            private set;
        }

        private DDemodResultPanelTitleMenuViewModel _resultPanelTitleMenue;

        /// <summary>
        /// Current result data and format, passed to the menu each time it opens.
        /// </summary>
        private WindowDropDownParameterSet _params;

        private bool _isCascadingResultMenu = true;

        public DDemodMetricsResultViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext)
        {
            // Encodes the pair as data * 100 + format, so data 2 with format 5 gives 205; pairs
            // stay distinct while the format value is below 100.
            this.ResultIndex = (int)traceData * 100 + (int)traceFormat;
            this._isCascadingResultMenu = isCascadingResultMenu;
            this._params = new WindowDropDownParameterSet();
            this._params.ResultData = traceData;
            this._params.SelectedFormat = traceFormat;

            if (this.GetType() == typeof(DDemodMetricsResultViewModelBase))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            
            this._resultPanelTitleMenue = new DDemodResultPanelTitleMenuViewModel(this, this.ViewLocator.CreateChild("ResultsMenu", 0), this.ServiceContext, this.Measurement.DataDictionary);
            this.AddChild(this._resultPanelTitleMenue, true);
            // Fetched once and captured by the menu action, which keeps using these same
            // instances.
            IEnumParameterArray winTraceData = this.Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultSelection");
            IEnumParameterArray winTraceFormat = this.Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultFormat");
            Dictionary<int, WindowTraceType> winTraceTypes = this.Measurement.DataDictionary.SafeGet<Dictionary<int, WindowTraceType>>("WindowTraceTypes");
            if (this._isCascadingResultMenu)
            {
                // Removing the existing entry first lets the local action take the ShowResultMenu
                // name in place of whatever value was there.
                this.Values.Remove("ShowResultMenu");
                LocalActionValue item = new LocalActionValue("ShowResultMenu")
                {
                    Action = () =>
                    {
                        DDemodResultPanelTitleMenuViewModel myViewModel = this.ChildViewModels.OfType<DDemodResultPanelTitleMenuViewModel>().FirstOrDefault();
                        if (myViewModel == null) { return; }
                        myViewModel.UpdateTraceFormatSelection(this._params.ResultData);
                        myViewModel.UpdateTraceFormatComboBoxVisibility(this._params.ResultData);
                        var selectedResultSet = this.GetService<INavigationService>().SelectedResultSet as ResultSetViewModel;
                        List<int> disabledSelections = new List<int>();
                        disabledSelections.Clear();
                        // Each DDemod result in the selected set adds its ResultIndex, so the menu
                        // receives the data/format pairs already in use.
                        selectedResultSet.Results.ForEach(result =>
                        {
                            if (result as IDDemodResultViewModel != null)
                                disabledSelections.Add((result as IDDemodResultViewModel).ResultIndex);
                        });
                        myViewModel.Show(this.View.FindChild<ResultPanelTitle>(), true, selectedResultSet.EditModeEnabled.Value, this._params, disabledSelections, (paras) =>
                        {
                            ResultViewModel selectedResult = this.GetService<INavigationService>().SelectedResult as ResultViewModel;
                            // The ordinal comes from the navigation service's selected result, not
                            // from this view model, and keys WindowTraceTypes; the selection
                            // arrays are indexed by ordinal - 1.
                            int traceIndex = selectedResultSet.GetOrdinalFromContent(selectedResult);
                            TraceDataType winTrace;
                            TraceFormatType winTraceDataFormat;
                            if (winTraceTypes.ContainsKey(traceIndex))
                            {
                                winTrace = winTraceTypes[traceIndex].TraceDataType;
                                winTraceDataFormat = winTraceTypes[traceIndex].TraceFormatType;
                            }
                            else
                            {
                                return;
                            }
                            // Only one setting is written per choice: a changed data type is
                            // written, and the format is written only when the data type is
                            // unchanged.
                            if (winTrace != paras.ResultData)
                            {
                                winTraceData[traceIndex - 1].Value = paras.ResultData;
                            }
                            else if (winTraceDataFormat != paras.SelectedFormat)
                            {
                                winTraceFormat[traceIndex - 1].Value = paras.SelectedFormat;
                            }
                        }, (editMode) =>
                        {
                            // Edit-mode toggles in the menu go straight to the result set.
                            selectedResultSet.EditModeEnabled.Value = editMode;
                        });
                    }

                };
                this.AddValue(item);
            }
        }
    }

}
