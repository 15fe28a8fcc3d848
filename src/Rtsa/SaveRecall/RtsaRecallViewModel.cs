/*
 * Provides a recall dialog that keeps the swept-SA layout and swaps in RTSA versions of its pages.
 * Each Create override builds its child on the same model, passing a locator child named by the
 * caller. HasMasks adds a mask page, which is supplied by CreateMaskViewModel.
 */
using Agilent.SA.Serialize;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;

using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.SweptSA.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa.SaveRecall
{
    /// <summary>
    /// RTSA specific RecallViewModel overrides
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SweptSA.SaveRecall.SaRecallView))]
    internal class RtsaRecallViewModel : SaRecallViewModel
    {
        public RtsaRecallViewModel
            (
                IViewDataEx model,
                Keysight.XFramework.Presentation.IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext
            ) : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaRecallViewModel))
            {
                Initialize();
            }
        }

        protected override RecallStateTraceViewModel CreateStateTraceViewModel(string childName)
        {
            // The model is passed on with an as-cast, so the child gets the same view data as this
            // dialog.
            return new RtsaRecallStateTraceViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }

        protected override Keysight.XFramework.Presentation.IViewModel CreateMeasDataViewModel(string childName)
        {
            return new RtsaRecallMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }

        /// <summary>
        /// Masks are offered for RTSA, paired with CreateMaskViewModel below.
        /// </summary>
        protected override bool HasMasks
        {
            get { return true; }
        }

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // The mask page is the recall derivation of the shared RTSA mask view model.
            return new RtsaRecallMaskViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }

    }
}
