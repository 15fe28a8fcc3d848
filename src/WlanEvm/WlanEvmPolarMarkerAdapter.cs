using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.WlanEvm
{
    public class WlanEvmPolarMarkerAdapter : PolarMarkerAdapter
    {
        /// <summary>
        /// May be null, in which case every position lookup returns NaN.
        /// </summary>
        private WlanEVMMarkerDataHandler _markerDataHandler;
        private IBooleanParameter _iqNormalize;
        #region Constructor

        public WlanEvmPolarMarkerAdapter(IViewDataEx viewData, WlanEVMMarkerDataHandler markerDataHandler)
            : base(viewData)
        {
            // Roles set to an empty string have no backing parameter for this measurement.
            this.Keys = new KeyNames
            {
                SelectedMarker = "SelectedMarker",
                Mode = "MarkerTypeEnum",
                ReferenceTo = "ReferenceTo",
                XPoint = "MarkerXPosition",
                X = "MarkerXValue",
                Y = "MarkerYValue",
                Z = string.Empty,
                XSetter = "MarkerXValue",
                GraphX = "MarkerAbsX",
                GraphY = "MarkerYValue",
                TableY = string.Empty,
                State = "MarkerState",
                TraceNumber = "MarkerTraceEnum",
                ContinuousPeak = string.Empty,
                Function = string.Empty,
                BandLeft = string.Empty,
                BandRight = string.Empty,
                FunctionWidth = string.Empty,
                DrawCrossLine = string.Empty,
                ZeroDelta = string.Empty,
                SettingsDiagram = string.Empty,
            };

            // Trace 1 maps to index 0, and every other trace number maps to -1.
            this.TraceNumberConverter = n => n == 1 ? 0 : -1;

            _markerDataHandler = markerDataHandler;
            this.XLabel = SoftpanelResources.MarkerTime;
            this.DeltaXLabel = SoftpanelResources.MarkerDeltaTime;
            // Read once here, but its current value is checked on every position and readout call,
            // so toggling normalization changes the scaling without rebuilding the adapter.
            _iqNormalize = this.Dictionary.SafeGet<IBooleanParameter>(NameStrings.IQNormalize);

        }

        #endregion

        #region Overwide
        public override double GetGraphX(int index)
        {
            return this.GetMarkerAbsPosition(index, false);
        }

        public override double GetGraphY(int index)
        {
            return this.GetMarkerAbsPosition(index, true);
        }

        private double GetMarkerAbsPosition(int index, bool isQ)
        {
            if (_markerDataHandler != null)
            {
                // Get the y list of marker(I/Q)
                ListValue val = _markerDataHandler.GetMarkerAbsYPosList(index);
                if (val.Length >= 2)
                {
                    if(isQ)
                    {
                        return !_iqNormalize.Value ? (double)val[1] / 1000.0 : (double)val[1];
                    }
                    else
                    {
                        return !_iqNormalize.Value ? (double)val[0] / 1000.0 : (double)val[0];
                    }
                }
                else
                {
                    return double.NaN;
                }
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Uses the same scaling as GetMarkerAbsPosition but reads the marker Y list instead of the
        /// absolute position list. It feeds the readouts, not the graph placement.
        /// </summary>
        private double GetMarkerPosition(int index, bool isQ)
        {
            if (_markerDataHandler != null)
            {
                // Get the y list of markers(I/Q)
                ListValue markerPos = _markerDataHandler.GetMarkerYList(index);

                if (markerPos.Length >= 2)
                {
                    if (isQ)
                    {
                        return !_iqNormalize.Value ? (double)markerPos[1] / 1000.0 : (double)markerPos[1];
                    }
                    else
                    {
                        return !_iqNormalize.Value ? (double)markerPos[0] / 1000.0 : (double)markerPos[0];
                    }
                }
                else
                {
                    return double.NaN;
                }
            }
            else
            {
                return double.NaN;
            }
        }

        private string GetReadoutString(double value)
        {
            // NaN shows as "---", and other values use four decimals. For example, 2.5 gives
            // "2.5000 mV" when not normalized and "2.5000" when normalized.
            string val = double.IsNaN(value) ? "---" : value.ToString("F4");
            string unit = _iqNormalize.Value ? string.Empty : " mV";
            return val + unit;
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            base.SetMarkerYProperties(paramValue);
            paramValue.GetFunction = () => GetReadoutString(GetMarkerPosition(this.GetSelectedNumber() - 1, false));
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            base.SetMarkerZProperties(paramValue);
            
            // The Z readout shows the Q component of the same selected marker.
            paramValue.GetFunction = () => GetReadoutString(GetMarkerPosition(this.GetSelectedNumber() - 1, true));
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);
            // The X input is entered without units.
            paramValue.Units = Units.NoUnits;
            paramValue.Converter = new NumericConverter(null, 0);
        }

        protected override string GetXFormattedValue(int index)
        {
            // Uses default double formatting, so the text has no fixed precision and no unit.
            return GetX(index).ToString();
        }

        #endregion

    }
}
