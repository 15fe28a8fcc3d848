namespace Xsa.Presentation.AnalogDemod
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// This class encapsulates the hardkey panel logic for the Trace group
    /// </summary>
    public class ADemodTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the ADemodTraceDetectorHardkeyPanelViewModel class.
        /// </summary>
        /// <param name="measurement"> The measurement </param>
        /// <param name="parent"> The parent view model </param>
        /// <param name="viewLocator"> The view locator. </param>
        /// <param name="serviceContext"> The service context. </param>
        public ADemodTraceDetectorHardkeyPanelViewModel(IMeasurementEx measurement, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
             : base(measurement, parent, viewLocator, serviceContext)
        {
            // Initialize runs before the trace control child is added, so the panel name provider
            // exists before any child is attached.
            this.Initialize();
            this.AddChild(new TraceControlPanelViewModel(measurement, this, viewLocator.CreateChild("TraceControl"), serviceContext), true, false);
        }

        /// <summary>
        /// Initializes the class and shared data.
        /// </summary>
        protected void Initialize()
        {
            // The base setup runs first so that the name provider assigned below is not replaced
            // by it.
            base.Initialize();

            // Update the hardkey name providers
            this.Name.GetFunction = () => SoftpanelResources.Trace;
        }
    }
}
