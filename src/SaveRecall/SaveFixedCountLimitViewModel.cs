using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The limits page of the save panel of a measurement with a fixed number of limits: it saves
    /// the limit the limit selection picks.
    /// </summary>
    [View(typeof(SaveUserLimitView))]
    public class SaveFixedCountLimitViewModel : SaveRecallBaseViewModel
    {
        /// <summary>The key of the limit selection value.</summary>
        protected const string SelectedLimitValueName = "SelectedLimitValue";

        private readonly int _numberOfLimits;
        private readonly bool _zeroBased;

        /// <param name="numberOfLimits">How many limits the measurement has, numbered from 1.</param>
        /// <param name="zeroBased">Whether the serializer counts the limits from 0.</param>
        /// <param name="selectionLabelFunc">The label of the limit selection; null gives the plain limits label.</param>
        public SaveFixedCountLimitViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                           int numberOfLimits, bool zeroBased = false, Func<string> selectionLabelFunc = null)
            : base(model, parent, viewLocator, serviceContext)
        {
            _numberOfLimits = numberOfLimits;
            _zeroBased = zeroBased;
            SelectionLabelFunc = selectionLabelFunc ?? SoftpanelResources.Methods.Limits;
            DataContainerType = DataContainerType.Limits;
            if (GetType() == typeof(SaveFixedCountLimitViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override string DefaultExtension
        {
            get { return ".csv"; }
        }

        /// <summary>The container the limits are saved through.</summary>
        public DataContainerType DataContainerType { get; set; }

        public Func<string> SelectionLabelFunc { get; private set; }

        /// <summary>The picked limit, numbered from 1.</summary>
        public LocalIntValue LimitSelected { get; private set; }

        /// <summary>The index of the picked limit as the serializer counts it.</summary>
        protected int LimitIndex
        {
            get { return _zeroBased ? LimitSelected.Value - 1 : LimitSelected.Value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Limits;
            LimitSelected = new LocalIntValue(SelectedLimitValueName)
            {
                LabelFunc = SelectionLabelFunc,
                Range = new DoubleRange(1, _numberOfLimits),
                Default = 1,
                Value = 1,
            };
            AddValue(SelectedLimitValueName, LimitSelected);
            InitializeSaveRecallPanel("SaveLimitSaveRecallPanel", "SaveLimitSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return _saveRecallService.GetDataDefaultDirectory(DataContainerType, appInfo);
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            if (fileBrowserConfiguration == null)
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo(fileBrowserConfiguration, DataContainerType);
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, DataContainerType, LimitIndex);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            Close();
        }
    }
}
