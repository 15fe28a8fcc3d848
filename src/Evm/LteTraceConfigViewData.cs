/*
 * Builds the trace-configuration panel for LTE measurements, covering OBW, demodulation display
 * options, group delay and ACP. Two binding styles are used. Per-trace display values take the
 * active-trace index provider plus a dictionary that maps each UI name to its trace parameter
 * name. The OBW and ACP values start bound to a single parameter, and two DependencyValues
 * watching the ActiveTrace parameter re-point them at the matching element of a per-trace
 * parameter array. The change handlers find those values in Values by their parameter-name keys
 * and cast them to fixed types, so each value must be added under that key with that type.
 */
using System.Collections.Generic;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Evm
{
    internal class LteTraceConfigViewData : ViewData
    {
        /// <summary>
        /// The per-trace display values below use this provider to tell which trace their
        /// substituted parameter belongs to.
        /// </summary>
        private IUiDataProvider<int> _activeTraceIndexProvider;
        /// <summary>
        /// Both change handlers subtract 1 from this parameter's value, so a value of 1 selects
        /// array element 0.
        /// </summary>
        private IIntParameter _selectedTraceIndex;

        public LteTraceConfigViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The provider comes from the measurement's ILteAdvUserDataProviders interface.
            _activeTraceIndexProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().ActiveTraceIndexProvider;
            // This lookup must come before AddParameters, because the two DependencyValues built
            // there receive this parameter.
            _selectedTraceIndex = Data.SafeGet<IIntParameter>(NameStringTraces.ActiveTrace);

            AddParameters();
        }

        private void AddParameters()
        {

            #region Trace page

                #region OBW shadowing

                    // When the ActiveTrace parameter changes, OnSelectedTraceChangedObw runs and
                    // rebinds the three OBW values to the selected trace's parameters.
                    AddValue(new DependencyValue(Data, "ActiveTraceShadowObwTabView", true, _selectedTraceIndex) { ChangedAction = OnSelectedTraceChangedObw });

                #endregion// OBW shadowing

                #region Obw tab

                // The value is created under NameStringMeas.ObwVisible, the key
                // OnSelectedTraceChangedObw reads back and casts to BooleanParamValue.
                var obwVisible = new BooleanParamValue(Data, NameStringMeas.ObwVisible);
                obwVisible.LabelFunc = SoftpanelResources.Methods.OBW;
                AddValue(obwVisible);

                // The dictionary holds one UI-name-to-trace-parameter pair. It is cleared and
                // refilled before each later per-trace value, so every value is built while it
                // holds only its own pair.
                var obwSubs = new Dictionary<string, string>() { { LteUiNames.ObwPower, NameStringTrace.ObwPower } };
                var obwPower = new NumericParamValue(Data, LteUiNames.ObwPower, _activeTraceIndexProvider, obwSubs);
                obwPower.LabelFunc = SoftpanelResources.Methods.PercentOfObwPower;
                AddValue(obwPower);

                // The threshold gets a null provider, so it is not tied to the active-trace
                // provider; its trace binding comes only from the OBW change handler.
                var obwThreshold = new NumericParamValue(Data, NameStringMeas.ObwThreshold, null);
                obwThreshold.LabelFunc = SoftpanelResources.Methods.Limit;
                AddValue(obwThreshold);
                // The threshold-on value is added by name alone, and the OBW handler later finds
                // it under NameStringMeas.ObwThresholdOn.
                AddValue(Data, NameStringMeas.ObwThresholdOn);

                #endregion

                #region Demod tab - Symbol tables tab
                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodSymbolShape, NameStringTrace.DemodSymbolShape);
                // The dictionary pairs each listed SymbolShape member with its display label,
                // namely None, Bars and Dots.
                var symbolShapes = new Dictionary<object, LabelProvider>()
                {
                    {SymbolShape.None, new LabelProvider(EnumDisplayNames.Methods.None)},
                    {SymbolShape.Bars, new LabelProvider(EnumDisplayNames.Methods.SymbolShape_Bars)},
                    {SymbolShape.Dots, new LabelProvider(EnumDisplayNames.Methods.SymbolShape_Dots)},
                };
                // The enum value follows the active trace and takes its labels from the dictionary
                // above.
                var symbolShape = new EnumParamValue(Data, LteUiNames.DemodSymbolShape, _activeTraceIndexProvider, typeof(SymbolShape),
                    symbolShapes, obwSubs);
                symbolShape.LabelFunc = SoftpanelResources.Methods.SymbolShape;
                AddValue(symbolShape);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodStateShape, NameStringTrace.DemodStateShape);
                // The ideal state shape choices are None, Cross and Circle, each with its own
                // label.
                var stateShapes = new Dictionary<object, LabelProvider>()
                {
                    {StateShape.None, new LabelProvider(EnumDisplayNames.Methods.None)},
                    {StateShape.Cross, new LabelProvider(EnumDisplayNames.Methods.IdealStateShape_Cross)},
                    {StateShape.Circle, new LabelProvider(EnumDisplayNames.Methods.IdealStateShape_Circle)},
                };
                var stateShape = new EnumParamValue(Data, LteUiNames.DemodStateShape, _activeTraceIndexProvider, typeof(StateShape),
                    stateShapes, obwSubs);
                stateShape.LabelFunc = SoftpanelResources.Methods.IdealStateShape;
                AddValue(stateShape);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodTblFormat, NameStringTrace.DemodTblFormat);
                // Only the Hex and Binary table formats get labels.
                var tblFormats = new Dictionary<object, LabelProvider>()
                {
                    {TableFormat.Hex, new LabelProvider(EnumDisplayNames.Methods.SymbolTblFmt_Hex)}, //HEX
                    {TableFormat.Binary, new LabelProvider(EnumDisplayNames.Methods.SymbolTblFmt_Bin)}, //BIN
                };
                var tblFormat = new EnumParamValue(Data, LteUiNames.DemodTblFormat, _activeTraceIndexProvider, typeof(TableFormat),
                    tblFormats, obwSubs);
                tblFormat.LabelFunc = SoftpanelResources.Methods.SymbolTableFormat;
                AddValue(tblFormat);


                #endregion

                #region Symbol Table, Clock Recovery Constellation, Symbol Diagrams, Power Template tab

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodTimeUnit, NameStringTrace.DemodTimeUnit);
                // The time unit choices are symbols and seconds.
                var timeUnits = new Dictionary<object, LabelProvider>()
                {
                    {TimeUnit.Sym, new LabelProvider(EnumDisplayNames.Methods.TimeUnit_Sym)},
                    {TimeUnit.Sec, new LabelProvider(EnumDisplayNames.Methods.TimeUnit_Sec)},
                };
                var timeUnit = new EnumParamValue(Data, LteUiNames.DemodTimeUnit, _activeTraceIndexProvider, typeof(TimeUnit),
                    timeUnits, obwSubs);
                timeUnit.LabelFunc = SoftpanelResources.Methods.TimeUnit;
                AddValue(timeUnit);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodFreqUnit, NameStringTrace.DemodFreqUnit);
                // The frequency unit choices are carrier and Hz.
                var freqUnits = new Dictionary<object, LabelProvider>()
                {
                    {FrequencyUnit.Carrier, new LabelProvider(EnumDisplayNames.Methods.FreqUnit_Carrier)},
                    {FrequencyUnit.Hz, new LabelProvider(EnumDisplayNames.Methods.FreqUnit_Hz)},
                };
                var freqUnit = new EnumParamValue(Data, LteUiNames.DemodFreqUnit, _activeTraceIndexProvider, typeof(FrequencyUnit),
                    freqUnits, obwSubs);
                freqUnit.LabelFunc = SoftpanelResources.Methods.FreqUnit;
                AddValue(freqUnit);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodShow2DAvgLine, NameStringTrace.DemodShow2DAvgLine);
                // The average-line switch is a per-trace boolean, so each trace keeps its own
                // setting.
                var avgline = new BooleanParamValue(Data, LteUiNames.DemodShow2DAvgLine, _activeTraceIndexProvider, obwSubs);
                avgline.LabelFunc = SoftpanelResources.Methods.AverageLine;
                AddValue(avgline);

                #endregion

                #region Symbol diagrams tab

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.DemodStateSize, NameStringTrace.DemodStateSize);
                // The ideal state size is a per-trace number, bound through the same provider and
                // substitution as the enum values.
                var stateSize = new NumericParamValue(Data, LteUiNames.DemodStateSize, _activeTraceIndexProvider, obwSubs);
                stateSize.LabelFunc = SoftpanelResources.Methods.IdealStateSize;
                AddValue(stateSize);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.XEyeLength, NameStringTrace.XEyeLength);
                // The eye length is stored per trace under NameStringTrace.XEyeLength.
                var xeyeLength = new NumericParamValue(Data, LteUiNames.XEyeLength, _activeTraceIndexProvider, obwSubs);
                xeyeLength.LabelFunc = SoftpanelResources.Methods.EyeLen;
                AddValue(xeyeLength);

                #endregion

                #region Group Delay

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.PhsOffset, NameStringTrace.PhsOffset);
                // The phase trellis offset, unwrap reference and aperture are numeric per-trace
                // values, each substituted to its own trace parameter.
                var phsOffset = new NumericParamValue(Data, LteUiNames.PhsOffset, _activeTraceIndexProvider, obwSubs);
                phsOffset.LabelFunc = SoftpanelResources.Methods.PhaseTrellisOffset;
                AddValue(phsOffset);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.UnwrapRef, NameStringTrace.UnwrapRef);
                var unwrapRef = new NumericParamValue(Data, LteUiNames.UnwrapRef, _activeTraceIndexProvider, obwSubs);
                unwrapRef.LabelFunc = SoftpanelResources.Methods.UnwrapPhaseRef;
                AddValue(unwrapRef);

                obwSubs.Clear();
                obwSubs.Add(LteUiNames.Aperture, NameStringTrace.Aperture);
                var gdAperture = new NumericParamValue(Data, LteUiNames.Aperture, _activeTraceIndexProvider, obwSubs);
                gdAperture.LabelFunc = SoftpanelResources.Methods.GroupDelayAperture;
                AddValue(gdAperture);

                #endregion

            #endregion

            #region Acp tab

            // This second DependencyValue watches the same ActiveTrace parameter. On change it
            // calls OnSelectedTraceChangedAcp, which rebinds all six ACP values below.
            AddValue(new DependencyValue(Data, "ActiveTraceShadowAcpTabView", true, _selectedTraceIndex) { ChangedAction = OnSelectedTraceChangedAcp });

                #region ACP - ACP tab
                // Each ACP value below is created against a single parameter name, and that name
                // is also the key the ACP handler uses to find the value again.
                var acpVisible = new BooleanParamValue(Data, NameStringAcp.AcpVisible);
                acpVisible.LabelFunc = SoftpanelResources.Methods.ACP;
                AddValue(acpVisible);

                var acpRefOffset = new NumericParamValue(Data, NameStringAcp.AcpRefOffset);
                // The reference offset uses the CarrierFreq label.
                acpRefOffset.LabelFunc = SoftpanelResources.Methods.CarrierFreq; 
                AddValue(acpRefOffset);

                var acpRefBw = new NumericParamValue(Data, NameStringAcp.AcpRefBw);
                acpRefBw.LabelFunc = SoftpanelResources.Methods.CarrMeasNoiseBW;
                AddValue(acpRefBw);

                var acpRefRrc = new BooleanParamValue(Data, NameStringAcp.AcpRefRrc);
                acpRefRrc.LabelFunc = SoftpanelResources.Methods.CarrierRRC;
                AddValue(acpRefRrc);

                // The reference alpha is numeric like the offset and bandwidth, but the handler
                // binds it to a double parameter rather than a frequency parameter.
                var acpRefAlpha = new NumericParamValue(Data, NameStringAcp.AcpRefAlpha);
                acpRefAlpha.LabelFunc = SoftpanelResources.Methods.CarrFilterAlpha;
                AddValue(acpRefAlpha);

                var acpOffsetRrc = new BooleanParamValue(Data, NameStringAcp.AcpOffsetRrc);
                acpOffsetRrc.LabelFunc = SoftpanelResources.Methods.RrcWeightingOffsets;
                AddValue(acpOffsetRrc);

                #endregion

            #endregion

        }

        /// <summary>
        /// The handler casts the three OBW values to the types they were created with, converts the
        /// one-based trace number to an array index, and swaps each value onto that trace's
        /// parameter. For example, ActiveTrace 3 gives index 2, so the visible flag binds to
        /// ObwVisibleArray[2].
        /// </summary>
        void OnSelectedTraceChangedObw()
        {
            var paramVisible = (BooleanParamValue)Values[NameStringMeas.ObwVisible];
            var paramThreshold = (NumericParamValue)Values[NameStringMeas.ObwThreshold];
            var paramThresholdOn = (BooleanParamValue)Values[NameStringMeas.ObwThresholdOn];

            // The ActiveTrace value must be at least 1 and no larger than the OBW parameter
            // arrays, or the index falls outside them.
            var index = _selectedTraceIndex.Value - 1;

            paramVisible.SafeSwapParam(Data.SafeGet<IBooleanParameter>(NameStringMeas.ObwVisibleArray[index]));
            // The threshold is bound as a frequency parameter, even though its view value is
            // numeric.
            paramThreshold.SafeSwapParam(Data.SafeGet<IFrequencyParameter>(NameStringMeas.ObwThresholdArray[index]));
            paramThresholdOn.SafeSwapParam(Data.SafeGet<IBooleanParameter>(NameStringMeas.ObwThresholdOnArray[index]));
        }

        /// <summary>
        /// The handler works like the OBW handler for the six ACP values, using one zero-based
        /// index derived from ActiveTrace for all six arrays.
        /// </summary>
        void OnSelectedTraceChangedAcp()
        {
            var index = _selectedTraceIndex.Value - 1;

            var paramActiveAcp = (BooleanParamValue)Values[NameStringAcp.AcpVisible];
            paramActiveAcp.SafeSwapParam(Data.SafeGet<IBooleanParameter>(NameStringAcp.AcpVisibleArray[index]));

            var acpRefRrc = (BooleanParamValue)Values[NameStringAcp.AcpRefRrc];
            acpRefRrc.SafeSwapParam(Data.SafeGet<IBooleanParameter>(NameStringAcp.AcpRefRrcArray[index]));

            var acpRefOffset = (NumericParamValue)Values[NameStringAcp.AcpRefOffset];
            // The reference offset and bandwidth bind as frequency parameters, while the alpha
            // below binds as a double parameter.
            acpRefOffset.SafeSwapParam(Data.SafeGet<IFrequencyParameter>(NameStringAcp.AcpRefOffsetArray[index]));

            var acpRefBw = (NumericParamValue)Values[NameStringAcp.AcpRefBw];
            acpRefBw.SafeSwapParam(Data.SafeGet<IFrequencyParameter>(NameStringAcp.AcpRefBwArray[index]));

            var acpRefAlpha = (NumericParamValue)Values[NameStringAcp.AcpRefAlpha];
            acpRefAlpha.SafeSwapParam(Data.SafeGet<IDoubleParameter>(NameStringAcp.AcpRefAlphaArray[index]));

            var acpOffsetRrc = (BooleanParamValue)Values[NameStringAcp.AcpOffsetRrc];
            acpOffsetRrc.SafeSwapParam(Data.SafeGet<IBooleanParameter>(NameStringAcp.AcpOffsetRrcArray[index]));
        }
    }
}
