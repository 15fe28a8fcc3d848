/*
 * Save or recall panel for pulse mask files with a single data type. IsSave returns the flag the
 * caller passes, so PulseSaveViewModel uses it with true and PulseRecallViewModel with false.
 * Files default to the FMT_ prefix, a .csv extension and the service's default directory for
 * FLDPulseMaskData.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Xsa.Presentation.SaveRecall;
using System;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// Save/Recall mask ViewModel for Pulse
    /// </summary>
    internal sealed class PulseSaveRecallMaskViewModel : SaveRecallMaskBaseViewModel<DataContainerType>
    {
        /// <summary>
        /// Fixed per instance; IsSave returns it.
        /// </summary>
        readonly bool _isSave;

        public PulseSaveRecallMaskViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName, string panelName, Func<string> labelFunc, bool isSave) :
            base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext)
        {
            Initialize();
            InitializeSaveRecallPanel(panelName, Keys.MasksFileActionSetting, labelFunc);
            _isSave = isSave;
        }

        protected override bool IsSave
        {
            get
            {
                return _isSave;
            }
        }

        protected override Func<string> DataTypeSettingLabelFunc
        {
            get
            {
                return SoftpanelResources.Methods.MaskType;
            }
        }

        protected override string DefaultPrefix
        {
            get
            {
                return "FMT_";
            }
        }

        protected override string DefaultExtension
        {
            get
            {
                return ".csv";
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(DataContainerType.FLDPulseMaskData, appInfo);
        }

        /// <summary>
        /// Only one entry is registered, so the default data type is that entry's container type.
        /// </summary>
        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new FmtEntry());
            DefaultDataType = DataContainerType.FLDPulseMaskData;
        }

        /// <summary>
        /// The single mask entry passes FLDPulseMaskData for both container arguments and 0 as its
        /// number, and takes its label from the FMT resource.
        /// </summary>
        class FmtEntry : SaveRecallDataTypeEntry<DataContainerType>
        {
            public FmtEntry() :
                base(DataContainerType.FLDPulseMaskData, DataContainerType.FLDPulseMaskData, 0)
            {
                LabelFunc = SoftpanelResources.Methods.FMT;
            }
        }
    }
}
