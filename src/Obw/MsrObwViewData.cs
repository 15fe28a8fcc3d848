using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;

using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// This class will provide Msr Obw Viewdata
    /// </summary>
    class MsrObwViewData : CommonObwViewData
    {
        /// <summary>
        /// MSR variant. Only the frequency panel differs from the common Obw view data.
        /// </summary>
        public MsrObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        protected override void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // The zero span control is bound to the span auto/manual parameter, as in the LTE
            // variant.
            vInfo.KeyMap.Add("ZeroSpanBoolean", "ObwSpanAutoMan");

            // disable attempt to change center frequency when "Auto" is selected for "Span" to keep consistent with EvmViewData
            vInfo.VisibleState.Add("Center Frequency Step", false);
            // Step and step state are hidden together.
            vInfo.VisibleState.Add("Center Frequency Step State", false);

            this.Frequency = new FrequencyViewData(Measurement, vInfo, ServiceContext);
        }
    }
}
