/*
 * Holds two view data types for limit lines: one offers a choice among six numbered limits, and
 * the analog-demod limit table shows its Y data as frequency with the X axis fixed to time.
 * LimitsViewData reads the key map through a MappedParameter and adds the selector only when the
 * limit display parameter exists. ADemodLimitViewData overrides two hooks of the shared limit view
 * data to change the column and axis unit.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.AnalogDemod
{
    class LimitsViewData : ViewData
    {
        /// <summary>
        /// The selector offers limits 1 through 6.
        /// </summary>
        private const int NumLimits = 6;

        public LimitsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;
            // Wraps the data dictionary with the key map so that existence checks go through any
            // remapped names.
            var mappedParameter = new MappedParameter(Data, info.KeyMap);

            AddSelectedLimit(info, mappedParameter);
        }

        private void AddSelectedLimit(ValuesInfo info, MappedParameter mappedParameter)
        {
            // The check uses LimitDisplay, but the value it adds is SelectedLimit; without
            // LimitDisplay there is no selector at all.
            if (mappedParameter.ItemExists("LimitDisplay"))
            {
                var dict = new Dictionary<object, LabelProvider>();
                for (int j = 1; j <= NumLimits; j++)
                {
                    // Copies the loop variable so that each label keeps its own number; without
                    // the copy every closure would share j and show 7 once the loop ends.
                    int stub = j;
                    dict.Add(j, new LabelProvider
                                    {
                                        LabelFunc = () =>
                                            String.Format(SoftpanelResources.LimitFormat, stub)
                                    });
                }
                // Enum keys are the boxed integers 1 to 6, each with a label that is formatted
                // only when it is asked for.
                var pv = new EnumParamValue(Data, "SelectedLimit", dict)
                             {
                                 LabelFunc = SoftpanelResources.Methods.SelectLimit
                             };
                AddValue(pv);
            }
        }
    }

    /// <summary>
    /// Limit table for demod traces, where the limit points run over time and the Y values are
    /// frequencies.
    /// </summary>
    class ADemodLimitViewData : LimitViewData
    {
        public ADemodLimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddYAxisColumn(LocalDataTable table, IDataDictionary data, Keysight.SA.Data.IListParameter yListParam, Agilent.SA.Types.LimitControlMode yFixedOrRelToRL)
        {
            // Shows the Y list as a frequency column labelled Frequency, with the number format
            // followed by an Hz suffix.
            table.AddColumn(new TableListFreqParameterColumn("YAxisColumn", Data, yListParam)
            {
                LabelFunction = () => SoftpanelResources.Methods.Frequency(),
                FormatString = "{0:A5}Hz"
            });
        }

        /// <summary>
        /// Always reports time, whatever the measurement's state, so the X axis of the limit table
        /// is always treated as time.
        /// </summary>
        protected override Agilent.SA.Types.EnumFreqTime GetCurrentXAxisUnit()
        {
            return Agilent.SA.Types.EnumFreqTime.Time;
        }
    }
}
