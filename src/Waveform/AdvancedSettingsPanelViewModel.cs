/*
 * Builds the Advanced tab panel that the GSM, LTE, VMA and WLAN waveform setup panels place in
 * their tab lists. The constructor runs Initialize only when the object is exactly this type.
 * Initialize fills the panel from its view data and sets a title delegate.
 */
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Application;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// Settings panel view model
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(AdvancedSettingsPanelView))]
    internal class AdvancedSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AdvancedSettingsPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion


        /// <summary>
        /// Calls base.Initialize before handing this panel and its view data to
        /// ValueUtils.AddValuesByName. The title is stored as the resource method itself, not as
        /// its current string.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = SoftpanelResources.Methods.AdvancedTitle;
        }
    }
}
