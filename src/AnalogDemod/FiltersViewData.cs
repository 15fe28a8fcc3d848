/*
 * Builds the filter-related settings values for analog demodulation, each bound by key to a
 * parameter in the measurement's data dictionary. It covers high-pass, low-pass and band-pass
 * filter choices, manual high-pass and low-pass cutoff frequencies, de-emphasis, and a signaling
 * notch frequency with its on/off state. Most Add methods first check ValuesInfo.ExcludeKeys for
 * their key and add nothing if it is present. Each manual cutoff value is shown only while its
 * filter enum is set to the manual member.
 */
using System;
using System.Linq;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XStringResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework;


namespace Xsa.Presentation.AnalogDemod
{	

    internal class FiltersViewData : ViewData
	{
        /// <summary>
        /// Measurement and Data must be set before the Add calls, because every one of them reads
        /// Data. The order of the calls is the order in which values are added, so each filter
        /// selector comes before its manual cutoff value.
        /// </summary>
        public FiltersViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
            Measurement = meas;
            Data = Measurement.DataDictionary;				//get reference to data dictionary

            AddHighPassFilters();
            AddManualHighpassFilter();
            AddLowPassFilters();
            AddManualLowpassFilter();
            AddBandPassFilters();
            AddDeemphasis();
            AddNotchFilter();
            AddNotchFilterOnOff();
            
		}

        private void AddManualLowpassFilter()
        {
            if (ValuesInfo.ExcludeKeys.Contains("LPFCutoffFrequency"))
                return;

            NumericParamValue manualLpf = new NumericParamValue(Data, "LPFCutoffFrequency") 
            { LabelFunc = XStringResources.Methods.LPFManualFilter, Units = UnitTerminations.FrequencyUnits };
            AddValue(manualLpf);

            // The enum parameter is fetched once here and captured by the lambda below. It is also
            // passed as the modifier's dependency object.
            IEnumParameter lpFilter = Data.SafeGet<IEnumParameter>("LPFilter");
            manualLpf.Modifier = new ValueModifier<ParamValue>(
                                 pv =>
                                 {
                                     // Visibility is true only for lpfManual2. For example,
                                     // lpf3kHz hides the cutoff value and lpfManual2 shows it.
                                     // NotifyChange is called after every evaluation, whether or
                                     // not the visibility actually changed.
                                     pv.IsVisible = ((LPFilter)lpFilter.Value).Equals(LPFilter.lpfManual2);
                                     pv.NotifyChange();
                                 },
                                 new object[] { lpFilter });
        }


		private void AddManualHighpassFilter()
		{
            if (ValuesInfo.ExcludeKeys.Contains("HPFCutoffFrequency"))
                return;

		    NumericParamValue manualHpf = new NumericParamValue(Data, "HPFCutoffFrequency") 
            { LabelFunc = XStringResources.Methods.HPFManualFilter, Units = UnitTerminations.FrequencyUnits };
            AddValue(manualHpf);

		    // As with the low-pass case, the high-pass enum parameter is captured for the
		    // visibility check that follows.
		    IEnumParameter hpFilter = Data.SafeGet<IEnumParameter>("HPFilter");
            manualHpf.Modifier = new ValueModifier<ParamValue>(
                                 pv =>
                                     {
                                         // The cutoff value is shown only while the high-pass
                                         // filter is hpfManual. With hpfOff or any fixed corner
                                         // frequency, it is hidden.
                                         pv.IsVisible = ((HPFilter) hpFilter.Value).Equals(HPFilter.hpfManual);
                                         pv.NotifyChange();
                                     },
                                 new object[] {hpFilter});
		}

