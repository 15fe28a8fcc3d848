/*
 * Shared base for saving and recalling digital-demod info: constellation states, filter
 * coefficients or sync patterns. One user-chosen DemodInfoKind drives everything. It picks the
 * data container kind, file extension, file-type text and data index handed to the save/recall
 * service, and decides whether the Filter Type choice is shown. Initialize creates the parameters
 * and must run before any getter here, since they all read _dataTypeParam. Save closes the panel
 * after exporting, recall closes it before importing, and both log failures instead of throwing.
 */
using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Base View Model for Save/Recall View Models
    /// </summary>
    [View(typeof(SaveRecallTableView))]
    internal abstract class DDemodSaveRecallBaseViewModel : SaveRecallBaseViewModel
    {
        /// <summary>
        /// Holds a DemodInfoKind value and stays null until Initialize runs.
        /// </summary>
        private IEnumParameter _dataTypeParam;
        private IEnumParameter _filterTypeParam;
        /// <summary>
        /// Backing field for FilterTypeBtnVisible; starts false and becomes true only when
        /// DisplayAndUserFilter is chosen.
        /// </summary>
        private bool _filterTypeBtnVisible;
        
        /// <summary>
        /// Index passed with DataType to export and import. It is 2 for constellation states, 0 for
        /// filter coefficients, 3 for sync pattern and -1 for any other kind.
        /// </summary>
        protected int DataIndex { get; set; }
        /// <summary>
        /// Gets data container type
        /// </summary>
        protected virtual DataContainerType DataType
        {
            get
            {
                // FilterCoef is the fallback, so a kind not listed below is treated as filter
                // coefficients.
                DataContainerType type = DataContainerType.FilterCoef;
                switch ((DemodInfoKind)_dataTypeParam.Value)
                {
                    case DemodInfoKind.ConstellationStates:
                        type = DataContainerType.ConstellationStates;
                        break;
                    case DemodInfoKind.SyncPattern:
                        type = DataContainerType.RefAndMeas;
                        break;
                    case DemodInfoKind.DisplayAndUserFilter:
                        type = DataContainerType.FilterCoef;
                        break;
                }
                return type;
            }
        }

        protected override string DefaultExtension
        {
            get
            {
                // Only constellation states use .csd; filter coefficients, sync patterns and any
                // other kind use .csv.
                string extension = ".csv";
                switch ((DemodInfoKind)_dataTypeParam.Value)
                {
                    case DemodInfoKind.ConstellationStates:
                        extension = ".csd";
                        break;
                }
                return extension;
            }
        }

        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallKind.DigDemodInfo; }
        }

        /// <summary>
        /// Gets or sets the visibility of Filter Type button.
        /// </summary>
        public bool FilterTypeBtnVisible
        {
            get { return _filterTypeBtnVisible; }
            set
            {
                // Notifies only on an actual change, so setting the same value again raises no
                // property-changed event.
                if (_filterTypeBtnVisible != value)
                {
                    _filterTypeBtnVisible = value;
                    NotifyOfPropertyChange(() => FilterTypeBtnVisible);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the DDemodSaveRecallBaseViewModel class.
        /// </summary>
        /// <param name="viewData">view data.</param>
        /// <param name="parent">parent view model.</param>
        /// <param name="viewLocator">view locator.</param>
        /// <param name="serviceContext">service context.</param>
        protected DDemodSaveRecallBaseViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(DDemodSaveRecallBaseViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Starts on ConstellationStates, and DataIndex 2 is the matching index, so both agree
            // before OnDataTypeChange ever runs.
            _dataTypeParam = new EnumParameter<DemodInfoKind>(saveable: true, displayNameDelegate: null) { DefaultValue = DemodInfoKind.ConstellationStates, Value = DemodInfoKind.ConstellationStates };
            DataIndex = 2;
            // OnChange makes every new Data Type selection recompute DataIndex, the Filter Type
            // visibility and the save/recall definition.
            AddValue("DataType", new EnumParamValue(_dataTypeParam, null) {LabelFunc = () => "Data Type", OnChange = OnDataTypeChange});
            _filterTypeParam = new EnumParameter<SelectedFilterType>(saveable: true, displayNameDelegate: null) { DefaultValue = SelectedFilterType.DispUserFilter, Value = SelectedFilterType.DispUserFilter };
            AddValue("FilterType", new EnumParamValue(_filterTypeParam, null) { LabelFunc = () => "Filter Type" });
        }

        protected virtual void OnDataTypeChange()
        {
            bool filterTypeVisible = false;
            switch ((DemodInfoKind)_dataTypeParam.Value)
            {
                case DemodInfoKind.ConstellationStates:
                    DataIndex = 2;
                    break;
                case DemodInfoKind.DisplayAndUserFilter:
                    DataIndex = 0;
                    filterTypeVisible = true;
                    break;
                case DemodInfoKind.SyncPattern:
                    DataIndex = 3;
                    break;
                default:
                    // Kinds without a mapping get -1 and keep the Filter Type choice hidden.
                    DataIndex = -1;
                    break;
            }

            // Example: choosing SyncPattern sets DataIndex to 3, hides Filter Type, then rebuilds
            // the definition for the new kind.
            FilterTypeBtnVisible = filterTypeVisible;
            CreateSaveRecallDefinition();
        }

        protected override string GetFileTypeText()
        {
            switch ((DemodInfoKind)_dataTypeParam.Value)
            {
                case DemodInfoKind.ConstellationStates:
                    return "Constellation States";
                case DemodInfoKind.DisplayAndUserFilter:
                    return "Filter Coefficients";
                case DemodInfoKind.SyncPattern:
                    return "Sync Pattern";
            }

            // Fallback text for any kind without its own label.
            return "Digital Demod Info";
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // With no configuration there is nothing to fill, so the service is not called.
            if (fileBrowserConfiguration == null) return;
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataType);
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(DataType, appInfo);
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // fullFileName is passed by ref, so the service may replace it, and the error
                // message uses the name as it stands afterwards.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataType, DataIndex);
            }
            catch (Exception exc)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, exc, EventLogEntryType.Error);
            }
            
            // Runs whether or not the export succeeded, since the exception is caught and logged
            // above.
            Close();
        }

        protected override void RecallFile(string fullFileName)
        {
            // Closing first means the panel is already gone if the import fails; the failure is
            // only logged.
            Close();
            try
            {
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, DataType, DataIndex);
            }
            catch (Exception exc)
            {
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, exc, EventLogEntryType.Error);
            }
        }
    }
}
