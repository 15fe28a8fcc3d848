using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows;
using System.Runtime.CompilerServices;

using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;

namespace Xsa.Presentation 
{
    /// <summary>
    /// <see cref="RadioStandardPresetsDialogViewModelWrapper"/> represents the view model of
    /// <see cref="RadioStandardPresetsDialogView"/>.
    /// </summary>
    [View(typeof(RadioStandardPresetsDialogView))]
    public class RadioStandardPresetsDialogViewModelWrapper : DialogPageViewModelEx
    {
        private RadioStandardPresetsDialogViewModel _viewModel;
        /// <summary>
        /// Gets the collection of all categories.
        /// </summary>
        public ICollectionView CategoryItems {
            get { return _viewModel.CategoryItems; }
        }

        /// <summary>
        /// Gets the collection of standard presets for the current selected standard and selected operating mode.
        /// </summary>
        public ICollectionView StandardItems {
            get { return _viewModel.StandardItems; }
        }

        /// <summary>
        /// Gets the first collection of custom presets for the current selected standard and selected operating mode.
        /// </summary>
        public ICollectionView CustomItems1 {
            get { return _viewModel.CustomItems1; }
        }

        /// <summary>
        /// Gets the second collection of custom presets for the current selected standard and selected operating mode.
        /// </summary>
        public ICollectionView CustomItems2 {
            get { return _viewModel.CustomItems2; }
        }

        public RadioStandardPresetsDialogViewModelWrapper(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RadioStandardPresetsDialogViewModelWrapper))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Builds the preset lists without the standards listed under UnsupportedStandards in the
        /// view data, adds the parameter values the lists follow and the OK and Cancel buttons.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            object unsupportedStandards;
            ViewData.ValuesInfo.MiscItems.TryGetValue(RadioStandardPresetDialogKeys.UnsupportedStandards, out unsupportedStandards);
            _viewModel = new RadioStandardPresetsDialogViewModel(unsupportedStandards as IEnumerable<RadioStandard> ?? Enumerable.Empty<RadioStandard>())
            {
                ApplyRadioStandardAction = SetRadioStandardParameter,
                ApplyRadioDeviceAction = SetRadioDeviceParameter,
                ApplyIS97D98DBandClassAction = SetIs97d98dBandClassParameter,
                ApplyBluetoothPacketTypeAction = SetBluetoothPacketTypeParameter,
            };
            _viewModel.Initialize();
            _viewModel.SelectedCategoryChanged += OnStandardItemsChanged;
            _viewModel.SelectedStandardChanged += OnCustomItemsChanged;

            AddEnumValue(Names.RadioStandard, OnRadioStandardChanged);
            AddEnumValue("Radio Device", OnRadioDeviceChanged);
            AddEnumValue(Names.Is97d98dBandClass, OnIs97d98dBandClassChanged);
            AddEnumValue(Names.BluetoothPacketType, OnBluetoothPacketTypeChanged);
            AddEnumValue(Names.EnableNonStdMeasurements, OnNonStdMeasurementsEnabledChanged);

