/*
 * Binds the Bluetooth in-band spurious measurement's parameters to its soft panels. IbspViewData
 * fills one ValuesInfo per panel, and each KeyMap pairs a panel value name with a data-dictionary
 * parameter name. IbspViewModel builds that view data in Initialize before base initialization,
 * then supplies the spectrum, envelope and metrics results, the marker panel factories and the
 * marker X labels. RBW, VBW and GateState become read-only while MeasMethod is NARROW.
 * IbspYScalePanelViewModel rebinds its four Y-scale values to FFT or RF parameters, depending on
 * whether the spectrum or the envelope result is selected, and hides them for any other result.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Xsa.Presentation.Utils;
using IbspMeasurement = Agilent.SA.Measurements.IbspMeasurement;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbsp
{
    internal class IbspViewData : InBandEmissionsViewData
    {
         public IbspViewData(IMeasurementEx meas, ValuesInfo info,
        ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddAmplitudeViewData()
        {
            // The Y-axis keys map to the FFT parameter set (YRefValue, YScalePerDiv,
            // YAutoScale_FFT); IbspYScalePanelViewModel swaps the same values to the _RF
            // parameters when the envelope result is selected.
            var info = new ValuesInfo();

            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");

            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("YAutoScaling", "YAutoScale_FFT");

            // Remove only affects keys already present, so the MicrowavePathControl removal
            // further down stays after this call.
            AmplitudePanelUtils.AddDefaultKeyMap(info,this.Measurement.DataDictionary, true);

            List<Object> yAxisTypeEntries = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            info.EnumTypeLists.Add("YAxisUnit", yAxisTypeEntries);

            List<object> yRefEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", yRefEntries);


            // Only the 10 dB and 1 dB steps are offered for the mechanical attenuator step, in
            // that order.
            List<object> mechAttenStepEntries = new List<object>();
            mechAttenStepEntries.Add(MechAttenStep.S10DB);
            mechAttenStepEntries.Add(MechAttenStep.S1DB);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepEntries);
            info.KeyMap.Remove("MicrowavePathControl");

            // IbspViewModel.AddAmplitudeHardkeyPanel later casts Amplitude to AmplitudeViewData to
            // reach its YScale, so this must stay an AmplitudeViewData.
            this.Amplitude = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);

        }

        protected override ValuesInfo CreateSweepInfo()
        {
            var info = new ValuesInfo();

            // Restart and Pause are registered with a null parameter name, unlike the other sweep
            // keys.
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("AcquistionTime", "BTModeAcqTime");
            info.KeyMap.Add("SweepNumber", "SweepNum");
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("SweepPointsAuto", "SweepPointsAuto");

            // The X-scale keys point at the RF envelope parameters;
            // IbspViewModel.CreatXScalePanelValueInfo repeats the same four mappings.
            info.KeyMap.Add("XScaleRef", "XReferenceValue");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            info.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            info.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");

            info.KeyMap.Add("MeasMethod", "MeasMethod");

            // Only the X reference and per-division values get time unit terminations, so they are
            // entered and shown as times.
            info.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);
            return info;
        }

        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("FreqChannel", "Center Frequency");
            info.KeyMap.Add("SweepNumber", "SweepNum");
            info.KeyMap.Add("MeasMethod", "MeasMethod");
            info.KeyMap.Add("LimitTest", "LimitTestState");
        }

        protected override void AddBwViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            var filterType = typeof(Agilent.SA.Measurements.FilterType);
            info.EnumTypes.Add("RbwFilterType", filterType);

            // measMethod is fetched once and passed as the parameter the modifiers depend on. With
            // MeasMethod NARROW, both RBW and VBW turn read-only; any other method leaves them
            // editable.
            var measMethod = this.Data.SafeGet<IEnumParameter>("MeasMethod");
            info.MiscItems.Add("Rbw",
                               new ValueModifier<ParamValue>(
                                   pv =>
                                   (pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.NARROW), measMethod));
            info.MiscItems.Add("Vbw",
                               new ValueModifier<ParamValue>(
                                   pv =>
                                   (pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.NARROW), measMethod));
            this.BandWidth = new BandwidthViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // PresetStd carries an action rather than a key mapping; it calls the static
            // StandSetting on the measurement's sense state factory.
            info.MiscItems.Add("PresetStd", new Action(() => { IbspMeasurement.SenseStateFactory.StandSetting(); }));
            info.KeyMap.Add("GuardDelay", "TimeGuardDelay");

            info.KeyMap.Add("LimitFar", "FarLimit");
            info.KeyMap.Add("LimitNear", "NearLimit");
            info.KeyMap.Add("LimitRel", "RelativeLimit");

            info.KeyMap.Add("LimitTest", "LimitTestState");

            info.KeyMap.Add("MeasMethod", "MeasMethod");

            this.MeasSetup = new InbandEmissionMeasSetupViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override ValuesInfo GetTriggerViewDataInfo()
        {
            //to make gatestate's valueModifier apply.
            var info = new ValuesInfo();
            // Same NARROW rule as RBW/VBW, applied to GateState. This info holds no KeyMap
            // entries, only the modifier.
            var measMethod = Data.SafeGet<IEnumParameter>("MeasMethod");
            info.MiscItems.Add("GateState",
                               new ValueModifier<ParamValue>(
                                   pv =>
                                   (pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.NARROW),
                                   measMethod));
            return info;
        }
    }//end of IbspViewData

    public class IbspViewModel : InBandEmissionsViewModel
    {
        public IbspViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator,
            ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // A subclass skips this call and runs initialization itself, so Initialize does not
            // run twice and the subclass can build its own ViewData.
            if (this.GetType() == typeof(IbspViewModel)) this.Initialize();
        }

        protected override InBandEmissionsSpectrumViewModel GetSpectrumResult()
        {
            // IbspYScalePanelViewModel picks its parameter set by testing for
            // IbspSpectrumViewModel and IbspEnvelopeViewModel, so these results must stay of those
            // types.
            return new IbspSpectrumViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("RfSpectrum"), this.ServiceContext);
        }

        protected override InBandEmissionsEnvelopeViewModel GetEnvelopeResult()
        {
            return new IbspEnvelopeViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("RfEnvelope"), this.ServiceContext);
        }

        protected override ResultViewModelEx GetMetricResult()
        {
            return new IbspMetricsViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("Metrics"), this.ServiceContext);
        }
        protected override ValuesInfo CreatXScalePanelValueInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("XScaleRef", "XReferenceValue");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            info.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            info.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");
            return info;
        }


        protected void Initialize()
        {
            // ViewData is built and initialized first, because the overrides in this class (result
            // creators, amplitude panel) all read this.ViewData.
            this.ViewData =
                new IbspViewData(this.Measurement, new ValuesInfo(), this.ServiceContext).GetInitialized();
            base.Initialize();
        }
        protected override void AddAmplitudeHardkeyPanel()
        {
            // The Y-scale panel is put into the amplitude MiscItems before the hardkey panel is
            // constructed, so the panel is built with it already present.
            this.ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM",
                                                             new IbspYScalePanelViewModel(
                                                                 ((AmplitudeViewData)this.ViewData.Amplitude).YScale,
                                                                 this));
            this.AddChild(
                new AmplitudeHardkeyPanelViewModel(
                    this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext),
                true, false);
        }
        protected override MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            // Band functions offered are none, band power, average power and peak-to-average, in
            // that order; span, left and right keys come from IBSpuriousNames.
            var factory = new MarkerBandFunctionsPanelFactory(this.Measurement.DataDictionary);

            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);

            // bandFunctionType
            var bandFunctionInfo = new List<object>();
            bandFunctionInfo.Add(MarkerFunctionType.NONE);
            bandFunctionInfo.Add(MarkerFunctionType.BANDPOWER);
            bandFunctionInfo.Add(MarkerFunctionType.AVERAGEPOWER);
            bandFunctionInfo.Add(MarkerFunctionType.PEAKTOAVERAGE);
            factory.RegisterBandFunctionKey(
                IbspMeasurement.IBSpuriousNames.MarkerFunctionType, bandFunctionInfo);

            // bandSpan
            factory.RegisterBandSpanKey(
                IbspMeasurement.IBSpuriousNames.MarkerBandSpan, null, null, null);

            // bandLeft
            factory.RegisterBandLeftKey(
                IbspMeasurement.IBSpuriousNames.MarkerBandLeft, null, null, null);

            // bandRight
            factory.RegisterBandRightKey(
                IbspMeasurement.IBSpuriousNames.MarkerBandRight, null, null, null);

            return factory;
        }

        protected override MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            // markerX
            factory.RegisterMarkerXKey("MarkerXValue", null,
                                       Keysight.XFramework.Common.Units.NoUnits, null);

            // ReferenceMarker
            factory.RegisterReferenceMarkerKey("ReferenceTo");

            // MarkerTrace
            var markerTraceInfo = new List<object>();
            markerTraceInfo.Add(IbspMeasurement.MarkerTrace.TraceOne);
            markerTraceInfo.Add(IbspMeasurement.MarkerTrace.TraceTwo);
            factory.RegisterMarkerTraceKey(
                "MarkerTraceEnum", markerTraceInfo, false, false);
            return factory;
        }

        protected override void SetMarkerXLabel(MarkersHardkeyPanelViewModel markerVM)
        {
            // Markers are numbered from 1 through TotalMarkerNumber inclusive; with zero markers,
            // nothing is set. Each MarkerX value gets a modifier that depends on that marker's
            // mode and trace, so label, converter and units are recomputed whenever either
            // changes.
            for (int markerNumber = 1; markerNumber <= markerVM.TotalMarkerNumber; ++markerNumber)
            {
                var markerXs = markerVM.GetMarkerViewValuesList(markerNumber, "MarkerX");
                var markerTrace = markerVM.GetMarkerViewValue(markerNumber, "MarkerTraceIntNumber");
                var markerMode = markerVM.GetMarkerViewValue(markerNumber, "MarkerModeEnum");

                foreach (IViewValue markerX in markerXs)
                {
                    ((NumericParamValue)markerX).Modifier =
                        new ValueModifier<ParamValue>(
                            p => SetupMarkerXLabelAndConverter(
                                (MarkerType)markerMode.Value,
                                (IbspMeasurement.MarkerTrace)markerTrace.Value, p),
                            markerMode, markerTrace);
                }
            }

        }

        private void SetupMarkerXLabelAndConverter(MarkerType markerMode, IbspMeasurement.MarkerTrace markerTrace, ParamValue p)
        {
            // A marker in TIME mode cannot be edited. For TraceOne in DELTATIME mode, the label is
            // MarkerDeltaTime with a TimeConverter and time units. For TraceTwo in any mode but
            // DELTATIME, the label is MarkerFrequency with a FrequencyConverter and frequency
            // units.
            p.IsReadOnly = (markerMode == MarkerType.TIME);
            // A trace value other than these two leaves label, converter and units unchanged.
            switch (markerTrace)
            {
                case IbspMeasurement.MarkerTrace.TraceOne:
                    p.LabelFunc = (markerMode == MarkerType.DELTATIME)
                                ? (System.Func<string>)SoftpanelResources.Methods.MarkerDeltaTime
                                : SoftpanelResources.Methods.MarkerTime;
                    p.Converter = new TimeConverter();
                    ((p as NumericParamValue)).Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                    break;
                case IbspMeasurement.MarkerTrace.TraceTwo:
                    p.LabelFunc = (markerMode == MarkerType.DELTATIME)
                                ? (System.Func<string>)SoftpanelResources.Methods.MarkerDeltaFrequency
                                : SoftpanelResources.Methods.MarkerFrequency;
                    p.Converter = new FrequencyConverter();
                    ((p as NumericParamValue)).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    break;
            }
        }
    }//end of IbspViewModel

    [View(typeof(AmplitudeYScaleView))]
    class IbspYScalePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The values come from the YScale view data passed in, matched by name after Initialize,
        /// so they are keyed ReferenceLevel, ScalePerDivision, YRefPosition and YAutoScaling.
        /// </summary>
        public IbspYScalePanelViewModel(IViewDataEx viewData,
            ViewModelBase parent)
            : base(
                viewData, parent, parent.ViewLocator.CreateChild("YScale"), parent.ServiceContext)
        {
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData, null, null);
            this.Name.GetFunction = SoftpanelResources.Methods.YScale;

        }
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            SwitchContexts(e);
        }

        private void SwitchContexts(SelectionChangeInfo e)
        {
            // These casts assume all four named values exist, which holds when the view data is
            // the amplitude YScale set built in IbspViewData.
            var referenceLevel = (NumericParamValue)this.Values["ReferenceLevel"];
            var scalePerDivision = (NumericParamValue)this.Values["ScalePerDivision"];
            var yRefPosition = (ParamValue)this.Values["YRefPosition"];
            var yAutoScaling = (ParamValue)this.Values["YAutoScaling"];

            var vm = this.NavigationService.GetViewModel(e.Selection);
            // For example, selecting the envelope result points ReferenceLevel at
            // ReferenceLevel_RF and YAutoScaling at YAutoScale_RF; selecting the metrics result
            // hides all four values without swapping them.
            if (vm is IbspSpectrumViewModel)
            {
                referenceLevel.IsVisible = true;
                scalePerDivision.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;

                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "YRefValue");
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data, "YScalePerDiv");
                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "YRefPosition");
                yAutoScaling.SafeSwapParam<IBooleanParameter>(Data, "YAutoScale_FFT");
            }
            else if (vm is IbspEnvelopeViewModel)
            {
                referenceLevel.IsVisible = true;
                scalePerDivision.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;

                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "ReferenceLevel_RF");
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data, "ScalePerDivision_RF");
                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "YRefPosition_RF");
                yAutoScaling.SafeSwapParam<IBooleanParameter>(Data, "YAutoScale_RF");
            }
            else
            {
                referenceLevel.IsVisible = false;
                scalePerDivision.IsVisible = false;
                yRefPosition.IsVisible = false;
                yAutoScaling.IsVisible = false;
            }

            // Every value is notified on each selection change, including the hidden case, so the
            // view refreshes visibility and bound parameters together.
            referenceLevel.NotifyChange();
            scalePerDivision.NotifyChange();
            yRefPosition.NotifyChange();
            yAutoScaling.NotifyChange();
        }
    }
}
