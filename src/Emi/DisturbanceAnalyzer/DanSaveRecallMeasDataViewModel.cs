/*
 * Keeps two selections in step: the panel's selected data type (Trace or ListData) and a
 * measurement enum (DataTrace or DataList). The enum is the export parameter when saving and the
 * import parameter when recalling. OnMeasResultChanged copies the enum into SelectedDataType, and
 * OnDataTypeChange copies the selection back into the enum. Each handler writes only when the
 * value actually differs, so one change does not bounce back and forth. RefreshOnReentry runs
 * both, parameter side first, to realign them whenever the panel is entered.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanSaveRecallMeasDataViewModel : SaveRecallTraceMeasDataViewModel
    {
        /// <summary>
        /// This field is null when the parameter is absent. DanImportExportValue then reads
        /// DataTrace and ignores writes, and both sync handlers return early.
        /// </summary>
        private IEnumParameter<DisturbanceAnalyzerImportExportDataType> _measResultParam;

        public DanSaveRecallMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSave)
            : base(model, parent, viewLocator, serviceContext, isSave, false, 2)
        {
            if ( GetType() == typeof(DanSaveRecallMeasDataViewModel) )
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            DependencyValue valueWatcher;
            // In save mode the watcher follows the export parameter; in recall mode it follows the
            // import parameter. Either way, changes reach OnMeasResultChanged.
            if (IsSave)
            {
                _measResultParam = Data.SafeGet<IEnumParameter<DisturbanceAnalyzerImportExportDataType>>(NameStrings.DANExportDataType);
                valueWatcher = new DependencyValue(
                    Data,
                    NameStrings.DANExportDataType + "DepValue", NameStrings.DANExportDataType)
                {
                    ChangedAction = OnMeasResultChanged
                };
            }
            else
            {
                _measResultParam = Data.SafeGet<IEnumParameter<DisturbanceAnalyzerImportExportDataType>>(NameStrings.DANImportDataType);
                valueWatcher = new DependencyValue(
                    Data,
                    NameStrings.DANImportDataType + "DepValue", NameStrings.DANImportDataType)
                {
                    ChangedAction = OnMeasResultChanged
                };
            }

            this.AddValue(valueWatcher);

            // This aligns the selection with the parameter immediately after setup, not just on
            // the first later change.
            RefreshOnReentry();
        }

        protected void OnMeasResultChanged()
        {
            if (_measResultParam == null)
            {
                return;
            }

            // With no valid selection there is nothing to keep in step, so the parameter is not
            // applied.
            if (SelectedDataType == MeasurementDataType.Invalid)
            {
                return;
            }

            var currentSelection = SelectedDataType;
            // Example: if the parameter is DataList and list data is available while Trace is
            // selected, the result becomes ListData. If list data is unavailable, the current
            // selection stays.
            var measResult = currentSelection;

            // The list is switched to when the data list is chosen and a disturbance list entry is
            // available, and trace is switched to when trace data is chosen; otherwise the current
            // selection stays.
            if (DanImportExportValue == DisturbanceAnalyzerImportExportDataType.DataList
                && IsAvailable(MeasurementDataType.ListData))
            {
                measResult = MeasurementDataType.ListData;
            }
            else if (DanImportExportValue == DisturbanceAnalyzerImportExportDataType.DataTrace
                && IsAvailable(MeasurementDataType.Trace))
            {
                measResult = MeasurementDataType.Trace;
            }

            // Assigning only on a real difference avoids a redundant write of SelectedDataType and
            // any data-type change handling it would set off.
            if (measResult != currentSelection)
            {
                SelectedDataType = measResult;
            }
        }

        /// <summary>
        /// This is the reverse direction: after the base handling of a selection change, the
        /// selection is mirrored into the import or export parameter. Selections other than
        /// ListData and Trace leave the parameter untouched.
        /// </summary>
        protected override void OnDataTypeChange()
        {
            base.OnDataTypeChange();

            if (_measResultParam == null)
            {
                return;
            }

            var measExport = DanImportExportValue;
            var measResult = measExport;

            var currentSelection = SelectedDataType;

            // The disturbance list maps to DataList and trace maps to DataTrace; any other
            // selection leaves the parameter as it is.
            if (currentSelection == MeasurementDataType.ListData)
            {
                measResult = DisturbanceAnalyzerImportExportDataType.DataList;
            }
            else if (currentSelection == MeasurementDataType.Trace)
            {
                measResult = DisturbanceAnalyzerImportExportDataType.DataTrace;
            }

            if (measResult != measExport)
            {
                DanImportExportValue = measResult;
            }
        }

        /// <summary>
        /// The trace entry comes from the save or recall manager depending on mode, and the
        /// disturbance list entry is offered in both modes. Trace is the default type.
        /// </summary>
        protected override void InitializeDataTypeDefinition()
        {
            if (IsSave)
            {
                AddDataTypeEntry(new SaveTraceDataTypeEntry(SaveTraceViewDataManager));
            }
            else
            {
                AddDataTypeEntry(new RecallTraceDataTypeEntry(RecallTraceViewDataManager));
            }

            AddDataTypeEntry(new SaveRecallDistListDataTypeEntry());
            DefaultDataType = MeasurementDataType.Trace;
        }

        protected override void RefreshOnReentry()
        {
            base.RefreshOnReentry();
            // The parameter is applied to the selection first, then the resulting selection is
            // written back. This normally leaves both agreeing.
            OnMeasResultChanged();
            OnDataTypeChange();
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            var measResult = SelectedDataType;

            // Disturbance list data gets the default directory for the disturbance list container
            // type; every other type uses the base directory.
            if (measResult == MeasurementDataType.ListData)
            {
                return _saveRecallService.GetDataDefaultDirectory(DanMeasurement.DisturbanceListDataContainerType, appInfo);
            }
            return base.GetDefaultDirectory(appInfo);
        }

        protected DisturbanceAnalyzerImportExportDataType DanImportExportValue
        {
            get
            {
                // When no parameter exists, the property reports DataTrace, matching the Trace
                // default data type.
                return _measResultParam == null ? DisturbanceAnalyzerImportExportDataType.DataTrace : _measResultParam.Value;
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
