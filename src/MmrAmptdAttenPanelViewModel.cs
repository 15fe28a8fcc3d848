/*
 * Settings panel for attenuation, bound to MmrAmptdAttenPanelView by the View attribute;
 * Initialize names the panel and adds the view data's values through ValueUtils.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof (MmrAmptdAttenPanelView))]
    public class MmrAmptdAttenPanelViewModel : SettingsPanelViewModelEx
    {
        public MmrAmptdAttenPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (MmrAmptdAttenPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The null arguments are cast to IList&lt;string&gt; so that the call binds to the
        /// list-taking overload of AddValuesByName.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Attenuation;  // for dynamic language update
            // add volumes
            ValueUtils.AddValuesByName(this, ViewData, (IList<string>) null, (IList<string>) null);
        }
    }
}
