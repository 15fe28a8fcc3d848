namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Table result of the harmonics measurement, shown above the trace.
    /// </summary>
    [View(typeof(HarmonicsTableResultView))]
    public class HarmonicsTableResultViewModel : ResultViewModelEx
    {
        public HarmonicsTableResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "Table";
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(HarmonicsTableResultViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;
        }
    }
}
