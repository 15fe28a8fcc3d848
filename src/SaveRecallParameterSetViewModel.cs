/*
 * Serves as the shared base for the parameter-set save and recall panels. The constructor takes
 * the format serializer from the measurement's parent application; subclasses then call
 * Initialize, which registers the selected-parameter-set value, the cascading list and the panel
 * name. Each change of the selection, and each rebuild of the save/recall definition, runs
 * UpdateFormat, which decodes the selection into a parameter set index and radio format, sets the
 * serializer up for save or load according to IsSave, and rebuilds the file filters. File defaults
 * are fixed: ".fps" extension, "ParamSet_" prefix, the serializer's default folder.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using System.Linq;
    using Agilent.SA.Application;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Serialize;
    using Agilent.SA.SystemInternal;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;

    [View(typeof(SaveRecallParameterSetView))]
    internal abstract class SaveRecallParameterSetViewModel
        : SaveRecallBaseViewModel
    {
        protected const string SelectedParameterSetKey = "SelectedParameterSet";

        protected IMsrFormatParameterSetSerializer Serializer { get; private set; }

        protected int ParameterSetIndex { get; private set; }

        public SaveRecallParameterSetViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The parent application must implement IHaveMsrFormatParameterSetSerializer;
            // otherwise provider is null and reading its serializer on the next line throws.
            var provider = ((IMeasurement)viewData.Measurement).ParentApplication as IHaveMsrFormatParameterSetSerializer;
            this.Serializer = provider.FormatParameterSetSerializer;
        }

        protected void Initialize()
        {
            // Base values are set up first, and the values added below join them.
            base.Initialize();

            // Create our currently selected parameter set and add to our parameter change list
            // The initial value causes the first value in the list to be added to our container
            EnumParamValue paramSetValue = new EnumParamValue(new EnumParameter<MsrRadioFormatAndPSet>(true) { Key = SelectedParameterSetKey, Value = MsrRadioFormatAndPSet.Ieee80211agSetPriorToUVVersion3 });
            paramSetValue.LabelFunc = SoftpanelResources.Methods.ParameterSet;
            // Each change of the selection re-runs UpdateFormat, keeping ParameterSetIndex,
            // serializer mode and filters in step with what the user picked.
            paramSetValue.OnChange = this.UpdateFormat;
            base.AddValue(paramSetValue);

            // Add our paramSet cascading list
            base.AddValue(new LocalValue<object>("ParameterSetCascadingList") { Value = MsrFormatsViewData.CreateParameterSetCascadingListNode(false, true) });

            // Give our softpanel view a name
            base.Name.GetFunction = SoftpanelResources.Methods.ParameterSet;
        }

        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallKind.SAParameterSet; }
        }

        protected override string DefaultExtension
        {
            get { return ".fps"; }
        }

        protected override string DefaultPrefix
        {
            get { return "ParamSet_"; }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return MsrFormatParameterSetSerializer.DefaultFolderPath;
        }

        protected override string GetFileTypeText()
        {
            return SoftpanelResources.ParameterSet;
        }

        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            // A null configuration is left alone.
            if (fileBrowserConfiguration == null)
            {
                return;
            }

            // Index 0 picks the first description, which UpdateFormat takes from the serializer's
            // own filter rather than the appended "All Files" entry.
            fileBrowserConfiguration.DefaultFileFilterIndex = 0;
            fileBrowserConfiguration.DefaultExtension = this.DefaultExtension;
        }

        protected override void CreateSaveRecallDefinition()
        {
            base.CreateSaveRecallDefinition();
            // Running UpdateFormat after the base definition is built makes the index, serializer
            // mode and filters match the current selection.
            this.UpdateFormat();
        }

        private void UpdateFormat()
        {
            // The key must already exist, so Initialize has to run before any UpdateFormat call.
            var radioFormatAndPSet = (MsrRadioFormatAndPSet)base.Values[SelectedParameterSetKey].Value;
            this.ParameterSetIndex = (int)MsrUtils.GetParamSet(radioFormatAndPSet);
            // The second argument is the inverse of IsSave: true on the recall panel, false on the
            // save panel.
            this.Serializer.SetConfiguration(MsrUtils.GetRadioFormat(radioFormatAndPSet), !this.IsSave);
            // For a filter "Param Set (*.fps)|*.fps", splitting gives "Param Set (*.fps)" and
            // "*.fps"; the pattern starting with "*" is dropped and "All Files (*.*)" appended,
            // giving two descriptions.
            this.FileBrowserConfiguration.FileFilterDescriptions = this.Serializer.FileNameFilter.Split('|').Where(element => !element.StartsWith("*")).Concat(new string[] { "All Files (*.*)" }).ToArray();
        }
    }
}
