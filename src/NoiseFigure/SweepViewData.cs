/*
 * Builds the sweep settings view for the noise figure measurement. The constructor first caches
 * the manual calibration, manual measurement and manual status parameters in fields. It then adds
 * values in this order: average time with its auto/manual toggle, continuous/single sweep, a
 * restart action, and the point count. AddManualMode runs before the point count only when the
 * license flag is true.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using MethodsResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal partial class SweepViewData : ViewData
    {
        private IBooleanParameter _manualCal;
        private IBooleanParameter _manualMeas;
        private IEnumParameter _manualModeStatus;

		public SweepViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
			: base(meas, info, serviceContext)
        {
            // These fields are assigned before any Add call, so every Add method, including
            // AddManualMode, can read them.
            _manualCal = Data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);
            _manualMeas = Data.SafeGet<IBooleanParameter>(NameStrings.NFManualMeas);
            _manualModeStatus = Data.SafeGet<IEnumParameter>(NameStrings.NFManualStatus);

            AddAvgTimeAutoMan();
            AddSweepMeasure();
            AddRestart();
            
            // Read once here, as in the display view, so a later license change does not add the
            // manual-mode values.
            bool licensed = Data.SafeGetValue<bool>(NameStrings.NF2FPLicense);
            if (licensed)
            {
                AddManualMode();
            }

            AddPoints();
        }

        private void AddAvgTimeAutoMan()
        {
            // The "Sweep Time" parameter is presented as average time per point, with time units
            // parsed from the time terminations.
            NumericParamValue avgTime = new NumericParamValue(Data, "Sweep Time");
            avgTime.LabelFunc = MethodsResources.AverageTimePoint;
            avgTime.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            AddValue(avgTime);

            // The auto/manual toggle shares the average-time label, so both values appear under
            // one label.
            BooleanParamValue avgTimeAuto = new BooleanParamValue(Data, "Sweep Time Auto");
            avgTimeAuto.InitLabelType = BoolLabelType.AutoMan;
            avgTimeAuto.LabelFunc = MethodsResources.AverageTimePoint;
            AddValue(avgTimeAuto);
        }

        private void AddSweepMeasure()
        {
            // True means continuous sweeping, labelled Continuous. False is labelled Single.
            BooleanParamValue sweepMeasure = new BooleanParamValue(Data, "Continuous Mode");
            sweepMeasure.LabelFunc = MethodsResources.SweepMeasure;
            sweepMeasure.TrueLabelFunc = MethodsResources.Continuous;
            sweepMeasure.FalseLabelFunc = MethodsResources.Single;
            AddValue(sweepMeasure);
        }

        private void AddRestart()
        {
            ActionValue restart = new ActionValue("Restart");
            // The action calls the shared sweep-panel restart helper and has no check of its own.
            restart.Action = SweepPanelUtils.RestartMeasurement;
            restart.LabelFunc = MethodsResources.Restart;            
            AddValue(restart);
        }

        private void AddPoints()
        {
            NumericParamValue points = new NumericParamValue(Data, "Sweep Points");
            points.LabelFunc = MethodsResources.Points;
            AddValue(points);
        }
    }
}
