using System.Linq;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rlbc
{
    /// <summary>
    /// This ViewModel is used for displaying the Rlbc Settings panel which shows the
    /// Rlbc Legacy emulation mode setting, Rlbc User Advisory message, and
    /// Rlbc Logging and Rlbc Preferences dialogs
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.Rlbc.RlbcSettingsPanelView))]
    internal class RlbcSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        #region Construction / Destruction
        /// <summary>
        /// Initializes a new instance of the RlbcSettingsPanelViewModel class.
        /// </summary>
        public RlbcSettingsPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext
            )
            : base(viewData, parent, viewLocator, serviceContext)
        {
            //
            // In most circumstances, the following code should not need to be changed.
            //
            if (GetType() == typeof(RlbcSettingsPanelViewModel))
            {
                // Exact-type guard, so Initialize runs once even when a subclass calls it.
                Initialize();
            }

        }

        /// <summary>
        /// The common initializer called from this Class or Derived Classes
        /// typically from their constructor(s).
        /// It initializes common elements used by the panel.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            #region "Include used Iswp Values"
            // LoggingDialog and PreferencesDialog are action values. The Meas Setup hardkey panel
            // assigns the actions that open those dialogs.
            ValueUtils.IncludeValuesByName(this, ViewData,
                new string[] {Xsa.Names.LegacyEmuMode,
                              Xsa.Names.LegacyAdvisories,
                              Xsa.Names.LoggingDialog,
                              Xsa.Names.PreferencesDialog});
            #endregion

            // The lambda re-reads the RlbcSettings resource each time the panel name is requested.
            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RlbcSettings;
        }
        #endregion
    }
}
