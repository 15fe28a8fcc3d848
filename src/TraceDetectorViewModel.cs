/*
 * Groups the view models for one trace under a single tab and names it by its one-based trace
 * number. The parent panel adds children through AddChildVM and later finds the control, detector
 * and math panels by type, taking the first child of each type. LoadTraceName can replace the
 * computed name with a fixed string.
 */
using Keysight.XFramework.Common;
using System.Linq;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using GraphIds = Agilent.SA.InstInterfaces.GraphIds;

namespace Xsa.Presentation
{
    public class TraceDetectorViewModel : AggregatingPanelViewModel<IViewData>
    {
        IDataDictionary DataDictionary { get; set; }
        public int TraceNumber { get; set; }

        public TraceDetectorViewModel(IDataDictionary dataDictionary, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(null, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TraceDetectorViewModel))
            {
                Initialize(traceNumber);
            }
            // This is assigned after Initialize has run, so Initialize cannot use DataDictionary.
            DataDictionary = dataDictionary;
        }

        protected void Initialize(int traceNumber)
        {
            base.Initialize();
            // The parent passes a zero-based index, so index 0 becomes trace 1 and the short and
            // tab names read "Trc 1".
            TraceNumber = traceNumber + 1;
            Name.GetFunction = GetTraceNumberName;

            ShortName.Value = string.Format("{0} {1}", "Trc", TraceNumber);
            TabName.Value = string.Format("{0} {1}", "Trc", TraceNumber);
        }
        private string GetTraceNumberName()
        {
            return string.Format("{0} {1}", SoftpanelResources.Trace, TraceNumber);
        }
        public void AddChildVM(IViewModel child)
        {
            AddChild(child);
        }

        public TraceControlPanelViewModel GetTraceControlPanelViewModel()
        {
            var traceControlViewer = ChildViewModels.OfType<TraceControlPanelViewModel>().FirstOrDefault();
            return traceControlViewer;
        }

        public DetectorPanelViewModel GetDetectorPanelViewModel()
        {
            var detectorVM = ChildViewModels.OfType<DetectorPanelViewModel>().FirstOrDefault();
            return detectorVM;
        }

        public MathPanelViewModel GetTraceMathPanelViewModel()
        {
            var traceMathVM = ChildViewModels.OfType<MathPanelViewModel>().FirstOrDefault();
            return traceMathVM;
        }

        public void LoadTraceName(string newName)
        {
            // The lambda captures newName, so the displayed name stays fixed and no longer comes
            // from the resource text or TraceNumber.
            Name.GetFunction = () => { return newName; };
        }
    }
}
