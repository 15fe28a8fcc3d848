/*
 * Builds the tabbed range settings dialog, which holds four tab view models for bandwidth,
 * attenuation, detector and sweep, and limits, all sharing the same model and service context.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpuriousEmission
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal class SpurConfigurationDialogViewModel : DialogViewModel
    {
        public SpurConfigurationDialogViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize here, which matches the guard pattern in the tab
            // classes.
            if (this.GetType() == typeof(SpurConfigurationDialogViewModel))
            {
                this.Initialize();
            }
            // Each tab gets this dialog as its parent and a child locator under its own key, and
            // the tabs are added in this order.
            this.AddChild(new SpurBandwidthTabViewModel(model, this, viewLocator.CreateChild("Bandwidth"), serviceContext));
            this.AddChild(new SpurAttenTabViewModel(model, this, viewLocator.CreateChild("Atten"), serviceContext));
            this.AddChild(new SpurDetectorSweepTabViewModel(model, this, viewLocator.CreateChild("DetectorSweep"), serviceContext));
            this.AddChild(new SpurLimitsTabViewModel(model, this, viewLocator.CreateChild("Limits"), serviceContext));
        }

		private void Initialize()
		{
			base.Initialize();
			this.Name.GetFunction = ()=>
            SoftpanelResources.RangeSettings;
		}

        public override DialogKind Kind { get { return Keysight.XFramework.Presentation.DialogKind.Tabbed; } }
    }
}
