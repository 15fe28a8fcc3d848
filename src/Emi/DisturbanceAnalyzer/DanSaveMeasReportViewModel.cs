/*
 * Builds the settings panel for saving the disturbance analyzer's measurement report as an HTML
 * file, and registers a save/recall entry for the disturbance list. Construction runs Initialize,
 * which pulls in the measurement-result values, sets up the save panel and then adds the header
 * text fields and the content toggles, all bound to the measurement's parameters. The save/recall
 * base class calls the protected overrides to get the default name, directory, file type and
 * last-used info. SaveFile exports through the WPF save/recall service and then closes the panel.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.DisturbanceAnalyzer;
    using Agilent.SA.SystemInternal;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Diagnostics;
    using Xsa.Presentation.SaveRecall;

    [View(typeof(SaveMeasReportView))]
    public class DanSaveMeasReportViewModel : SaveRecallBaseViewModel
    {
        /// <summary>
        /// Key of the save-to-file action; Initialize passes it to InitializeSaveRecallPanel.
        /// </summary>
        public const string SaveMeasDataSaveToFile = "SaveMeasDataSaveToFile";
        public DanSaveMeasReportViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(model, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact class is constructed, so a derived class
            // must call Initialize itself or the panel gets no values.
            if (GetType() == typeof (DanSaveMeasReportViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // The base setup has to run first, since the steps below add values to, and configure,
            // what the base prepares.
            base.Initialize();
            DanMeasResultViewData resultViewData = new DanMeasResultViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
            // Copies the result view data's values into this view model by name, which is where
            // the table getters below expect to find their keys.
            ValueUtils.AddValuesByName(this, resultViewData, null, null);
            this.Name.GetFunction = SoftpanelResources.Methods.MeasurementReport;
            this.InitializeSaveRecallPanel("SaveMeasReportSaveRecallPanel", SaveMeasDataSaveToFile, new Func<string>(SoftpanelResources.Methods.SaveAs_Slider));
            AddValues();
        }

        /// <summary>
        /// Builds the panel in display order: a header label, then five text fields for title,
        /// client, operator, description and comment. Each of the three on/off toggles (setup,
        /// disturbance list, traces) is followed by its own caption label.
        /// </summary>
        private void AddValues()
        {
            LocalLabel label = new LocalLabel(HeaderInformation);
            label.LabelFunc = SoftpanelResources.Methods.HeaderInformation;
            AddValue(label);

            StringParamValue stringValue = new StringParamValue(Data, NameStrings.MeasResultHeaderTitle, null);
            stringValue.LabelFunc = SoftpanelResources.Methods.TitleLabel;
            AddValue(stringValue);

            stringValue = new StringParamValue(Data, NameStrings.MeasResultHeaderClient, null);
            stringValue.LabelFunc = SoftpanelResources.Methods.Client;
            AddValue(stringValue);

            stringValue = new StringParamValue(Data, NameStrings.MeasResultHeaderOperator, null);
            stringValue.LabelFunc = SoftpanelResources.Methods.Operator;
            AddValue(stringValue);

            stringValue = new StringParamValue(Data, NameStrings.MeasResultHeaderProductDesc, null);
            stringValue.LabelFunc = SoftpanelResources.Methods.Description;
            AddValue(stringValue);

            stringValue = new StringParamValue(Data, NameStrings.MeasResultHeaderComment, null);
            stringValue.LabelFunc = SoftpanelResources.Methods.Comment;
            AddValue(stringValue);

            label = new LocalLabel(AdditionalContents);
            label.LabelFunc = SoftpanelResources.Methods.AdditionalContents;
            AddValue(label);

            // Each toggle is added before its caption label, so the control and its label stay
            // adjacent in the value order.
            AddValue(new BooleanParamValue(Data, NameStrings.MeasResultMeasSetupState, null, BoolLabelType.OnOff));
            label = new LocalLabel(MeasSetup);
            label.LabelFunc = SoftpanelResources.Methods.MeasSetup;
            AddValue(label);

            AddValue(new BooleanParamValue(Data, NameStrings.MeasResultDisturbanceListState, null, BoolLabelType.OnOff));
            label = new LocalLabel(DistList);
            label.LabelFunc = SoftpanelResources.Methods.DisturbanceListTitle;
            AddValue(label);

            AddValue(new BooleanParamValue(Data, NameStrings.MeasResultDisturbanceTraceState, null, BoolLabelType.OnOff));
            label = new LocalLabel(Trace);
            label.LabelFunc = SoftpanelResources.Methods.AllTraces;
            AddValue(label);
        }

        /// <summary>
        /// Keys of the caption labels created in AddValues.
        /// </summary>
        public const string HeaderInformation = "HeaderInformation";
        public const string AdditionalContents = "AdditionalContents";
        public const string MeasSetup = "MeasSetup";
        public const string DistList = "DistList";
        public const string Trace = "Trace";

        /// <summary>
        /// Each table getter does a direct cast on the entry stored under its key, so a value of
        /// another type there throws instead of returning null.
        /// </summary>
        public LocalDataTable ClicksTable
        {
            get
            {
                return (LocalDataTable)Values["ClicksTable"];
            }
        }
        public LocalDataTable ContDistTable
        {
            get
            {
                return (LocalDataTable)Values["ContDistTable"];
            }
        }
        public LocalDataTable LimitTable
        {
            get
            {
                return (LocalDataTable)Values["LimitTable"];
            }
        }
        public LocalDataTable ExceptionRuleUsedTable
        {
            get
            {
                return (LocalDataTable)Values["ExceptionRuleUsedTable"];
            }
        }
        public LocalDataTable MiscTable
        {
            get
            {
                return (LocalDataTable)Values["MiscTable"];
            }
        }
        public LocalDataTable FreqTable
        {
            get
            {
                return (LocalDataTable)Values["FreqTable"];
            }
        }
        public LocalDataTable DurationTable
        {
            get
            {
                return (LocalDataTable)Values["DurationTable"];
            }
        }
        public LocalDataTable OverloadTable
        {
            get
            {
                return (LocalDataTable)Values["OverloadTable"];
            }
        }

        /// <summary>
        /// Exports the measurement report to the given file, then closes the panel.
        /// </summary>
        /// <param name="fullFileName"></param>
        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // fullFileName is passed by ref, so the export may change it. The error message
                // below then names the updated file.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DanMeasurement.MeasResultDataContainerType);
            }
            catch (Exception meltE)
            {
                // Export failures are logged rather than rethrown, so the panel still closes
                // below.
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, meltE, EventLogEntryType.Error);
            }
            Close();
        }

        /// <summary>
        /// Returns the default prefix including "_" separator.
        /// </summary>
        protected override string DefaultPrefix
        {
            // Used with DefaultExtension, giving default names that start with MeasResult_ and end
            // in .html.
            get { return "MeasResult_"; }
        }

        /// <summary>
        /// Returns the default extension including ".".
        /// </summary>
        protected override string DefaultExtension
        {
            get { return ".html"; }
        }

        protected override string GetDefaultDirectory(Agilent.SA.InstInterfaces.IApplicationInfo appInfo)
        {
            // Looks up the default folder through the non-WPF save/recall service, keyed by the
            // measurement-result container type.
            return @_saveRecallService.GetDataDefaultDirectory(DanMeasurement.MeasResultDataContainerType, appInfo);
        }

        protected override string GetFileTypeText()
        {
            return SoftpanelResources.MeasurementReport;
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // With no configuration there is nothing to fill, so the last-used info is skipped.
            if (fileBrowserConfiguration == null)
                return;

            // Fills the browser configuration with the last-used info stored for the
            // measurement-result container type.
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DanMeasurement.MeasResultDataContainerType);
        }

        /// <summary>
        /// The enum value used to query services.
        /// </summary>
        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallKind.MeasurementReport; }
        }

        /// <summary>
        /// Returns whether a save (true) or recall operation.
        /// </summary>
        protected override bool IsSave
        {
            get { return true; }
        }
    }

    #region Header
    /// <summary>
    /// Save/recall entry that pairs the ListData measurement data type with the disturbance-list
    /// data container.
    /// </summary>
    public class SaveRecallDistListDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        public SaveRecallDistListDataTypeEntry()
            : base(MeasurementDataType.ListData, DanMeasurement.DisturbanceListDataContainerType)
        {
        }
    }
    #endregion
}
