/*
 * Builds the display-settings parameter set for digital demodulation views: a bits-format choice,
 * an ideal-state marker shape and size, and a hidden interpolation checkbox. Each entry is bound
 * by key to a parameter in the measurement's Data and registered with AddValue. The constructor
 * runs AddParameters only for this exact type. Each adder first checks ValuesInfo.ExcludeKeys, so
 * a caller can drop any single entry by naming its key.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodDisplayViewData : DisplayViewData
    {
        public DDemodDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The exact-type test keeps a subclass override of AddParameters from running inside
            // this base constructor, before the subclass's own constructor body has run; for
            // subclasses, nothing is added here.
            if (GetType() == typeof(DDemodDisplayViewData))
                AddParameters(info);
        }

        /// <summary>
        /// Adds bits format, state shape, state size, then interpolation, in that order; an
        /// override replaces the whole set.
        /// </summary>
        protected virtual void AddParameters(ValuesInfo info)
        {
            AddDisplayBitsFormat();
            AddStateShape();
            AddStateSize();
            AddInterpolation();
        }

        private void AddInterpolation()
        {
            if (ValuesInfo.ExcludeKeys.Contains("Interpolation"))
                return;

            // The checkbox is built with IsVisible false, so the Interpolation value is registered
            // but not shown.
            var paramValue = new BooleanParamValue(Data, "Interpolation")
            {
                InitLabelType = BoolLabelType.CheckBox,
                LabelFunc = SoftpanelResources.Methods.Interpolation,
                IsVisible = false
            };

            AddValue(paramValue);
        }

        private void AddDisplayBitsFormat()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DisplayBitsFormat"))
            {
                return;
            }

            // This is the default label; an entry under the same key in ValuesInfo.LabelFuncs
            // replaces it, letting a caller rename the setting without a subclass.
            Func<string> displayFunc = SoftpanelResources.Methods.DemodBitsFormat;

            if (ValuesInfo.LabelFuncs.ContainsKey("DisplayBitsFormat"))
            {
                displayFunc = ValuesInfo.LabelFuncs["DisplayBitsFormat"];
            }

            this.AddValue(new EnumParamValue(Data, "DisplayBitsFormat")
            {
                LabelFunc = displayFunc
            });
        }

        private void AddSymbolShape()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DemodSymbolShape"))
            {
                return;
            }

            IDictionary<object, LabelProvider> symbolLabels = new Dictionary<object, LabelProvider>();

            symbolLabels.Add(SymbolShape.None, new LabelProvider(EnumDisplayNames.Methods.None));
            symbolLabels.Add(SymbolShape.Bars, new LabelProvider(EnumDisplayNames.Methods.SymbolShape_Bars));
            symbolLabels.Add(SymbolShape.Dots, new LabelProvider(EnumDisplayNames.Methods.SymbolShape_Dots));


            EnumParamValue enumParamValue = new EnumParamValue(Data, "DemodSymbolShape", symbolLabels)
            {
                LabelFunc = SoftpanelResources.Methods.SymbolShape
            };

            this.AddValue(enumParamValue);
        }

        private void AddStateShape()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DemodStateShape"))
            {
                return;
            }

            IDictionary<object, LabelProvider> stateLabels = new Dictionary<object, LabelProvider>();

            // Labels are supplied for these three StateShape values only.
            stateLabels.Add(StateShape.None, new LabelProvider(EnumDisplayNames.Methods.None));
            stateLabels.Add(StateShape.Cross, new LabelProvider(EnumDisplayNames.Methods.IdealStateShape_Cross));
            stateLabels.Add(StateShape.Circle, new LabelProvider(EnumDisplayNames.Methods.IdealStateShape_Circle));


            EnumParamValue enumParamValue = new EnumParamValue(Data, "DemodStateShape", stateLabels)
            {
                LabelFunc = SoftpanelResources.Methods.IdealStateShape
            };

            this.AddValue(enumParamValue);
        }

        private void AddStateSize()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DemodStateSize"))
            {
                return;
            }

            // The state size is shown in percent, and the f2 format string asks for two fixed
            // decimals, so 12.5 would be written as 12.50.
            NumericParamValue numericParamValue = new NumericParamValue(Data, "DemodStateSize")
            {
                LabelFunc = SoftpanelResources.Methods.IdealStateSize,
                Units = UnitTerminations.PercentUnits,
                Converter = new PercentConverter("{0:f2}"),
            };

            this.AddValue(numericParamValue);
        }
    }
}
