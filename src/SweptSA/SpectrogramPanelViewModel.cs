/*
 * Builds a spectrogram settings panel. It fills its values from the view data and adds one
 * color-adjust dialog as a child, with a "ColorAdjustAction" that opens it. Unlike
 * GpsaMeasDisplayViewModel, it does not give the dialog's page any parameter names.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
  [View(typeof(SpectrogramPanelView))]
  internal class SpectrogramPanelViewModel : SettingsPanelViewModelEx
  {
    private ColorAdjustDialogViewModel _dialogViewModel;

    public SpectrogramPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
    {
      // Initialize runs here only for this exact type, so a derived type calls it itself.
      if (GetType() == typeof(SpectrogramPanelViewModel))
        Initialize();
    }

    protected void Initialize()
    {
      base.Initialize();
      ValueUtils.AddValuesByName(this, ViewData);

      _dialogViewModel = new ColorAdjustDialogViewModel(ViewData, this, ViewLocator.CreateChild("ColorAdjustDialog", 0), ServiceContext);
      base.AddChild(_dialogViewModel, true, false);
      Values.Add(new ActionValue("ColorAdjustAction") { LabelFunc = SoftpanelResources.Methods.ColorAdjust, Action = () => NavigationService.OpenDialog(_dialogViewModel) });
    }

    public ColorAdjustDialogViewModel ColorAdjustDialogViewModel => _dialogViewModel;
  }
}
