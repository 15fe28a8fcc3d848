/*
 * Defines the measurement-setup tab layout for the MSR waveform panel. ConfigureTabs starts from
 * an empty ordered list and puts Settings first. It then lets the MSR utility add its common tabs
 * and afterwards assigns Advanced and Global. The title delegate is set outside the exact-type
 * guard, so subclasses keep it.
 */
using System.Collections.Specialized;
using Keysight.XFramework.Common;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// View data for MSR 
    /// </summary>
    internal class MsrWaveformMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public MsrWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MsrWaveformMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }

        protected new void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Physical tab setup
        /// <summary>
        /// Create new tabs collection of MRT setup panel.
        /// </summary>
        protected override void ConfigureTabs (MeasSetupViewData viewData)
        {
            TabList = new OrderedDictionary();

            TabList[ "Settings" ] = typeof( MeasSetupSettingsPanelViewModel );

            // Advanced and Global are assigned after this call. If they are new keys they are
            // appended after whatever the helper added; a key the helper already added is replaced
            // in place.
            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs( TabList, false);

            // Unlike the other waveform panels, Advanced here is a generic settings panel bound to
            // MeasAdvancedPanelView, with an explicit label.
            TabList[ "Advanced" ] = new HardkeyPanelTabInfo
                (typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
                SoftpanelResources.Methods.Advanced);

            TabList[ "Global" ] = typeof( GlobalPanelViewModel );
        }
        #endregion
    }
}
