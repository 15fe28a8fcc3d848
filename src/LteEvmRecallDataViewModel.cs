/*
 * Builds the recall panel that loads saved EVM measurement trace data from a file into one of
 * eight data registers and shows the measure time stored in each register. Initialize sets up two
 * selection managers (target window and target register), the file-browser panel, a display toggle
 * and, for each register, an action and a date string. RecallFile reads the chosen register from
 * the register manager and imports the file there using a zero-based index. Register dates follow
 * the measurement's DataRegisters change event, which is subscribed while the panel is active or
 * open, and each update is run on the dispatcher thread.
 */
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.SystemInternal;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using XPresWpf = Keysight.XFramework.Presentation;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LteEvmRecallDataView))]
    internal class LteEvmRecallDataViewModel : SaveRecall.SaveRecallBaseDataViewModel<Agilent.SA.Serialize.DataContainerType>
    {
        protected const string FileActionSettingName = "EvmRecallTraceSetting";

        /// <summary>
        /// Holds REGISTER_MAX null entries; only its Length is read, as the upper bound when
        /// DoUpdateRegisterState refreshes every register.
        /// </summary>
        protected string[] _registerDates;
        private Agilent.SA.Measurements.VSA.IVsaMeasurementBase _iVsaMeasBase;
        /// <summary>
        /// True only while UpdateRegisterState is attached to DataRegisters.OnChange. Activate and
        /// Opening both subscribe, so this flag keeps the handler from being attached twice.
        /// </summary>
        private bool _subscribedToRegisterEvents;

        protected SaveRecall.ISaveRecallSelectionViewDataManager<Agilent.SA.Types.WindowIndexType> TraceViewDataManager { get; private set; }
        protected SaveRecall.ISaveRecallSelectionViewDataManager<Agilent.SA.Types.DataRegType> DataRegisterViewDataManager { get; private set; }

        public LteEvmRecallDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type. A subclass skips it so that its own
            // constructor can finish first, and it then has to call Initialize itself or the panel
            // gets no values.
            if (GetType() == typeof(LteEvmRecallDataViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // The two selection managers are built before base.Initialize and receive AddValue, so
            // the values they create are registered on this view model. Their own Initialize calls
            // come last, after all register values exist.
            TraceViewDataManager = CreateTraceViewDataManager("TraceSaveShadow", () => ResourceCatalog.SoftpanelResources.Methods.SelectedWindow());
            DataRegisterViewDataManager = CreateDataRegisterViewDataManager("DataRegShadow", () => ResourceCatalog.SoftpanelResources.Methods.RecallTraceTo());

            base.Initialize();
            InitializeSaveRecallPanel("RecallEvmMeasDataPanel", FileActionSettingName, () => ResourceCatalog.SoftpanelResources.Methods.RecallFrom());

            // The display toggle wraps the measurement's DispInTrace entry; the as-cast gives null
            // when that entry is not an IBooleanParameter.
            Keysight.SA.Data.IBooleanParameter param = Measurement.DataDictionary[NameStringApp.DispInTrace] as Keysight.SA.Data.IBooleanParameter;

            var booleanParamValue = new BooleanParamValue(param, "DisplayTrace", BoolLabelType.OnOff);
            booleanParamValue.InitLabelType = BoolLabelType.EnableOrDisable;
            booleanParamValue.LabelFunc = () => ResourceCatalog.SoftpanelResources.Methods.DisplayInSelectedWindow();
            this.AddValue(booleanParamValue);

            //Add IVsaMeasurementBase
            _iVsaMeasBase = Measurement.GetInterface<Agilent.SA.Measurements.VSA.IVsaMeasurementBase>();

            //Recall Register
            const int REGISTER_MAX = 8;
            this._registerDates = new String[REGISTER_MAX];
            // Registers are numbered from 1 in value names and labels (Register1..Register8,
            // RegisterDate1..RegisterDate8), while DataRegisters is indexed from 0. That is why i
            // + 1 is passed here and register - 1 is used in GetRegisterDateText.
            for (int i = 0; i < REGISTER_MAX; i++)
            {
                AddRegisterActions(i + 1);
                AddRegisterDate(i + 1);
            }

            TraceViewDataManager.Initialize();
            DataRegisterViewDataManager.Initialize();
        }

        protected LteRecallTraceViewDataManager CreateTraceViewDataManager(string valueName, Func<string> labelFunc)
        {
            // Both factories pass the same ViewData, Data and AddValue, so the selection values
            // each manager adds end up in this view model's value set.
            return new LteRecallTraceViewDataManager(ViewData, Data, AddValue, valueName, labelFunc);
        }

        protected LteRecallRegViewDataManager CreateDataRegisterViewDataManager(string valueName, Func<string> labelFunc)
        {
            return new LteRecallRegViewDataManager(ViewData, Data, AddValue, valueName, labelFunc);
        }

        #region Recall Register

        private void AddRegisterActions(int register)
        {
            // Each register gets an action value named RegisterN, labelled with the Data resource
            // text followed by N. The lambdas capture the register parameter, so each button keeps
            // its own number.
            AddValue(new XPresWpf.LocalActionValue(string.Format("Register{0}", register))
            {
                LabelFunc = () => string.Format("{0} {1}", ResourceCatalog.SoftpanelResources.Data, register),
                Action = () => OnRecallRegisterClick(register),
            });
        }

        /// <summary>
        /// Handle recall register.
        /// </summary>
        /// <param name="register"></param>
        private void OnRecallRegisterClick(int register)
        {
            this.Close();         
        }

        private void AddRegisterDate(int register)
        {
            // The date text is filled once here from the current register content. Later changes
            // come through DoUpdateRegisterState, which looks the value up again by the same
            // RegisterDateN name.
            XPresWpf.LocalStringValue value = new XPresWpf.LocalStringValue("RegisterDate" + register.ToString())
            {
                Value = GetRegisterDateText(register)
            };
            AddValue(value);
        }

        private String GetRegisterDateText(int register)
        {
            // A single space is returned when there is no date. This happens when DataRegisters is
            // null and when the register's MeasureTime is DateTime.MinValue, which is treated as
            // an empty register.
            String dateText = " ";
            int index = register - 1;
            if (_iVsaMeasBase.DataRegisters != null)
            {
                DateTime dt = _iVsaMeasBase.DataRegisters[index].MeasureTime;
                if (dt != DateTime.MinValue)
                {
                    // Abbreviated month name, two-digit day and four-digit year, then two spaces,
                    // then 12-hour hour and minutes with the AM/PM designator, formatted with the
                    // current culture.
                    dateText = dt.ToString("MMM dd yyyy  hh:mm tt");
                }
            }
            return dateText;
        }
        #endregion

        #region Save Recall Hooks

        protected override bool IsSave
        {
            get
            {
                return false;
            }
        }

        protected override Agilent.SA.Types.SaveRecallKind FileKind
        {
            get { return Agilent.SA.Types.SaveRecallKind.Recall; }
        }

        protected override void UpdateWithLastInfo(XPresWpf.FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration is ignored. Otherwise the service fills it for the Block2048
            // container type, and the browser is then limited to the files that FindValidFiles
            // accepts.
            if (fileBrowserConfiguration == null)
                return;
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, Agilent.SA.Serialize.DataContainerType.Block2048);

            fileBrowserConfiguration.FileFilter = FindValidFiles;
        }

        private static bool FindValidFiles(FileInfo fileInfo)
        {
            // FileInfo.Extension includes the leading dot, and Contains uses exact string
            // equality. Only lower-case ".txt" and ".sdf" pass, so a file ending in ".SDF" is not
            // listed.
            return ValidExtentions.Contains(fileInfo.Extension);
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Block2048 is the only entry registered and is also the default. It matches the
            // container type used in UpdateWithLastInfo and RecallFile.
            AddDataTypeEntry(new EvmTraceEntry());
            DefaultDataType = Agilent.SA.Serialize.DataContainerType.Block2048;
        }

        protected override string GetDefaultDirectory(Agilent.SA.InstInterfaces.IApplicationInfo appInfo)
        {
            // Files are browsed from the application's data default directory, looked up by its
            // SCPI name, with no subfolder.
            string path = Agilent.SA.Utils.SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName);

            return path;
        }

        protected override void RecallFile(string fullFileName)
        {
            // The panel is closed before the import starts. Every path below, including the
            // disabled-entry error and a logged exception, therefore runs with the panel already
            // closed.
            this.Close();

            try
            {
                var selectedEntry = SelectedEntry;
                // A disabled entry is not imported; its DisabledMessage is posted as a mass
                // storage error instead.
                if (!selectedEntry.IsEnabled)
                {
                    var messageService = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.IMessageService>();
                    messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.MassStorageError, selectedEntry.DisabledMessage);
                    return;
                }

                // The selected DataRegType is turned into its integer value and reduced by one, so
                // an enum value of 3 imports into register index 2.
                Agilent.SA.Types.DataRegType regEnum = (Agilent.SA.Types.DataRegType)DataRegisterViewDataManager.SelectedValue;
                int register = (int)regEnum - 1;    // Register is base 0 for import
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, Agilent.SA.Serialize.DataContainerType.Block2048, register);
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the import is logged together with the file name
                // and swallowed; nothing is rethrown to the caller.
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, ex, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        protected virtual void RefreshOnReentry()
        {
            // TraceViewDataManager is null until Initialize has run, so a reentry before that does
            // nothing. Otherwise both managers are refreshed.
            if (TraceViewDataManager == null)
                return;
            TraceViewDataManager.RefreshOnReentry();
            DataRegisterViewDataManager.RefreshOnReentry();
        }

        /// <summary>
        /// The empty body means nothing happens for this panel when this hook is invoked.
        /// </summary>
        protected override void SetTraceRecallFlag()
        {
        }

        private class EvmTraceEntry : Xsa.Presentation.SaveRecall.SaveRecallDataTypeEntry<Agilent.SA.Serialize.DataContainerType>
        {
            /// <summary>
            /// Both container-type arguments are Block2048, the same type that is set as
            /// DefaultDataType.
            /// </summary>
            public EvmTraceEntry()
                : base(Agilent.SA.Serialize.DataContainerType.Block2048, Agilent.SA.Serialize.DataContainerType.Block2048, 0)
            {
                this.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Trace();
            }
        }

        /// <summary>
        /// The extensions accepted by the file filter; ".sdf" is also the DefaultExtension.
        /// </summary>
        private static string[] ValidExtentions = new[] { ".txt", ".sdf" };

        protected override Func<string> DataTypeSettingLabelFunc
        {
            get
            {
                return () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ComponentCarrier();
            }
        }

        protected override string DefaultPrefix
        {
            get { return "Trace"; }
        }

        protected override string DefaultExtension
        {
            get { return ".sdf"; }
        }

        protected override string DataTypeSettingName
        {
            get { return "AvailableSetupTypes"; }
        }

        #endregion

        #region IViewModel methods

        private void SubscribeToRegisterEvents()
        {
            // When DataRegisters is null, nothing is attached and the flag stays false, so the
            // next Activate or Opening tries again.
            if (!_subscribedToRegisterEvents)
            {
                if (_iVsaMeasBase.DataRegisters != null)
                {
                    _iVsaMeasBase.DataRegisters.OnChange += new Agilent.SA.Measurements.VSA.DataRegisters.ChangedHandler(UpdateRegisterState);

                    _subscribedToRegisterEvents = true;
                }
            }
        }

        private void UnsubscribeFromRegisterEvents()
        {
            if (_subscribedToRegisterEvents)
            {
                if (_iVsaMeasBase.DataRegisters != null)
                {
                    // A new delegate for the same method on the same instance compares equal to
                    // the attached one, so -= removes it. If DataRegisters has become null, the
                    // flag stays true.
                    _iVsaMeasBase.DataRegisters.OnChange -= new Agilent.SA.Measurements.VSA.DataRegisters.ChangedHandler(UpdateRegisterState);

                    _subscribedToRegisterEvents = false;
                }
            }
        }

        /// <summary>
        /// Any negative index0 refreshes every register, from 0 to _registerDates.Length - 1;
        /// otherwise only the register at that zero-based index is refreshed. For example, index0 =
        /// -1 covers RegisterDate1 to RegisterDate8, while index0 = 2 touches only RegisterDate3.
        /// </summary>
        private void DoUpdateRegisterState(int index0)
        {
            int firstIndex = index0 < 0 ? 0 : index0;
            int lastIndex = index0 < 0 ? _registerDates.Length : index0 + 1;

            for (int index = firstIndex; index < lastIndex; ++index)
            {
                String regDateString = this.GetRegisterDateText(index + 1);
                XPresWpf.LocalStringValue regDateValue = this.Values["RegisterDate" + (index + 1).ToString()] as XPresWpf.LocalStringValue;
                // Value is written only when the text differs, so a register whose date did not
                // change is left as it is.
                if (regDateValue.Value != regDateString)
                {
                    regDateValue.Value = regDateString;
                }
            }
        }

        /// <summary>
        /// The OnChange argument is passed straight through as DoUpdateRegisterState's zero-based
        /// index0, so a negative value refreshes all registers.
        /// </summary>
        private void UpdateRegisterState(int register)
        {

            // Delegate to run on right thread
            Action a = () =>
                {
                    this.DoUpdateRegisterState(register); 
                };

            // Dispatch on UI thread
            if (base.Dispatcher.CheckAccess())
            {
                a();
            }
            else
            {
                base.Dispatcher.BeginInvoke(a);
            }
        }

        public override void Activate(ViewModelActivationInfo info = null)
        {
            // The subscription is made after base.Activate; LeavePage and Closing remove it before
            // calling their base methods.
            base.Activate(info);
            SubscribeToRegisterEvents();
        }

        public override void LeavePage()
        {
            UnsubscribeFromRegisterEvents();
            base.LeavePage();
        }

        public override void Opening()
        {
            base.Opening();
            // On opening, the selection managers are refreshed first and then register change
            // events are subscribed. The register date texts are not reread here; they change only
            // on later change events.
            RefreshOnReentry();
            SubscribeToRegisterEvents();
        }

        public override void Closing(DialogButtons result)
        {
            UnsubscribeFromRegisterEvents();
            base.Closing(result);
        }

        #endregion

    }
}
