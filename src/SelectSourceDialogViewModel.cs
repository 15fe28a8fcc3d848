/*
 * View model for the source selection dialog, which lists external sources and reports whether the
 * selected one has been verified. The same class serves as the LO select dialog when the values
 * info excludes SourceOrderSelected; in that case its title changes and the selected-source area
 * is hidden. Attach subscribes one handler to every element of the verify state array and to the
 * selected index. Any change recomputes two local flags, and the flags' own change events become
 * property notifications for VerifiedDevice and NotVerifiedDevice.
 */
using System;
using System.ComponentModel;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(SelectSourceDialogView))]
    internal class SelectSourceDialogViewModel : DialogPageViewModelEx
    {
        public string AddSourceToListHeader { get; protected set; }

        public string AvailableSourceListHeader { get; protected set; }

        public string SelectedSourceHeader { get; protected set; }

        public SelectSourceDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass has to call it itself.
            if (GetType() == typeof(SelectSourceDialogViewModel)) Initialize();

            AddSourceToListHeader = SoftpanelResources.AddSourceToList;
            AvailableSourceListHeader = SoftpanelResources.AvailableSourceList;
            SelectedSourceHeader = SoftpanelResources.SelectedSource;
        }

        public bool GpibAvailable
        {
            get { return EscUtils.IsGpibAvailable(); }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // Determine if Select Source or LO Select
            if (ViewData.ValuesInfo.ExcludeKeys.Contains("SourceOrderSelected"))
            {
                // Excluding SourceOrderSelected marks the LO select variant, and
                // ShowSelectedSource uses the same test to hide the selected-source area.
                Name.GetFunction = SoftpanelResources.Methods.LOSelect;
            }
            else
            {
                Name.GetFunction = () => SoftpanelResources.SelectSource;
            }
        }

        protected override void Attach(bool attach)
        {
            base.Attach(attach);

            if (attach)
            {
                _verifiedStateChange = Data.SafeGet<IEnumParameterArray>("SourceListVerifyState");
                // One handler serves every array element and the selected index, so
                // OnVerifiedStateChange has to work out which one fired.
                for (int i = 0; i < _verifiedStateChange.Size; ++i)
                {
                    _verifiedStateChange[i].AfterValueChanged += OnVerifiedStateChange;
                }
                _selectedSource = Data.SafeGet<IIntParameter>("SourceOrderSelected");
                _selectedSource.AfterValueChanged += OnVerifiedStateChange;

                _verifiedDevice = Values["VerifiedConnection"] as LocalBoolValue;
                // Either flag may be absent, so each is subscribed only when the cast finds it.
                if (_verifiedDevice != null) _verifiedDevice.Changed += OnVerifiedDeviceChanged;
                _failedDevice = Values["FailedVerification"] as LocalBoolValue;
                if (_failedDevice != null) _failedDevice.Changed += OnFailedDeviceChanged;
            }
            else
            {
                // The null checks let a detach that had no earlier attach pass without touching
                // anything.
                if (_verifiedStateChange != null)
                {
                    for (int i = 0; i < _verifiedStateChange.Size; ++i)
                    {
                        _verifiedStateChange[i].AfterValueChanged -= OnVerifiedStateChange;
                    }
                }
                if (_selectedSource != null) _selectedSource.AfterValueChanged -= OnVerifiedStateChange;

                if (_verifiedDevice != null) _verifiedDevice.Changed -= OnVerifiedDeviceChanged;
                if (_failedDevice != null) _failedDevice.Changed -= OnFailedDeviceChanged;
            }
        }

        private void OnVerifiedStateChange(object sender, EventArgs e)
        {
            // A change to an element other than the selected one is ignored, while an index of -1,
            // as for the selected-index parameter itself, falls through. For example, with source
            // 2 selected, a change at element 3 returns early, whereas element 2 becoming Verified
            // sets VerifiedConnection true and FailedVerification false.
            int i = _verifiedStateChange.FindIndex(sender);
            IIntParameter selectSource = Data.SafeGet<IIntParameter>("SourceOrderSelected");
            if (i != -1 && i != selectSource.Value) return;

            i = selectSource.Value;
            // A selected index of 0 leaves both flags as they were.
            if (i != 0)
            {
                ((LocalBoolValue)Values["VerifiedConnection"]).Value = _verifiedStateChange[i].Value.Equals(ExternallSourceState.Verified) ? true : false;
                ((LocalBoolValue)Values["FailedVerification"]).Value = _verifiedStateChange[i].Value.Equals(ExternallSourceState.Failed) ? true : false;
            }
        }

        private void OnVerifiedDeviceChanged(object sender, PropertyChangedEventArgs e)
        {
            // The notified name is the property bindings read, not the name of the underlying
            // flag.
            NotifyOfPropertyChange("VerifiedDevice");
        }

        private void OnFailedDeviceChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("NotVerifiedDevice");
        }

        public bool ShowSelectedSource
        {
            get
            {
                if (!this.ViewData.ValuesInfo.ExcludeKeys.Contains("SourceOrderSelected"))
                    return true;
                return false;
            }
        }

        public bool VerifiedDevice { get { return ((LocalBoolValue)(Values["VerifiedConnection"] as LocalBoolValue)).Value; } }

        public bool NotVerifiedDevice { get { return ((LocalBoolValue)(Values["FailedVerification"] as LocalBoolValue)).Value; } }

        public LocalDataTable SourceTable { get { return (LocalDataTable)Values["sourceTable"]; } }

        private LocalBoolValue _verifiedDevice;
        private LocalBoolValue _failedDevice;
        private IEnumParameterArray _verifiedStateChange;
        private IIntParameter _selectedSource;
    }

}
