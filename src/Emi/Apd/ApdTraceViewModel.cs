using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Apd;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// APD graph: probability against amplitude, one display trace per APD trace (measured,
    /// measured 2 and exceeded limit). Its markers read and format through ApdMarkerAdapter.
    /// </summary>
    [View(typeof(ApdTraceView))]
    public class ApdTraceViewModel : GeneralTraceResultViewModel
    {
        public ApdTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            if (GetType() == typeof(ApdTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            for (int i = 0; i < ApdMeasurement.TRACE_NUM; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new ApdMarkerAdapter(viewData);
        }
    }
}
