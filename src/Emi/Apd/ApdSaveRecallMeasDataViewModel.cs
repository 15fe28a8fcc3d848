/*
 * Binds the APD save/recall trace dialog to one enum parameter (the export type when saving, the
 * import type when recalling) and keeps it in step with the dialog's selected data type. A
 * dependency value calls OnMeasResultChanged whenever that parameter changes, and OnDataTypeChange
 * writes the selection back into the parameter. RefreshOnReentry runs both directions in that
 * order. Initialize must run after the base constructor, so a derived class calls it itself.
 */
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdSaveRecallMeasDataViewModel : SaveRecallTraceMeasDataViewModel
    {
        public ApdSaveRecallMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSave, int numOfTraces)
            : base(model, parent, viewLocator, serviceContext, isSave, false, numOfTraces)
        {
            // Only the exact type initializes here, so a derived class can finish its own
            // construction before calling Initialize.
            if (GetType() == typeof(ApdSaveRecallMeasDataViewModel)) {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Both branches differ only in which parameter name is read and watched for changes.
            if (IsSave) {
                _measResultParam = Data.SafeGet<IEnumParameter<ApdImportExportDataType>>(NameStrings.ApdExportDataType);
                DependencyValue dataResultValue = new DependencyValue(Data, NameStrings.ApdExportDataType + "DepValue", NameStrings.ApdExportDataType) {
                    ChangedAction = OnMeasResultChanged
                };
                AddValue(dataResultValue);
            } else {
                _measResultParam = Data.SafeGet<IEnumParameter<ApdImportExportDataType>>(NameStrings.ApdImportDataType);
                DependencyValue dataResultValue = new DependencyValue(Data, NameStrings.ApdImportDataType + "DepValue", NameStrings.ApdImportDataType) {
                    ChangedAction = OnMeasResultChanged
                };
                AddValue(dataResultValue); 
            }
            // Syncs once at setup so the dialog matches the parameter's current value, not only
            // its later changes.
            RefreshOnReentry();
        }

        /// <summary>
        /// Maps trace numbers 1 to 3 to display names; any other number, such as 0 or 4, yields an
        /// empty string.
        /// </summary>
        private string GetTraceNames(int i)
        {
            switch (i) {
                case 1:
                    return SoftpanelResources.Methods.Measured();
                case 2:
                    return SoftpanelResources.Methods.Measured2();
                case 3:
                    return SoftpanelResources.Methods.ExceededLimit();
                default:
                    break;
            }

            return string.Empty;
        }

        protected override Func<int, string> TraceNamesFunc
        {
            get { return GetTraceNames; }
        }

        protected void OnMeasResultChanged()
        {
            if (_measResultParam == null) {
                return;
            }

            // While All is selected, a change in the parameter never alters the selection.
            if (SelectedDataType == MeasurementDataType.All) {
                return;
            }

            MeasurementDataType oldDataType = SelectedDataType;
            MeasurementDataType newDataType = oldDataType;

            ApdImportExportDataType apdType = _measResultParam.Value;
            // Only AllData can move the selection, and only when that data type is available;
            // Signals, for example, leaves the selection as it was.
            if (apdType == ApdImportExportDataType.AllData &&
                IsAvailable(MeasurementDataType.AllData)) {
                newDataType = MeasurementDataType.AllData;
            }

            if (newDataType != oldDataType) {
                SelectedDataType = newDataType;
            }
        }

        protected override void OnDataTypeChange()
        {
            base.OnDataTypeChange();
            if (_measResultParam == null) {
                return;
            }

            ApdImportExportDataType oldApdValue = ApdImportExportValue;
            ApdImportExportDataType newApdValue = oldApdValue;
            MeasurementDataType dataType = SelectedDataType;
            // Selecting SignalList forces the parameter to AllData; every other selection leaves
            // the parameter unchanged.
            if (dataType == MeasurementDataType.SignalList) {
                newApdValue = ApdImportExportDataType.AllData;
            }

            if (newApdValue != oldApdValue) {
                ApdImportExportValue = newApdValue;
            }
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Saving registers a trace entry sized by ApdMeasurement.TRACE_NUM; recalling
            // registers a recall trace entry, and both modes add the signal-list entry.
            if (IsSave) {
                AddDataTypeEntry(
                    new SaveTraceDataTypeEntry(SaveTraceViewDataManager, ApdMeasurement.TRACE_NUM, true)
                );
            } else {
                AddDataTypeEntry(
                    new RecallTraceDataTypeEntry(RecallTraceViewDataManager, true)
                    );
            }
            AddDataTypeEntry(new SaveRecallSignalListDataTypeEntry());

            DefaultDataType = MeasurementDataType.All;
        }

        protected override void RefreshOnReentry()
        {
            base.RefreshOnReentry();
            // Parameter-to-selection runs first, then selection-to-parameter, so the second step
            // sees any selection the first one made.
            OnMeasResultChanged();
            OnDataTypeChange();
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            MeasurementDataType dataType = SelectedDataType;
            // Signal lists use their container type's default directory; any other data type falls
            // back to the base lookup.
            if (dataType == MeasurementDataType.SignalList) {
                return _saveRecallService.GetDataDefaultDirectory(ApdMeasurement.SignalListContainerType, appInfo);
                
            }
            return base.GetDefaultDirectory(appInfo);
        }

        protected ApdImportExportDataType ApdImportExportValue
        {
            get {
                // With no parameter found, reads report Signals and writes are silently dropped.
                return _measResultParam == null
                    ? ApdImportExportDataType.Signals
                    : _measResultParam.Value;
            }
            set {
                if (_measResultParam == null) {
                    return;
                }

                _measResultParam.Value = value;
            }
        }

        private IEnumParameter<ApdImportExportDataType> _measResultParam;
    }
}
