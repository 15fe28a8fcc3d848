/*
 * Save view model for the Sa measurement that mirrors the recall side. It creates a save-specific
 * measurement data child and reports that limits can be saved. It builds a limit child with a
 * fixed count of 6 and adds a correction group child that is set up for saving.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA.SaveRecall
{
    internal class SaSaveViewModel : SaveViewModel
    {
        public SaSaveViewModel(IViewDataEx model, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) : base(model, parent, viewLocator, serviceContext, true, true)
        {
            // As in the recall view model, only the exact type initializes here, so derived types
            // call Initialize themselves.
            if (GetType() == typeof(SaSaveViewModel))
            {
                Initialize();
            }
        }
        /// <summary>
        /// The measurement data child is the save variant and gets a child locator named by
        /// childName.
        /// </summary>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // pass in "save" viewmodel
            return new SaSaveMeasDataViewModel(Model as IViewDataEx,
                                                this,
                                                ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override bool HasLimits { get { return true; } }
        /// <summary>
        /// The arguments match the recall side's limit child, 6 then false then null, so saved and
        /// recalled limits use the same count.
        /// </summary>
        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new SaveFixedCountLimitViewModel(Model as IViewDataEx,
                                                    this,
                                                    ViewLocator.CreateChild(childName), ServiceContext, 6, false, null);
        }
        protected override void AddCorrectionGroupViewModel()
        {
            // The final true marks this correction group child for saving, where SaRecallViewModel
            // passes false.
            AddChild(new SaveRecallCorrectionGroupViewModel(Model as IViewDataEx,
                                                            this,
                                                            ViewLocator.CreateChild("CorrectionGroup"), ServiceContext, true),true,false);
        }
    }
}
