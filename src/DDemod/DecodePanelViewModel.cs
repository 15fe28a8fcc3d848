using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;
using Agilent.SA.Vsa.CommonUI.Diagram;
using Agilent.SA.Vsa.CommonUI;
using Agilent.SA.Application.ResourceCatalog;
using EvmTrace = Agilent.SA.Vsa.CommonUI.Diagram.EvmTrace;


namespace Xsa.Presentation.DDemod
{  
  /// <summary>
  /// This is the main panel ViewModel for this measurement. The implementation here is thus specific
  /// to this measurement and should be modified for a new measurement
  /// </summary>
  [View(typeof(DecodePanelView))]
  public class DecodePanelViewModel : SettingsPanelViewModelEx
  {
    /// <summary>
    /// Static, so setting it affects every instance in the process, not just one panel.
    /// </summary>
    static bool _suppressAddChildCalls;
    public static bool SuppressAddChildCalls { get { return _suppressAddChildCalls; } set { _suppressAddChildCalls = value; } }

    public DecodePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
      : base(viewData, parent, viewLocator, serviceContext)
    {
      // Only the exact type runs Initialize here; a derived panel must call it itself.
      if (GetType() == typeof(DecodePanelViewModel))
      {
        Initialize();
      }
      // Add the public variables based on the ViewData
      ValueUtils.AddValuesByName(this, viewData);
    }
  }
}
