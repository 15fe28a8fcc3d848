/*
 * Result-set view model for the signal-tracking layout. Its constructor calls Initialize only for
 * this exact type. After the base setup, Initialize applies a layout text that nests an H group of
 * two 0.5 panes, together with a 0.4 pane, inside a V group.
 */
using Agilent.SA.Measurements.SpotFrequency;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpotFrequency
{
    internal class SpotFrequencyResultSigTrackViewModel : ResultSetViewModelEx
    {
        public SpotFrequencyResultSigTrackViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
             : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(SpotFrequencyResultSigTrackViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            SetLayoutFromText("[V [H 0.6 [L 0.5] [L 0.5]] [L 0.4 ]]");
        }
    }
}
