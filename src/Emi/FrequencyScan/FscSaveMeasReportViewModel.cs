/*
 * Provides the save panel that writes a frequency-scan measurement report as HTML or PDF.
 * Initialize builds controls for the header fields, amplitude correction, limits, screen mode,
 * output format and the report sections, and sets up a child file browser for picking a logo
 * image. It also caches the output-format and screen-mode parameters and the measurement. The
 * output format drives the default extension and the data container type used for both export and
 * last-info lookup, and any change to it rebuilds the save/recall definition. On save, the report
 * is exported and, unless screen mode is Screen, a screen capture is written beside it; exceptions
 * are logged and the panel closes either way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;
using Xsa.Presentation.Emi.DisturbanceAnalyzer;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(SaveMeasReportView))]
    public class FscSaveMeasReportViewModel : SaveRecallBaseViewModel
    {
        #region Private variables

        /// <summary>
        /// Set in Initialize and read by DefaultExtension, MeasReportContainerType and SaveImage,
        /// so none of those may run before Initialize.
        /// </summary>
        private IEnumParameter _measResultOutputFormat;

        /// <summary>
        /// Decides both whether SaveFile writes a screen image and which theme GetTheme picks for
        /// it.
        /// </summary>
        private IEnumParameter _measResultScreenMode;

        /// <summary>
        /// Filled by an unchecked cast from Measurement, so this panel must be built for a
        /// FreqScanMeasurement or Initialize throws InvalidCastException.
        /// </summary>
        private FreqScanMeasurement _freqScanMeas;

        /// <summary>
        /// Child browser whose only job is filling the logo path parameter through CopyPathToLogo.
        /// </summary>
        private FileBrowserViewModel _logoFileBrowser;

        #endregion

        #region Member definitions

        /// <summary>
        /// These names key the save/recall panel, the section labels and the browse action
        /// registered in Initialize and AddValues.
        /// </summary>
        public const string SaveMeasDataSaveToFile = "SaveMeasDataSaveToFile";

        public const string HeaderInformation = "HeaderInformation";

        public const string MeasurementData = "MeasurementData";

        public const string TraceData = "TraceData";

        public const string SignalList = "SignalList";

        public const string SettingsString = "Settings";

        public const string ScanTable = "ScanTable";

        public const string BrowseLogo = "BrowseLogo";

        #endregion

        /// <summary>
        /// Static, so it is shared across instances: the PDF serializer is added only to the
        /// measurement seen by the first instance that initializes.
        /// </summary>
        private static bool _pdfSerializerCreated;

        public FscSaveMeasReportViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base(model, parent, viewLocator, serviceContext)
        {
            // Same exact-type guard as the display panel; a subclass must call Initialize itself.
            if (this.GetType() == typeof(FscSaveMeasReportViewModel))
            {
                Initialize();
            }
        }

        #region IViewModel members

        protected void Initialize()
        {
            base.Initialize();
            base.Name.GetFunction = SoftpanelResources.Methods.MeasurementReport;

            InitializeSaveRecallPanel("SaveMeasReportSaveRecallPanel", SaveMeasDataSaveToFile, SoftpanelResources.Methods.SaveAs_Slider);

            AddValues();
            InitLogoFileBrowser();

            // These lookups must come before CreateDataSerializerPdfInfo, which reads
            // _freqScanMeas, and before any code that reads the format or screen mode.
            _measResultOutputFormat = this.Data.SafeGet<IEnumParameter>(NameStrings.MeasResultOutputFormat);
            _measResultScreenMode = this.Data.SafeGet<IEnumParameter>(NameStrings.MeasResultScreenMode);
            _freqScanMeas = (FreqScanMeasurement)this.Measurement;

            // The dependency value watches the output-format parameter, so switching between HTML
            // and PDF reruns CreateSaveRecallDefinition; DefaultExtension and
            // MeasReportContainerType both read that format.
            var dvMeasResultOutputFormat = new DependencyValue(this.Data, NameStrings.MeasResultOutputFormat + "DepValue", NameStrings.MeasResultOutputFormat);
            dvMeasResultOutputFormat.ChangedAction = CreateSaveRecallDefinition;            
            AddValue(dvMeasResultOutputFormat);

            // The flag is set only after the serializer is added, so an exception in
            // CreateDataSerializerPdfInfo leaves it false and a later instance tries again.
            if (!_pdfSerializerCreated)
            {
                CreateDataSerializerPdfInfo();
                _pdfSerializerCreated = true;
            }
        }

        #endregion

        /// <summary>
        /// Each report section follows one pattern: a boolean parameter switch, then a LocalLabel
        /// heading keyed by one of the constants above. The header block instead lists five on/off
        /// states, then the five matching string fields, then the browse action.
        /// </summary>
        private void AddValues()
        {
            // The header-information switch and the HeaderInformation label use the same label
            // text.
            var outputBool = new BooleanParamValue(this.Data, NameStrings.MeasResultTraceHeaderState);
            outputBool.LabelFunc = SoftpanelResources.Methods.HeaderInformation;
            AddValue(outputBool);
            var userHeaderLabel = new LocalLabel(HeaderInformation);
            userHeaderLabel.LabelFunc = SoftpanelResources.Methods.HeaderInformation;
            AddValue(userHeaderLabel);
            AddValue(new BooleanParamValue(this.Data, NameStrings.TraceHeaderTitleState));
            AddValue(new BooleanParamValue(this.Data, NameStrings.TraceHeaderClientState));
            AddValue(new BooleanParamValue(this.Data, NameStrings.TraceHeaderOperatorState));
            AddValue(new BooleanParamValue(this.Data, NameStrings.TraceHeaderProductDescState));
            AddValue(new BooleanParamValue(this.Data, NameStrings.TraceHeaderLogoState));           
            var headerData = new StringParamValue(this.Data, NameStrings.TraceHeaderTitle);
            headerData.LabelFunc = SoftpanelResources.Methods.TitleLabel;
            AddValue(headerData);
            headerData = new StringParamValue(this.Data, NameStrings.TraceHeaderClient);
            headerData.LabelFunc = SoftpanelResources.Methods.Client;
            AddValue(headerData);
            headerData = new StringParamValue(this.Data, NameStrings.TraceHeaderOperator);
            headerData.LabelFunc = SoftpanelResources.Methods.Operator;
            AddValue(headerData);
            headerData = new StringParamValue(this.Data, NameStrings.TraceHeaderProductDesc);
            headerData.LabelFunc = SoftpanelResources.Methods.Description;
            AddValue(headerData);
            headerData = new StringParamValue(this.Data, NameStrings.TraceHeaderLogo);
            headerData.LabelFunc = SoftpanelResources.Methods.Logo;
            AddValue(headerData);
            // Browse opens the logo file browser page; committing a file there writes its path
            // into TraceHeaderLogo.
            var browseLogo = new ActionValue(BrowseLogo);
            browseLogo.LabelFunc = SoftpanelResources.Methods.Browse;
            browseLogo.Action = OnBrowseLogoClick;
            AddValue(browseLogo);

            var ampCorrectionMode = new EnumParamValue<MeasResultAmpCorrMode>(this.Data, NameStrings.MeasResultAmpCorrMode);
            ampCorrectionMode.LabelFunc = SoftpanelResources.Methods.AmplitudeCorrectionSingleLine;
            AddValue(ampCorrectionMode);
            var limitMode = new EnumParamValue<MeasResultLimitMode>(this.Data, NameStrings.MeasResultLimitMode);
            limitMode.LabelFunc = SoftpanelResources.Methods.Limits;
            AddValue(limitMode);
            var screenMode = new EnumParamValue<MeasResultScreenMode>(this.Data, NameStrings.MeasResultScreenMode);
            screenMode.LabelFunc = SoftpanelResources.Methods.Screen;
            AddValue(screenMode);

            var outputFormat = new EnumParamValue(this.Data, NameStrings.MeasResultOutputFormat);
            outputFormat.LabelFunc = SoftpanelResources.Methods.OutputFormat;
            AddValue(outputFormat);            
            
            var measultDataLabel = new LocalLabel(MeasurementData);
            measultDataLabel.LabelFunc = SoftpanelResources.Methods.MeasurementData;
            AddValue(measultDataLabel);
            
            var outputTraceData = new BooleanParamValue(this.Data, NameStrings.MeasResultTraceDataState);
            AddValue(outputTraceData);
            var traceDataLabel = new LocalLabel(TraceData);
            traceDataLabel.LabelFunc = SoftpanelResources.Methods.TraceData;
            AddValue(traceDataLabel);

            // This switch is bound to the signal-list state and sits before the SignalList label,
            // matching the per-section pattern.
            var outputSettings = new BooleanParamValue(this.Data, NameStrings.MeasResultSignalListState);
            AddValue(outputSettings);
            var signalListLabel = new LocalLabel(SignalList);
            signalListLabel.LabelFunc = SoftpanelResources.Methods.SignalList;
            AddValue(signalListLabel);

            var outputTraceSetting = new BooleanParamValue(this.Data, NameStrings.MeasResultTraceSettingState);
            AddValue(outputTraceSetting);
            var settingsLabel = new LocalLabel(SettingsString);
            settingsLabel.LabelFunc = SoftpanelResources.Methods.Settings;
            AddValue(settingsLabel);

            var outputScanTable = new BooleanParamValue(this.Data,NameStrings.MeasResultScanTableState);
            AddValue(outputScanTable);
            var scanTableLabel = new LocalLabel(ScanTable);
            scanTableLabel.LabelFunc = SoftpanelResources.Methods.ScanTable;
            AddValue(scanTableLabel);
        }



        /// <summary>
        /// On module init a data serializer is created to be associated with data type.
        /// </summary>
        private void CreateDataSerializerPdfInfo()
        {
            // The serializer gets the measurement's sync root, its data dictionary, the
            // application's SCPI name and the literal "FSCAN". It is registered under the PDF
            // container type, which is the type SaveFile passes when the output format is PDF.
            var resultpfdSerializer = new FreqScanMeasResultPDFSerializer(_freqScanMeas.SyncRoot, (DataDictionary)_freqScanMeas.DataDictionary, _freqScanMeas.ParentApplication.ApplicationInfo.ScpiName, "FSCAN");
            _freqScanMeas.DataSerializers.Add(FreqScanMeasurement.MeasResultPdfDataContainerType, resultpfdSerializer);
        }

        /// <summary>
        /// Chooses where the capture goes. For HTML it is the report path with the extension
        /// removed plus "_files", so "C:\R\MeasResult_1.html" becomes "C:\R\MeasResult_1_files".
        /// For PDF it is the report's own folder. The image is always named screenImage.png.
        /// </summary>
        private void SaveImage(string fullFileName)
        {
            string imagesDirName;
            if ((int)_measResultOutputFormat.Value == (int)MeasResultOutputFormat.Html)
            {
                // The extension searched for is the current DefaultExtension; if the name does not
                // contain it, LastIndexOf returns -1, Substring throws, and SaveFile's catch logs
                // the exception.
                imagesDirName = fullFileName.Substring(0, fullFileName.LastIndexOf(this.DefaultExtension)) + "_files";
            }
            else
            {
                imagesDirName = Path.GetDirectoryName(fullFileName);
            }

            if (!Directory.Exists(imagesDirName))
            {
                Directory.CreateDirectory(imagesDirName);
            }

            // Path.GetDirectoryName returns a folder without a trailing separator, so one is added
            // before the file name is appended.
            if (!imagesDirName.EndsWith("\\"))
            {
                imagesDirName += "\\";
            }

            var imagesFullFileName = imagesDirName + "screenImage.png";

            string errorMessage = null;
            Exception ex = null;

            var screenCapture = GetService<ScreenCaptureManager>();
            screenCapture.CaptureSkin = GetTheme();
            // Overlays are hidden only for CaptureScreen and turned back on before the file is
            // written.
            DialogService.SuppressAllOverlays(true);
            screenCapture.CaptureScreen();
            DialogService.SuppressAllOverlays(false);
            
            var recallService = InstrumentServiceProvider.GetService<ISaveRecallService>();
            var recallServiceWpf = recallService as ISaveRecallServiceWpf;
            // Without the WPF save/recall service the image is silently skipped; the report itself
            // has already been exported by this point.
            if (recallServiceWpf == null)
            {
                errorMessage = "Could not find required save/recall service";
                return;
            }
            // The path goes by ref, so the service may change it; a failure comes back through the
            // out exception rather than being thrown, and only its message is kept.
            recallServiceWpf.SaveScreenImageToFile(screenCapture.CapturedBitmap, ref imagesFullFileName, false, out ex);
            if (ex != null)
            {
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Any screen mode other than Black or White, Screen included, falls back to the black
        /// theme; SaveFile only calls SaveImage when the mode is not Screen.
        /// </summary>
        private SkinColor GetTheme()
        {
            switch ((MeasResultScreenMode)_measResultScreenMode.Value)
            {
                case MeasResultScreenMode.Black:
                    return SkinColor.BlackTheme;
                case MeasResultScreenMode.White:
                    return SkinColor.WhiteTheme;
                default:
                    return SkinColor.BlackTheme;
            }
        }

        #region Logo Browse File

        /// <summary>
        /// Shortcuts point at the default directory for DataContainerType.Invalid and serve as both
        /// system and user paths. The filters offer bitmap, JPEG, GIF, PNG and all files, with .jpg
        /// as the default extension. Choosing a file runs CopyPathToLogo.
        /// </summary>
        private void InitLogoFileBrowser()
        {
            _logoFileBrowser = AddChild<FileBrowserViewModel>("LogoFileBrowser");
            var shortcuts = new FileBrowserShortcutCollection();
            var recallService = InstrumentServiceProvider.GetService<ISaveRecallService>();
            string userDefault = recallService.GetDataDefaultDirectory(DataContainerType.Invalid);
            shortcuts.Add(FileBrowserShortcut.CreateSystemShortcut(userDefault));
            var config = new FileBrowserConfiguration
            {
                FileFilterDescription = string.Empty,
                FileFilterDescriptions = new[] { 
                            "BMP Files (*.bmp;*.dib;*.rle;)",
                            "JPEG Files (*.jpg;*.jpeg;*.jpe;*.jfif)",
                            "GIF Files (*.gif)",
                            "PNG Files (*.png)",
                            "All Files (*.*)"
                        },
                DefaultFileFilterIndex = 1,
                FileFilter = null,
                DefaultExtension = ".jpg",
                NoFileFoundMessage = GetNoFilesFoundMessage(),
                ScanningDrivesMessage = SoftpanelResources.ScanningForUsbDrives,
                SystemShortcutsTitle = SoftpanelResources.Select,
                SystemPaths = shortcuts,
                UserPaths = shortcuts,
                Mode = FileBrowserConfiguration.SaveRecallMode.OpenFile,
                CommitAction = CopyPathToLogo,
            };
            _logoFileBrowser.Configuration = config;
            _logoFileBrowser.Opening();
        }

        private void OnBrowseLogoClick()
        {
            SwitchPage(_logoFileBrowser);
        }

        /// <summary>
        /// Stores the chosen file as the header logo path, then navigates back through Parent,
        /// which is cast to DialogViewModel and so must be one.
        /// </summary>
        private void CopyPathToLogo(string filename)
        {
            var logopath = Data.SafeGet<IStringParameter>(Agilent.SA.Measurements.FrequencyScan.NameStrings.TraceHeaderLogo);
            logopath.Value = filename;
            ((DialogViewModel)Parent).Back_Click();
        }

        #endregion

        #region Save/Recall Overrides
        
        /// <summary>
        /// The container type comes from the output format, so HTML or PDF export follows the
        /// current setting. fullFileName is passed by ref, so SaveImage uses whatever path the
        /// export settled on. An exception from either step is logged with the file name and not
        /// rethrown, and Close runs in both cases.
        /// </summary>
        protected override void SaveFile(string fullFileName)
        {
            try
            {
                var measResultFormat = MeasReportContainerType;
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, measResultFormat);
                

                if ((int)_measResultScreenMode.Value != (int)MeasResultScreenMode.Screen)
                {
                    SaveImage(fullFileName);
                }
            }
            catch (Exception ex)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, ex, EventLogEntryType.Error);
            }
            Close();
        }

        protected override string DefaultPrefix
        {
            get { return "MeasResult_"; }
        }
        protected override string DefaultExtension
        {
            get
            {
                // Any format other than HTML yields ".pdf", matching the PDF fallback in
                // MeasReportContainerType.
                if ((int)_measResultOutputFormat.Value == (int)MeasResultOutputFormat.Html)
                {
                    return ".html";
                }
                else //pdf
                {
                    return ".pdf";
                }

            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // The default directory always comes from the HTML container type, whichever output
            // format is selected.
            return _saveRecallService.GetDataDefaultDirectory(
                FreqScanMeasurement.MeasResultHtmlDataContainerType, appInfo);
        }

        protected override string GetFileTypeText()
        {
            return SoftpanelResources.MeasurementReport;
        }

        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallKind.MeasResultReport; }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration is ignored; otherwise the last-used info is looked up for the
            // container type of the current output format.
            if (fileBrowserConfiguration == null)
                return;
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, MeasReportContainerType);
        }

        /// <summary>
        /// The data type to be used for the measurement report based on the measurement report
        /// output setting.
        /// </summary>
        protected DataContainerType MeasReportContainerType
        {
            get
            {
                // Unknown format values fall back to the PDF container, consistent with
                // DefaultExtension.
                switch ((MeasResultOutputFormat)_measResultOutputFormat.Value)
                {
                    case MeasResultOutputFormat.Html:
                        return FreqScanMeasurement.MeasResultHtmlDataContainerType;
                    case MeasResultOutputFormat.Pdf:
                        return FreqScanMeasurement.MeasResultPdfDataContainerType;
                    default:
                        return FreqScanMeasurement.MeasResultPdfDataContainerType;
                }
            }
        }
        #endregion
        
	}

    /// <summary>
    /// Pairs MeasurementDataType.FscScanTable with the measurement's scan-table container type as
    /// one save/recall data-type entry.
    /// </summary>
    public class SaveRecallScanTableDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        public SaveRecallScanTableDataTypeEntry() : base(MeasurementDataType.FscScanTable, FreqScanMeasurement.ScanTableDataContainerType)
        {
        }
    }

    /// <summary>
    /// Pairs MeasurementDataType.FscSignalList with the measurement's signal-list container type as
    /// one save/recall data-type entry.
    /// </summary>
    public class SaveRecallSignalListDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        public SaveRecallSignalListDataTypeEntry()
            : base(MeasurementDataType.FscSignalList, FreqScanMeasurement.SignalListDataContainerType)
        {}
    }
}
