/*
 * Chooses which measurement data type to save or recall for the frequency scan and keeps that
 * choice in step with an enum parameter: the export data type when saving, the import data type
 * when recalling. OnMeasResultChanged maps the parameter to trace, signal list or scan table data
 * if that type is available. OnDataTypeChange maps the selected type back into the parameter, and
 * each side writes only when the value differs. Initialize picks the parameter, registers a
 * dependency on it and then runs RefreshOnReentry, which applies the parameter first and the
 * selected type second. Scan table and signal list data get their own default directories.
 */
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscSaveRecallMeasDataViewModel : SaveRecallTraceMeasDataViewModel
    {
        private IEnumParameter _measResultParam;

        public FscSaveRecallMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSave)
            : base (model, parent,viewLocator, serviceContext, isSave, true, 0)
        {
            // Derived types skip this call and run Initialize themselves.
            if (GetType() == typeof(FscSaveRecallMeasDataViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Saving binds to the export parameter and recalling to the import one; the dependency
            // re-runs OnMeasResultChanged when the chosen parameter changes.
            if (IsSave)
            {
                _measResultParam = Data.SafeGet<IEnumParameter>(NameStrings.FreqScanExportDataType);
                var measResultDepVal = new DependencyValue(Data,
                  NameStrings.FreqScanExportDataType + "DepValue",
                  OnMeasResultChanged,
                  NameStrings.FreqScanExportDataType);

                AddValue(measResultDepVal);
            }
            else
            {
                _measResultParam = Data.SafeGet<IEnumParameter>(NameStrings.FreqScanImportDataType);
                var measResultDepVal = new DependencyValue(Data,
                  NameStrings.FreqScanImportDataType + "DepValue",
                  OnMeasResultChanged,
                  NameStrings.FreqScanImportDataType);

                AddValue(measResultDepVal);
            }
            RefreshOnReentry();
        }

        protected void OnMeasResultChanged()
        {
            if (_measResultParam == null)
            {
                return;
            }
            // No mapping is done while the selected type is Unknown.
            if (SelectedDataType == MeasurementDataType.Unknown)
            {
                return;
            }
            var selectedType = SelectedDataType;
            var newSelectedType = selectedType;

            // ScreenData maps to Trace. A value whose data type is not available, or any value
            // besides these three, leaves the selection as it is.
            switch ((FScanImportExportDataType)_measResultParam.Value)
            {
                case FScanImportExportDataType.ScanTableData:
                    if (IsAvailable(MeasurementDataType.ScanTableData))
                    {
                        newSelectedType = MeasurementDataType.ScanTableData;
                    }
                    break;
                case FScanImportExportDataType.SignalList:
                    if (IsAvailable(MeasurementDataType.SignalList))
                    {
                        newSelectedType = MeasurementDataType.SignalList;
                    }
                    break;
                case FScanImportExportDataType.ScreenData:
                    if (IsAvailable(MeasurementDataType.Trace))
                    {
                        newSelectedType = MeasurementDataType.Trace;
                    }
                    break;
            }

            // Writing only on a difference leaves the selection untouched when both sides already
            // agree.
            if (newSelectedType != selectedType)
            {
                SelectedDataType = newSelectedType;
            }
        }

        protected override void OnDataTypeChange()
        {
            base.OnDataTypeChange();
            if (_measResultParam == null)
            {
                return;
            }
            // Reverse of OnMeasResultChanged: Trace maps to ScreenData, and any other data type
            // leaves the parameter unchanged.
            var measResult = FScanImportExportValue;
            var newMeasResult = measResult;
            switch (SelectedDataType)
            {
                case MeasurementDataType.ScanTableData:
                    newMeasResult = FScanImportExportDataType.ScanTableData;
                    break;
                case MeasurementDataType.SignalList:
                    newMeasResult = FScanImportExportDataType.SignalList;
                    break;
                case MeasurementDataType.Trace:
                    newMeasResult = FScanImportExportDataType.ScreenData;
                    break;
            }
            if (newMeasResult != measResult)
            {
                FScanImportExportValue = newMeasResult;
            }
        }

        protected override void  InitializeDataTypeDefinition()
        {
            if (IsSave)
            {
                // Only the trace entry depends on the direction; the signal list and scan table
                // entries are shared by save and recall, and Trace is the default type.
                AddDataTypeEntry(new SaveTraceDataTypeEntry(SaveTraceViewDataManager));
            }
            else
            {
                AddDataTypeEntry(new RecallTraceDataTypeEntry(RecallTraceViewDataManager, false));
            }
            AddDataTypeEntry(new SaveRecallSignalListDataTypeEntry());
            AddDataTypeEntry(new SaveRecallScanTableDataTypeEntry());
            DefaultDataType = MeasurementDataType.Trace;
        }

        protected override void RefreshOnReentry()
        {
            base.RefreshOnReentry();
            // This order gives the parameter priority. Example: a parameter set to SignalList
            // selects signal list data if it is available; if not, the current type, say Trace, is
            // written back as ScreenData.
            OnMeasResultChanged();
            OnDataTypeChange();
        }
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Scan table and signal list data use the directories for their frequency-scan
            // container types; every other type uses the base directory.
            switch (SelectedDataType)
            {
                case MeasurementDataType.ScanTableData:
                    return _saveRecallService.GetDataDefaultDirectory(FreqScanMeasurement.ScanTableDataContainerType, appInfo);
                case MeasurementDataType.SignalList:
                    return _saveRecallService.GetDataDefaultDirectory(FreqScanMeasurement.SignalListDataContainerType, appInfo);
                default:
                    return base.GetDefaultDirectory(appInfo);
            }
        }

        protected FScanImportExportDataType FScanImportExportValue
        {
            get
            {
                // Without a parameter, the getter reports Trace and the setter does nothing, so
                // both sync methods can still run.
                if (_measResultParam == null)
                {
                    return FScanImportExportDataType.Trace;
                }
                return (FScanImportExportDataType)_measResultParam.Value;
            }
            set
            {
                if (_measResultParam == null)
                {
                    return;
                }
                _measResultParam.Value = value;
            }
        }

    }
}
