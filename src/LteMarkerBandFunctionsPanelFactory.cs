/*
 * Extends the marker band-function panel factory with LTE entries. Each Register method appends
 * creators to ParamValueCreators; a creator takes a marker number, picks that marker's element
 * from an enum parameter array, and wraps it in an EnumParamValue. The EnumParamValue pairs the
 * enum members with their display labels. The order of calls decides the order of the creators in
 * the list.
 */
namespace Xsa.Presentation
{
	using System;
	using System.Collections.Generic;
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.Vsa;
	using Agilent.SA.Dsp;
	using Agilent.SA.Measurements;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;
    using Agilent.SA.Measurements.VSA;

    public class LteMarkerBandFunctionsPanelFactory : MarkerBandFunctionsPanelFactory
	{
        /// <summary>
        /// Only passes the data dictionary to the base factory.
        /// </summary>
        public LteMarkerBandFunctionsPanelFactory(IDataDictionary dataDictionary) : base(dataDictionary) { }

	    /// <summary>
	    /// Adds one creator for the band function, offering BPower, BDensity and Off.
	    /// </summary>
	    public void RegisterBandFunctionKey()
        {
            Func<int, IViewValue> func = markerNumber =>
            {
                // markerNumber is used directly as the index into the array parameter.
                IEnumParameter markerTypeParam = DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerBandType)[markerNumber];

                // Built anew each time the creator runs, so each marker's value gets its own label
                // map.
                Dictionary<object, LabelProvider> members = new Dictionary<object, LabelProvider>();
                members.Add(MarkerBandType.BPower, new LabelProvider(new Func<Enum, string>(EnumDisplayNames.Methods.MrkrBandFuncBPowerRB)));
                members.Add(MarkerBandType.BDensity, new LabelProvider(new Func<Enum, string>(EnumDisplayNames.Methods.MrkrBandFuncBDensityRB)));
                members.Add(MarkerBandType.Off, new LabelProvider(new Func<Enum, string>(EnumDisplayNames.Methods.CommonOff)));

                return new EnumParamValue(markerTypeParam, members, "MarkerFunctionEnum")
                {
                    LabelFunc = SoftpanelResources.Methods.BandFunction
                };
            };
            ParamValueCreators.Add(func);
        }

        /// <summary>
        /// Adds two creators, for band power calculation and band density calculation, in that
        /// order.
        /// </summary>
        public void RegisterCalcKeys() 
        {
            // Built once per call and shared by both creators below, so both offer the same Mean
            // and Rms choices.
            var dict = new Dictionary<object, LabelProvider>();
            dict.Add((object)(MarkerBandCalc.Mean), new LabelProvider(new Func<Enum, string>(EnumDisplayNames.Methods.Mean)));
            dict.Add((object)(MarkerBandCalc.Rms), new LabelProvider(new Func<Enum, string>(EnumDisplayNames.Methods.AvgTypeRms)));

            Func<int, IViewValue> func = markerNumber =>
            {
                IEnumParameter markerTypeParam = DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerBandPowerCalc)[markerNumber];

                // Uses the array's name string as the value name, unlike the band-type creator,
                // which uses "MarkerFunctionEnum".
                return new EnumParamValue(markerTypeParam, dict, NameStringMarker.MarkerBandPowerCalc)
                {
                    LabelFunc = SoftpanelResources.Methods.CalcPower
                };
            };
            Func<int, IViewValue> func2 = markerNumber =>
            {
                IEnumParameter markerTypeParam = DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerBandDensityCalc)[markerNumber];

                return new EnumParamValue(markerTypeParam, dict, NameStringMarker.MarkerBandDensityCalc)
                {
                    LabelFunc = SoftpanelResources.Methods.CalcDensity
                };
            };

            // Power is registered before density.
            ParamValueCreators.Add(func);
            ParamValueCreators.Add(func2);
        }
    }
}
