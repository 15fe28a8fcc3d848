/*
 * Builds the measurement-setup hard-key panel. It casts its view data to the noise-figure
 * measurement-setup type and creates five child panels: settings, cal setup, noise source, loss
 * comp and limits. Each child gets its own part of that view data and a child locator. The
 * settings panel is the exception: it receives the whole object.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Noise Figure environment menu.
    /// </summary>
    internal class MeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasSetupHardkeyPanelViewModel" /> class.
        /// </summary>
        /// <param name="vdata">vdata.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public MeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type, so a derived class must
            // call it itself once its own construction is done.
            if (this.GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize method.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

            // This cast throws if the view data passed to the constructor is not
            // NfigMeasSetupViewData, so callers must supply that type.
            var nfigViewData = (NfigMeasSetupViewData)this.ViewData;

            var calsetupVm = new CalSetupPanelViewModel(nfigViewData.CalSetupViewData, this, this.ViewLocator.CreateChild("Cal Setup"), this.ServiceContext);
            var noiseSourceVm = new NoiseSourcePanelViewModel(nfigViewData.NoiseSourceViewData, this, this.ViewLocator.CreateChild("Noise Source"), this.ServiceContext);
            var lossCompVm = new LossCompPanelViewModel(nfigViewData.LossCompViewData, this, this.ViewLocator.CreateChild("Loss Comp"), this.ServiceContext);
            // The settings panel takes the whole setup view data rather than a nested part,
            // because it reaches into several nested view data objects itself, including the noise
            // source one.
            var measSetupSettingsVm = new MeasSetupSettingsPanelViewModel(nfigViewData, this, this.ViewLocator.CreateChild("Settings"), this.ServiceContext);

            // The children are added in a different order from the one they were created in:
            // settings first, then cal setup, noise source, loss comp and limits.
            this.AddChild(measSetupSettingsVm);
            this.AddChild(calsetupVm);
            this.AddChild(noiseSourceVm);
            this.AddChild(lossCompVm);

            var limitsViewData = nfigViewData.LimitViewData;
            this.AddChild(new NfigLimitsPanelViewModel(limitsViewData, this, this.ViewLocator.CreateChild("Limits"), this.ServiceContext));
        }
    }
}
