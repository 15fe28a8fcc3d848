/*
 * Recall-side settings view for the frequency scan. It reports that measurement data and limits
 * are present, and it supplies the EMI limit and amplitude-correction view models, the
 * frequency-scan meas-data view model in recall mode, and a correction group. The constructor runs
 * Initialize only when the object is exactly this type, so a derived class is left to call it once
 * its own construction is done.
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
    public class FscRecallViewModel : SaveRecall.RecallViewModel
    {
        #region Constructor
        public FscRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            if (GetType() == typeof(FscRecallViewModel))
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
        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new EmiRecallLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, 6);
        }

        protected override RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiRecallAmpCorViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Passing false as isSave makes the meas-data view model sync with the import data
            // type parameter.
            return new FscSaveRecallMeasDataViewModel(Model as IViewDataEx,
                this,
                ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
                ServiceContext,
                false);
        
        }

        /// <summary>
        /// in fsc, use this CorrectionGroupViewModel 
        /// </summary>
        protected override void AddCorrectionGroupViewModel()
        {
            // Passes false here, where the save view model passes true to the same correction
            // group type.
            AddChild(new SaveRecallCorrectionGroupViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild("CorrectionGroup", LocatorTokenFlags.None), ServiceContext, false));
        }
        #endregion
    }
}
