using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// CCDF graph: probability in percent against power in dB above the average power. Its markers
    /// read and format through CcdfMarkerAdapter.
    /// </summary>
    [View(typeof(CcdfTraceView))]
    public class CcdfTraceViewModel : GeneralTraceResultViewModel
    {
        public CcdfTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Derived classes call Initialize themselves, so it runs once, after their own
            // construction.
            if (GetType() == typeof(CcdfTraceViewModel))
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

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new CcdfMarkerAdapter(viewData);
        }
    }
}
