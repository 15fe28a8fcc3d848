using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// Y scale tab of the list power step amplitude panel. It edits the RF envelope scale that the
    /// list power step view data maps to the reference level, scale per division, reference
    /// position and auto scaling keys.
    /// </summary>
    [View(typeof(AmplitudeYScaleView))]
    internal class LpstAmplitudeYScaleViewModel : SettingsPanelViewModelEx
    {
        public LpstAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LpstAmplitudeYScaleViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, viewData,
                KnownViewItemKeys.ReferenceLevel, KnownViewItemKeys.ScalePerDivision,
                KnownViewItemKeys.YRefPosition, KnownViewItemKeys.YAutoScaling);
        }
    }
}
