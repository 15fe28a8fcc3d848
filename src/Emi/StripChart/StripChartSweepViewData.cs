/*
 * Builds the strip chart's sweep panel values: a combined start/stop button, the full-scale action
 * and the maximum duration setting.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.StripChart;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using NameStrings = Agilent.SA.Measurements.StripChart.NameStrings;

namespace Xsa.Presentation.Emi.StripChart
{
    class StripChartSweepViewData : SweepViewData
    {
        public StripChartSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            var actionStartStop = Data.SafeGet<ImmediateAction>(NameStrings.StartStop);
            var isStop = Data.SafeGet<IBooleanParameter>(NameStrings.IsStop);
            
            // The start/stop button is added only when the measurement exposes the IsStop flag.
            if (isStop != null)
            {
                var start = new ActionValue("Start")
                {
                    LabelFunc = SoftpanelResources.Methods.Start,
                    Action = () => EmiDisplayUtil.OnStartStop(actionStartStop, !isStop.Value),
                    Modifier = new ValueModifier<ActionValue>((av) =>
                    {
                        // The label is re-evaluated whenever IsStop changes. It reads Start while
                        // stopped and Stop while running.
                        if (isStop.Value)
                            av.LabelFunc = SoftpanelResources.Methods.Start;
                        else
                            av.LabelFunc = SoftpanelResources.Methods.Stop;
                    }, isStop)
                };

                AddValue(start);
            }

            var actionFullScale = Data.SafeGet<ImmediateAction>(NameStrings.FullScale);
            EmiDisplayUtil.AddFullScale(this, actionFullScale);

            // The "MaxDuration" key is resolved through the key map, which StripChartViewData
            // points at the measurement's maximum duration parameter.
            var maxDuration = new NumericParamValue(Data, "MaxDuration", info.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.StripChartMaxDuration,
                Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
            };
            AddValue(maxDuration);
        }
    }
}
