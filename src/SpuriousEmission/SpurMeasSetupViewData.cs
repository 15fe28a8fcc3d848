/*
 * Builds the setup values shown for the spurious emission measurement. It first merges settings
 * and measurement-standard view data, then adds meas type, spur count, range number, a read-only
 * range result, report mode and an optional immediate action, and ends with local labels. The
 * range number and its result both map the current meas type to a parameter key through
 * SpurEmissionUtil, so they follow whichever numeric parameter that type selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// ViewData class for MeasSetup in spurious emission measurement. 
    /// </summary>
    class SpurMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpurMeasSetupViewData"/> class.
        /// </summary>
        /// <param name="meas">Measurement.</param>
        /// <param name="info">Values info.</param>
        /// <param name="context">Service context.</param>
        public SpurMeasSetupViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext context)
            : base(meas, info, context)
        {
            // Merge other meas setup viewdata
            this.Merge(new MeasSetupSettingsViewData(meas, info, context));
            // Settings values are merged first, then measurement-standard values, before this
            // class adds its own.
            this.Merge(new WcdmaMeasStandardViewData(meas, info, context));

            // Only these two meas type choices are offered, in this order.
            var measTypeList = new List<object>
            {
                MeasTypeSelection.Specified,
                MeasTypeSelection.Measured
            };
            var measTypeParamValue = new EnumParamValue(this.Data, SpuriousEmissionNameStrings.MeasType, measTypeList);
            measTypeParamValue.LabelFunc = SoftpanelResources.Methods.MeasType;
            this.AddValue(measTypeParamValue);

            this.AddNumericValue(SpuriousEmissionNameStrings.Spur, Units.NoUnits, SoftpanelResources.Methods.Spur);

            // Both closures below capture this parameter and read its Value when they run, so they
            // use the meas type current at that moment rather than at construction.
            var measTypeSelection = this.Data.SafeGet<IEnumParameter>(SpuriousEmissionNameStrings.MeasType);
            var rangesNumberParamValue = new NumericParamValue(this.Data, SpuriousEmissionNameStrings.DisplayRangeNumber, null, true);
            rangesNumberParamValue.LabelFunc = SoftpanelResources.Methods.Range;
            rangesNumberParamValue.Units = Units.NoUnits;
            // measTypeSelection is passed as the modifier's dependency. When the modifier runs, it
            // maps the current meas type to a key and swaps that numeric parameter into the range
            // value, so one field edits whichever range-number parameter the type selects.
            rangesNumberParamValue.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    var measTypeDependentParameterKey = 
                        SpurEmissionUtil.GetMeasTypeDependentParameterKey((MeasTypeSelection)measTypeSelection.Value);
                    paramValue.SafeSwapParam(
                        this.Data.SafeGet<INumericParameter>(measTypeDependentParameterKey));
                },
                measTypeSelection);
            this.AddValue(rangesNumberParamValue);

            // This is the read-only counterpart of the range number. Its text is looked up again
            // on each read from the same meas-type-dependent key.
            var rangesNumberResultParamValue = new ResultValueEx(SpuriousEmissionNameStrings.DisplayResultRangeNumber);
            rangesNumberResultParamValue.LabelFunc = SoftpanelResources.Methods.Range;
            rangesNumberResultParamValue.GetFunction = () =>
                {
                    string measTypeDependentParameterKey = SpurEmissionUtil.GetMeasTypeDependentParameterKey((MeasTypeSelection)measTypeSelection.Value);
                    return this.Data.SafeGet<INumericParameter>(measTypeDependentParameterKey).FormattedValue;
                };
            this.AddValue(rangesNumberResultParamValue);

            var reportModeList = new List<object>
            {
                ReportMode.PassFailCount,
                ReportMode.PassFailCountTotal,
                ReportMode.AbsoluteLimitAndMarginCF
            };
            var reportModeValue = new EnumParamValue(this.Data, SpuriousEmissionNameStrings.ReportModeSelection, reportModeList);
            reportModeValue.LabelFunc = 
                SoftpanelResources.Methods.SpurReportModeTitle;
            this.AddValue(reportModeValue);
            // The action is added only when the measurement data holds this parameter, so other
            // measurements show no such action.
            if (this.Data.Contains("ApplyCarrConfToRangeTableForSpur"))
            {
                this.AddImmediateActionValue(
                "ApplyCarrConfToRangeTableForSpur",
                SoftpanelResources.Methods.ApplyCarrConfToRangeTable);
            }

            this.AddLocalLabels();
        }


        /// <summary>
        /// Adds the local labels.
        /// </summary>
        private void AddLocalLabels()
        {
            var value1 = new LocalLabelEx("Averaging");
            value1.LabelFunc = SoftpanelResources.Methods.Averaging;
            this.AddValue(value1);

            value1 = new LocalLabelEx("MeasSettings");
            value1.LabelFunc = SoftpanelResources.Methods.MeasSettings;
            this.AddValue(value1);

            value1 = new LocalLabelEx("GlobalSettings");
            value1.LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle;
            this.AddValue(value1);

            // AdvancedTab is an inherited key rather than a literal string.
            value1 = new LocalLabelEx(AdvancedTab);
            value1.LabelFunc = SoftpanelResources.Methods.Advanced;
            this.AddValue(value1);

            // Value stores the string that TouchSetting returns at construction, whereas the
            // labels above store the method itself.
            var touchLabelValue = new LocalStringValue("TouchSetting");
            touchLabelValue.Value = SoftpanelResources.Methods.TouchSetting();
            this.AddValue(touchLabelValue);
        }
    }
}
