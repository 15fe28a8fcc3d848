/*
 * Builds the values of the GSM frequency panel: ARFCN, center frequency, a BMT frequency label
 * with Top, Middle and Bottom actions, and Span when the measurement has one. The ARFCN value gets
 * its text from the Center Frequency parameter through ArfcnConverter, and it refreshes its
 * metadata with Center Frequency and BmtFrequency. The three BMT actions refresh theirs with
 * RadioBand. The two static helpers let other view data add the same ARFCN and center frequency
 * values.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{    
    class GsmFrequencyViewData : FrequencyViewData
    {
        public GsmFrequencyViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) { }

        protected override void AddParameters()
        {            
            AddArfcnViewValue(this);
            AddCenterFrequencyViewValue(this);                                    

            AddValue(new LocalLabel("BmtFrequency") { LabelFunc = SoftpanelResources.Methods.BMTFrequency });
            // The note indices run top 2, middle 1 and bottom 0 into the BmtARFCN array.
            AddImmediateActionValue("BmtFrequencyTop", SoftpanelResources.Methods.Top, BmtFreqLabelNoteFunc(2), null);
            AddImmediateActionValue("BmtFrequencyMiddle", SoftpanelResources.Methods.Middle, BmtFreqLabelNoteFunc(1), null);
            AddImmediateActionValue("BmtFrequencyBottom", SoftpanelResources.Methods.Bot, BmtFreqLabelNoteFunc(0), null);
            var bmtFreqTopValue = (ActionValue)Values["BmtFrequencyTop"];
            var bmtFreqMiddleValue = (ActionValue)Values["BmtFrequencyMiddle"];
            var bmtFreqBottomValue = (ActionValue)Values["BmtFrequencyBottom"];
            // The chained assignment gives all three actions one shared modifier instance, built
            // on the RadioBand parameter, so each action refreshes its metadata with it.
            bmtFreqTopValue.Modifier = 
                bmtFreqMiddleValue.Modifier = 
                bmtFreqBottomValue.Modifier = new ValueModifier<ActionValue>(value => value.RefreshMetadata(), Data.SafeGet<IParameter>("RadioBand"));
    
            var defaultGhzMhzKHz = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            var keyMap = ValuesInfo.KeyMap;
            // Span is added only when the key map names it and the data holds the mapped key;
            // otherwise the panel has no Span value.
            if (keyMap.ContainsKey("Span") && Data.Contains(keyMap["Span"]))
            {
                var span = new NumericParamValue(Data, "Span", keyMap, true) { LabelFunc = SoftpanelResources.Methods.Span };
                span.Units = defaultGhzMhzKHz;
                AddValue(span);
            }
        }

        public static void AddArfcnViewValue(ViewData viewData)
        {
            viewData.AddValue(new NumericParamValue(viewData.Data, "ARFCN", viewData.ValuesInfo.KeyMap, true) {
                LabelFunc = SoftpanelResources.Methods.ARFCN,
                Converter = new ArfcnConverter(viewData.Data),
                Modifier = new ValueModifier<ParamValue>(value => value.RefreshMetadata(), viewData.Data.SafeGet<IParameter>("Center Frequency"),
                                                                                           viewData.Data.SafeGet<IDoubleParameterArray>("BmtFrequency"))
            });
        }

        public static void AddCenterFrequencyViewValue(ViewData viewData)
        {
            viewData.AddValue(GetFrequencyViewValue(viewData.Data, viewData.ValuesInfo));
        }

        Func<string> BmtFreqLabelNoteFunc(int index)
        {
            // The array is read each time the note is evaluated, not when the lambda is built, so
            // the note follows the current BmtARFCN.
            return () => {
                var bmtArfcn = Data.SafeGet<IIntParameterArray>("BmtARFCN")[index];
                return SoftpanelResources.ARFCN + ": " + bmtArfcn.Value;
            };
        }
    }

    public class ArfcnConverter : ValueConverter
    {
        public ArfcnConverter(IDataDictionary data)
        {
            _data = data;
            _freqPanelUtils = new GsmFrequencyPanelUtilities(data);
        }

        /// <summary>
        /// The passed value is ignored; the text always comes from the current Center Frequency.
        /// </summary>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            return _freqPanelUtils.GetArfcnString((double)_data.SafeGet<IParameter>("Center Frequency").Value);
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            return Convert.ToDouble(value.Trim('<', '>', ' '));
        }

        IDataDictionary _data;
        GsmFrequencyPanelUtilities _freqPanelUtils;
    }
}