            AddValue(new ActionValue(RadioStandardPresetDialogKeys.Ok, null) { LabelFunc = SoftpanelResources.Methods.OK, Action = OnOkButtonPressed });
            AddValue(new ActionValue(RadioStandardPresetDialogKeys.Cancel, null) { LabelFunc = SoftpanelResources.Methods.Cancel, Action = Close });
            Name.GetFunction = SoftpanelResources.Methods.RadioStandardPresets;
        }

        #region Methods

        /// <summary>
        /// Adds an enum value and invokes the action whenever the value changes.
        /// </summary>
        /// <param name="key">Parameter name like Radio Standard, 
        /// Radio Device, Is-97d/98d Band Class or BluetoothPacketType </param>
        /// <param name="action">Action performed with the new value</param>
        private void AddEnumValue(string key, Action<object> action)
        {
            // Passing a null getter registers the enum value without a display function, and the
            // change handler is attached just after.
            base.AddEnumValue(key, (Func<string>)null);

            // The handler reads the new value from the sender, so the action always gets the value
            // as it is after the change, not a copy taken at subscription time.
            Values[key].Changed += (sender, args) => action(((ParamValue)sender).Value);
        }

        /// <summary>
        /// Set radio standard preset items when activated.
        /// </summary>
        /// <param name="view">The view model.</param>
        protected override void Activated(object view)
        {
            base.Activated(view);
            SetItems();
        }

        /// <summary>
        /// Set radio standard presets on the dialog to the current setting.
        /// </summary>
        private void SetItems()
        {
            // Every value is pushed on each call, so the view model matches the current parameters
            // even if it was built or replaced after they last changed.
            _viewModel.SetRadioStandard((RadioStandard)Values[Names.RadioStandard].Value);
            // This key is a literal string rather than a Names constant, so a rename of the
            // parameter must be made here and in SetRadioDeviceParameter too.
            _viewModel.SetRadioDevice((RadioDevice)Values["Radio Device"].Value);
            _viewModel.SetIS97D98DBandClass((Is97d98dBandClass)Values[Names.Is97d98dBandClass].Value);
            _viewModel.SetBluetoothPacketType((BluetoothPacketType)Values[Names.BluetoothPacketType].Value);
            _viewModel.SetNonStandardMeasurementsEnabled((EnableNonStdMeasurements)Values[Names.EnableNonStdMeasurements].Value);
        }

        /// <summary>
        /// The handler of pressing down the Apply button.
        /// </summary>
        private void OnOkButtonPressed()
        {
            // Invoke the view model to apply changes.
            _viewModel.Apply();

            // Show a message for user confirmation
            var message = string.Format(SoftpanelResources.RadioStandardPresetsMessage, GetSelectedPresetName());
            // The message is built after Apply, so the name reflects the selection the view model
            // now holds.
            InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(message);

            // Close the dialog view after applying changes. The adapter model is responsible for the dialog view close.
            this.Close();
        }

        /// <summary>
        /// Get the selected preset name separated by blank space.
        /// </summary>
        /// <returns>The selected preset name separated by blank space.</returns>
        private string GetSelectedPresetName()
        {
            // The standard preset is assumed to always have a current item; a null CurrentItem
            // here gives a null reference on the cast result.
            var name = new System.Text.StringBuilder();

            // Append the standard preset name
            name.Append(((RadioStandardPresetItem)_viewModel.StandardItems.CurrentItem).DisplayName);

            // Custom collections may be null or have no selection; each present selection adds one
            // space and its name, e.g. "802.11g Ofdm Dsss".
            if (_viewModel.CustomItems1 != null && _viewModel.CustomItems1.CurrentItem != null)
            {
                name.Append(" ");
                name.Append(((RadioStandardPresetItem)_viewModel.CustomItems1.CurrentItem).DisplayName);
            }

            if (_viewModel.CustomItems2 != null && _viewModel.CustomItems2.CurrentItem != null)
            {
                name.Append(" ");
                name.Append(((RadioStandardPresetItem)_viewModel.CustomItems2.CurrentItem).DisplayName);
            }

            return name.ToString();
        }
        #endregion

        /// <summary>
        /// Get the current selected preset name for trace annotation in the format of e.g. "802.11g Ofdm, Dsss CCK".
        /// </summary>
        /// <returns>Selected preset name.</returns>
        public string GetSelectedPresetNameForAnnot()
        {
            //In a measured cell save and load scenario, the measured cell will skip the openCell by launcher,
            //and then open saved cell by fw.
            //The dlg view model may be changed and missed initialized.
            //Need initialize it here to avoid null ref exception for quick view annotation update or SCPI query.
            SetItems();

            // Annotation text uses AnnotName and comma separators, unlike the space-separated
            // DisplayName used in the advisory message.
            var name = new StringBuilder();
            name.Append(((RadioStandardPresetItem)_viewModel.StandardItems.CurrentItem).AnnotName);

            if (_viewModel.CustomItems1 != null && _viewModel.CustomItems1.CurrentItem != null)
            {
                // The comma is skipped when the standard name is empty, so the text does not start
                // with a separator.
                if (name.Length > 0)
                {
                    name.Append(", ");
                }
                name.Append(((RadioStandardPresetItem)_viewModel.CustomItems1.CurrentItem).AnnotName);
            }

            if (_viewModel.CustomItems2 != null && _viewModel.CustomItems2.CurrentItem != null)
            {
                // This second custom name gets a comma without the length check, so an empty
                // standard name with no first custom item yields a leading ", ".
                name.Append(", ");
                name.Append(((RadioStandardPresetItem)_viewModel.CustomItems2.CurrentItem).AnnotName);
            }

            return name.ToString();
        }

        #region Set parameter functions
        private void SetRadioStandardParameter(RadioStandard value)
        {
            // These setters write straight to the underlying parameters, while the On...Changed
            // handlers below go the other way, from parameter values into the view model.
            Data.SafeGet<IParameter>(Names.RadioStandard).Value = value;
        }
        private void SetRadioDeviceParameter(RadioDevice value)
        {
            Data.SafeGet<IParameter>("Radio Device").Value = value;
        }
        private void SetIs97d98dBandClassParameter(Is97d98dBandClass value)
        {
            Data.SafeGet<IParameter>(Names.Is97d98dBandClass).Value = value;
        }
        private void SetBluetoothPacketTypeParameter(BluetoothPacketType value)
        {
            Data.SafeGet<IParameter>(Names.BluetoothPacketType).Value = value;
        }

        #endregion


        /// <summary>
        /// Notification throws from view.
        /// </summary>
        private void OnStandardItemsChanged(Object sender, EventArgs e)
        {
            // Rebinds the view to the new StandardItems collection after the view model has
            // replaced it.
            NotifyOfPropertyChange(() => StandardItems);
        }

        /// <summary>
        /// Notification throws from view.
        /// </summary>
        private void OnCustomItemsChanged(Object sender, EventArgs e)
        {
            // Both custom collections are raised together because one change event covers both.
            NotifyOfPropertyChange(() => CustomItems1);
            NotifyOfPropertyChange(() => CustomItems2);
        }

        #region Invoke view model method
        /// <summary>
        /// These handlers only cast and forward; the cast fails if the parameter holds a value of
        /// another enum type.
        /// </summary>
        private void OnRadioStandardChanged(object value)
        {
            _viewModel.SetRadioStandard((RadioStandard)value);
        }
        private void OnRadioDeviceChanged(object value)
        {
            _viewModel.SetRadioDevice((RadioDevice)value);
        }
        private void OnIs97d98dBandClassChanged(object value)
        {
            _viewModel.SetIS97D98DBandClass((Is97d98dBandClass)value);
        }
        private void OnBluetoothPacketTypeChanged(object value)
        {
            _viewModel.SetBluetoothPacketType((BluetoothPacketType)value);
        }
        private void OnNonStdMeasurementsEnabledChanged(object value)
        {
            _viewModel.SetNonStandardMeasurementsEnabled((EnableNonStdMeasurements)value);
        }
        #endregion
    }
}
