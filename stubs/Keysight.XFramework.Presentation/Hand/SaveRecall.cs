// Hand-written plain stand-in (host): the host program's save/recall service. Each kind of data has its default
// folder under the user's documents; the engine's serialisers that write and read the files are not here, so saving,
// recalling and importing write and read nothing.
namespace Agilent.SA.InstInterfaces
{
    using System;
    using System.IO;
    using Agilent.SA.Serialize;
    using Keysight.XFramework.Presentation;

    public partial class StandInHostServices : ISaveRecallService, ISaveRecallServiceWpf
    {
        private static string Folder(object dataType) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SA", dataType?.ToString() ?? "Data");

        public string AmpCorDefaultDirectory => Folder(DataContainerType.AmpCorGroup);
        public string GetDataDefaultDirectory(DataContainerType dataType, IApplicationInfo appInfo) => Folder(dataType);
        public string GetDataDefaultDirectory(dynamic ampCorGroup) => Folder((object)ampCorGroup);
        public bool DoImportDataFromFile(string fileName, DataContainerType dataType, int dataIndex, bool showErrors) => false;
        public void ExportAsDataToFile(DataContainerType formatLimit) { }
        public void ImportDataFromFile(DataContainerType formatLimit) { }
        public void ExportDataToFile(ref string fullFileName, DataContainerType dataType, int dataIndex = 0) { }
        public void ImportDataFromFile(string fullFileName, DataContainerType dataType, int dataIndex = 0) { }
        public void GetDataInfo(FileBrowserConfiguration fileBrowserConfiguration, DataContainerType dataType) { }
        public object GetDataSerializer(DataContainerType dataType) => null;
        public void RecallPresetMaskFile(string directory, string fileName) { }
        public void SaveScreenImageToFile(dynamic capturedBitmap, ref string imagesFullFileName, bool p2, out Exception ex) => ex = null;
    }
}