        private void AddHighPassFilters()
        {
            if (ValuesInfo.ExcludeKeys.Contains("HPFilter"))
                return;

            // Maps each listed HPFilter member to the function that supplies its display name.
            // This constructor call passes no KeyMap, unlike the other enum values in this class.
            var enumToEnumListDictionary = new System.Collections.Generic.Dictionary<object, LabelProvider>
                                               {	
													{HPFilter.hpfOff,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff		} },
													{HPFilter.hpf20Hz,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.HPF20Hz		} },
													{HPFilter.hpf50Hz,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.HPF50Hz		} },
													{HPFilter.hpf300Hz,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.HPF300Hz		} },
													{HPFilter.hpf400Hz,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.HPF400Hz		} },
                                               };

            var vmHighPassFilter = new EnumParamValue(Data, "HPFilter", enumToEnumListDictionary)
                                       { LabelFunc = XStringResources.Methods.HighpassFilter};

            AddValue(vmHighPassFilter);
        }

		private void AddLowPassFilters()
		{

            // The low-pass map has nine entries, ending with lpfManual2 labelled as Manual. That
            // manual member is the one the cutoff visibility check tests for.
            var enumToEnumListDictionary = new System.Collections.Generic.Dictionary<object, LabelProvider>()
												{
													{LPFilter.lpfOff, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff		} },
													{LPFilter.lpf300Hz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF300Hz		} },
													{LPFilter.lpf3kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF3KHz		} },
													{LPFilter.lpf15kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF15KHz		} },
													{LPFilter.lpf30kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF30KHz		} },
													{LPFilter.lpf80kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF80KHz		} },
													{LPFilter.lpf100kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF100KHz		} },
													{LPFilter.lpf300kHz, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.LPF300KHz		} },
													{LPFilter.lpfManual2, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonManual		} },
												};


            var vmLowPassFilter = new EnumParamValue(Data, "LPFilter", enumToEnumListDictionary, ValuesInfo.KeyMap)
            { LabelFunc = XStringResources.Methods.LowpassFilter };
            AddValue(vmLowPassFilter);
        }


		private void AddBandPassFilters()
		{
            if (ValuesInfo.ExcludeKeys.Contains("BPFilter"))
                return;

            var enumToEnumListDictionary = new System.Collections.Generic.Dictionary<object, LabelProvider>();
		    // The Keys.Contains test runs before the indexer, so a missing "UsingNewBPF" entry
		    // takes the else branch instead of indexing an absent key. For example, if the entry
		    // is absent or false, eight BPFilter entries are added; if it is true, three
		    // BPFilter_Stereo entries are added.
		    if (ValuesInfo.MiscItems.Keys.Contains("UsingNewBPF") && (bool) ValuesInfo.MiscItems["UsingNewBPF"])
		    {
                enumToEnumListDictionary.Add(BPFilter_Stereo.bpfNone, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff });
                enumToEnumListDictionary.Add(BPFilter_Stereo.bpfCCITT, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCCITT });
                enumToEnumListDictionary.Add(BPFilter_Stereo.bpfAWeighted, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFAWeighted });

		    }
		    else
		    {
			    enumToEnumListDictionary.Add(BPFilter.bpfOff, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff });
                enumToEnumListDictionary.Add(BPFilter.bpfCCITT, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCCITT });
                enumToEnumListDictionary.Add(BPFilter.bpfAWeighted, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFAWeighted });
                enumToEnumListDictionary.Add(BPFilter.bpfCWeighted, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCWeighted });
                enumToEnumListDictionary.Add(BPFilter.bpfCCIRM17, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCMessage });
                enumToEnumListDictionary.Add(BPFilter.bpfCCIR1k, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCCIR1K });
                enumToEnumListDictionary.Add(BPFilter.bpfCCIR2k, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCCIR2K });
                enumToEnumListDictionary.Add(BPFilter.bpfCCIR64, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BPFCCIRUnweighted });
		    }
            // Whichever enum type filled the map, the value is bound to the same "BPFilter" key
            // and uses ValuesInfo.KeyMap.
            var vmBandPassFilter = new EnumParamValue(Data, "BPFilter", enumToEnumListDictionary, ValuesInfo.KeyMap)
            { LabelFunc = XStringResources.Methods.BandpassFilter };
            AddValue(vmBandPassFilter);

           
		}

		private void AddDeemphasis()
		{
            if (ValuesInfo.ExcludeKeys.Contains("Deemphasis"))
                return;

            // Lists the five de-emphasis settings, one off and four time constants, each with its
            // own display-name function.
            var enumToEnumListDictionary = new System.Collections.Generic.Dictionary<object, LabelProvider>()
												{
													{Deemphasis.deemphasisOff,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff		} },
													{Deemphasis.deemphasis25us,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Deemphasis25us		} },
													{Deemphasis.deemphasis50us,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Deemphasis50us		} },
													{Deemphasis.deemphasis75us,		new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Deemphasis75us		} },
													{Deemphasis.deemphasis750us,	new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Deemphasis750us		} },
												};


            var vmDeemphasis = new EnumParamValue(Data, "Deemphasis", enumToEnumListDictionary, ValuesInfo.KeyMap)
            { LabelFunc = XStringResources.Methods.DeEmphasis };

            AddValue(vmDeemphasis);
		}

		private void AddNotchFilter()
		{
            if (ValuesInfo.ExcludeKeys.Contains("SignalingToneFreq"))
                return;

            // Units here are parsed from FrequencyTerminations with ParseWithoutSemantics. The
            // manual cutoff values above are assigned FrequencyUnits directly instead.
            var vm = new NumericParamValue(Data, "SignalingToneFreq", ValuesInfo.KeyMap, true)
                                                                            {
                                                                                LabelFunc = XStringResources.Methods.SignalingNotchFilter,
                                                                                Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                                                                            };
            AddValue(vm);
		    
		}


        private void AddNotchFilterOnOff()
        {
            if (ValuesInfo.ExcludeKeys.Contains("SignalingState"))
                return;

            // The signaling on/off state is a boolean value that uses Off/On labels. It is added
            // under its own key, separately from the tone frequency above.
            AddValue(new BooleanParamValue(Data, "SignalingState", ValuesInfo.KeyMap, BoolLabelType.OffOn));
        }
    }
}
