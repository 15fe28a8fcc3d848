using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InternalSource;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Application;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        public DutSetupViewData DutSetupViewData { get; private set; }

        public UncertaintyCalcViewData UncertaintyCalcViewData { get; private set; }

        public ExtLOCtlViewData ExtLOViewData { get; private set; }

        /// <summary>
        /// The action is read-only unless the measurement list contains high-band frequencies.
        /// </summary>
        private void UncertaintyCalcOutputView(ActionValue av)
        {
            av.IsReadOnly = !this.Measurement.GetInterface<IOptimizePresel>().AnyHighBandFreqsInMeasList(false);
        }
    }
}
