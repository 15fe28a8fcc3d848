using Agilent.SA.Measurements.WcdmaRho;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Model.Common;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    public class RhoPolarMarkerAdapter : PolarMarkerAdapter
    {
        public RhoPolarMarkerAdapter(IViewDataEx viewData) : base(viewData)
        {
            // Only trace number 5 maps to 0; every other number maps to -1.
            TraceNumberConverter = n => n == 5 ? 0 : -1;
        }

        public override double GetGraphX(int index)
        {
            return GetMarkerPosition(index, false);
        }

        public override double GetGraphY(int index)
        {
            return GetMarkerPosition(index, true);
        }

        private double GetMarkerPosition(int index, bool isQ)
        {
            var points = Dictionary.SafeGet<IListParameterArray>(NameStrings.TraceArray)[5].Value;
            var delta = Dictionary.SafeGet<IDoubleParameter>("X Delta").Value;
            // The cast truncates toward zero: an X of 10 with a delta of 0.5 gives point 20, and
            // an X of 10.3 with a delta of 1 gives point 10.
            var pointIndex = (int)(GetX(index) / delta);

            if (points != null && 0 <= pointIndex && pointIndex < points.Length / 2)
            {
                var offset = isQ ? 1 : 0;
                return (double)points[2 * pointIndex + offset];
            }
            else
            {
                return double.NaN;
            }
        }

        private string GetReadoutString(double value)
        {
            return double.IsNaN(value) ? "---" : value.ToString("F4");
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);

            // Markers are numbered from 1 but indexed from 0, so the selected number is reduced by
            // one. A position with no data reads as "---".
            paramValue.GetFunction = () =>
                 GetReadoutString(GetMarkerPosition(GetSelectedNumber() - 1, false));
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            base.SetMarkerZProperties(paramValue);

            paramValue.GetFunction = () =>
                 GetReadoutString(GetMarkerPosition(GetSelectedNumber() - 1, true));
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);

            paramValue.Units = new Units(SoftpanelResources.ChipsUnit);
            paramValue.Converter = new NumericConverter(paramValue.Units, 0);
        }

        protected override string GetXFormattedValue(int index)
        {
            return GetX(index).ToString("F0") + " " + SoftpanelResources.ChipsUnit;
        }
    }
}
