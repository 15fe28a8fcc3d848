/*
 * Defines which data types the pulse save-measurement-data panel offers and adjusts the file
 * browser to the selected entry. Measurement results, trace data, amplitude and phase data,
 * descriptor words and reference IQ data are always registered. Full-recording pulse table and
 * descriptor entries, recording and playback are added only when record and playback is supported.
 * The two full-recording entries are tied to the IsLongPulseTableAvailable parameter and a message
 * about running full-range analysis before saving.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using DescriptionWordOnlyInformaiton = Agilent.SA.Measurements.Pulse.DescriptionWordOnlyInformaiton;
using ResultData = Agilent.SA.Measurements.Pulse.ResultData;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// SaveMeasDataViewModel for Pulse
    /// </summary>
    internal sealed class PulseSaveMeasDataViewModel : SaveSingleMeasurementResultViewModel
    {
        /// <summary>
        /// Save/recall kind reported for pulse measurement data files.
        /// </summary>
        protected override Agilent.SA.Types.SaveRecallKind FileKind
        {
            get
            {
                return Agilent.SA.Types.SaveRecallKind.PulseMeasData;
            }
        }

        public PulseSaveMeasDataViewModel(IViewDataEx viewData, ViewModelBase parent, Locator locator) :
            base(viewData, parent, locator, parent.ServiceContext)
        {
            // Initialize runs before the trace-save shadow value is hidden, so the hide is applied
            // after base setup.
            Initialize();

            // Force to shadow as 14289 says.
            ((ValueMetadataBase)Values[SaveRecall.ValueNames.TraceSaveShadow]).IsVisible = false;
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Passed as the parameter itself, not its current value, to both full-recording
            // entries.
            BooleanParameter isLongPulseTableAvailable = Data.SafeGet<BooleanParameter>(BooleanKeys.IsLongPulseTableAvailable);

            // Each entry pairs a MeasurementDataType cast to int with a data container type, a
            // number and a label. The label is either a resource method or a lambda asking
            // EnumUtils for the GUI name of a ResultData value.
            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.FLD,
                                                                          DataContainerType.FLDPulseMeasData,
                                                                          0,
                                                                          SoftpanelResources.Methods.MeasResults));

            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.TraceData,
                                                                          DataContainerType.FLDIQTraceWaveform,
                                                                          0,
                                                                          () => EnumUtils.GetGuiName(ResultData.TraceData)));

            // Real-time Waveform for record & play back
            if (PulseViewModel.SupportsRecordAndPlayback)
            {
                // The four entries sharing FLDIQTraceWaveform get distinct numbers 0, 3, 1 and 2;
                // the two FLDDescriptionWordOnlyInformationData entries get 0 and 1.
                AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.FLDPulseTableData,
                                                                              DataContainerType.FLDIQTraceWaveform,
                                                                              3, // There can be two usage. One for RecordWithMarkers and another for SavingMeasData
                                                                              SoftpanelResources.Methods.PulseTableFullRecording,
                                                                              isLongPulseTableAvailable,
                                                                              MessageResource.NeedToRunFullRangeAnalysisBeforeSavingMeasurementData));
            }

            // Amplitude data is always offered, whatever the record and playback support.
            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.PulseAmpData,
                                                                          DataContainerType.FLDIQTraceWaveform,
                                                                          1,
                                                                          () => EnumUtils.GetGuiName(ResultData.PulseAmpData)));

            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.PulsePhaseData,
                                                                          DataContainerType.FLDIQTraceWaveform,
                                                                          2,
                                                                          () => EnumUtils.GetGuiName(ResultData.PulsePhaseData))); // "Freq or Phase Versus Time"

            // Descriptor-word data is always offered; its full-recording variant below is
            // conditional.
            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.DescriptionWordOnlyInformation,
                                                                          DataContainerType.FLDDescriptionWordOnlyInformationData,
                                                                          0,
                                                                          SoftpanelResources.Methods.PulseDescriptorWord));

            if (PulseViewModel.SupportsRecordAndPlayback)
            {
                // Like the pulse table recording entry, this one depends on the long pulse table
                // availability flag and carries the same message.
                AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.DescriptionWordOnlyInformation_full,
                                                                              DataContainerType.FLDDescriptionWordOnlyInformationData,
                                                                              1,
                                                                              SoftpanelResources.Methods.PulseDescriptorWordFullRecording,
                                                                              isLongPulseTableAvailable,
                                                                              MessageResource.NeedToRunFullRangeAnalysisBeforeSavingMeasurementData));

                // Recording RecordingViewModel.FileTypeData
                AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.Recording,
                                                                              DataContainerType.FileTypeData,
                                                                              -1,
                                                                              SoftpanelResources.Methods.Recording));

                // RecordingViewModel.FileTypeBinaryType
                AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.Playback,
                                                                              DataContainerType.FileTypeBinaryType,
                                                                              -1,
                                                                              SoftpanelResources.Methods.Playback)); 
            }

            // Reference IQ data saving
            AddDataTypeEntry(PulseSaveRecallUtilities.CreateDataTypeEntry((int)MeasurementDataType.ReferenceIQData,
                                                                          DataContainerType.FLDReferenceIQData,
                                                                          -1,
                                                                          SoftpanelResources.Methods.ReferenceIQ));

            // FLD is registered unconditionally above, so this default exists with or without
            // record and playback support.
            DefaultDataType = MeasurementDataType.FLD;
        }

        /// <summary>
        /// Base setup runs first; the pulse utility then adjusts the configuration using the
        /// save/recall service and the selected entry, so it can override what the base set.
        /// </summary>
        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            base.UpdateWithLastInfo(fileBrowserConfiguration);
            PulseSaveRecallUtilities.UpdateFileBrowserConfiguration(fileBrowserConfiguration, _saveRecallServiceWpf, SelectedEntry);
        }
    }
}
