/*
 * Builds the sweep hardkey panel. After base initialization it adds a sweep control panel built
 * from the same view data. It then adopts every settings panel found among the view data's view
 * models, reparenting each one under this panel before adding it. Finally it names the panel.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// This is the hardkey panel view model for swept measurements
    /// </summary>
    public class SweepHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public SweepHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SweepHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        new protected void Initialize()
        {
            base.Initialize();

            var vi = this.ViewData.ValuesInfo;

            this.AddChild(new SweepControlPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Sweep Control"), this.ServiceContext), true);

            if (vi.ViewModels != null)
            {
                foreach (var kp in vi.ViewModels)
                {
                    var vm = kp.Value as SettingsPanelViewModelEx;
                    if (vm != null)
                    {
                        // Each adopted panel gets a new locator under this one, named by its own
                        // existing leaf token; entries that are not settings panels are skipped.
                        vm.ReParent(this, this.ViewLocator.CreateChild(vm.ViewLocator.LeafTokenName));
                        this.AddChild(vm, true);
                    }
                }
            }

            this.Name.GetFunction = () => SoftpanelResources.Methods.Sweep;
        }
    }
}
