using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// BluetoothFrequencyHardKeyPanel ViewModel class.
    /// </summary>
    internal class BluetoothFrequencyHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothFrequencyHardkeyPanelViewModel"/> class. 
        /// </summary>
        /// <param name="freqViewData">Frequency view data</param>
        /// <param name="parent">Parent viewmodel</param>
        /// <param name="viewLocator">View locator</param>
        /// <param name="serviceContext">Service context</param>
        public BluetoothFrequencyHardkeyPanelViewModel(IViewDataEx freqViewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(freqViewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class can call it itself
            // once its own setup is done.
            if (this.GetType() == typeof(BluetoothFrequencyHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            // The settings page is created on every construction, whatever the type, and gets a
            // child locator named "Settings".
            BluetoothFrequencyPanelViewModel bluetoothFrequencyPanelViewModel = new BluetoothFrequencyPanelViewModel(freqViewData, this, this.ViewLocator.CreateChild("Settings", LocatorTokenFlags.None), this.ServiceContext);
            bluetoothFrequencyPanelViewModel.Name.GetFunction = SoftpanelResources.Methods.Settings;

            this.AddChild(bluetoothFrequencyPanelViewModel);
        }

        /// <summary>
        /// Initialize the instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Setting the name after base.Initialize keeps this panel titled Frequency.
            base.Name.GetFunction = () => SoftpanelResources.Frequency;
        }
    }
}
