/*
 * Builds frequency-reference view values from flags in the measurement's platform database. These
 * are a reference oscillator selector with a filtered choice list, the external reference
 * frequency with a reset-to-default action, and lock-bandwidth and coupling enums. Entries are
 * added to info.KeyMap and info.VisibleState before the values that take info are built, so those
 * entries are already in place when the values are created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class FreqRefViewData : ViewData
    {
        public FreqRefViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            var platformDB = meas.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
            bool pulsedRefAvailable = platformDB.SafeGet<bool>("PulseRefAvailable");
            var extRefOnly = platformDB.SafeGet<bool>("ExternalRefOnly");
            var freqRefInput = Data["Reference Oscillator"] as IEnumParameter;
            if (freqRefInput != null)
            {
                var freqRefInputList = new List<object>();
                // RF is offered only when external-only reference is off and the IFIO_AS_RFIO mode
                // is not active. Int is always added, so the list is never empty. For example,
                // with ExternalRefOnly set and no pulsed reference, the list holds only Int.
                if (!extRefOnly && !IoUtils.IsIfioAsRfio) // not supported in IFIO_AS_RFIO
                {
                    freqRefInputList.Add(ReferenceOscillator.RF);
                }
                if (!extRefOnly)
                {
                    freqRefInputList.Add(ReferenceOscillator.Ext);
                }
                freqRefInputList.Add(ReferenceOscillator.Int);
                if (pulsedRefAvailable)
                {
                    freqRefInputList.Add(ReferenceOscillator.PulseCal);
                }

                var enumpv = new EnumParamValue(freqRefInput, freqRefInputList)
                {
                    LabelFunc = SoftpanelResources.Methods.FreqRefInput,
                    LabelNoteFunc = null,
                    IsVisible = ValueUtils.IsKeyVisible("Reference Oscillator", info),
                };
                AddValue(enumpv);
            }

            #region ExternalRefFreq
            var id = "ExternalRefFreq";
            // This entry pairs the view id with the data key Ext. FreqRef, and the map is passed
            // to the constructor below together with the id.
            info.KeyMap.Add(id, "Ext. FreqRef");
            NumericParamValue npv = new NumericParamValue(Data, id, info.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.ExternalRefFreq,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                IsReadOnly = extRefOnly,
            };
            AddValue(npv);

            // External Ref frequency Default
            var actionpv = new ActionValue("DefaultExternalRefFreq");
            actionpv.LabelFunc = SoftpanelResources.Methods.ExternalRefFreqDefault;
            actionpv.Action = () =>
            {
                // The reset is wrapped in a delegate so that it can run either directly or inside
                // an undo transaction.
                Action changeExternalRefFreqDefault = () =>
                {
                    var pm = Data.SafeGet<IFrequencyParameter>("Ext. FreqRef");
                    pm.Value = pm.DefaultValue;
                };

                // Without disk access, the change runs immediately and bypasses the undo manager.
                if (!LicenseUtil.IsDiskAccessAllowed)
                { 
                    changeExternalRefFreqDefault.Invoke();
                    return;
                }

                var undoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                undoService.TransactChange(SoftpanelResources.Methods.ExternalRefFreqDefault, changeExternalRefFreqDefault);
            };
            // When only an external reference is allowed, the frequency is read-only and its reset
            // action is hidden.
            actionpv.IsVisible = !extRefOnly;
            AddValue(actionpv);

            // External Ref Lock Bandwidth
            bool rfioLBWtoIntRef = platformDB.SafeGet<bool>("ExtRefLockBWAppliesToInt");
            // When the platform applies the lock bandwidth to the internal reference as well, the
            // label names it as a general lock bandwidth; otherwise it is labeled as
            // external-only.
            Func<string> lockBWLabelFunc = rfioLBWtoIntRef ? (Func<string>)SoftpanelResources.Methods.RefLockBW : (Func<string>)SoftpanelResources.Methods.ExtRefLockBW;
            // Visibility entries are added to info before AddEnumValue is called, because that
            // call receives info.
            info.VisibleState.Add("ExtFreqRefLockBW", IoUtils.ExternalRefLockBwIsAvailable);
            AddEnumValue("ExtFreqRefLockBW", typeof(ExtRefLockBwType), lockBWLabelFunc, null, info);

            info.VisibleState.Add("RefOscillatorCoupling", LicenseUtil.IsFeatureLicensed("ExternalRefCoupling"));
            AddEnumValue("RefOscillatorCoupling", typeof(ReferenceOscillatorCoupling), SoftpanelResources.Methods.ExternalRefCoupling, null, info);
            #endregion
        }
    }
}
