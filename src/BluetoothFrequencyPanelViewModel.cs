using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// FrequencyPanelViewModel class.
    /// </summary>
    [View(typeof(BluetoothFrequencyPanelView))]
    internal class BluetoothFrequencyPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothFrequencyPanelViewModel"/> class. 
        /// </summary>
        /// <param name="viewData">view data</param>
        /// <param name="parent">parent viewmodel</param>
        /// <param name="viewLocator">view locator</param>
        /// <param name="serviceContext">service context</param>
        public BluetoothFrequencyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this is the concrete type, leaving derived classes to call
            // it themselves.
            if (this.GetType() == typeof(BluetoothFrequencyPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize the instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // With no view data, the panel has no values.
            if (this.ViewData != null)
            {
                // Adds the values from the view data to this panel, matched by name.
                ValueUtils.AddValuesByName(this, this.ViewData);
            }
        }
    }
}
