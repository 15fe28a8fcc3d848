/*
 * Recall dialog for pulse measurement data. It lists the recallable data types (recording,
 * reference IQ, and PDW scoring references when the 2FP license is present) and applies the pulse
 * file filters to the file browser. It recalls the chosen file on a background task; after a
 * successful import, it stores the file's full path with the matching serializer.
 */
using Keysight.Ccl.Api;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements.Pulse;
using Xsa.Presentation.SaveRecall;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Serialize;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    using System.IO;
    using System.Threading.Tasks;

    internal sealed class PulseRecallMeasDataViewModel : RecallMeasurementDataViewModel
    {
        public PulseRecallMeasDataViewModel(IViewDataEx model, ViewModelBase parent, Locator viewLocator)
            : base(model, parent, viewLocator, parent.ServiceContext)
        {
            // Initialize runs before the shadow value is hidden, so that value is looked up in
            // Values after initialization.
            this.Initialize();
            ((ParamValue)this.Values["TraceRecallShadow"]).IsVisible = false;
        }

        protected override void InitializeDataTypeDefinition()
        {
            // The first argument becomes the MeasurementDataType by a cast, so row order sets the
            // data type; every serializer index is −1.
            this.AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry(0, DataContainerType.Trace, -1, SoftpanelResources.Methods.Recording));
            this.AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry(1, DataContainerType.PageData, -1, SoftpanelResources.Methods.ReferenceIQ));
            // The scoring-reference row exists only when the license check passes; otherwise the
            // list has two rows.
            if (PulseMeasurement.Is2FpLicenseAvailable())
            {
                this.AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry(2, DataContainerType.IntArray, -1, SoftpanelResources.Methods.ReferencePdwScoring));
            }
            this.DefaultDataType = MeasurementDataType.Trace;
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            base.UpdateWithLastInfo(fileBrowserConfiguration);
            // Applies the pulse-specific filter list after the base settings, so it overrides
            // them.
            PulseSaveRecallUtilities.UpdateFileBrowserConfiguration(fileBrowserConfiguration, this._saveRecallServiceWpf, this.SelectedEntry);
        }

        protected override void RecallFile(string filename)
        {
            // The dialog closes before the import starts.
            this.Close();
            var dataTypeEntry = this.SelectedEntry;
            // A disabled entry posts a mass storage error with the entry's own message instead of
            // importing.
            if (!dataTypeEntry.IsEnabled)
            {
                InstrumentServiceProvider.GetService<IMessageService>().PostErrorMsg(ScpiStatusNumber.MassStorageError, dataTypeEntry.DisabledMessage);
            }
            else
            {
                // The import runs on a task-pool thread; RecallFile returns without waiting for
                // it.
                Task.Factory.StartNew(() =>
                {
                    if (_saveRecallService.DoImportDataFromFile(filename, dataTypeEntry.FileType, dataTypeEntry.DataIndex, true))
                    {
                        // The last path and current directory are updated only when the import
                        // succeeds and the state manager exposes data serializers.
                        var s = InstrumentServiceProvider.GetService<IStateManager>() as IDataSerializerContainer;
                        if (s != null)
                        {
                            var ser = s.FindDataSerializer(dataTypeEntry.FileType);
                            ser.LastFilePath = Path.GetFullPath(filename);
                            SaveRecallServiceBase.ResetCurrentDirectory(filename, ser.AutoFileDirectory);
                        }
                    }
                });
            }
        }
    }
}
