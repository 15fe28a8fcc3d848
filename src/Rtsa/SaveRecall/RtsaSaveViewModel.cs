/*
 * Provides a save dialog that keeps the swept-SA layout and swaps in RTSA versions of its pages.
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
    /// RTSA specific SaveViewModel overrides
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SweptSA.SaveRecall.SaSaveView))]
    internal class RtsaSaveViewModel : SaSaveViewModel
    {
        public RtsaSaveViewModel
            (
                IViewDataEx model,
                Keysight.XFramework.Presentation.IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext
            ) : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaSaveViewModel))
            {
                Initialize();
            }
        }

        protected override SaveStateTraceViewModel CreateStateTraceViewModel(string childName)
        {
            return new RtsaSaveStateTraceViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }

        protected override Keysight.XFramework.Presentation.IViewModel CreateMeasDataViewModel(string childName)
        {
            return new RtsaSaveMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }

        /// <summary>
        /// Masks are offered for RTSA saves, matching the recall dialog.
        /// </summary>
        protected override bool HasMasks
        {
            get { return true; }
        }

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // The mask page is the save derivation of the shared RTSA mask view model.
            return new RtsaSaveMaskViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, 0), ServiceContext);
        }
    }
}
