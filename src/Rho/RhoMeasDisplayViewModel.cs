/*
 * Names the Meas Display tab. The constructor runs Initialize only for this exact type, and
 * Initialize runs the base setup before it sets the name function.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// The Meas Display tab of the Display hardkey panel.
    /// </summary>
    [View(typeof(RhoMeasDisplayView))]
    class RhoMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public RhoMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext context)
            : base(meas, parent, locator, context)
        {
            // A derived type skips this call, so it must call Initialize itself once its own
            // constructor has finished.
            if (GetType() == typeof(RhoMeasDisplayViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
    }
}
