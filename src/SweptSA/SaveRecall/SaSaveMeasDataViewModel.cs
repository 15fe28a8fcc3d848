using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.SweptSA.SaveRecall
{
    /// <summary>
    /// Measurement data page of the swept SA save screen: the traces to save, which the RTSA page
    /// extends with its histogram.
    /// </summary>
    public class SaSaveMeasDataViewModel : SaveMeasurementDataViewModel
    {
        public SaSaveMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SaSaveMeasDataViewModel))
            {
                Initialize();
            }
        }
    }
}
