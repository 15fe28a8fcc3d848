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
    /// The limits page of the recall panel of a measurement with a fixed number of limits: it recalls
    /// the limit the limit selection picks.
    /// </summary>
    [View(typeof(RecallUserLimitView))]
    public class RecallFixedCountLimitViewModel : SaveRecallBaseViewModel
    {
        /// <summary>The key of the limit selection value.</summary>
        protected const string SelectedLimitValueName = "SelectedLimitValue";

        private readonly int _numberOfLimits;
        private readonly bool _zeroBased;

        /// <param name="numberOfLimits">How many limits the measurement has, numbered from 1.</param>
        /// <param name="zeroBased">Whether the serializer counts the limits from 0.</param>
        /// <param name="selectionLabelFunc">The label of the limit selection; null gives the plain limits label.</param>
        public RecallFixedCountLimitViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                           int numberOfLimits, bool zeroBased = false, Func<string> selectionLabelFunc = null)
            : base(model, parent, viewLocator, serviceContext)
        {
            _numberOfLimits = numberOfLimits;
            _zeroBased = zeroBased;
            SelectionLabelFunc = selectionLabelFunc ?? SoftpanelResources.Methods.Limits;
            DataContainerType = DataContainerType.Limits;
            if (GetType() == typeof(RecallFixedCountLimitViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return false; }
        }

        protected override string DefaultExtension
        {
            get { return ".csv"; }
        }

        /// <summary>The container the limits are recalled through.</summary>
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
            InitializeSaveRecallPanel("RecallLimitSaveRecallPanel", "RecallLimitFromFile", SoftpanelResources.Methods.RecallFrom);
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

        protected override void RecallFile(string fullFileName)
        {
            Close();
            try
            {
                _saveRecallServiceWpf.ImportDataFromFile(fullFileName, DataContainerType, LimitIndex);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.PublishException("Error recalling " + fullFileName, e, EventLogEntryType.Error);
            }
        }
    }
}
