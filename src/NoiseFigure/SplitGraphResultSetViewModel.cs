/*
 * Shows noise-figure results side by side and keeps the panes at ordinals 1 and 2 in step with the
 * Trace1 and Trace2 data-type parameters. The constructor indexes the supplied result view models
 * by ResultType. When either data-type parameter changes, the matching view model replaces the
 * content at ordinal 1 or 2 and becomes the navigation selection. In the other direction,
 * selecting a SplitTraceResultViewModel while active writes Upper or Lower into the SelectedTrace
 * parameter, according to the pane it sits in.
 */
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class SplitGraphResultSetViewModel : TriHorizontalResultViewModel
    {
        private IEnumParameter _trace1Data;
        private IEnumParameter _trace2Data;
        /// <summary>
        /// One entry per result type. It is filled once by the constructor and looked up whenever a
        /// data-type parameter changes.
        /// </summary>
        private Dictionary<NFTraceDataType, IViewModel> _supportedResults = new Dictionary<NFTraceDataType, IViewModel>();

        public SplitGraphResultSetViewModel(IViewDataEx viewData, List<NfigTraceResultViewModelBase> results, IViewModel parent, Locator locator, ServiceContext context) : base(viewData, parent, locator, context)
        {
            foreach (var r in results)
                _supportedResults.Add(r.ResultType, r);

            // Initialization runs here only when the object is exactly this class. A derived class
            // is left to call Initialize itself after its own constructor has run.
            if (GetType() == typeof(SplitGraphResultSetViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            // Both parameters are read before the DependencyValues below are built, because each
            // change action casts one of them.
            _trace1Data = Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _trace2Data = Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);

            // When Trace1DataType changes, the view model registered for the new type goes into
            // the pane at ordinal 1 and is made the selected result.
            AddValue(new DependencyValue(Data, "Trace1DataDep", true, _trace1Data)
            {
                ChangedAction = () =>
                {
                    var newType = (NFTraceDataType)_trace1Data.Value;
                    var newValue = _supportedResults[newType];
                    if (newValue != null)
                    {
                        var result1 = GetResultByOrdinal(1);
                        ChangeResult(result1, newValue);
                        NavigationService.SelectedResult = newValue;
                    }
                }
            });

            // Works like the Trace1 value above, but drives the pane at ordinal 2 from
            // Trace2DataType.
            AddValue(new DependencyValue(Data, "Trace2DataDep", true, _trace2Data)
            {
                ChangedAction = () =>
                {
                    var newType = (NFTraceDataType)_trace2Data.Value;
                    var newValue = _supportedResults[newType];
                    if (newValue != null)
                    {
                        var result2 = GetResultByOrdinal(2);
                        ChangeResult(result2, newValue);
                        NavigationService.SelectedResult = newValue;
                    }
                }
            });
        }

		public DependencyValue Trace1DataDep
		{
			get { return (DependencyValue)Values["Trace1DataDep"]; }
		}

		public DependencyValue Trace2DataDep
		{
			get { return (DependencyValue)Values["Trace2DataDep"]; }
		}

        protected override void Activated(object view)
        {
            base.Activated(view);
            ShowSelectionBorder.Value = true;

            // On activation, the result in pane 1 becomes the navigation selection, if that pane
            // holds one.
            var current = GetResultByOrdinal(1);
            if (current != null)
                NavigationService.SelectedResult = current;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // Changes are ignored while the view is inactive or when the selection is null.
            if (IsActive && NavigationService.SelectedResult != null)
            {
                base.OnSelectedResultChanged(e);
                var newVal = NavigationService.SelectedResult;
                var ordinal = GetOrdinalFromContent(newVal);

                if (newVal is SplitTraceResultViewModel)
                {
                    // Ordinal 1 maps to the Upper trace, and every other ordinal, pane 2 included,
                    // maps to Lower. Results that are not SplitTraceResultViewModel leave
                    // SelectedTrace alone.
                    var upper = (ordinal == 1);
                    var targetVal = (upper) ? NoiseFigureEnums.MarkerTraceEnum.Upper : NoiseFigureEnums.MarkerTraceEnum.Lower;
                    UpdateSelectTraceParameter(targetVal);
                }
            }
        }

        private void UpdateSelectTraceParameter(NoiseFigureEnums.MarkerTraceEnum targetVal)
        {
            var nameKey = NameStrings.SelectedTrace;
            var selectedTraceParameter = this.Data.SafeGet<IEnumParameter>(nameKey);

            // Writes only when the value differs, so re-selecting a pane that already matches
            // leaves the parameter untouched.
            if ((NoiseFigureEnums.MarkerTraceEnum)selectedTraceParameter.Value != targetVal)
                selectedTraceParameter.Value = targetVal;
        }

        /// <summary>
        /// Performs the same steps as the Trace1DataDep change action: it looks up the view model
        /// for the current Trace1 type, puts it in pane 1 and selects it.
        /// </summary>
        private void OnTrace1DataTypeChanged()
        {
            var newType = (NFTraceDataType)_trace1Data.Value;
            var newValue = _supportedResults[newType];
            if (newValue != null)
            {
                var result1 = GetResultByOrdinal(1);
                ChangeResult(result1, newValue);
                NavigationService.SelectedResult = newValue;
            }
        }

        /// <summary>
        /// Performs the same steps as the Trace2DataDep change action, for the pane at ordinal 2.
        /// </summary>
        private void OnTrace2DataTypeChanged()
        {
            var newType = (NFTraceDataType)_trace2Data.Value;
            var newValue = _supportedResults[newType];
            if (newValue != null)
            {
                var result2 = GetResultByOrdinal(2);
                ChangeResult(result2, newValue);
                NavigationService.SelectedResult = newValue;
            }
        }
    }
}
