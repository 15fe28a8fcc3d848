/*
 * Builds the trace and detector hardkey panel as a collection with one tab per trace. Each
 * view-data creator either spreads its view data across per-trace TraceDetectorViewModel children
 * or, if it has a single entry and no super-master attachment, becomes one shared child of this
 * panel. The shared "SelectedTrace" value links selection in both directions: a change to it
 * navigates to the matching trace child, and choosing a trace child in the UI writes its number
 * back. The rest of the public and internal members find child view models by type and show, hide
 * or rename them for a range of traces.
 */
using Keysight.XFramework.Common;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Utils;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class TraceDetHardkeyPanelViewModel : CollectionHardkeyPanelViewModelEx
    {
        readonly TraceHardkeyViewDataManager _viewDataManager;
        /// <summary>
        /// Per-trace children in zero-based index order, so entry i belongs to trace i + 1.
        /// </summary>
        protected readonly List<TraceDetectorViewModel> _traceDetectorVMList;
        private TraceSettingsTableViewModel _traceSettingsTableVM;

        public TraceDetHardkeyPanelViewModel(TraceHardkeyViewDataManager viewDataManager, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewDataManager, parent, viewLocator, serviceContext)
        {
            _viewDataManager = viewDataManager;
            _traceDetectorVMList = new List<TraceDetectorViewModel>();

            if (GetType() == typeof(TraceDetHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Trace;
            SelectedCollectionItem.LabelFunc = SoftpanelResources.Methods.SelectTraceTitle;
            foreach (var vdc in _viewDataManager.ViewDataAndCreatorList)
            {
                var count = vdc.ViewDataList.Count;
                // A multi-entry creator gives each trace its own child, taken from the view data
                // at the same index. For example, with six entries, entry 2 goes under the trace 3
                // view model.
                if (count > 1 || vdc.AttachToSuperMaster)
                {
                    for (var i = 0; i < count; i++)
                    {
                        var traceDetectorVM = GetTraceDetectorViewModel(i);
                        var viewData = vdc.ViewDataList[i];
                        var viewModel = vdc.ViewModelCreator(i, traceDetectorVM, viewData);
                        traceDetectorVM.AddChildVM(viewModel);
                    }
                }
                else
                {
                    var viewData = vdc.ViewDataList[0];
                    var viewModel = vdc.ViewModelCreator(0, this, viewData);
                    AddChild(viewModel);
                }
            }
            // The dependency value calls SelectedTraceChanged whenever "SelectedTrace" changes, so
            // a change made outside the panel also moves navigation.
            AddValue(new DependencyValue(Data, "SelectedTraceChangeForVM", _viewDataManager.Values["SelectedTrace"]) { ChangedAction = SelectedTraceChanged });
        }

        protected void SelectedTraceChanged()
        {
            // "SelectedTrace" is one-based while the list index is zero-based, so a value of 3
            // picks the third trace child. ElementAtOrDefault returns null when the value is out
            // of range, and in that case nothing is navigated.
            var selectedTraceNumber = (int)_viewDataManager.Values["SelectedTrace"].Value - 1;
            var selectedTraceVM = ChildViewModels.OfType<TraceDetectorViewModel>().ElementAtOrDefault(selectedTraceNumber);
            if (selectedTraceVM != null)
            {
                NavigationService.Select(selectedTraceVM);
            }
        }

        internal TraceDetectorViewModel GetTraceDetectorViewModel(int i)
        {
            // Each call creates at most one view model, so i may be at most the current count;
            // callers in Initialize ask for indices in increasing order from 0. The locator child
            // name is one-based, so i = 0 gives "Trace1".
            if (_traceDetectorVMList.Count <= i)
            {
                var traceVM = new TraceDetectorViewModel(Data, i, this, ViewLocator.CreateChild("Trace" + (i + 1), (i + 1)), ServiceContext);
                traceVM.AddValue(_viewDataManager.Values["SelectedTrace"]);
                AddChild(traceVM);
                _traceDetectorVMList.Add(traceVM);
            }
            return _traceDetectorVMList[i];
        }

        internal DetectorPanelViewModel GetDetectorPanelViewModel()
        {
            var detectorVM = ChildViewModels.OfType<DetectorPanelViewModel>().FirstOrDefault();
            return detectorVM;
        }
        
        internal IViewModel GetTraceSettingsTableViewModel(IViewDataEx viewData)
        {
            // Only one table is ever created; on later calls the viewData argument is ignored.
            if (_traceSettingsTableVM == null)
            {
                _traceSettingsTableVM = new TraceSettingsTableViewModel(
                    viewData,
                    this,
                    ViewLocator.CreateChild("TraceSettingsTable"),
                    ServiceContext);
                AddChild(_traceSettingsTableVM);
            }
            return _traceSettingsTableVM;
        }

        public NormalizePanelViewModel GetNormalizePanelViewModel()
        {
            var vm = ChildViewModels.OfType<NormalizePanelViewModel>().FirstOrDefault();
            return vm;
        }

        internal CopyExchangePanelViewModel GetTraceFunctionViewModel()
        {
            var traceFunctionVM = ChildViewModels.OfType<CopyExchangePanelViewModel>().FirstOrDefault();
            return traceFunctionVM;
        }

        internal void LoadTraceName(List<string> customTraceFormat)
        {
            // customTraceFormat is read at the same index as the trace list, so it needs at least
            // as many entries as there are traces.
            for (var i = 0; i < _traceDetectorVMList.Count; i++)
            {
                var traceDetectorVM = _traceDetectorVMList[i];
                traceDetectorVM.LoadTraceName(customTraceFormat[i]);
            }
        }
        internal void ToggleSelectTraceVisibility(List<bool> visibleList)
        {
            for (var i = 0; i < _traceDetectorVMList.Count; i++)
            {
                var traceDetectorVM = _traceDetectorVMList[i];
                traceDetectorVM.Navigable.Value = visibleList[i];
            }
        }

        public void ToggleMathVM(bool visible, int start = 0, int stop = 999)
        {
            var begin = 0;
            var end = _traceDetectorVMList.Count;
            // A start of 0 means every trace. Any other start uses the zero-based range from start
            // up to, but not including, stop, which must not be past the list count. For example,
            // start 2 and stop 4 affect traces 3 and 4.
            if (start != 0)
            {
                begin = start;
                end = stop;
            }
            for (var i = begin; i < end; i++)
            {
                var traceDetectorVM = _traceDetectorVMList[i];
                ViewModelUtils.ToggleVMVisibility(visible, traceDetectorVM.GetTraceMathPanelViewModel().Values);
            }
        }

        public void ToggleVisibility(string name, bool visible, string vmName = "TraceFunction", int start = 0, int stop = 999)
        {
            var begin = 0;
            var end = _traceDetectorVMList.Count;
            if (start != 0)
            {
                begin = start;
                end = stop;
            }
            for (var i = begin; i < end; i++)
            {
                var traceDetectorVM = _traceDetectorVMList[i];
                // "TraceControl" acts on each trace's own panel. "TraceFunction" acts on the one
                // panel-level copy/exchange view model, so the same toggle is repeated once per
                // index. Any other vmName changes nothing.
                if (vmName == "TraceControl")
                {
                    var traceControlVM = traceDetectorVM.GetTraceControlPanelViewModel();
                    ViewModelUtils.ToggleVMVisibility(visible, traceControlVM.Values, name);
                }
                else if (vmName == "TraceFunction")
                {
                    var traceFunctionVM = GetTraceFunctionViewModel();
                    var traceFunctionValues = traceFunctionVM != null ? traceFunctionVM.Values : null;
                    if (traceFunctionValues != null)
                    {
                        ViewModelUtils.ToggleVMVisibility(visible, traceFunctionValues, name);
                    }
                }
            }
        }

        protected override void SelectedItemChanged(IViewModel value)
        {
            // The write happens only when the number differs, which stops the change handler from
            // re-selecting the item that is already being selected. TraceNumber is one-based, the
            // same as "SelectedTrace".
            if ((value is TraceDetectorViewModel) && ((int)_viewDataManager.Values["SelectedTrace"].Value != ((TraceDetectorViewModel)value).TraceNumber))
            {
                _viewDataManager.Values["SelectedTrace"].Value = ((TraceDetectorViewModel)value).TraceNumber;
            }
            base.SelectedItemChanged(value);
        }

        public void ChangeSelectedItem(int traceNumber)
        {
            // Navigation follows through the dependency value added in Initialize, which runs
            // SelectedTraceChanged.
            _viewDataManager.Values["SelectedTrace"].Value = traceNumber;
        }
    }
}
