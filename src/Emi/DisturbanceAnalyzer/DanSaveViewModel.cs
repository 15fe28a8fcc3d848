/*
 * Save dialog view model for the disturbance analyzer. It reports that measurement data exists and
 * supplies a DanSaveRecallMeasDataViewModel in save mode as its measurement-data child, so that
 * child watches the export data type. It also adds a measurement report child located under
 * "MeasReport".
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanSaveViewModel : SaveViewModel
    {
        public DanSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, true, true)
        {
            // Initialize runs only when the object is exactly this type, leaving derived classes
            // to call it themselves.
            if (this.GetType() == typeof(DanSaveViewModel))
            {
                Initialize();
            }
        }

        protected override bool HasMeasData
        {
            get { return true; }
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new DanSaveRecallMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext, true);
        }

        protected override void AddMeasReportViewModel()
        {
            AddChild(new DanSaveMeasReportViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild("MeasReport"), ServiceContext));
        }
    }
}
