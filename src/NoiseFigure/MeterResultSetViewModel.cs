/*
 * Hosts the noise figure meter view as a two-pane result set and keeps its first pane in step with
 * a meter trace data parameter. The constructor indexes the supplied trace results by result type.
 * Initialize hooks a dependency on the parameter, so a change swaps the matching view model into
 * ordinal 1 and selects it. Going the other way, selecting a meter trace result writes its type
 * back to the parameter.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class MeterResultSetViewModel : DualHorizontalResultViewModel
    {
        /// <summary>
        /// Keyed by each result's ResultType; Dictionary.Add throws ArgumentException if two
        /// supplied results share a type.
        /// </summary>
        private Dictionary<NFTraceDataType, IViewModel> _supportedResults = new Dictionary<NFTraceDataType, IViewModel>();
        private IEnumParameter _meterViewTraceData;

        public MeterResultSetViewModel(IViewDataEx viewData, List<NfigTraceResultViewModelBase> results, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
            foreach (var r in results)
            {
                _supportedResults.Add(r.ResultType, r);
            }

            // Only the exact type initializes here, so a subclass can finish its own construction
            // and then call Initialize once itself.
            if (GetType() == typeof(MeterResultSetViewModel)) Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            _meterViewTraceData = Data.SafeGet<IEnumParameter>(NameStrings.MeterViewTraceDataType);
            AddValue(new DependencyValue(Data, "StripChartDataDep", true, _meterViewTraceData)
            {
                ChangedAction = delegate()
                {
                    NFTraceDataType rt = (NFTraceDataType)_meterViewTraceData.Value;
                    var viewModelToSelect = _supportedResults[rt];
                    if (viewModelToSelect != null)
                    {
                        var currentResult = GetResultByOrdinal(1);
                        ChangeResult((ResultViewModel)currentResult, (ResultViewModel)viewModelToSelect);
                        NavigationService.SelectedResult = viewModelToSelect;
                    }
                }
            });
        }

        public DependencyValue StripChartDataDep
        {
            get { return (DependencyValue)Values["StripChartDataDep"]; }
        }
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            IViewModel result = NavigationService.GetViewModel(e.Selection);

            if (result != null && result is MeterTraceResultViewModel)
            {
                var meterTraceResult = result as MeterTraceResultViewModel;
                // The inequality check keeps a selection that already matches the parameter from
                // writing the same value again.
                if (meterTraceResult != null && (NFTraceDataType)_meterViewTraceData.Value != meterTraceResult.ResultType)
                {
                    _meterViewTraceData.Value = meterTraceResult.ResultType;
                }
                
            }
        }
    }
}
