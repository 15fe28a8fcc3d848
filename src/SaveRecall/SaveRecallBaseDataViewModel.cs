using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Vsa;
using Keysight.Ccl.Api;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// A save or recall page that offers several kinds of data: subclasses list them as entries, the
    /// user picks one, and the page saves or recalls the picked entry's container.
    /// </summary>
    /// <typeparam name="TEnum">The page's enumeration of its data types.</typeparam>
    public abstract class SaveRecallBaseDataViewModel<TEnum> : SaveRecallBaseViewModel
    {
        private readonly List<SaveRecallDataTypeEntry<TEnum>> _dataTypeEntries = new List<SaveRecallDataTypeEntry<TEnum>>();
        private SaveRecallDataTypeEntry<TEnum> _selectedEntry;

        protected SaveRecallBaseDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>The entries the page offers, in the order they were added.</summary>
        public IEnumerable<SaveRecallDataTypeEntry<TEnum>> DataTypeEntries
        {
            get { return _dataTypeEntries; }
        }

        /// <summary>The picked entry.</summary>
        public SaveRecallDataTypeEntry<TEnum> SelectedEntry
        {
            get { return _selectedEntry; }
        }

        /// <summary>The picked data type. Setting a type the page does not offer changes nothing.</summary>
        public TEnum SelectedDataType
        {
            get { return _selectedEntry != null ? _selectedEntry.DataType : DefaultDataType; }
            set
            {
                var entry = FindEntry(value);
                if (entry == null || entry == _selectedEntry)
                {
                    return;
                }
                _selectedEntry = entry;
                OnDataTypeChange();
            }
        }

        /// <summary>The data type picked when the page is made.</summary>
        protected TEnum DefaultDataType { get; set; }

        /// <summary>The key of the data type selection value.</summary>
        protected virtual string DataTypeSettingName
        {
            get { return "AvailableDataTypes"; }
        }

        protected virtual Func<string> DataTypeSettingLabelFunc
        {
            get { return SoftpanelResources.Methods.DataType; }
        }

        /// <summary>Lists the entries (AddDataTypeEntry) and sets DefaultDataType.</summary>
        protected abstract void InitializeDataTypeDefinition();

        /// <summary>Lists the data types, picks the default one and adds the data type selection.</summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeDataTypeDefinition();
            _selectedEntry = FindEntry(DefaultDataType) ?? _dataTypeEntries.FirstOrDefault();
            AddValue(DataTypeSettingName, new LocalValue<TEnum>(DataTypeSettingName)
            {
                LabelFunc = DataTypeSettingLabelFunc,
                Value = SelectedDataType,
                OnChange = value => SelectedDataType = (TEnum)value,
            });
        }

        protected void AddDataTypeEntry(SaveRecallDataTypeEntry<TEnum> entry)
        {
            _dataTypeEntries.Add(entry);
        }

        /// <summary>True when the page offers the data type.</summary>
        protected bool IsAvailable(TEnum dataType)
        {
            return FindEntry(dataType) != null;
        }

        /// <summary>Runs when another data type is picked: the browser settings follow the entry's container.</summary>
        protected virtual void OnDataTypeChange()
        {
            CreateSaveRecallDefinition();
        }

        /// <summary>Hands the trace selection to the engine before a save; nothing by default.</summary>
        protected virtual void SetTraceSaveFlag()
        {
        }

        /// <summary>Hands the trace selection to the engine before a recall; nothing by default.</summary>
        protected virtual void SetTraceRecallFlag()
        {
        }

        /// <summary>The engine parameter that says which trace to save; none by default.</summary>
        protected virtual IEnumParameter GetTraceSaveParameter()
        {
            return null;
        }

        protected override void OnFileAction()
        {
            if (IsSave)
            {
                SetTraceSaveFlag();
            }
            else
            {
                SetTraceRecallFlag();
            }
            base.OnFileAction();
        }

        /// <summary>The folder of the picked entry's container.</summary>
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            if (_selectedEntry == null)
            {
                return base.GetDefaultDirectory(appInfo);
            }
            return _saveRecallService.GetDataDefaultDirectory(_selectedEntry.FileType, appInfo);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null || _selectedEntry == null)
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, _selectedEntry.FileType);
        }

        /// <summary>Saves the picked entry's container, or says why the entry cannot be saved.</summary>
        protected override void SaveFile(string fullFileName)
        {
            try
            {
                var entry = SelectedEntry;
                if (!entry.IsEnabled)
                {
                    InstrumentServiceProvider.GetService<IMessageService>().PostErrorMsg(ScpiStatusNumber.MassStorageError, entry.DisabledMessage);
                    return;
                }
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, entry.FileType, entry.DataIndex);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            Close();
        }

        /// <summary>Recalls the file into the picked entry's container, or says why the entry cannot be recalled.</summary>
        protected override void RecallFile(string fullFileName)
        {
            Close();
            try
            {
                var entry = SelectedEntry;
                if (!entry.IsEnabled)
                {
                    InstrumentServiceProvider.GetService<IMessageService>().PostErrorMsg(ScpiStatusNumber.MassStorageError, entry.DisabledMessage);
                    return;
                }
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, entry.FileType, entry.DataIndex);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }

        private SaveRecallDataTypeEntry<TEnum> FindEntry(TEnum dataType)
        {
            return _dataTypeEntries.FirstOrDefault(entry => EqualityComparer<TEnum>.Default.Equals(entry.DataType, dataType));
        }
    }
}
