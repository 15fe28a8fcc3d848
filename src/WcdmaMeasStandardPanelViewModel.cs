/*
 * View model for the WCDMA measurement-standard settings panel. The constructor initializes only
 * when the object is exactly this type. Initialize runs the base setup first and then adds the
 * panel's values by name from the view data through ValueUtils.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Meas Standard Panel ViewModel
    /// </summary>
    [View(typeof(WcdmaMeasStandardPanelView))]
    internal class WcdmaMeasStandardPanelViewModel : SettingsPanelViewModelEx
    {
        #region Public Constructors

        public WcdmaMeasStandardPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WcdmaMeasStandardPanelViewModel))
            {
                Initialize();
            }
        }

        #endregion Public Constructors

        #region Protected Methods

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
        }

        #endregion Protected Methods
    }
}
