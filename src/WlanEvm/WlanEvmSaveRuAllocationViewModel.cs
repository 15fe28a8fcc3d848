/*
 * Saves the RU allocation from the save pane. Like the recall pane, it registers one
 * WlanEvmRuAllocationEntry, defaults to container type 256 and suggests a .csv extension. Unlike
 * the recall pane, it reports IsSave as true, leaves the file kind to the base class and defines
 * no file-writing method of its own.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// View Model for Save RU Allocation Pane
    /// Extends SaveRecallMaskBaseViewModel
    /// </summary>
    internal sealed class WlanEvmSaveRuAllocationViewModel : SaveRecallMaskBaseViewModel<DataContainerType>
    {
        public WlanEvmSaveRuAllocationViewModel(IViewDataEx viewData,
            Keysight.XFramework.Presentation.ViewModelBase parent, string locatorName) : base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext)
        {
            Initialize();

            Name.GetFunction = SoftpanelResources.Methods.DemodInfo;
            // Shares the action setting name with the recall pane, but uses the save-as label and
            // its own panel name.
            InitializeSaveRecallPanel("SaveMaskSaveRecallPanel", "MasksFileActionSetting", SoftpanelResources.Methods.SaveAs_Slider);
        }

        protected override bool IsSave { get { return true; } }
        protected override Func<string> DataTypeSettingLabelFunc { get { return SoftpanelResources.Methods.DataType; } }
        protected override string DefaultExtension { get { return ".csv"; } }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Must use the same container type as the entry and DefaultDataType, so the directory
            // matches the type being saved.
            return _saveRecallService.GetDataDefaultDirectory((DataContainerType)256, appInfo);
        }

        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new WlanEvmRuAllocationEntry());
            DefaultDataType = (DataContainerType)256;
        }
    }
}
