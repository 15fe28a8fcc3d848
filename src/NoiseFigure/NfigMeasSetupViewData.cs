/*
 * Groups the noise figure measurement-setup panels under one view data: settings, calibration
 * setup, noise source, loss compensation and limits. Each child is created from the measurement
 * and the service context passed in. Each is then added to ViewDataCollection only after all five
 * exist.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigMeasSetupViewData : ViewData
    {
        public NfigMeasSetupSettingsViewData MeasSetupSettingsViewData { get; private set; }

        public NfigCalSetupViewData CalSetupViewData { get; private set; }

        public NfigNoiseSourceViewData NoiseSourceViewData { get; private set; }

        public NfigLossCompViewData LossCompViewData { get; private set; }

        public NfigLimitViewData LimitViewData { get; private set; }

        public NfigMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The settings child in turn builds its own DUT setup, uncertainty calculator and
            // external LO view data, so creating it here brings those in as well.
            this.MeasSetupSettingsViewData = new NfigMeasSetupSettingsViewData(meas, ValuesInfo, ServiceContext);
            this.CalSetupViewData = new NfigCalSetupViewData(meas, ValuesInfo, ServiceContext);
            this.NoiseSourceViewData = new NfigNoiseSourceViewData(meas, ValuesInfo, ServiceContext);
            this.LossCompViewData = new NfigLossCompViewData(meas, ValuesInfo, ServiceContext);
            this.LimitViewData = new NfigLimitViewData(Measurement, info, ServiceContext);

            // The order of these Add calls sets the order of the children in ViewDataCollection.
            this.ViewDataCollection.Add(this.MeasSetupSettingsViewData);
            this.ViewDataCollection.Add(CalSetupViewData);
            this.ViewDataCollection.Add(NoiseSourceViewData);
            this.ViewDataCollection.Add(LossCompViewData);
            this.ViewDataCollection.Add(LimitViewData);
        }
    }
}
