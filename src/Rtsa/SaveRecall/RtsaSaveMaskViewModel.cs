/*
 * Provides the save side of the RTSA mask dialog, on top of the shared RTSA mask view model.
 * Initialize runs the base setup first, then builds the save panel with its file-action setting
 * and the save-as label. IsSave reports true.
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
    /// PVT derivation of SaveViewModel
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.SaveRecallMaskView))]
    internal class RtsaSaveMaskViewModel : RtsaSaveRecallMaskViewModel
    {
        public RtsaSaveMaskViewModel
            (
                IViewDataEx model,
                IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext
            ) : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaSaveMaskViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            InitializeSaveRecallPanel("SaveMaskSaveRecallPanel", "MasksFileActionSetting",
                                      () => SoftpanelResources.Methods.SaveAs_Slider());
        }
        /// <summary>
        /// This page shares its file-action setting name with the recall mask page; only this flag
        /// and the panel name differ.
        /// </summary>
        protected override bool IsSave { get { return true; } }
    }
}
