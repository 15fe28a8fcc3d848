/*
 * Backs the complex-input range panel: after the base setup, it includes only the Range, IRange,
 * QRange and QSameAsI values from the view data. Initialize runs from the constructor only for
 * this exact type; subclasses call it themselves.
 */
using Keysight.SA.Data;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AmplitudeRangeView))]
    internal class AmplitudeRangeViewModel : SettingsPanelViewModelEx
    {
        public AmplitudeRangeViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AmplitudeRangeViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, viewData,
                new string[]
                    {
                        "Range",
                        "IRange",
                        "QRange",
                        "QSameAsI"
                    });
        }
    }
}
