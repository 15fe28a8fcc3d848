/*
 * Extends the sweep view data with two demod waveform settings, an offset time and a point count,
 * each read from the measurement's data dictionary. Both are added from the constructor once the
 * base sweep values exist, and each is skipped when its key appears in ValuesInfo.ExcludeKeys.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    class ADemodSweepViewData : SweepViewData
    {
        public ADemodSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Runs after the base constructor, so these two values come after the standard sweep
            // values in the order they are added.
            AddDemodWfmOffsetTime();
            AddDemodWfmPoints();
        }

        private void AddDemodWfmOffsetTime()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DemodWaveformOffsetTime")) return;

            var nv = new NumericParamValue(Data, "DemodWaveformOffsetTime") {LabelFunc = SoftpanelResources.Methods.DemodWaveformOffset};

            // Time terminations let the offset be entered and shown with time unit suffixes.
            nv.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            AddValue(nv);
        }

        private void AddDemodWfmPoints()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DemodWaveformPoints")) return;

            // The point count is a plain number, so it gets no units.
            var nv = new NumericParamValue(Data, "DemodWaveformPoints")
            {
                LabelFunc = SoftpanelResources.Methods.DemodWaveformPoints,
                Units = Units.NoUnits
            };
            AddValue(nv);
        }
    }
}
