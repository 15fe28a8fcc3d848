/*
 * Builds the Channel Profile settings panel by binding a fixed list of named values, creating one
 * child dialog per editor and wiring action values to open them. The user-mapping and NB-IoT
 * buttons choose between their downlink and uplink dialogs from the link-type parameter each time
 * they are pressed. The copy-auto-to-manual action runs behind a busy indicator and asks the
 * measurement's action handlers to copy for the active component carrier.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
   using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;
    using Agilent.SA.Types;
    using Agilent.SA.InstInterfaces;
    using System.Windows;

    /// <summary>
    /// Implementation of the Channel Profile View Model
    /// </summary>
    [View(typeof(LteCcChanProfileView))]
    public class LteCcChanProfileViewModel : SelectorSettingsPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteCcChanProfileViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteCcChanProfileViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class; a derived type's
            // constructor gets no setup from here.
            if (this.GetType() == typeof(LteCcChanProfileViewModel))
            {
                this.Initialize();
            }
        }
       
        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base setup runs before this class adds its own title, values and child dialogs.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.ChannelProfileTitle;

            // The action values fetched below with SafeGetValue (ControlUserChannels,
            // EditUserMappingTitle2, EditNBIoTChannelsTitle, CopyAutoToMan, EditMpdcch) are among
            // these names, so a rename here must match the lookups.
            this.ViewData.IncludeValuesByName(this,
                  new string[] {"DemodLTERbAutoDetectEnabled", "DemodLTERbAutoDetectMode", "LteULRbAutoDetectMode", "DemodLTEAutoDetectULPowerLevels",
                      "ULNonAllocInclude", "DemodLTERoundPowerToStd", "DemodLTE_Auto_Decode_DL_Count",
                      "CopyAutoToMan", "ControlUserChannels", "EditUserMappingTitle2", "EditNBIoTChannelsTitle", "EditMpdcch"});


            // Each dialog is created once and added as a child, and every press of its action
            // reopens that same instance.
            IViewModel ctrlUserChDialog = new LteChProfileViewModel(this.ViewData,this,
                this.ViewLocator.CreateChild("Control and User Channels"),this.ServiceContext);
            this.AddChild(ctrlUserChDialog);
            this.Values.SafeGetValue<ActionValue>("ControlUserChannels").Action = () =>
            {
                this.NavigationService.OpenDialog(ctrlUserChDialog);
            };

            // The DL and UL user-mapping dialogs are both built up front, and the
            // EditUserMappingTitle2 action picks one at press time.
            IViewModel dlUserMappingDialog = new LteDlUserMappingViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("DL Edit User Mapping"), this.ServiceContext);
            this.AddChild(dlUserMappingDialog);


            IViewModel ulUserMappingDialog = new LteUlUserMappingViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("UL Edit User Mapping"), this.ServiceContext);
            this.AddChild(ulUserMappingDialog);
   


            IViewModel dlNBIoTUserMappingDialog = new NBIoTDlUserMappingViewModel(this.ViewData, this,
                   this.ViewLocator.CreateChild("DL NBIoT User Mapping"), this.ServiceContext);
            this.AddChild(dlNBIoTUserMappingDialog);

            IViewModel ulNBIoTUserMappingDialog = new NBIoTUlUserMappingViewModel(this.ViewData, this,
                 this.ViewLocator.CreateChild("UL NBIoT User Mapping"), this.ServiceContext);
            this.AddChild(ulNBIoTUserMappingDialog);

            // The parameter object is captured rather than its value, so each press reads the link
            // type current at that moment.
            var direction = this.Data.SafeGet<IEnumParameter>("DemodLTELinkType");

            this.Values.SafeGetValue<ActionValue>("EditUserMappingTitle2").Action = () =>
            {
                // Only AT_LTE_LINK_DL selects the downlink dialog; every other link-type value
                // opens the uplink one.
                this.NavigationService.OpenDialog((LteLinkType)direction.Value == Agilent.SA.Types.LteLinkType.AT_LTE_LINK_DL ? dlUserMappingDialog : ulUserMappingDialog);
            };

            this.Values.SafeGetValue<ActionValue>("EditNBIoTChannelsTitle").Action = () =>
            {
                // The same downlink-or-uplink rule as the user-mapping button, applied to the
                // NB-IoT dialogs.
                this.NavigationService.OpenDialog((LteLinkType)direction.Value == Agilent.SA.Types.LteLinkType.AT_LTE_LINK_DL ? dlNBIoTUserMappingDialog : ulNBIoTUserMappingDialog);
            };
            this.Values.SafeGetValue<ActionValue>("CopyAutoToMan").Action = () =>
            {
                // The using block disposes the indicator once this action finishes; the copy
                // itself is handed to Show as DoCopyAutoToManual.
                using (var busy = new XBusyIndicator())
                {
                    busy.Show(this.View, this.DialogService, this.DoCopyAutoToManual);
                }
            };

            IViewModel mpdcchDialog = new LteMpdcchDialogViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("DL Edit MPDCCH"), this.ServiceContext);
            this.AddChild(mpdcchDialog);
            this.Values.SafeGetValue<ActionValue>("EditMpdcch").Action = () =>
            {
                this.NavigationService.OpenDialog(mpdcchDialog);
            };
        }

        /// <summary>
        /// Calls CopyAutoToManual on the measurement's LTE action handlers with the index currently
        /// held by the active component-carrier provider. If either the handlers or the provider is
        /// null, nothing is done.
        /// </summary>
        private void DoCopyAutoToManual()
        {
            ILteAdvActionHandlers ah = this.Measurement.GetInterface<ILteAdvActionHandlers>();
            IUiDataProvider<int> p = this.Measurement.GetInterface<ILteAdvUserDataProviders>().ActiveCcIndexProvider;
            if ((ah != null) && (p != null))
            {
                ah.CopyAutoToManual(p.Data);
            }
        }
    }
}
