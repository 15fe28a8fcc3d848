/*
 * Shows two demodulation error traces on one graph, the trace named by the graph info and a second
 * slot-average trace, plus two computed x positions that bracket the slot picked by the "Meas
 * Offset" parameter. The constructor calls Initialize only when the runtime type is exactly this
 * class, and Initialize adds the slot indicator values after the base setup. UpdateResults reads
 * both list parameters and stops if either is empty. Otherwise it copies the second trace into a
 * float buffer one element longer, repeating its last point, and pushes both traces into the two
 * display traces created by AddTraces.
 */
using System;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;

    /// <summary>
    /// IqErrorTraceViewModel
    /// </summary>
    internal class IqErrorTraceViewModel : DemodErrorTraceViewModel
    {
        #region Variables

        // The slot average trace data.
        private float[] _slotAverageTrace;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IqErrorTraceViewModel"/> class.
        /// </summary>
        /// <param name="graphViewInfo">Graph view info.</param>
        /// <param name="viewData">Graph view data.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        internal IqErrorTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // For a derived type Initialize is not called from here, so it does not run before the
            // derived constructor body.
            if (GetType() == typeof(IqErrorTraceViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddSlotIndicator();
        }

        private void AddSlotIndicator()
        {
            // measOffset is passed as the dependency of both computed values and is read inside
            // each GetFunction, so the positions use the current offset.
            var measOffset = Data.SafeGet<IIntParameter>("Meas Offset");

            // With an offset of 3 the left line is at 3 * 2560 = 7680 and the right line at 4 *
            // 2560 = 10240, so the pair always spans one 2560-wide interval.
            AddValue(new ComputedValue<double>(Data, "LeftSlotIndicatorLine", true, measOffset)
            {
                GetFunction = () => measOffset.Value * 2560
            });

            AddValue(new ComputedValue<double>(Data, "RightSlotIndicatorLine", true, measOffset)
            {
                GetFunction = () => (measOffset.Value + 1) * 2560
            });
        }

        protected override void AddTraces()
        {
            // UpdateResults addresses these by position: index 0 gets the main trace and index 1
            // the slot-average trace, so the order of these two calls matters.
            Traces.Add(new DisplayTrace(0) { IsVisible = true});
            Traces.Add(new DisplayTrace(1) { IsVisible = true});
        }

        protected override void UpdateResults()
        {
            var trace = Data.SafeGet<SAListParameter<double>>(GraphInfo.TraceName);
            var secondTrace = Data.SafeGet<SAListParameter<double>>(GraphInfo.SecondTraceName);

            // On an empty list nothing is updated and no change notification is raised, so the
            // traces keep their previous data.
            if (trace.Value.Length == 0 || secondTrace.Value.Length == 0)
            {
                return;
            }

            // The buffer is sized one longer than the second trace; a 15-point list gives a
            // 16-element buffer, and the first 15 elements are filled by the copy below.
            WcdmaCommonUtil.AllocateArray(ref _slotAverageTrace, (int)(secondTrace.Value.Length + 1));
            WcdmaCommonUtil.CopyToArrayNoAllocate(secondTrace.Value, _slotAverageTrace);
            // Fills the extra last slot with the final point again, so [a, b, c] becomes [a, b, c,
            // c].
            _slotAverageTrace[_slotAverageTrace.Length - 1] = Convert.ToSingle(secondTrace.Value[(secondTrace.Value.Length) - 1]);

            Traces[0].Update(trace.Value, 0, 1, trace.Value.Length);
            Traces[1].Update(_slotAverageTrace, _slotAverageTrace, _slotAverageTrace.Length);

            // Raised once, after both traces have been updated.
            NotifyOfPropertyChange(() => Traces);
        }
        #endregion
    }
}
