/*
 * Helpers for pulse save and recall dialogs. They build data-type entries, which are either plain
 * or enabled by a boolean parameter, keyed by a row index cast to MeasurementDataType. They also
 * set the file browser's filter list according to the selected entry's container type.
 */
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Serialize;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Pulse;
using Keysight.SA.Data;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.Pulse
{
    internal static class PulseSaveRecallUtilities
    {
        private const string DefSaveAndRecallFileExtension = ".mat";

        /// <summary>
        /// Plain entry with no enabling parameter; rowIndex becomes the entry's
        /// MeasurementDataType.
        /// </summary>
        public static SaveRecallDataTypeEntry<MeasurementDataType> CreateDataTypeEntry(int rowIndex, DataContainerType dataContainerType, int serializerIndex, System.Func<string> labelFunc)
        {
            return new DataTypeEntry(rowIndex, dataContainerType, serializerIndex, labelFunc);
        }

        /// <summary>
        /// Entry whose availability follows enabledParameter; disabledMessage is what a recall of a
        /// disabled entry reports.
        /// </summary>
        public static SaveRecallDataTypeEntry<MeasurementDataType> CreateDataTypeEntry(int rowIndex, DataContainerType dataContainerType, int serializerIndex, System.Func<string> labelFunc, IBooleanParameter enabledParameter, string disabledMessage)
        {
            return new OnOffDataTypeEntry(rowIndex, dataContainerType, serializerIndex, labelFunc, enabledParameter, disabledMessage);
        }

        public static void UpdateFileBrowserConfiguration(FileBrowserConfiguration config, ISaveRecallServiceWpf saveRecallService, SaveRecallDataTypeEntry<MeasurementDataType> selectedEntry)
        {
            // Trace and both page-data container types get the full list of pulse file formats.
            if (selectedEntry.FileType == DataContainerType.Trace ||
                selectedEntry.FileType == DataContainerType.PageDataMultiDimensional ||
                selectedEntry.FileType == DataContainerType.PageData)
            {
                config.FileFilterDescription = string.Empty;
                config.FileFilterDescriptions = new[] { "Matlab Files (*.mat)", "HDF5 Files (*.hdf)", "89600 VSA Files (*.sdf)", "CSV Files (*.csv)",
                    "Pulse Application Files (*.bin)", "All Supported Files (*.mat;*.hdf;*.sdf;*.csv;*.bin)", "All Files (*.*)" };
                // With indexes counted from zero, index 5 is "All Supported Files".
                config.DefaultFileFilterIndex = 5;
                config.FileFilter = null;
                config.DefaultExtension = DefSaveAndRecallFileExtension;
            }
            else
            {
                // For any other container type, only the list is cleared; the other browser
                // settings are left as they were.
                config.FileFilterDescriptions = null;
            }
        }

        /// <summary>
        /// Passes null as the base's last argument and sets the label through LabelFunc instead.
        /// </summary>
        private class DataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
        {
            public DataTypeEntry(int rowIndex, DataContainerType dataContainerType, int serializerIndex, System.Func<string> labelFunc)
                : base((MeasurementDataType)rowIndex, dataContainerType, serializerIndex, null)
            {
                this.LabelFunc = labelFunc;
            }
        }

        /// <summary>
        /// The row index is cast to MeasurementDataType here as well, and the label is set after
        /// construction.
        /// </summary>
        private class OnOffDataTypeEntry : SaveRecallOnOffDataTypeEntry<MeasurementDataType>
        {
            public OnOffDataTypeEntry(int rowIndex, DataContainerType dataContainerType, int serializerIndex, System.Func<string> labelFunc, IBooleanParameter enabledParam, string disabledMessage)
                : base((MeasurementDataType)rowIndex, dataContainerType, enabledParam, disabledMessage, serializerIndex)
            {
                this.LabelFunc = labelFunc;
            }
        }
    }
}
