/*
 * Pairs the settings panel view with its view model. The view model runs Initialize only when it
 * is exactly this type, sets its title to the settings text, and then fills its displayed values
 * from the view data by name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    public partial class CdpSettingsPanelView
    {
        public CdpSettingsPanelView()
        {
            InitializeComponent();
        }
    }

    [View(typeof(CdpSettingsPanelView))]
    public class CdpSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public CdpSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps a derived view model from being initialized here before
            // its own constructor has run.
            if (GetType() == typeof(CdpSettingsPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
