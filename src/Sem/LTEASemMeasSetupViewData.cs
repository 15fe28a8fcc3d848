/*
 * Builds the LTE-A flavour of the SEM setup softpanel data on top of the shared SEM setup view
 * data. The constructor adds a non-contiguous region selector and a channel span Auto/Man switch,
 * then removes two base values. It adds a power reference type selector, a carrier index and a
 * measure-all-carriers switch. The PowerReference, PSDReference and PeakReference values are
 * locked through modifiers that read two shared parameters, PowerReferenceType and MeasType. The
 * casts on Values["PowerReference"], Values["PSDReference"] and Values["PeakReference"] rely on
 * the base constructor having registered those entries as NumericParamValue, so the constructor's
 * ordering matters.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.Sem;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using PowerRefType = Agilent.SA.Measurements.PowerRefTypeStateFactory.PowerRefType;
 
namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Setup view Settings for Sem.
    /// sets the view data for softpanel at startup.
    /// </summary>
    internal class LTEASemMeasSetupViewData : SemMeasSetupViewData
    {
        public LTEASemMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            AddNonContiguousMeasRegion();
            // _radioDeviceIndex and _modifier come from the base class, so they are already set up
            // by the time the base constructor returns.
            AddChanSpanState(_radioDeviceIndex.Value, _modifier);
            Values.Remove("ChanIntegBW"); //swept sem has its own version of ChanIntegBW
            Values.Remove("ChanPwrRefAuto"); //swept sem doesnt support power ref auto select
            AddPowerReferenceType();
            var measTypeEnum = Data.SafeGet<IEnumParameter>("MeasType");
            var powerRefType = Data.SafeGet<IEnumParameter>("PowerReferenceType");
            // The same PowerReferenceType parameter instance is passed in so that the carrier
            // index modifier depends on it.
            AddCarrierIndex(powerRefType);
            var powerRef =(NumericParamValue)Values["PowerReference"];
            // The modifier lists powerRefType and measTypeEnum as its dependencies. With Manual
            // and SigTotalPower the value is editable. With Manual and SigChannelPSD, or any
            // non-Manual type, it is read-only.
            powerRef.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = GetPowerRefReadOnly((PowerRefType)powerRefType.Value, (RefType)measTypeEnum.Value, RefType.SigTotalPower), powerRefType, measTypeEnum);
            powerRef.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasTypeAndPowerRefType;
            var psdRef = (NumericParamValue)Values["PSDReference"];
            // The PSD reference unlocks only when the type is Manual and the measurement type is
            // SigChannelPSD.
            psdRef.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = GetPowerRefReadOnly((PowerRefType)powerRefType.Value, (RefType)measTypeEnum.Value, RefType.SigChannelPSD), powerRefType, measTypeEnum);
            psdRef.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasTypeAndPowerRefType;
            var peakRef = (NumericParamValue)Values["PeakReference"];
            // The peak reference unlocks only when the type is Manual and the measurement type is
            // SigChannelPeak.
            peakRef.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = GetPowerRefReadOnly((PowerRefType)powerRefType.Value, (RefType)measTypeEnum.Value, RefType.SigChannelPeak), powerRefType, measTypeEnum);
            peakRef.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasTypeAndPowerRefType;
            
            AddMeasAllCarriers();
        }

        /// <summary>
        /// Returns false (editable) only when the type is Manual and measType equals refType.
        /// Example: Manual with SigChannelPeak checked against SigChannelPeak gives false.
        /// MaxPwrCarrier gives true whatever the measurement type.
        /// </summary>
        private bool GetPowerRefReadOnly(PowerRefType powerRefType, RefType measType, RefType refType)
        {
            return (powerRefType != PowerRefType.Manual) || ((powerRefType == PowerRefType.Manual) && measType != refType);
        }

        private void AddNonContiguousMeasRegion()
        {
            var values = new List<object>();
            values.Add(InterferenceRegionType.Off);   //these order/content should remain the same otherwise conversions to/from
            values.Add(InterferenceRegionType.NcWideBW);  // enum values will fail               

            var value = new EnumParamValue(Data.SafeGet<IEnumParameter>("NonContiguousMeasRegion"), values, null)
            {
                LabelFunc = SoftpanelResources.Methods.NonContiguousMeasRegion
            };

            AddValue(value);
        }
    
        /// <summary>
        /// Binds a single element of the SemChanSpanAutoMan boolean array, picked by
        /// radioDeviceIndex. True is labelled Auto and false Man.
        /// </summary>
        private void AddChanSpanState(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            var value = new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>("SemChanSpanAutoMan"),
                                                                radioDeviceIndex, "SemChanSpanAutoMan")
            {
                TrueLabelFunc = SoftpanelResources.Methods.Auto, FalseLabelFunc = SoftpanelResources.Methods.Man
            };
            AddValue(value);
        }

        /// <summary>
        /// powerRef Type
        /// </summary>
        private void AddPowerReferenceType()
        {
            // Six reference types get labels. Only RrcCarrier and MaxPwrCarrierInSubBlock also get
            // short labels, for narrow displays.
            var labels = new Dictionary<object, LabelProvider>
            {
                { PowerRefType.RrcCarrier, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.LandRCarriers,
                                                                 ShortLabelFunc = SoftpanelResources.Methods.LandRCar } },
                { PowerRefType.MaxPwrCarrier, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.MaxPwrCarrier } },
                { PowerRefType.CarrierIndex, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.CarrierIndex } },
                { PowerRefType.Manual, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Manual } },
                { PowerRefType.MaxPwrCarrierInSubBlock, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.MaxPwrCarrierInSubBlock,
                                                                              ShortLabelFunc = SoftpanelResources.Methods.MaxPwrCarInSB } },
                { PowerRefType.RfBw, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.RFBandwidth } }
            };

            var powerRefType = Data.SafeGet<IEnumParameter>("PowerReferenceType");
            // Registered under the name SemPowerReferenceType, which the reference panel includes
            // by that name.
            var value = new EnumParamValue(powerRefType, labels, "SemPowerReferenceType")
            {
                LabelFunc = SoftpanelResources.Methods.PowerRef
            };
            AddValue(value);
        }

        private void AddCarrierIndex(IEnumParameter powerRefType)
        {
            // Read-only whenever PowerReferenceType is anything other than CarrierIndex, and the
            // disabled message explains why.
            var value = new NumericParamValue(Data.SafeGet<IIntParameter>("CarrierIndex"), "SemCarrierIndex", true)
            {
                LabelFunc = SoftpanelResources.Methods.CarrierIndex,
                Units = Units.NoUnits,
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !((PowerRefType)powerRefType.Value == PowerRefType.CarrierIndex), powerRefType),
                DisabledMessageFunc = SoftpanelResources.Methods.RefCarrNotAvailWhenTypeNotCarrierIndx
            };
            AddValue(value);
        }
                
        private void AddMeasAllCarriers()
        {
            // Registered from the MeasAllRefCarriers parameter; the reference panel lists it by
            // that name.
            var value = new BooleanParamValue(Data.SafeGet<IBooleanParameter>("MeasAllRefCarriers"))
            {
                LabelFunc = SoftpanelResources.Methods.MeasAllRefCarriers,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off
            };
            AddValue(value);
        }
    }
}
