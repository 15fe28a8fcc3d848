namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;

    /// <summary>
    /// Trace result of the harmonics measurement, shown below the table. Its scale and unit keys
    /// are the amplitude panel's, given by the measurement view model.
    /// </summary>
    [View(typeof(HarmonicsTraceResultView))]
    public class HarmonicsTraceResultViewModel : SpectrumTraceResultViewModel
    {
        public HarmonicsTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(HarmonicsTraceResultViewModel))
            {
                Initialize(info);
            }
        }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            Traces.Add(new DisplayTrace(0));
        }
    }
}
