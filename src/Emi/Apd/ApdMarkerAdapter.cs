/*
 * Produces the text shown in the marker readout of an APD measurement. The Y readout is printed to
 * 8 decimals. The X readout depends on the marker type that the measurement's marker data handler
 * reports. A marker whose state is off gets an empty Y string.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Emi.Apd
{
    using Agilent.SA.Measurements.Apd;
    using Agilent.SA.Measurements.MarkerDepInfos;
    using Keysight.XFramework.Presentation;
    using System.Collections.Generic;
    using Agilent.SA.Graph;
    using Xsa.Presentation.Graph;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;

    public class ApdMarkerAdapter : MarkerAdapter
    {
        private MarkerDataHandler Handler;

        public ApdMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
            // The view's measurement must be an ApdMeasurement; otherwise the `as` cast yields
            // null and this line throws.
            this.Handler = (viewData.Measurement as ApdMeasurement).MarkerDataHandler;
        }

        public override string GetYString(int index)
        {
            if (!this.GetState(index))
            {
                return string.Empty;
            }

            IDoubleParameter parameter = this.Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];
            return StateHelpersBase.DisplayNDecimal(parameter.Value, 8);
        }

        protected override string GetXFormattedValue(int index)
        {
            if (this.Handler.GetMarkerType(index) == MarkerType.Normal)
            {
                return this.Dictionary.SafeGet<IAmplitudeParameterArray>(Agilent.SA.Measurements.Apd.NameStrings.MarkerXNormal)[index].FormattedValue;
            }
            else
            {
                // Non-normal markers show the raw double with "dB" appended and no formatting, so
                // 3.5 becomes "3.5dB".
                return this.Dictionary.SafeGet<IDoubleParameterArray>("MarkerXValue")[index].Value + "dB";
            }
        }
    }
}
