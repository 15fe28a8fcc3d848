using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    public class SpectralFlatnessMarkerAdapter : MarkerAdapter
    {
        public SpectralFlatnessMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
            // Identity mapping, so trace numbers pass through unchanged; for example, trace 2
            // stays 2.
            TraceNumberConverter = n => n;
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);
            paramValue.Units = Units.NoUnits;
            paramValue.Converter = new SingleUnitConverter(SoftpanelResources.CarrierUnits);
        }

        protected override string GetXLabel(IDataDictionary model)
        {
            // GetSelectedNumber is one-based, so marker 1 becomes index 0 for GetMode.
            int markerIndex = GetSelectedNumber() - 1;
            return this.GetMode(markerIndex) == MarkerMode.Delta
                                ? SoftpanelResources.MarkerDeltaXValue
                                : SoftpanelResources.MarkerXValue;
        }

        protected override string GetXFormattedValue(int index)
        {
            return this.Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index].Value.ToString() + " " + SoftpanelResources.CarrierUnits;
        }
    }
}
