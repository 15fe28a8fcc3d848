/*
 * Backs a per-trace settings panel whose title comes from a label function, the copy-exchange
 * resource unless the caller passes another one; the base is set up first, then the title, then
 * the panel's values from the view data.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using System.Windows;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(CopyExchangePanelView))]
    public class CopyExchangePanelViewModel : TraceDetectorViewModelBase
    {
        private Func<string> _labelFunc = SoftpanelResources.Methods.CopyExchange;

        public CopyExchangePanelViewModel(IViewDataEx viewData, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, Func<string> labelFunc = null)
            : base(viewData, traceNumber, parent, viewLocator, serviceContext)
        {
            if (labelFunc != null)
            {
                _labelFunc = labelFunc;
            }

            // Initialize runs here only when this exact type is built, so a derived type that
            // hides Initialize is not set up twice. The label override must already be stored
            // above, because Initialize copies it into the title.
            if (GetType() == typeof(CopyExchangePanelViewModel))
            {
                Initialize();
            }
            ValueUtils.AddValuesByName(this, viewData);
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = _labelFunc;
        }
  
    }
}
