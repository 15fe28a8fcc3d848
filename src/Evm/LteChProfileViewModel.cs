/*
 * Channel profile dialog for LTE. It groups three child pages (basic control channels, other
 * control channels and user channels), all sharing this dialog's view data. It picks a soft-key
 * menu or a soft-key set depending on the front panel's keyboard layout.
 */
using Agilent.SA.InstInterfaces;
using MeasCore;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
  internal class LteChProfileViewModel : LteSimplexDialogBase
  {
    public override DialogKind Kind
    {
      get
      {
        // On a 4U front panel, use a soft key menu (dialog)
        var frontPanelService = InstrumentServiceProvider.GetService<IFrontPanelService>();
        // A missing front panel service, or any layout other than "4U", yields SoftKeySet.
        if (frontPanelService != null && frontPanelService.KeyboardLayout == "4U")
        {
          return DialogKind.SoftKeyMenu;
        }

          return DialogKind.SoftKeySet;
      }
    }

    public LteChProfileViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
      base(viewData, parent, viewLocator, serviceContext)
    {
      // Only the exact type initializes here; a subclass has to call Initialize itself.
      if (GetType() == typeof(LteChProfileViewModel))
        Initialize();
    }

    protected void Initialize()
    {
      // Call SimplexDialogBase
      base.Initialize();

      // The three children are created and added in this order, each under a child locator named
      // after its page.
      var basicCtrlChLocator = ViewLocator.CreateChild("Basic Control Channels");
      var basicCtrlChVM = new LteBasicCtrlChViewModel(ViewData, this, basicCtrlChLocator, ServiceContext);
      AddChild(basicCtrlChVM, true);

      var otherCtrlChLocator = ViewLocator.CreateChild("Other Control Channels");
      var otherCtrlChVM = new LteOtherCtrlChViewModel(ViewData, this, otherCtrlChLocator, ServiceContext);
      AddChild (otherCtrlChVM, true);

      var userChLocator = ViewLocator.CreateChild("User Channels");
      var userChVM = new LteUserChViewModel(ViewData, this, userChLocator, ServiceContext);
      AddChild(userChVM, true);

      // Change label to Soft touch localized
      Name.GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ChannelProfile; };
    }
  }
}
