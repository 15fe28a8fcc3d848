/*
 * View model for the spectral flatness Meas Display panel. It shows only the limit-line value
 * taken from the shared view data and takes its panel title from the resources.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(SpectralFlatnessMeasDisplayView))]
    internal class SpectralFlatnessMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public SpectralFlatnessMeasDisplayViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact type is built, so a subclass can finish
            // its own setup before it calls Initialize itself.
            if (GetType() == typeof(SpectralFlatnessMeasDisplayViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.IncludeValuesByName(this, ViewData, new[] { NameStrings.LimitLineName });
            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
    }
}
