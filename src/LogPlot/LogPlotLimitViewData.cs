using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq;

namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// This overrides the plot's Limit Data and contains the Limit Table for the
    /// measurement.
    /// </summary>
    internal class LogPlotLimitViewData: LimitViewData
    {
        public LogPlotLimitViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Limits are hidden by default for this measurement.
            Values["LimitsVisible"].Value = false; // Limits view is not shown for this measurement.
        }

        protected override EnumFreqTime GetCurrentXAxisUnit()
        {
            return EnumFreqTime.Freq;
        }

		/// <summary>
		/// Applying offsets needs array-valued offsets; with a scalar LimitYOffset the action is
		/// not added at all.
		/// </summary>
		protected override void AddLimitApplyOffsetsAction()
        {
            // The limit apply offsets action is added only if the limit parameters are arrays.
            var yOffsetValues = Data["LimitYOffset"] as IRelativeAmplitudeParameterArray;

            if (yOffsetValues != null)
            {
                var applyOffset = new ActionValue("LimitApplyOffsetsToTable")
                {
                    LabelFunc = SoftpanelResources.Methods.ApplyOffsetToLimitTable,
                    Action = ApplyOffsetToLimitTable,
                };

                AddValue(applyOffset);
            }
        }

        private void ApplyOffsetToLimitTable()
        {
            // No selected limit means there is no table to apply to, so the action does nothing.
            var selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
            if (selectedLimit == null)
            {
                return;
            }

            // Limit management should be transacted.
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // Running in one transaction lets a single undo reverse both the table edit and the
            // type/control/test state changes; without an undo manager nothing is applied.
            undoRedoManager?.TransactChange(SoftpanelResources.Methods.ApplyOffsetToLimitTable,
                                            () =>
            {
                base.ApplyOffsetToLimitTable();

                // Relative limits are recalculated from the edited limits.
                int i = selectedLimit.Value + 1;
                { //Limit Type Fixed && Relative
                    // After offsets are baked into the table the limit is switched from relative
                    // to fixed, from relative-to-reference-level to fixed control, and from
                    // relative to plain testing, so the offset is not applied a second time.
                    Data.ModifyList(StreamingList(i, Parameters.LimitType), list =>
                                      list.ReplaceByIndex((int)LimitType.LimitFixed, (int)LimitType.LimitRelative));
                    //Limit Control Fixed & RelToRL
                    Data.ModifyList(StreamingList(i, Parameters.YAxisFixedOrRelToRL), list =>
                                        list.ReplaceByIndex((int)LimitControlMode.LimitFixed, (int)LimitControlMode.LimitRRL));
                    //Limit Test State ON
                    Data.ModifyList(StreamingList(i, Parameters.TestState), list =>
                                        list.ReplaceByIndex((int)LimitTestState.LimitTestOn, (int)LimitTestState.LimitTestRel));
                }
            });
        }

		protected override void AddLimitBuildFromTraceValue()
        {
            // Not supported.
        }

        protected override void AddLimitCopyFromLimitValue()
        {
            // Not supported.
        }

        protected override void AddLimitCopyValue()
        {
            // Not supported.
        }

        protected override void AddLimitBuildValue()
        {
            // Not supported.
        }

        protected override void AddYAxisColumn(LocalDataTable table, IDataDictionary data, IListParameter yListParam, LimitControlMode yFixedOrRelToRL)
        {
            // The amplitude column is always in dBc/Hz with two decimals, whatever the Y control
            // mode.
            table.AddColumn(new TableListNumericParameterColumn("YAxisColumn", data, yListParam)
            {
                ParameterCreateAction = () => new DoubleParameter(),
                Converter = new SingleUnitConverter("dBc/Hz",
                                      "{0:F2}"),
                Units = Units.ParseWithoutSemantics(new[] { "dBc/Hz" }),
                LabelFunction = GetYAxisColumnHeader,
                FormatString = "{0:F2}"
            });
        }

        private string GetYAxisColumnHeader()
        {
            return SoftpanelResources.Amptd;
        }

        /// <summary>
        /// A new row takes the values of the row above it; otherwise its x value is
        /// the logarithmic midpoint of the start and stop offsets and its y value the reference level.
        /// </summary>
        protected override void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex,
                                                           int limitNumber, LimitUpperLower limitType)
        {
            // Limit numbers are one-based, while the arrays are zero-based.
            var xArray = _limitXArray[limitNumber - 1];
            var yArray = _limitUpperArray[limitNumber - 1];

            var index = newRowIndex - 1;

            // Only a row with a row above it copies that row; row 0 or an index beyond the table
            // falls through to the defaults.
            if (index > -1 && index < viewTable.Count)
            {
                //initialize to value of row above
                newRow["XAxisColumn"].Value = xArray.Value[index];
                newRow["YAxisColumn"].Value = yArray.Value[index];
            }
            else
            {
                //for new row that is not above another row, find the average of the two limits
                var startFreq = Data.SafeGet<IFrequencyParameter>(NameStrings.StartOffset).Value;
                var stopFreq = Data.SafeGet<IFrequencyParameter>(NameStrings.StopOffset).Value;

                // The midpoint is taken on a log axis: start 10 Hz and stop 1 MHz give
                // 10^((1+6)/2) ≈ 31.6 kHz. A zero or negative offset makes Log10 return -Infinity
                // or NaN.
                newRow["XAxisColumn"].Value = System.Math.Pow(10.0, (System.Math.Log10(startFreq) + System.Math.Log10(stopFreq)) / 2.0);

                var yOffset = Data.SafeGet<IDoubleParameter>("YRefValue").Value;
                // The new point sits at the reference level, so it starts on the visible graph.
                newRow["YAxisColumn"].Value = yOffset;
            }
        }
    }
}
