/*
 * Builds the bandwidth panel entries for the Rtsa measurement on top of the generic bandwidth view
 * data. The constructor adds entries only when the runtime type is exactly this class, so a
 * derived class must call AddParameters itself once it is ready. AddParameters reads its key map
 * from the supplied ValuesInfo and adds three entries: the RBW mode, a read-only RBW readout and a
 * filter-shape enum. When the data also holds the RtsaRBWs parameter, it adds a six-choice RBW
 * enum. Each choice is labelled from the current value of its own frequency parameter, and the
 * enum re-notifies whenever span, maximum ratio, filter shape or the FftPerSpan count changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class RtsaBandwidthViewData : BandwidthViewData
    {
        /// <summary>
        /// Cached parameter references that the label lambdas and the change modifier read long
        /// after AddParameters returns. They are assigned only inside the RtsaRBWs branch and stay
        /// null otherwise.
        /// </summary>
        private IEnumParameter _rbwShape;
        private IFrequencyParameter _span;
        private IDoubleParameter _maxRatio;
        private IFrequencyParameter _rbwOnKeys1;
        private IFrequencyParameter _rbwOnKeys2;
        private IFrequencyParameter _rbwOnKeys3;
        private IFrequencyParameter _rbwOnKeys4;
        private IFrequencyParameter _rbwOnKeys5;
        private IFrequencyParameter _rbwOnKeys6;
        private IIntParameter _chunks;
        
        public RtsaBandwidthViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Keeps this base-class constructor from running AddParameters for a derived type
            // before that type's own constructor body has run. A derived type that wants these
            // entries must call AddParameters explicitly.
            if (GetType() == typeof(RtsaBandwidthViewData))
            {
                AddParameters();
            }
        }

        protected void AddParameters()
        {
            var keyMap = ValuesInfo.KeyMap;
            // With no key map there is nothing to resolve, so not a single entry is added, not
            // even the filter shape or RBW mode.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }
            // The MappedParameter is built over the same key map and is handed to the base class,
            // which uses it for the RBW mode entry.
            var parameter = new MappedParameter(Data, keyMap);
            AddRbwModeParameter(parameter);

            var unitsNoSemantics = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // "Rbw" is resolved through the key map, so the caller must supply that key. The entry
            // is read-only because the value is chosen through the RBW enum added below rather
            // than typed in.
            var itemRbw = new NumericParamValue(Data, "Rbw", keyMap, true) { LabelFunc = SoftpanelResources.Methods.ResBw, Units = unitsNoSemantics, IsReadOnly = true };
            AddValue(itemRbw);

            AddEnumValue(SoftpanelParameters.RtsaRBWShape, typeof(RtsaFilterType), SoftpanelResources.Methods.FilterType);

            // List-based RBW selection is offered only when the measurement data actually contains
            // the RtsaRBWs parameter.
            if (Data.Contains(SoftpanelParameters.RtsaRBWs))
            {
                _rbwShape = Data.SafeGet<IEnumParameter>(SoftpanelParameters.RtsaRBWShape);
                _span = Data.SafeGet<IFrequencyParameter>(PropertyNames.Span);
                _maxRatio = Data.SafeGet<IDoubleParameter>(PropertyNames.RtsaMaxRatio);
                _rbwOnKeys1 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys1);
                _rbwOnKeys2 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys2);
                _rbwOnKeys3 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys3);
                _rbwOnKeys4 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys4);
                _rbwOnKeys5 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys5);
                _rbwOnKeys6 = Data.SafeGet<IFrequencyParameter>(PropertyNames.RtsaRbwOnKeys6);
                _chunks = Data.SafeGet<IIntParameter>(SoftpanelParameters.FftPerSpan);
                
                var activator = new Dictionary<object, LabelProvider>();
                // Labels are lambdas, so they read FormattedValue each time they are asked for
                // instead of freezing it here. The long label is the ResBw1 resource, then " - ",
                // then the formatted frequency. The short label is the formatted frequency alone.
                activator.Add(RtsaBWType.One, new LabelProvider { LabelFunc = ()=> SoftpanelResources.ResBw1 + " - " + _rbwOnKeys1.FormattedValue, ShortLabelFunc = ()=> _rbwOnKeys1.FormattedValue});
                activator.Add(RtsaBWType.Two, new LabelProvider() { LabelFunc = ()=> SoftpanelResources.ResBw2 + " - " + _rbwOnKeys2.FormattedValue, ShortLabelFunc = ()=>_rbwOnKeys2.FormattedValue });
                activator.Add(RtsaBWType.Three, new LabelProvider() { LabelFunc = ()=> SoftpanelResources.ResBw3 + " - " + _rbwOnKeys3.FormattedValue, ShortLabelFunc = ()=>_rbwOnKeys3.FormattedValue });
                activator.Add(RtsaBWType.Four, new LabelProvider() { LabelFunc = ()=> SoftpanelResources.ResBw4 + " - " + _rbwOnKeys4.FormattedValue, ShortLabelFunc = ()=>_rbwOnKeys4.FormattedValue });
                activator.Add(RtsaBWType.Five, new LabelProvider() { LabelFunc = ()=> SoftpanelResources.ResBw5 + " - " + _rbwOnKeys5.FormattedValue, ShortLabelFunc = ()=>_rbwOnKeys5.FormattedValue });
                activator.Add(RtsaBWType.Six, new LabelProvider() { LabelFunc = ()=> SoftpanelResources.ResBw6 + " - " + _rbwOnKeys6.FormattedValue, ShortLabelFunc = ()=>_rbwOnKeys6.FormattedValue });
           
                // The activator dictionary fixes which of the six choices the enum offers and how
                // each one is labelled.
                var itemRbwEnum = new EnumParamValue(Data, SoftpanelParameters.RtsaRBWs, activator, null);
                itemRbwEnum.LabelFunc = SoftpanelResources.Methods.ResBw;
                // Any change to span, maximum ratio, filter shape or the FftPerSpan count calls
                // NotifyChange on the enum. This lets its lazily built labels be read again with
                // current values.
                itemRbwEnum.Modifier = new ValueModifier<ParamValue>(epv => epv.NotifyChange(), _span, _maxRatio, _rbwShape, _chunks);

                AddValue(itemRbwEnum);
            }
        }

        
    }
}
