/*
 * Builds the panel values for a power-range view from the measurement's key map. The values are a
 * range number in dBm, an action that adjusts attenuation for minimum clipping, a pre-adjust
 * choice, a peak-to-average ratio and a mixer level offset in dB. The constructor calls
 * AddParameters once. That call adds nothing when the key map is null or empty, and otherwise
 * tries each value in a fixed order, so the values show in that order. A value is added only when
 * its key is in the map, and the pre-adjust and peak-to-average values also need their hardware
 * visibility check to pass.
 */
using System;
using System.Windows;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class PowerRangeViewData : ViewData
    {
        public PowerRangeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            this.AddParameters(info);
        }

        private void AddParameters(ValuesInfo info)
        {
            var keyMap = info.KeyMap;
            // Each Add method calls info.KeyMap.ContainsKey, so a null map must stop here;
            // returning leaves the view with no values at all.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            // The order of these calls is the order in which the values are added to the view.
            this.AddPowerRange(info);
            this.AddAdjustRangeMinClip(info);
            this.AddPreAdjustMinClip(info);
            this.AddPeakToAverage(info);
            this.AddMixerLevelOffset(info);
        }

        private void AddPowerRange(ValuesInfo info)
        {
            if (info.KeyMap.ContainsKey("PowerRange"))
            {
                NumericParamValue paramValue = new NumericParamValue(this.Data, "PowerRange", info.KeyMap);
                paramValue.LabelFunc = () => SoftpanelResources.Methods.Range();
                paramValue.Units = UnitTerminations.DbmOnlyUnits;
                this.AddValue(paramValue);
            }
        }

        private void AddAdjustRangeMinClip(ValuesInfo info)
        {
            if (info.KeyMap.ContainsKey("AdjustRangeMinClip"))
            {
                // The action carries no parameter; pressing it runs OnAdjustRangeMinClip.
                var activationValue = new ActionValue("AdjustRangeMinClip", null);
                activationValue.Action = this.OnAdjustRangeMinClip;
                activationValue.LabelFunc = () => SoftpanelResources.Methods.AdjustRangeForMinClip();
                this.AddValue(activationValue);
            }
        }
        private void AddPreAdjustMinClip(ValuesInfo info)
        {
            // The key test runs first, so the hardware query is skipped when the key is absent;
            // EnumTypeDictionary must also hold an entry under the same key, since it is indexed
            // directly.
            if (info.KeyMap.ContainsKey("PreAdjustRange") && HardwareAvailabilityUtils.IsPreAdjustAttenVisible(this.Data))
            {
                EnumParamValue paramValue = new EnumParamValue(this.Data, "PreAdjustRange", info.EnumTypeDictionary["PreAdjustRange"], info.KeyMap);
                paramValue.LabelFunc = () => SoftpanelResources.Methods.PreAdjustForMinClip();
                this.AddValue(paramValue);
            }
        }
        

        private void AddPeakToAverage(ValuesInfo info)
        {
            // Here the hardware visibility check runs before the key test.
            if (HardwareAvailabilityUtils.IsPeakToAverageVisible(this.Data) && info.KeyMap.ContainsKey("PeakToAverage"))
            {
                NumericParamValue paramValue = new NumericParamValue(this.Data, "PeakToAverage", info.KeyMap);
                paramValue.LabelFunc = () => SoftpanelResources.Methods.PeakToAverageRatio();
                paramValue.Units = UnitTerminations.DbUnits;
                this.AddValue(paramValue);
            }
        }

        private void AddMixerLevelOffset(ValuesInfo info)
        {
            if (info.KeyMap.ContainsKey("MixerLevelOffset"))
            {
                NumericParamValue paramValue = new NumericParamValue(this.Data, "MixerLevelOffset", info.KeyMap);
                paramValue.LabelFunc = () => SoftpanelResources.Methods.MixerLvlOffset();
                paramValue.Units = UnitTerminations.DbUnits;
                this.AddValue(paramValue);
            }
        }

        /// <summary>
        /// Looks up the current measurement each time it is pressed, not the measurement given to
        /// the constructor, and does nothing when no container or current application is found.
        /// </summary>
        private void OnAdjustRangeMinClip()
        {
            IApplicationContainer container = InstrumentServiceProvider.GetService<IApplicationContainer>();
            if (container != null)
            {
                var app = container.CurrentApplication as IApplication;
                if (app != null)
                {
                    AttenParamFactory.DoAdjustAttenForMinClip(app.CurrentMeasurement);
                }
            }
        }
    }
}
