using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Acpr;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// ACP graph: the total, lower and upper traces, and the carrier and offset bars. A tap on a
    /// bar selects the matching row of the carrier or offset table whose selected index was
    /// handed over with SetSelectedIndex.
    /// </summary>
    [View(typeof(AcpTraceView))]
    public class AcpTraceViewModel : SpectrumTraceResultViewModel
    {
        private int[] _selectedBar;
        private AcpResultsGestureCallbackHandler _gestureCallbackHandler;

        public AcpTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Derived classes call Initialize themselves, so it runs once, after their own
            // construction.
            if (GetType() == typeof(AcpTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            // One display trace per ACP trace: total, lower and upper.
            for (var i = 0; i < AcprMeasurement.TRACE_NUM; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }

            _gestureCallbackHandler = new AcpResultsGestureCallbackHandler(new AcpResultsProvider(Measurement.GetInterface<IAcpTraceAndNumericResults>()));
        }

        /// <summary>
        /// Handles the taps on the bars of the graph.
        /// </summary>
        public IAcpResultsGestureCallback ResultsGestureCallback
        {
            get { return _gestureCallbackHandler; }
        }

        /// <summary>
        /// Indexes of the bars that are shown selected, one per side for an offset row.
        /// </summary>
        public int[] SelectedBar
        {
            get { return _selectedBar; }
            set
            {
                _selectedBar = value;
                NotifyOfPropertyChange(() => SelectedBar);
            }
        }

        /// <summary>
        /// Hands over the selected index of the table whose rows a tap on a bar selects.
        /// </summary>
        public void SetSelectedIndex(LocalIntValue selectedIndex)
        {
            _gestureCallbackHandler.SetSelectedIndexValue(selectedIndex);
        }

        /// <summary>
        /// A tap on a carrier bar selects the carrier table row.
        /// </summary>
        public void IsSelectedIndexForCarrier(bool isForCarrier)
        {
            _gestureCallbackHandler.IsSelectedIndexForCarrier = isForCarrier;
        }

        /// <summary>
        /// A tap on an offset bar selects the offset table row.
        /// </summary>
        public void IsSelectedIndexForOffset(bool isForOffset)
        {
            _gestureCallbackHandler.IsSelectedIndexForOffset = isForOffset;
        }
    }
}
