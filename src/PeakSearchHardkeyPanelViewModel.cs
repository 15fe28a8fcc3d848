/*
 * Hardkey panel labelled Peak Search. When its selection changes, it returns the locator from the
 * supplied callback. Without a callback, it posts an advisory message, runs the base handling and
 * returns the previous selection, so the view does not move.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;

namespace Xsa.Presentation
{
  public sealed class PeakSearchHardkeyPanelViewModel : BlankHardkeyPanelViewModel
  {
    private Func<Locator> _showPeakSearchFunc;
    public PeakSearchHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, Func<Locator> showPeakSearchFunc = null) :
      base(meas, parent, viewLocator, serviceContext, () => SoftpanelResources.Methods.PeakSearch())
    {
      _showPeakSearchFunc = showPeakSearchFunc;
    }

    private static void ShowNoPeakSearchFunctionMessage()
    {
      IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
      messageService.PostAdvisoryMsg("No Peak Search function in this measurement");
    }

    /// <summary>
    /// The callback's result replaces the selection; only the fallback path calls the base method.
    /// </summary>
    protected override Locator SelectionChanging(Locator previousSelection)
    {
      if (_showPeakSearchFunc != null)
      {
        return _showPeakSearchFunc();
      }

      ShowNoPeakSearchFunctionMessage();
      base.SelectionChanging(previousSelection);
      return previousSelection;
    }
  }
}
