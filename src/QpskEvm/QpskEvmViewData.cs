/*
 * Builds the settings behind each control panel of a QPSK EVM measurement. Each Add* method fills
 * a fresh ValuesInfo with key mappings, enum choice lists, labels, read-only flags or unit
 * converters. It then hands that ValuesInfo to a panel-specific view data object and stores the
 * object in an inherited property. The KeyMap entries translate the generic names a panel binds to
 * into this measurement's parameter names, so that, for example, the generic Y and X scale
 * controls drive the EVM trace's own scale parameters.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.QpskEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Utils;
using YRefPosition = Agilent.SA.Measurements.WcdmaEnums.YRefPosition;

namespace Xsa.Presentation.QpskEvm
{
    internal class QpskEvmViewData : MeasurementViewDataEx
    {
        public QpskEvmViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext)
            : base(measurement, info, serviceContext)
        {
        }

        /// <summary>
        /// Calls the base setup first, then fills one panel property per call. Trigger view data
        /// comes from the inherited builder. The input/output and sweep calls dispatch to the
        /// overrides below.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            AddAmplitudeViewData();
            AddBandwidthViewData();
            AddDisplayViewData();
            AddFrequencyViewData();
            AddInputOutputViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddMeasBarViewData();
        }

        private void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // Default amplitude mappings go in first. The four entries below then point the
            // Y-scale keys at the Evm scale parameters, the same names the EVM error graph in
            // QpskEvmViewModel uses, so the Amplitude panel scales that graph.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            info.KeyMap.Add("ReferenceLevel", "YScaleRefEvm");
            info.KeyMap.Add("ScalePerDivision", "YScaleDivEvm");
            info.KeyMap.Add("YRefPosition", "YScaleRefPosEvm");
            info.KeyMap.Add("YAutoScaling", "YScaleAutoEvm");

            // Baseband IQ range keys. AddMeasBarViewData repeats these four mappings, so the meas
            // bar and the Amplitude panel bind the same parameters.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // EnumTypeLists limits the choices a panel offers to the listed values, in this order.
            info.EnumTypeLists.Add("YRefPosition",
                new List<object> { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom });
            info.EnumTypeLists.Add("MechanicalAttenStepEnum",
                new List<object> { MechAttenStep.Standard, MechAttenStep.Disabled });

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        private void AddBandwidthViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("InformationBw", "InfoBw");
            info.KeyMap.Add("RbwFilterType", "FilterType");
            // The filter type is bound to IFFilterShape, but only RootCosine and Gaussian are
            // offered. LabelFuncs supplies its label.
            info.EnumTypes.Add("RbwFilterType", typeof(IFFilterShape));
            info.EnumTypeLists.Add("RbwFilterType", new List<object>
            {
                IFFilterShape.RootCosine, IFFilterShape.Gaussian
            });
            info.LabelFuncs.Add("RbwFilterType", SoftpanelResources.Methods.InfoBwFilterType);

            BandWidth = new BandwidthViewData(Measurement, info, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            // Display starts with an empty ValuesInfo and gets its values added one by one. Each
            // is looked up by name in Data and given a resource label.
            var display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
            display.AddValue(new EnumParamValue(Data.SafeGet<IEnumParameter>("VecAndConstln"))
            {
                LabelFunc = SoftpanelResources.Methods.IqPolarVectorConstellation
            });
            // The chip offset and IQ chip count are shown with the chips unit, and the converter
            // formats them in that single unit.
            display.AddValue(new NumericParamValue(Data.SafeGet<IParameter>("ChipOffset"), label: null, mortalData: true)
            {
                LabelFunc = SoftpanelResources.Methods.ChipOffset,
                Units = new Units(SoftpanelResources.ChipsUnit),
                Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit)
            });
            display.AddValue(new NumericParamValue(Data.SafeGet<IParameter>("IqChips"), label: null, mortalData: true)
            {
                LabelFunc = SoftpanelResources.Methods.IqChips,
                Units = new Units(SoftpanelResources.ChipsUnit),
                Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit)
            });
            // The three boolean display options below are shown with On/Off labels.
            display.AddValue(new BooleanParamValue(Data, "45DegRot")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.Plus45DegreeRotation
            });
            display.AddValue(new BooleanParamValue(Data, "FullVector")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.FullVectorBackground
            });
            display.AddValue(new BooleanParamValue(Data, "Interpolation")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.Interpolation
            });

            Display = display;
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// External gain is made read-only for this measurement through ReadOnlyState rather than
        /// through the method argument.
        /// </summary>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            var info = new ValuesInfo();
            info.ReadOnlyState.Add("ExtGainDb", true);

            InputOutput = new InputOutputViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            MeasSetup = new QpskEvmMeasSetupViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            // Restart and Pause are mapped to null, unlike the other keys. The X-scale keys are
            // mapped to the Evm X-scale parameters that the EVM graph's XRef, XScalePerDiv and
            // XRefPos also name.
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("XScaleRef", "XScaleRefEvm");
            info.KeyMap.Add("XScalePerDiv", "XScaleDivEvm");
            info.KeyMap.Add("XScaleRefPos", "XScaleRefPosEvm");
            info.KeyMap.Add("XScaleAuto", "XScaleAutoEvm");
            // The two numeric X-scale values get the chips unit through MiscItems.
            info.MiscItems.Add("XScaleRef", new[] { SoftpanelResources.ChipsUnit });
            info.MiscItems.Add("XScalePerDiv", new[] { SoftpanelResources.ChipsUnit });

            // The converters are replaced only after SweepViewData has built its Values, so both
            // keys must exist there as NumericParamValue. The reference shows whole chips ({0:F0},
            // 100.4 becomes "100"), and the per-division value shows one decimal ({0:F1}, 12.5
            // stays "12.5").
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
            ((NumericParamValue)Sweep.Values["XScaleRef"]).Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit, "{0:F0}");
            ((NumericParamValue)Sweep.Values["XScalePerDiv"]).Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit, "{0:F1}");
        }

        /// <summary>
        /// The meas bar shows attenuation, centre frequency and baseband IQ range. PassFailVisible
        /// is a function that returns true every time, and NfeAnnotation is left out.
        /// </summary>
        private void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("Pause", null);
            info.MiscItems.Add("PassFailVisible", (Func<bool>) (() => true));
            info.ExcludeKeys.Add("NfeAnnotation");
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // Runs before MeasBarViewData is built, so any entries this helper adds to info are
            // already there for the constructor.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);

            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }
    }
}
