/*
 * Builds the softpanel values for the digital demod decode settings: a decode on/off switch, the
 * error count type (per packet or per bit), the total packet and bit counts, the spread code
 * length and the data rate. Each value is bound by key to a parameter in the measurement's data
 * dictionary, and is skipped when that key is listed in ValuesInfo.ExcludeKeys. The count totals
 * and the data rate show or hide themselves through a ValueModifier tied to another parameter, so
 * a change in that parameter re-runs their visibility test. All values are added from the
 * constructor once Data is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.InstInterfaces;
using Agilent.SA;
using Keysight.XFramework;

namespace Xsa.Presentation.DDemod
{
    internal class MeasDecodeViewData : ViewData
    {
        public MeasDecodeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // The measurement
            Measurement = meas;

            // The measurement's data broker via the measurement
            Data = Measurement.DataDictionary;

            // Data must already be assigned here, because every Add method below reads parameters
            // from it.
            AddDecodeOnOff();
            AddDecodeCountType();
            AddDecodeTotalPacketCount();
            AddDecodeTotalBitCount();
            AddSpreadCode();
            AddDataRate();
        }

        private void AddDecodeOnOff()
        {
            // The excluded key is the same string as the parameter key used below, so listing it
            // drops the value entirely and nothing is added.
            if (ValuesInfo.ExcludeKeys.Contains("DecodeState"))
            {
                return;
            }
            AddOnOffValue("DecodeState", SoftpanelResources.Methods.Decode);
        }

        private void AddDecodeCountType()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DecodeCountType"))
            {
                return;
            }
            // Only these two enum members get display labels in the selector.
            var valueDict = new Dictionary<object, LabelProvider>
            {
                {DecodeCountType.ErrorsPerPacket, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.PER}},
                {DecodeCountType.ErrorsPerBit, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BER}},
            };

            // Starts hidden, and no modifier is attached, so nothing here makes it visible again.
            var param = new EnumParamValue(Data, "DecodeCountType", valueDict)
            {
                LabelFunc = SoftpanelResources.Methods.DecodeCountType,
                IsVisible = false
            };

            AddValue(param);
        }

        private void AddSpreadCode()
        {
            if (ValuesInfo.ExcludeKeys.Contains("SpreadCodeType"))
            {
                return;
            }
            var valueDict = new Dictionary<object, LabelProvider>
            {
                {SpreadCodeType.Bits32, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Bits32}},
                {SpreadCodeType.Bits16, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Bits16}},
            };

            var param = new EnumParamValue(Data, "SpreadCodeType", valueDict)
            {
                LabelFunc = SoftpanelResources.Methods.SpreadCode,
                IsVisible = false
            };

            AddValue(param);
        }

        private void AddDataRate()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DataRateType"))
            {
                return;
            }

            // The radio standard parameter is fetched once and captured by the modifier lambda
            // below, which reads its current value on each re-evaluation.
            var radio = Data.SafeGet<IEnumParameter>(Names.RadioStandard);

            var valueDict = new Dictionary<object, LabelProvider>
            {
                {DataRateType.R1, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.R1}},
                {DataRateType.R2, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.R2}},
                {DataRateType.R3, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.R3}},
            };

            // Visibility is set twice with the same test: once now for the starting state, and
            // again by the modifier whenever the radio standard changes. For example, switching
            // the standard to TDSCDMA shows the data rate, and switching away hides it.
            var param = new EnumParamValue(Data, "DataRateType", valueDict)
            {
                LabelFunc = SoftpanelResources.Methods.DataRate,
                IsVisible = ((DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.TDSCDMA),
                Modifier = new ValueModifier<ParamValue>(pv => { pv.IsVisible = ((DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.TDSCDMA); }, radio),
            };

            AddValue(param);
        }

        private void AddDecodeTotalPacketCount()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DecodeTotalPacketCount"))
            {
                return;
            }

            // The count type decides which total is shown. With ErrorsPerPacket the packet total
            // shows and the bit total in AddDecodeTotalBitCount hides; with ErrorsPerBit it is the
            // reverse.
            var countType = Data.SafeGet<IEnumParameter>("DecodeCountType");

            var numeric = new NumericParamValue(Data, "DecodeTotalPacketCount", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.TotalPacketNum,
                Units = Units.NoUnits,
                IsVisible = ((DecodeCountType)countType.Value == DecodeCountType.ErrorsPerPacket),
                Modifier = new ValueModifier<ParamValue>(pv => { pv.IsVisible = ((DecodeCountType)countType.Value == DecodeCountType.ErrorsPerPacket); }, countType),
            };
            AddValue(numeric);
        }

        private void AddDecodeTotalBitCount()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DecodeTotalBitCount"))
            {
                return;
            }

            // The same count type parameter drives this visibility test, mirroring the packet
            // total but checking for ErrorsPerBit.
            var countType = Data.SafeGet<IEnumParameter>("DecodeCountType");

            var numeric = new NumericParamValue(Data, "DecodeTotalBitCount", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.TotalBitNum,
                Units = Units.NoUnits,
                IsVisible = ((DecodeCountType)countType.Value == DecodeCountType.ErrorsPerBit),
                Modifier = new ValueModifier<ParamValue>(pv => { pv.IsVisible = ((DecodeCountType)countType.Value == DecodeCountType.ErrorsPerBit); }, countType),
            };
            AddValue(numeric);
        }

        private NumericConverter symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits);
    }

}
