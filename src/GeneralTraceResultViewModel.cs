/*
 * Extends the trace result view model with optional X start and X stop numeric values. Initialize
 * runs the base initialization, then looks up each X key in the ValuesInfo key map and resolves it
 * to a double parameter in the data dictionary. It registers a NumericParamValue only when that
 * parameter is found, taking the label and units from ValuesInfo when they are given and from
 * defaults otherwise. The axis limits are read from the resolved parameters. Range updates are
 * written through the registered view values.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// According to the spec, in SPAN > 0
    /// Start/Stop =RBW/VBW/FFTNum   => Start/Stop
    /// else
    /// => Offset
    /// Ref Lvl, Y Scale, Y Offset => present
    /// else
    /// all ref present is not available.
    /// </summary>
    public class GeneralTraceResultViewModel : TraceResultViewModelBase
    {
        private IDoubleParameter _xStart;
        private IDoubleParameter _xStop;

        public GeneralTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            //The virtual functions in the Initialize will be executed many times so do not use these functions in the constructor
            if (this.GetType() == typeof(GeneralTraceResultViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            IDictionary<string, string> map = info.KeyMap;

            //calling base
            base.Initialize(info);

            // Both the key and the resolved parameter must exist before an XStart view value is
            // added. If either is missing, Values gets no XStart entry.
            if (map.ContainsKey("XStart"))
            {
                _xStart = Data.SafeGet<IDoubleParameter>(map["XStart"]);
                Func<string> labelFunc = GetLabelFunc("XStart");
                Units units = GetUnits("XStart");
                if (_xStart != null)
                {
                    NumericParamValue xStartParameter = new NumericParamValue(Data, "XStart", map, true);
                    // A label or units entry from ValuesInfo takes precedence. Without one, the
                    // Start resource label and NoUnits are used.
                    xStartParameter.LabelFunc = labelFunc ?? SoftpanelResources.Methods.Start;
                    xStartParameter.Units = units ?? Units.NoUnits;
                    AddValue(xStartParameter);
                }
            }

            if (map.ContainsKey("XStop"))
            {
                _xStop = Data.SafeGet<IDoubleParameter>(map["XStop"]);
                Func<string> labelFunc = GetLabelFunc("XStop");
                Units units = GetUnits("XStop");

                if (_xStop != null)
                {
                    NumericParamValue xStopParameter = new NumericParamValue(Data, "XStop", map, true);
                    // Same fallback rule as XStart, with the Stop resource label as the default.
                    xStopParameter.LabelFunc = labelFunc ?? SoftpanelResources.Methods.Stop;
                    xStopParameter.Units = units ?? Units.NoUnits;
                    AddValue(xStopParameter);
                }
            }

        }

        public NumericParamValue XStart
        {
            get
            {
                return (NumericParamValue)Values["XStart"];
            }
        }

        public NumericParamValue XStop
        {
            get
            {
                return (NumericParamValue)Values["XStop"];
            }
        }

        /// <summary>
        /// The axis limits come from the underlying data parameters rather than from the XStart and
        /// XStop view values.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return _xStop.Value;
        }

        protected override double GetXAxisMin()
        {
            return _xStart.Value;
        }

        /// <summary>
        /// Returns null when ValuesInfo has no label table or no entry for the key, which lets the
        /// caller apply its own default. GetUnits follows the same rule for units.
        /// </summary>
        private Func<string> GetLabelFunc(string key)
        {
            Func<string> labelFunc = null;
            if (ValuesInfo.LabelFuncs != null && ValuesInfo.LabelFuncs.ContainsKey(key))
                labelFunc = ValuesInfo.LabelFuncs[key];
            return labelFunc;
        }

        private Units GetUnits(string key)
        {
            Units units = null;
            if (ValuesInfo.Units != null && ValuesInfo.Units.ContainsKey(key))
                units = ValuesInfo.Units[key];
            return units;
        }

        protected bool IsXStartAndXStopExisting()
        {
            if (XStart != null && XStop != null)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the new range through the view values, and only when both of them are present. If
        /// either is absent, the call changes nothing.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            if (IsXStartAndXStopExisting())
            {
                XStart.Value = xStart;
                XStop.Value = xStop;
            }
        }
    }
}
