/*
 * Adapts polar-plot markers to the QPSK EVM measurement. It maps trace numbers, asks the
 * measurement's marker handler for marker positions, and formats marker readouts. Y and Z readouts
 * keep the base setup but replace the getter with a five-decimal string, or "---" for NaN. X input
 * and display use the chips unit resource.
 */
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation.InterPlugin;
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.QpskEvm;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using ResultValueEx = Keysight.XFramework.Presentation.ResultValueEx;
using Keysight.XFramework.Presentation;

using Assm = Xsa.Presentation.Common;
using Core = Keysight.XFramework.Presentation;
using Meas = Agilent.SA.Measurements;
using MCore = MeasCore;
using Acore = Agilent.SA.Application.Core;
using AcoMgr = Agilent.SA.Application.Core.Manager;
using AStore = Agilent.SA.Application.ResourceCatalog;
using IPres = Keysight.XFramework.Presentation;
using Sdt = Agilent.SA.DataTypes;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.QpskEvm
{
    public class QpskEvmPolarMarkerAdapter : PolarMarkerAdapter
    {
        public QpskEvmPolarMarkerAdapter(IViewDataEx viewData) : base(viewData)
        {
            // Only trace number 5 maps to 0; any other number, such as 1, maps to -1.
            this.TraceNumberConverter = (int n) => (n == 5) ? 0 : -1;
        }

        public override double GetGraphX(int index)
        {
            // The handler interface is looked up on each call; true requests the X position for
            // this marker index, and GetGraphY passes false for Y.
            IQpskEvmMarkerHandler handler = Measurement.GetInterface<IQpskEvmMarkerHandler>();
            return handler.GetMarkerPosition(index, true);
        }

        public override double GetGraphY(int index)
        {
            IQpskEvmMarkerHandler handler = Measurement.GetInterface<IQpskEvmMarkerHandler>();
            return handler.GetMarkerPosition(index, false);
        }

        private string GetReadoutString(double val)
        {
            // NaN readouts show "---"; other values use five decimals, e.g. 0.123456789 gives
            // "0.12346".
            return (double.IsNaN(val))
                       ? "---"
                       : val.ToString("F5");
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            // The base setup runs first and its getter is then replaced with the one below.
            base.SetMarkerYProperties(paramValue);

            Keysight.SA.Data.IDoubleParameterArray markerYArray = Dictionary.SafeGet<Keysight.SA.Data.IDoubleParameterArray>(Keys.Y);

            // Marker numbers start at 1, so selected marker 1 reads element 0 of the Y array.
            paramValue.GetFunction = () => GetReadoutString(markerYArray[GetSelectedNumber() - 1].Value);
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            base.SetMarkerZProperties(paramValue);

            Keysight.SA.Data.IDoubleParameterArray markerZArray = Dictionary.SafeGet<Keysight.SA.Data.IDoubleParameterArray>(Keys.Z);

            // Same indexing as the Y readout, applied to the Z array.
            paramValue.GetFunction = () => GetReadoutString(markerZArray[GetSelectedNumber() - 1].Value);
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);
            paramValue.Units = new Keysight.XFramework.Common.Units(SoftpanelResources.ChipsUnit);
            // The converter is built from the chips units just assigned, so the order of these two
            // lines matters.
            paramValue.Converter = new NumericConverter(paramValue.Units, 2);
        }

        protected override string GetXFormattedValue(int index)
        {
            // Two decimals plus the chips unit resource, e.g. 12.5 gives "12.50" followed by that
            // unit.
            return GetX(index).ToString("F2") + " " + SoftpanelResources.ChipsUnit;
        }
    }
}
