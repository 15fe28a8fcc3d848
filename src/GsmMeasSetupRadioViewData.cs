/*
 * Builds the GSM radio setup panel: an optional radio device choice, then the radio band and BTS
 * type enumerations. Each is bound to its data dictionary parameter, and the two enumerations are
 * keyed through info.KeyMap.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class GsmMeasSetupRadioViewData : ViewData
    {
        public GsmMeasSetupRadioViewData(IMeasurementEx meas, ValuesInfo info,ServiceContext context, bool addRadioDevice = true)
            : base(meas, info,context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // With false, the radio device value is skipped. Otherwise it is added through
            // MeasSetupUtils before the band, with a null last argument.
            if (addRadioDevice)
            {
                MeasSetupUtils.AddRadioDeviceEnumParamValue(Data, this, info, () => SoftpanelResources.Methods.RadioDevice(), null);
            }

            // Only the eleven bands listed here are offered for the RadioBand parameter.
            List<Object> bands = new List<Object>();
            bands.Add(GsmRadioBand.StandardGsm);
            bands.Add(GsmRadioBand.GsmE);
            bands.Add(GsmRadioBand.GsmR);
            bands.Add(GsmRadioBand.PrimeTime);
            bands.Add(GsmRadioBand.PrimeTimeM);
            bands.Add(GsmRadioBand.PrimeTimeL);
            bands.Add(GsmRadioBand.PrimeTimeV);
            bands.Add(GsmRadioBand.Rgsm);
            bands.Add(GsmRadioBand.Eisrgsm);
            bands.Add(GsmRadioBand.E_RGsm);
            bands.Add(GsmRadioBand.Eisrgsm900);

            // Passing info.KeyMap ties each listed band to its panel key.
            EnumParamValue enumParamValue = new EnumParamValue(Data, "RadioBand"
                    , bands, info.KeyMap);
            enumParamValue.LabelFunc = () => SoftpanelResources.Methods.RadioStandardBand();
            
            AddValue(enumParamValue);

            // NotApplicable is included among the five BTS type choices, next to the four named
            // types.
            List<Object> BTSConfig = new List<Object>();
            BTSConfig.Add(GsmBtsType.NotApplicable);
            BTSConfig.Add(GsmBtsType.Standard);
            BTSConfig.Add(GsmBtsType.GsmE);
            BTSConfig.Add(GsmBtsType.GsmR);
            BTSConfig.Add(GsmBtsType.Eis900);

            enumParamValue = new EnumParamValue(Data, "BTSType"
                    , BTSConfig, info.KeyMap);
            enumParamValue.LabelFunc = () => SoftpanelResources.Methods.BtsType();

            AddValue(enumParamValue);
        }
    }
}
