/*
 * Settings panel view model, shown through AmplitudePowerRangeView, that includes five named
 * amplitude values from its view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AmplitudePowerRangeView))]
    internal class AmplitudePowerRangeViewModel : SettingsPanelViewModelEx
    {
        public AmplitudePowerRangeViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // The setup call runs only when this exact type is built; for a subclass instance the
            // check fails, and setup is left to the subclass.
            if (this.GetType() == typeof(AmplitudePowerRangeViewModel))
                this.Initialize(viewData);

        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            ValueUtils.IncludeValuesByName(this, viewData, new[] { "PowerRange", "AdjustRangeMinClip", "PreAdjustRange", "PeakToAverage", "MixerLevelOffset" });
        }
    }
}
