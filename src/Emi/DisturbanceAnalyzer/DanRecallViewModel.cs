/*
 * Recall dialog view model for the disturbance analyzer. It reports that measurement data exists
 * and supplies a DanSaveRecallMeasDataViewModel in recall mode as its measurement-data child, so
 * that child watches the import data type.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanRecallViewModel : RecallViewModel
    {
        public DanRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, true, true)
        {
            // Initialize runs only when the object is exactly this type, leaving derived classes
            // to call it themselves.
            if (this.GetType() == typeof(DanRecallViewModel))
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
            return new DanSaveRecallMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext, false);
        }
    }
}
