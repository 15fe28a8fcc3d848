using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// Implementation of the Meas Time View Model
    /// </summary>
    [View(typeof(LteCcMeasTimeView))]
    public class LteCcMeasTimeViewModel : SelectorSettingsPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteCcMeasTimeViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteCcMeasTimeViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, which keeps derived classes from
            // initializing twice.
            if (this.GetType() == typeof(LteCcMeasTimeViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasTime;

            // "CaptureTime" has to be in this list, because its action value is looked up by that
            // name below.
            this.ViewData.IncludeValuesByName(this,
                new string[] {"DemodLTEResLen", "DemodLTEMeasIntSlot", "DemodLTEMeasIntSym", "DemodLTEMeasOffsetSlot", "DemodLTEMeasOffsetSym",
                "DemodLTEAnalysisBoundary", "DemodNBIoTAnalysisBoundary", "CaptureTime" });

            // The capture time dialog is built once and reused, so the button opens the same
            // instance each time.
            IViewModel captureTimeDialog = new LteCaptureTimeViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("CaptureTime"), this.ServiceContext);
            this.AddChild(captureTimeDialog);
            this.Values.SafeGetValue<ActionValue>("CaptureTime").Action = () =>
            {
                this.NavigationService.OpenDialog(captureTimeDialog);
            };
        }
    }
}
