/*
 * Save-side counterpart of the frequency-scan recall view model. It reports that measurement data
 * and limits are present, and it adds a measurement-report child and a correction group. It also
 * supplies the EMI save limit and amplitude-correction view models and the frequency-scan
 * meas-data view model in save mode. As in the recall view, the constructor runs Initialize only
 * for this exact type, leaving derived types to call it.
 */
using Agilent.SA.Measurements.FrequencyScan;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscSaveViewModel : SaveRecall.SaveViewModel
    {
        #region Constructor
        public FscSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            if (GetType() == typeof(FscSaveViewModel))
            {
                Initialize();
            }
        }
        #endregion
        #region Protected properties
        protected override bool HasMeasData { get { return true; } }
        protected override bool HasLimits { get { return true; } }
        #endregion

        #region Protected methods
        protected override void AddMeasReportViewModel()
        {
            // The recall view model has no such override; here the report is added under the child
            // name "MeasReport".
            AddChild(new FscSaveMeasReportViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild("MeasReport", LocatorTokenFlags.None), ServiceContext));
        }

        protected override void AddCorrectionGroupViewModel()
        {
            // Passes true here, against false in the recall view model, for the same correction
            // group type.
            AddChild(new SaveRecallCorrectionGroupViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild("CorrectionGroup", LocatorTokenFlags.None), ServiceContext, true));
        }

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new EmiSaveLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, 6);
        }

        protected override Xsa.Presentation.SaveRecall.SaveAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiSaveAmpCorViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Passing true as isSave binds the meas-data view model to the export data type
            // parameter.
            return new FscSaveRecallMeasDataViewModel(Model as IViewDataEx,
                this,
                ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
                ServiceContext,
                true);
        }
        #endregion

    }
}
