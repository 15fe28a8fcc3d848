/*
 * Recall view model for the Sa measurement. It reports that both measurement data and limits can
 * be recalled. It builds a limit child with a fixed count of 6 and adds a correction group child
 * that is set up for recall.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA.SaveRecall
{
    internal class SaRecallViewModel : RecallViewModel
    {
        public SaRecallViewModel(IViewDataEx model, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) : base(model, parent, viewLocator, serviceContext, true, true)
        {
            // Only the exact type initializes here; a derived type must call Initialize from its
            // own constructor.
            if (GetType() == typeof(SaRecallViewModel))
            {
                Initialize();
            }
        }

        protected override bool HasMeasData { get { return true; } }
        protected override bool HasLimits { get { return true; } }
        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // Model as IViewDataEx yields null if Model is another type; each child gets its own
            // locator created from childName.
            return new RecallFixedCountLimitViewModel(Model as IViewDataEx,
                                                      this,
                                                      ViewLocator.CreateChild(childName), ServiceContext, 6, false, null);
        }
        protected override void AddCorrectionGroupViewModel()
        {
            // The final false is where SaSaveViewModel passes true for the same correction group
            // child.
            AddChild(new SaveRecallCorrectionGroupViewModel(Model as IViewDataEx,
                                                            this,
                                                            ViewLocator.CreateChild("CorrectionGroup"), ServiceContext, false),true,false);
        }
    }
}
