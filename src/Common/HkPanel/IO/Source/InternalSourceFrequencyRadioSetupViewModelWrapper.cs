/*
 * Dialog page view model that exposes the radio standard and band selection model to its view and
 * ties it to the internal source parameters. On activation it pushes the dialog's "Standard" and
 * "RadioBand" values into the selection model, standard first, and maps the stored device setting
 * to uplink or downlink. The OK action applies the current selections through the inner view model
 * and closes the dialog. Helper methods write chosen values back into the internal source data
 * dictionary and forward value changes to the inner model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.SA.InternalSource;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using System.Diagnostics;
using System.Text;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    [Keysight.XFramework.Presentation.View(typeof(InternalSourceFrequencyRadioSetupView))]
    partial class InternalSourceFrequencyRadioSetupViewModelWrapper : DialogPageViewModelEx
    {
        #region Private Members
        private InternalSourceFrequencyRadioSetupViewModel _viewModel;
        private InternalSourceCtrl _internalSourceCtrl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the InternalSourceFrequencyRadioSetupViewModelWrapper class.
        /// </summary>
        public InternalSourceFrequencyRadioSetupViewModelWrapper(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize the view model when derived classes has them own view model.
            if (this.GetType() == typeof(InternalSourceFrequencyRadioSetupViewModelWrapper))
            {
                Initialize();
            }

            // The page name is a function evaluated on demand, so the resource text is looked up
            // each time the name is read.
            this.Name.GetFunction = () => SoftpanelResources.Methods.SourceRadioStandard();
        }
        #endregion

        #region Public Properties
        public ICollectionView RadioStandardItems
        {
            get
            {
                // Forwards to the inner model; the collection view is created there by Initialize.
                return _viewModel.RadioStandardCategoryItems;
            }
        }

        public ICollectionView RadioBandItems
        {
            get
            {
                // Returns whatever band view the inner model holds at this moment. A binding sees
                // a new band list only after a change notification for this property.
                return _viewModel.RadioBandItems;
            }
        }
        #endregion

        #region Overrides

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Standard must be set before band, because the inner model looks for the band only
            // within the current standard's band list.
            SetItems();

            if (this.Values.ContainsKey("Device"))
            {
                // Only Downlink maps to Downlink; any other RadioDevice value in the parameter is
                // shown as Uplink.
                if ((RadioDevice)((IEnumParameter)_internalSourceCtrl.DataDictionary["Device"]).Value == Agilent.SA.Types.RadioDevice.Downlink)
                {
                    Values["Device"].Value = RadioBandLinkEnum.Downlink;
                }
                else
                {
                    Values["Device"].Value = RadioBandLinkEnum.Uplink;
                }
            }
        }

        #endregion

        private void AddEnumValue(string key, Action<object> changeCallback)
        {
            // Without an internal source control, no value is registered and the callback is never
            // attached.
            if (_internalSourceCtrl == null)
                return;

            AddValue(new EnumParamValue(_internalSourceCtrl.DataDictionary.SafeGet<IEnumParameter>(key), null, null));
            // Each change passes the new value of the parameter to the callback, for example
            // OnStandardValueChanged for the standard key.
            Values[key].Changed += (sender, e) => 
            {
                changeCallback(((ParamValue)sender).Value);
            };
        }

        private void SetItems()
        {
            // The stored values must hold ListSequencerRadioStandard and ListSequencerRadioBand
            // values for these casts to succeed.
            _viewModel.SetRadioStandard((ListSequencerRadioStandard)this.Values["Standard"].Value);
            _viewModel.SetRadioBand((ListSequencerRadioBand)this.Values["RadioBand"].Value);
        }

        private void SetupEnums()
        {
            IList<object> radioDeviceModel = new List<object>();
            radioDeviceModel.Add(ListSequencerRadioStandard.None);
            radioDeviceModel.Add(ListSequencerRadioStandard.GsmEdge);
            radioDeviceModel.Add(ListSequencerRadioStandard.CdmaCdma2000);
            radioDeviceModel.Add(ListSequencerRadioStandard.WcdmaHspa);
            radioDeviceModel.Add(ListSequencerRadioStandard.LteFdd);
            radioDeviceModel.Add(ListSequencerRadioStandard.LteTdd);
            radioDeviceModel.Add(ListSequencerRadioStandard.TdScdma);

            CollectionViewSource radioSource = new CollectionViewSource() { Source = radioDeviceModel };
        }

        private string GetSelectedStandardBandName()
        {
            var nameBuilder = new StringBuilder();
            nameBuilder.Append(((RadioStandardPresetItem)RadioStandardItems.CurrentItem).DisplayName);
            nameBuilder.Append(" ");
            nameBuilder.Append(((RadioStandardPresetItem)RadioBandItems.CurrentItem).DisplayName);
            return nameBuilder.ToString();
        }
        #region Action
        private void OnOkButtonPressed()
        {
            // Applies the selections before closing, so the apply actions run while the page is
            // still open.
            _viewModel.Apply();
            Close();
        }
        #endregion

        #region Properties
        [DebuggerNonUserCode]
        public LocalEnumValue<RadioBandLinkEnum> Device
        {
            // Each property casts the entry stored under its key, so that entry must hold the
            // matching value type.
            get { return (LocalEnumValue<RadioBandLinkEnum>)Values["Device"]; }
        }
        [DebuggerNonUserCode]
        public LocalStringValue HelpText
        {
            get { return (LocalStringValue)Values["HelpText"]; }
        }

        [DebuggerNonUserCode]
        public ActionValue Ok
        {
            get { return (ActionValue)Values["OK"]; }
        }

        [DebuggerNonUserCode]
        public ActionValue Cancel
        {
            get { return (ActionValue)Values["Cancel"]; }
        }
        #endregion

        private void SetStandardParameter(ListSequencerRadioStandard value)
        {
            _internalSourceCtrl.DataDictionary.SafeGet<IParameter>("Standard").Value = value;
        }

        private void SetRadioBandParameter(ListSequencerRadioBand value)
        {
            _internalSourceCtrl.DataDictionary.SafeGet<IParameter>("RadioBand").Value = value;
        }

        private void OnRadioBandItemsChanged(object sender, EventArgs e)
        {
            // Raises the notification that makes bindings read RadioBandItems again. Its signature
            // matches the inner model's SelectedRadioStandardCategoryChanged event.
            NotifyOfPropertyChange(() => RadioBandItems);
        }

        private void SetRadioDeviceParameter(RadioBandLinkEnum value)
        {
            // Mirrors the mapping in Activated: Downlink goes to Downlink, and every other value
            // is written as Uplink.
            if (value == RadioBandLinkEnum.Downlink)
            {
                ((IEnumParameter)_internalSourceCtrl.DataDictionary["Device"]).Value = RadioDevice.Downlink;
            }
            else
            {
                ((IEnumParameter)_internalSourceCtrl.DataDictionary["Device"]).Value = RadioDevice.Uplink;
            }
        }

        private void OnStandardValueChanged(object value)
        {
            // Goes through the same standard-first selection as SetItems, so the band list shown
            // changes to the new standard's list.
            _viewModel.SetRadioStandard((ListSequencerRadioStandard)value);
        }

        private void OnRadioBandValueChanged(object value)
        {
            // A band that is not in the current standard's list is ignored by the inner model.
            _viewModel.SetRadioBand((ListSequencerRadioBand)value);
        }
    }
}
