// Hand-written plain stand-ins (part SharedA): members the project's calls need that the generated stand-ins lack.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Serialize;

    public partial class ViewModelBase
    {
        /// <summary>Takes a child out of the children.</summary>
        public virtual void RemoveChild(IViewModel child, bool option1 = false, bool option2 = false)
        {
            ChildViewModels.Remove(child);
        }
    }

    public partial class DialogPageViewModelEx
    {
        /// <summary>Makes a child page of type T, adds it to the children and returns it.</summary>
        public virtual T AddChild<T>(string childName, bool option = false) where T : new()
        {
            var child = new T();
            var viewModel = child as IViewModel;
            if (viewModel != null)
            {
                AddChild(viewModel, option);
            }
            return child;
        }

        /// <summary>The host calls this when the page is shown.</summary>
        public virtual void Activate(ViewModelActivationInfo info = null) { }
    }

    public partial interface ISaveRecallService
    {
        string AmpCorDefaultDirectory { get; }
        string GetDataDefaultDirectory(DataContainerType dataType, IApplicationInfo appInfo);
        bool DoImportDataFromFile(string fileName, DataContainerType dataType, int dataIndex, bool showErrors);
    }

    public partial interface ISaveRecallServiceWpf
    {
        void ExportDataToFile(ref string fullFileName, DataContainerType dataType, int dataIndex = 0);
        void ImportDataFromFile(string fullFileName, DataContainerType dataType, int dataIndex = 0);
        void GetDataInfo(FileBrowserConfiguration fileBrowserConfiguration, DataContainerType dataType);
        object GetDataSerializer(DataContainerType dataType);
        void RecallPresetMaskFile(string directory, string fileName);
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;

    public partial class ParamValue
    {
        /// <summary>The value of an enumerated parameter, read as its enumeration.</summary>
        public static explicit operator Enum(ParamValue value) => value?.Value as Enum;
    }
}

namespace Agilent.SA.Measurements.LteAdvEvm
{
    public partial interface ILteaMeasurementDisplay
    {
        /// <summary>True while the measurement this display belongs to is the current one.</summary>
        bool IsCurrentMeas { get; }
    }
}
