/*
 * A save panel that exports the trace of one EVM measurement window to a .txt or .sdf file. The
 * constructor runs Initialize only when the object is exactly this class, so a derived class gets
 * no setup from it and must call Initialize itself. Initialize builds the window selector, sets up
 * the base panel and its file action, then adds a header checkbox plus a button and a date text
 * for each of eight registers. SaveFile hands the selected window index to the save-recall
 * service. Opening refreshes the window selector each time the panel is shown.
 */
using System;
using System.Linq;
using Agilent.SA.Measurements.VSA;
using Xsa.Presentation.SaveRecall;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.Ccl.Api;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using AccessLevelType = Keysight.XFramework.Common.AccessLevelType;
using Agilent.SA.SystemInternal;
using System.Diagnostics;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [View(typeof(LteEvmSaveDataView))]
    class LteEvmSaveDataViewModel : SaveRecallBaseDataViewModel<DataContainerType>
    {

        protected const string FileActionSettingName = "EvmSaveTraceSetting";

        protected ISaveRecallSelectionViewDataManager<WindowIndexType> TraceViewDataManager { get; private set; }

        static string[] ValidExtentions = new[] { ".txt", ".sdf" };

        #region TracesLabel
 
        protected string[] _registerDates;

        private IVsaMeasurementBase _iVsaMeasBase;


        #endregion

        #region Contructor

        public LteEvmSaveDataViewModel(IViewDataEx model, IViewModel parent, 
                                        Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Checks the exact runtime type, not inheritance, so a subclass skips this call and
            // Initialize runs once, from wherever the subclass calls it.
            if(GetType() == typeof(LteEvmSaveDataViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // Created before base.Initialize, and it adds its values through AddValue; its own
            // Initialize waits until the end of this method, after every other value is added.
            TraceViewDataManager = CreateTraceViewDataManager("TraceSaveShadow", () => SoftpanelResources.SelectedWindow);

            base.Initialize();

            //Initialize the save recall panel
            InitializeSaveRecallPanel("SaveEvmMeasDataPanel", FileActionSettingName, () => SoftpanelResources.SaveAs);

            // The header checkbox is bound to the IncludeTraceHdr parameter.
            IBooleanParameter includeTraceHeaderBooleanParam = Measurement.DataDictionary[NameStringApp.IncludeTraceHdr] as IBooleanParameter;
            //Include Header
            BooleanParamValue intHeaderValue = new BooleanParamValue(includeTraceHeaderBooleanParam, "IncludeHeader", BoolLabelType.NoLabelWithErrorSymbol)
            {
                InitLabelType = BoolLabelType.Label,
                LabelFunc = () => SoftpanelResources.IncludeHeader,
            };
            AddValue(intHeaderValue);

            _iVsaMeasBase = Measurement.GetInterface<IVsaMeasurementBase>();
            const int numRegisters = 8;

            _registerDates = new string[numRegisters];

            // Registers are numbered from 1 in value names and labels (Register1 to Register8);
            // GetRegisterDateText turns the number back into a 0-based index.
            for (int i = 0; i < numRegisters; i++)
            {
                AddRegisterActions(i + 1);
                AddRegisterDate(i + 1);
            }

            TraceViewDataManager.Initialize();
        }

        protected LteRecallTraceViewDataManager CreateTraceViewDataManager(string valueName, Func<string> labelFunc)
        {
            return new LteRecallTraceViewDataManager(ViewData, Data, AddValue, valueName, labelFunc);
        }

        #endregion


        #region Store and Recall State

        private void AddRegisterActions(int register)
        {
            LocalActionValue registerActionValue = new LocalActionValue("Register" + register)
            {

                Action = () => OnRecallRegisterClick(register),
                LabelFunc = () =>
                {
                    // For register 3 the label is the localized Register text followed by a space
                    // and 3.
                    return string.Format("{0} {1}", SoftpanelResources.Register, register);
                },
            };

            AddValue(registerActionValue);
        }

        private void OnRecallRegisterClick(int register)
        {
            this.Close();
        }
        #endregion

        #region Register Info

        private void AddRegisterDate(int register)
        {
            // The date text is worked out once, here at setup; RefreshOnReentry refreshes only the
            // trace selector, not these dates.
            LocalStringValue registerData = new LocalStringValue("RegisterDate" + register.ToString())
            {
                Value = GetRegisterDateText(register),
            };
            AddValue(registerData);
        }

        private string GetRegisterDateText(int register)
        {
            string result = " ";
            // Register 1 reads DataRegisters[0] and register 8 reads DataRegisters[7].
            int pos = register - 1;

            if (_iVsaMeasBase.DataRegisters != null)
            {
                DateTime dataTime = _iVsaMeasBase.DataRegisters[pos].MeasureTime;
                // A MinValue time counts as an empty register, so the text stays a single space.
                if (dataTime != DateTime.MinValue)
                {
                    // Gives the short month name, a two-digit day, the year, two spaces, then
                    // 12-hour time with AM or PM.
                    result = dataTime.ToString("MMM dd yyyy  hh:mm tt");
                }
            }

            return result;
        }
        #endregion


        #region Save and Recall

        protected override bool IsSave { get { return true; } }

        protected override SaveRecallKind FileKind { get { return SaveRecallKind.EvmMeasTrace; } }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            // Fills the browser configuration with the last file info for EVM trace data. The
            // filter set next then limits the listing to the accepted extensions.
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType.VsaEvmTrace);
            fileBrowserConfiguration.FileFilter = FindValidFiles;
        }

        private static bool FindValidFiles(System.IO.FileInfo fileInfo)
        {
            // The match is exact and case-sensitive: ".sdf" passes, ".SDF" does not.
            return ValidExtentions.Contains(fileInfo.Extension);
        }


        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new EvmTraceEntry());

            DefaultDataType = DataContainerType.VsaEvmTrace;
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // The default folder is the evmsetup subfolder of the application's data directory,
            // which is looked up by its SCPI name.
            string defDir = System.IO.Path.Combine(SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName), "evmsetup");

            return defDir;
        }



        protected override void SaveFile(string fullFileName)
        {
            try
            {
                var entry = SelectedEntry;
                // A disabled entry posts a mass storage error with the entry's own message. It
                // then returns early, so the panel stays open.
                if (!entry.IsEnabled)
                {
                    var messageService = InstrumentServiceProvider.GetService<IMessageService>();
                    messageService.PostErrorMsg(ScpiStatusNumber.MassStorageError, entry.DisabledMessage);
                    return;
                }

                // The selector's value is a WindowIndexType, cast to int because the export call
                // takes the window as an integer.
                int windowIndex = (int)TraceViewDataManager.SelectedValue;

                // The file name is passed by ref, so the service can rewrite it, and the log
                // message below then shows the rewritten name.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataContainerType.VsaEvmTrace, windowIndex);
            }
            catch (Exception ex)
            {
                // The exception is logged, not rethrown, and the panel still closes below.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, ex, EventLogEntryType.Error);
            }

            Close();
        }

        public override void Opening()
        {
            base.Opening();

            // Runs after the base opening logic, so the window list matches the current windows
            // every time the panel reopens.
            RefreshOnReentry();
        }

        protected virtual void RefreshOnReentry()
        {
            // The property is set only in Initialize, so this guards the case where a derived
            // class has not run Initialize yet.
            if (TraceViewDataManager == null)
                return;

            TraceViewDataManager.RefreshOnReentry();
        }

        protected override void SetTraceRecallFlag()
        {

        }

        private class EvmTraceEntry : SaveRecallDataTypeEntry<DataContainerType>
        {
            /// <summary>
            /// Uses VsaEvmTrace for both data type arguments, which matches the DefaultDataType
            /// chosen in InitializeDataTypeDefinition.
            /// </summary>
            public EvmTraceEntry()
                : base(DataContainerType.VsaEvmTrace, DataContainerType.VsaEvmTrace, 0, null)
            {
                LabelFunc = () => SoftpanelResources.Trace;
            }
        }



        protected override Func<string> DataTypeSettingLabelFunc { get { return () => SoftpanelResources.ComponentCarrier; } }

        protected override string DefaultPrefix { get { return "Trace"; } }

        /// <summary>
        /// The default extension .sdf is one of the two extensions the browser filter accepts.
        /// </summary>
        protected override string DefaultExtension { get { return ".sdf"; } }

        protected override string DataTypeSettingName => "AvailableSetupTypes";

        #endregion
    }
}
