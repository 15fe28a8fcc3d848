/*
 * Provides the shared abstract base for the RTSA mask save and recall pages, offering a single
 * mask type. It fixes the default file prefix and extension and the label of the type selector. It
 * also looks up the default folder from the save-recall service for the PVT limits container. The
 * subclasses add only their panel and IsSave. Because the class is abstract, the exact-type check
 * in its constructor never matches, so Initialize always runs from a subclass.
 */
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Common;

using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Rtsa.SaveRecall
{
    /// <summary>
    /// PVT specific MaskViewModel overrides
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.SaveRecallMaskView))]
    internal abstract class RtsaSaveRecallMaskViewModel : Xsa.Presentation.SaveRecall.SaveRecallMaskBaseViewModel<RtsaMaskEnum>
    {
        public RtsaSaveRecallMaskViewModel(
                IViewDataEx model,
                Keysight.XFramework.Presentation.IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext
            ) : base(model, parent, viewLocator, serviceContext) {
            if (GetType() == typeof(RtsaSaveRecallMaskViewModel))
            {
                Initialize();
            }
        }

        protected override System.Func<string> DataTypeSettingLabelFunc
        {
            get
            {
                // A new delegate is returned on each read, and it fetches the mask-type label from
                // resources when called.
                return () => SoftpanelResources.Methods.MaskType();
            }
        }

        protected override String DefaultPrefix
        {
            get
            {
                return "FMT_";
            }
        }

        protected override String DefaultExtension
        {
            get
            {
                return ".csv";
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // _saveRecallService comes from the base class; the folder depends on the application
            // info passed in and the PVT limits container type.
            return _saveRecallService.GetDataDefaultDirectory(DataContainerType.PvtLimits, appInfo);
        }

        protected override void InitializeDataTypeDefinition()
        {
            // FMT is the only entry, so the type selector offers one choice. This override does
            // not call the base version.
            AddDataTypeEntry(new SaveRecallDataTypeEntry<RtsaMaskEnum>(RtsaMaskEnum.FMT, DataContainerType.PvtLimits, 0, null));
            // Set default to FMT
            DefaultDataType = RtsaMaskEnum.FMT;
        }
    }
}
