/*
 * Result-set view model for the plain Spot Frequency layout. The constructor calls Initialize only
 * when this exact type is built. After the base setup, Initialize applies a layout text with two
 * panes, weighted 0.6 and 0.4, inside a V group.
 */
using Xsa.Presentation.Utils;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Application.ResourceCatalog;
using Hooks = Keysight.SA.Hooks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpotFrequency
{
    internal class SpotFrequencyResultViewModel : ResultSetViewModelEx
    {
        public SpotFrequencyResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
             : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(SpotFrequencyResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            SetLayoutFromText("[V [L 0.6 ] [L 0.4]]");
        }
    }
}
