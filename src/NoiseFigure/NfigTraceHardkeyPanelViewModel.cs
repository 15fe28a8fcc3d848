using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Agilent.SA.Serialize;
using Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// This is the view model for the Trace hardkey menu, with a single Trace Control child panel.
    /// </summary>
    class NfigTraceHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NfigTraceHardkeyPanelViewModel"/> 
        /// class.
        /// </summary>
        /// <param name="viewData">The XData class that the ViewModel represents.</param>
        /// <param name="parent">The implementation of IViewModel which represents the ViewModel parent.</param>
        /// <param name="viewLocator">The locator that identifies this view.</param>
        /// <param name="serviceContext">The service context in which this instance exists.</param>
        public NfigTraceHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs only for the exact type, so a subclass can finish its own
            // construction and call Initialize itself, avoiding a double run.
            if (GetType() == typeof(NfigTraceHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Virtual function to do the object initialization and the creation of model instances on behalf of this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            StdSettingsPanelViewModel<NfigTraceControlPanelView> traceControlModel = new StdSettingsPanelViewModel<NfigTraceControlPanelView>(
                    ViewData, this, ViewLocator.CreateChild("TraceControl"), ServiceContext);
            traceControlModel.Name.GetFunction = SoftpanelResources.Methods.TraceControl;
            AddChild(traceControlModel);
            // Name.GetFunction supplies the menu title through a delegate rather than a fixed
            // string.
            Name.GetFunction = SoftpanelResources.Methods.Trace;
        }
    }
}
