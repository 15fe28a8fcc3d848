/*
 * LTE transmit antenna settings page. It sets its localized name and adds a local label and a
 * local string for the antenna settings caption and the touch hint. It then pulls six
 * antenna-related values from the view data into the page.
 */
using Agilent.SA.InstInterfaces;
using MeasCore;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
  [View(typeof(LteTxAntennaView))]
  public class LteTxAntennaViewModel : LteSimplexDialogPageBase
  {
    public LteTxAntennaViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
      base(viewData, parent, viewLocator, serviceContext)
    {
      if (GetType() == typeof(LteTxAntennaViewModel))
        Initialize();
    }

    protected void Initialize()
    {
      base.Initialize();
      Name.GetFunction = SoftpanelResources.Methods.TxAntenna;

      // create a new value so that follows proper label naming convention and get rid of unsupported combo
      var antennaSetingsLabel = new LocalLabel("AntennaSettings") { LabelFunc = SoftpanelResources.Methods.AntennaSettings };
      AddValue(antennaSetingsLabel);

      // The touch-setting text is evaluated once at construction, whereas the label above takes a
      // method through LabelFunc.
      var touchSetting = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
      AddValue(touchSetting);

      // Add some values not automatically added
      ValueUtils.IncludeValuesByName(this, ViewData, new string[] { "DemodLTENumTxAntenna", "DemodLTEAntennaPort", 
        "LTEAntennaAutoLocal" , "DemodLTESyncSigAntennaPort" , "DemodLTEAntDetThresh", "InactiveAntPathInclude"});
    }
  }
}
