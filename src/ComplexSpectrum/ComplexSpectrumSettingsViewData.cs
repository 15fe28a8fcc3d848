/*
 * Gathers the view values for the general complex spectrum settings. The values from the base
 * settings view data come first, then average type and its auto flag, then hardware averaging and
 * its auto flag. AverageTypeEnumParamValue is static and public, so it needs no instance.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Dsp;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Hooks;
using Agilent.SA.Measurements.TxSpur;

namespace Xsa.Presentation.ComplexSpectrum
{
    internal class ComplexSpectrumSettingsViewData : MeasSetupSettingsViewData
    {
        /// <summary>
        /// This list is set in the constructor and can be replaced only inside this class. A
        /// containing setup view data reads it to merge the values.
        /// </summary>
        public List<IViewValue> ViewValueList { get; private set; }

        public ComplexSpectrumSettingsViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            ValuesInfo info,
            Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
            this.ViewValueList = new List<IViewValue>();
            // Base-class values come first, so the four averaging values are appended after them.
            foreach (var value in Values)
            {
                this.ViewValueList.Add(value);
            }

            this.ViewValueList.Add(AverageTypeEnumParamValue(Data));
            // Each auto value follows the value it controls: this one for the average type key,
            // and the one below for hardware averaging.
            this.ViewValueList.Add(ValueUtils.GetAutoValue(Data, "Average Type Auto"));
            this.ViewValueList.Add(MeasSetupUtils.GetHwAverageValue(Data));
            this.ViewValueList.Add(ValueUtils.GetAutoValue(Data, "HwAveragingAuto"));
        }

        public static EnumParamValue AverageTypeEnumParamValue(Agilent.SA.InstInterfaces.IDataDictionary data)
        {
            var dict = data;
            var key = "Average Type";
            // Maps the five AverageType members to display labels. The peak types reuse the common
            // Maximum and Minimum labels.
            var value = new EnumParamValue(
                dict, key,
                new Dictionary<object, LabelProvider>
                {
                        {AverageType.RmsPower, new LabelProvider() {EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeRmsPwrLabel}},
                        {AverageType.LogPower, new LabelProvider() {EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeLogPwrLabel}},
                        {AverageType.RmsVoltage, new LabelProvider() {EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeVoltageLabel}},
                        {AverageType.PosPeak, new LabelProvider() {EnumToLabelFunc = EnumDisplayNames.Methods.CommonMaximum}},
                        {AverageType.NegPeak, new LabelProvider() {EnumToLabelFunc = EnumDisplayNames.Methods.CommonMinimum}}
                });
            // This sets the parameter's own label, separate from the per-choice labels above.
            value.LabelFunc = SoftpanelResources.Methods.AvgType;
            return value;
        }
    }
}
