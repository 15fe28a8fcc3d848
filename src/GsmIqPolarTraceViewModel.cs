using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Common.Util;
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    /// <summary>
    /// Defines the GSM IQ Measured Polar trace result view model
    /// </summary>
    [View(typeof(IqPolarTraceView))]
    internal abstract class GsmIqPolarTraceViewModel : TraceResultViewModelBase
    {
        /// <summary>
        /// GsmIqPolarTraceViewModel constructor
        /// </summary>
        /// <param name="viewData">Measurement specific ViewData</param>
        /// <param name="parent">The parent ViewModel</param>
        /// <param name="locator">Locator object to register types</param>
        /// <param name="serviceContext">ServiceContext object for looking for services</param>
        protected GsmIqPolarTraceViewModel(IViewDataEx viewData,
            IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            ResultName = "Polar";
        }


        #region Initialization

        /// <summary>
        /// Initialize method
        /// Calls base Initialize
        /// </summary>
        /// <param name="info">ValuesInfo</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Marker menus need the base initialization done first, so they are built after it.
            InitializeContextMenus();
        }

        /// <summary>
        /// Initialize Window Title
        /// </summary>
        protected void InitializeWindowTitle()
        {
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.Methods.IQMeasuredPolar); };
            Name.GetFunction = SoftpanelResources.Methods.IQMeasuredPolar;
        }

        /// <summary>
        /// Initialize Traces and configure their Y Axis Properties
        /// Each trace property set here controls the appearance of the individual trace
        /// </summary>
        protected void InitializeTraces()
        {
            // Two constellation traces; trace 1 has the higher ZIndex and draws on top of trace 0.
            var trace = new ConstellationTrace(0) { IsVisible = true, ZIndex = 0 };
            Traces.Add(trace);

            var trace2 = new ConstellationTrace(1) { IsVisible = true, ZIndex = 1 };
            Traces.Add(trace2);

            // Replaces any inherited Graticule value with a local one that is on by default.
            Values.Remove("Graticule");
            AddValue(new BooleanParamValue(new BooleanParameter { Value = true }, "Graticule"));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the X Axis max
        /// </summary>
        protected override double GetXAxisMax()
        {
            // X axis range is fixed at 0 to 65535.
            return 65535;
        }

        /// <summary>
        /// Gets the X Axis min
        /// </summary>
        protected override double GetXAxisMin()
        {
            return 0;
        }

        /// <summary>
        /// Gets the Y Axis max
        /// </summary>
        protected override double GetYAxisMax()
        {
            // Y axis range is fixed at -1.5 to 1.5, whatever the data.
            return 1.5;
        }

        /// <summary>
        /// Gets the Y Axis min
        /// </summary>
        protected override double GetYAxisMin()
        {
            return -1.5;
        }

        /// <summary>
        /// Initialize the Marker Context Menus Allocation
        /// </summary>
        private void InitializeContextMenus()
        {
            var markerContextMenu = new MarkerContextMenuBuilder(this, MarkerAdapter, Data, new MarkerContextMenuBuilderConfig(true, true, false, true, true, true));
            markerContextMenu.Build();
        }


        #endregion
    }
}
