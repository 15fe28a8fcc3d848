// Hand-written plain stand-in for the host's measurement view model base (Keysight.XFramework.Presentation).
// It is compiled into the project's own assembly, not into the stand-in assembly, because its save and recall
// hooks return the project's own Xsa.Presentation.SaveRecall view models. It keeps what the measurement view
// models add (children, result views, gate views) so that a host can show them, and gives the screen a plain view data
// of the measurement until the screen sets its own; nothing else is done.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;

    public partial class MeasurementViewModelBaseEx : MeasurementViewModelBase, IViewModel
    {
        public MeasurementViewModelBaseEx() { }

        public MeasurementViewModelBaseEx(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
        {
            Measurement = measurement;
            Data = measurement?.DataDictionary;
            Parent = parent;
            ViewLocator = locator;
            ServiceContext = serviceContext;
            // The host's own view data of the measurement, until the screen sets its own: plain, with no parts
            // (no frequency, amplitude, ... view data). Some screens build results on it first (Tx power, GSM
            // monitor spectrum) or check its parts before they set theirs (OBW).
            ViewData = new MeasurementViewData(measurement, null, serviceContext);
            // Known to the host's navigation, as each view model made with the host's services.
            (StandInNavigationService.Of(serviceContext) as StandInNavigationService)?.Add(this);
        }

        public virtual IMeasurementEx Measurement { get; set; }
        public virtual IViewModel Parent { get; set; }
        public new virtual MeasurementViewData ViewData { get => base.ViewData as MeasurementViewData; set => base.ViewData = value; }
        /// <summary>The result layouts the measurement adds, in order.</summary>
        public virtual List<IViewModel> ResultViews { get; } = new List<IViewModel>();
        public virtual bool AllResultActive { get; set; }
        public virtual bool EditModeSupported { get; set; }
        public virtual TimeSpan Interval { get; set; }
        public virtual bool IsMeasurementSelected { get; set; }
        public virtual Action MarkerHardkeyPressed { get; set; }
        public virtual List<object> MarkerModeEntries { get; set; } = new List<object>();

        protected virtual void Initialize() { }
        protected virtual void AllResultsActive() { }
        protected virtual void Dispose(bool isDisposing) { }
        public virtual void MeasurementSelected() => IsMeasurementSelected = true;
        public virtual void MeasurementUnselected() => IsMeasurementSelected = false;
        public virtual void UpdateViewNames() { }
        protected virtual Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName) => null;
        protected virtual Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName) => null;
        public virtual DelegateResultSelectionComboBoxConfig CreateResultSelectionComboBoxConfig() => null;
        protected virtual IEnumerable<string> GetResultNamesToBeDisabled() => new string[0];
        protected virtual void OnIsAmpcorGroupBreakChanged() { }
        protected virtual void OnIsDirtyChanged(object sender, PropertyChangedEventArgs e) { }
        protected virtual void OnLayoutChanged(object sender, LayoutEventArgs e) { }
        protected virtual void OnSelectedResultChanged(SelectionChangeInfo e) { }
        protected virtual void OnSelectedResultSetChanged(SelectionChangeInfo e) { }
        protected virtual bool PromptAmpcorGroupBreakMsg() => false;
        protected virtual void ResetUserView(ResultSetViewModelEx rsvm) { }

        public virtual void AddResultView(IViewModel resultView)
        {
            if (resultView != null && !ResultViews.Contains(resultView))
            {
                ResultViews.Add(resultView);
            }
        }

        public virtual void AddGateView(IViewModel gateView, IViewModel traceResult, string name) => AddResultView(gateView);
        public virtual void AddGateView(IViewModel gateView, IViewModel traceResult, IViewModel metricsResult, string name) => AddResultView(gateView);
        public virtual void AddViews() { }
        public virtual void RecallUserViewState() { }
        public virtual void SaveUserView(bool overwrite) { }
        public virtual void ReSaveUserView() { }
        public virtual void RenameUserView() { }
        public virtual void ResultsChange() { }
        public virtual void SetActiveResultView(string name, bool activate) { }
        public virtual void IsFrequencyInputChanged(bool isFrequencyInput) { }
        /// <summary>The names of the result layouts the measurement added.</summary>
        public virtual List<string> GetViewNames() => ResultViews.OfType<ResultSetViewModel>().Select(view => view.ResultSetName).ToList();
        /// <summary>The layouts the user saved (none are kept by this stand-in).</summary>
        public virtual List<string> GetUserViewNames() => new List<string>();
        protected object _activeViewNameParam;
        /// <summary>Whether the result selection list is shown.</summary>
        public virtual LocalBoolValue ShowResultSelection { get; } = new LocalBoolValue();
        protected ViewAdapter _viewAdapter = new ViewAdapter();
    }

    /// <summary>The host's link between a measurement and its result windows (plain: the window selections it holds).</summary>
    public class ViewAdapter
    {
        public List<dynamic> SelectedWindowCollection { get; } = new List<dynamic>();
    }
}
