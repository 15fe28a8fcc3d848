/*
 * Holds the noise figure measurement-setup settings values and, after the base settings are built,
 * creates the DUT setup, uncertainty calculator and external LO view data from the same
 * measurement, values info and service context.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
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
        /// Builds the settings values and the DUT setup, uncertainty calculator and external LO
        /// view data that the settings panel opens as dialogs.
        /// </summary>
        public NfigMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The base constructor has already run here, so each child view data receives the
            // measurement and context the base was built with.
            DutSetupViewData = new DutSetupViewData(meas, info, serviceContext);
            UncertaintyCalcViewData = new UncertaintyCalcViewData(meas, info, serviceContext);
            ExtLOViewData = new ExtLOCtlViewData(meas, info, serviceContext);
        }

        /// <summary>
        /// Makes the action read-only unless the measurement's preselector interface reports at
        /// least one high-band frequency in the measurement list.
        /// </summary>
        private void UncertaintyCalcOutputView(ActionValue av)
        {
            av.IsReadOnly = !this.Measurement.GetInterface<IOptimizePresel>().AnyHighBandFreqsInMeasList(false);
        }
    }
}
