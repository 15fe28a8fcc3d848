/*
 * Provides the recall side of the RTSA mask dialog, on top of the shared RTSA mask view model.
 * Initialize runs the base setup first, then builds the recall panel with its file-action setting
 * and a label taken from the recall-from text. IsSave reports false.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa.SaveRecall
{
    /// <summary>
    /// PVT derivation of RecallViewModel
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.SaveRecallMaskView))]
    internal class RtsaRecallMaskViewModel : RtsaSaveRecallMaskViewModel
    {
        public RtsaRecallMaskViewModel
            (
                IViewDataEx model,
                IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext
            ) : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaRecallMaskViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            InitializeSaveRecallPanel("RecallMaskSaveRecallPanel", "MasksFileActionSetting", () => SoftpanelResources.Methods.RecallFrom());
        }
        /// <summary>
        /// The save counterpart uses the same file-action setting name but returns true here.
        /// </summary>
        protected override bool IsSave { get { return false; } }
    }
}
