/*
 * Builds the soft-panel values for periodic trigger synchronization. The constructor passes the
 * measurement's ValuesInfo to AddParameters, which does nothing unless MiscItems holds a
 * "PeriodicSyncSrc" list. When that list is present, a source selector is added first, and then
 * each listed source adds its own controls, mostly only when the data dictionary has the matching
 * parameter. The external sources reuse the base class's generic trigger builder through a
 * remapped copy of info, while the RF burst and PXI backplane controls are built here. The two
 * static helpers return default lists whose entries are the values and names that AddParameters
 * and AddRfBurstTrigger look for.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// View Data for Periodic Trigger Sync -related parameters.
    /// </summary>
    class PeriodicSyncViewData : TriggerBaseViewData
    {
        public PeriodicSyncViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
            // Runs after the base constructor, so Data and AddValue are already usable here.
            AddParameters(info);
        }


        private void AddParameters(ValuesInfo info)
        {
            // Without a source list there is nothing to offer, so no value is added, not even the
            // source selector.
            if (!info.MiscItems.ContainsKey("PeriodicSyncSrc"))
            {
                return;
            }

            // The selector is added before the per-source values, so it comes first in the value
            // order.
            AddSource(info);

            // The cast throws if the entry is not a List<object>. Each entry must be a
            // PeriodTrigSyncSource.
            List<object> sourceList = (List<object>)info.MiscItems["PeriodicSyncSrc"];
            foreach (var item in sourceList)
            {
                // Sources with no case, such as None, add no extra controls. A source listed twice
                // runs its builder twice.
                switch ((PeriodTrigSyncSource)item)
                {
                    case PeriodTrigSyncSource.ExternalOne:
                        AddExt1Trigger(info);
                        break;
                    case PeriodTrigSyncSource.ExternalTwo:
                        AddExt2Trigger(info);
                        break;
                    case PeriodTrigSyncSource.RfBurst:
                        AddRfBurstTrigger(info);
                        break;
                    case PeriodTrigSyncSource.PxiBackplane:
                        AddPxiBackplaneTrigger(info);
                        break;
                }
            }
        }

        private void AddSource(ValuesInfo info)
        {
            // The selector is built on the dictionary's enum parameter and offers only the values
            // in the "PeriodicSyncSrc" list.
            var source = Data["Periodic Timer Sync Source"] as Keysight.SA.Data.IEnumParameter;
            if (source == null)
            {
                // Unlike the per-source builders, which skip absent parameters, a missing source
                // parameter stops construction with an exception.
                throw new ApplicationException("Periodic Sync SRc missing from the datadictionary");
            }
            var pvec = new EnumParamValue(source, info.MiscItems["PeriodicSyncSrc"] as List<object>)
            {
                LabelFunc = SoftpanelResources.Methods.SelectPeriodicTriggerSyncSrc
            };
            AddValue(pvec);
        }
        private void AddExt1Trigger(ValuesInfo info)
        {
            // The key mappings go onto a clone rather than onto info. This lets
            // AddGenericTriggerParameters resolve its generic TriggerLevel and TriggerSlope keys
            // to the External1 parameters.
            var extInfo = info.Clone();
            extInfo.KeyMap.Add("TriggerLevel", "External1 Trigger Level");
            extInfo.KeyMap.Add("TriggerSlope", "External1 Trigger Slope");
            AddGenericTriggerParameters(extInfo);
        }

        private void AddExt2Trigger(ValuesInfo info)
        {
            // This matches AddExt1Trigger but maps to the External2 level and slope parameters.
            var extInfo = info.Clone();
            extInfo.KeyMap.Add("TriggerLevel", "External2 Trigger Level");
            extInfo.KeyMap.Add("TriggerSlope", "External2 Trigger Slope");
            AddGenericTriggerParameters(extInfo);
        }

        private void AddRfBurstTrigger(ValuesInfo info)
        {
            // If the "PeriodicRfBurstItems" entry is missing or is not a List<string>, itemList
            // stays null and no RF burst control is added.
            List<string> itemList = null;
            if (info.MiscItems.ContainsKey("PeriodicRfBurstItems"))
            {
                itemList = info.MiscItems["PeriodicRfBurstItems"] as List<string>;
            }

            // Each control is opt-in by name. With the default list from
            // GenerateDefaultPeriodicRfBurstItems, only the absolute level and the slope appear.
            if (itemList != null && itemList.Contains("PeriodicRfBurstAbsoluteTrigLevel"))
            {
                AddRfBurstAbsoluteTriggerLevel(UnitTerminations.AmplitudeUnits);
            }
            if (itemList != null && itemList.Contains("PeriodicRfBurstRelativeTrigLevel"))
            {
                AddRfBurstRelativeTriggerLevel();
            }
            if (itemList != null && itemList.Contains("PeriodicRfBurstTrigDelay"))
            {
                AddRfBurstTriggerDelay();
            }
            if (itemList != null && itemList.Contains("PeriodicRfBurstTrigSlope"))
            {
                AddRfBurstTriggerSlope();
            }
        }

        private void AddRfBurstTriggerLevel()
        {
            if (Data.Contains("RFBurst Trigger Level Type"))
            {
                // This offers a choice between absolute and relative level types, but only when
                // the dictionary has that parameter.
                var lvlType = new EnumParamValue(Data, "RFBurst Trigger Level Type", new List<object>()
                { RfBurstTriggerLevelType.Absolute, RfBurstTriggerLevelType.Relative })
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerLevel
                };
                AddValue(lvlType);
            }
        }

        private void AddRfBurstAbsoluteTriggerLevel(Keysight.XFramework.Common.Units amplUnits)
        {
            
            if (Data.Contains("RFBurst Trigger Level Abs"))
            {
                var lvlVal = new NumericParamValue(Data, "RFBurst Trigger Level Abs", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.AbsoluteTrigLevel
                };
                // The absolute level is shown in the caller-supplied amplitude units. The relative
                // level below uses a dB termination instead.
                lvlVal.Units = amplUnits;
                AddValue(lvlVal);
            }
        }

        private void AddRfBurstRelativeTriggerLevel()
        {
            if (Data.Contains("RFBurst Trigger Level Rel"))
            {
                var lvlVal = new NumericParamValue(Data, "RFBurst Trigger Level Rel", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.RelativeTrigLevel
                };
                lvlVal.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
                AddValue(lvlVal);
            }
        }

        private void AddRfBurstTriggerDelay()
        {
            if (Data.Contains("RFBurst Trigger Delay"))
            {
                var trigDelay = new NumericParamValue(Data, "RFBurst Trigger Delay", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerDelay1
                };
                trigDelay.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                AddValue(trigDelay);
            }
            // The delay value and its on/off state are checked separately, so either one can
            // appear without the other.
            if (Data.Contains("RFBurst Trigger Delay State"))
            {
                AddValue(new BooleanParamValue(Data, "RFBurst Trigger Delay State", BoolLabelType.OnOff));
            }
        }

        private void AddRfBurstTriggerSlope()
        {
            if (Data.Contains("RFBurst Trigger Slope"))
            {
                var slopeVal = new EnumParamValue(Data, "RFBurst Trigger Slope", new List<object>() { Slope.Positive, Slope.Negative })
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerSlope1
                };
                AddValue(slopeVal);
            }
        }

        private void AddPxiBackplaneTrigger(ValuesInfo info)
        {
            if (Data.Contains("Pxi Backplane Trigger Line"))
            {
                var triggerLine = Data.SafeGet<Keysight.SA.Data.IIntParameter>("Pxi Backplane Trigger Line");
                Dictionary<object, LabelProvider> enumList = new Dictionary<object, LabelProvider>();
                for (int i = 0; i <= triggerLine.MaxValue; i++)
                {
                    // A fresh local on each pass lets each label lambda capture its own line
                    // number. Capturing the shared loop variable i would make every label show the
                    // value i has after the loop.
                    int lineNum = i + 1;
                    enumList.Add(i, new LabelProvider() { LabelFunc = () => { return string.Format(SoftpanelResources.PxiLineFormat, lineNum); } });
                }
                var pxiTriggerVal = new EnumParamValue(Data, "Pxi Backplane Trigger Line", enumList)
                {
                    LabelFunc = SoftpanelResources.Methods.SelectPxiTriggerLineTitle
                };
                AddValue(pxiTriggerVal);
            }
            if (Data.Contains("Pxi Backplane Trigger Delay"))
            {
                var trigDelay = new NumericParamValue(Data, "Pxi Backplane Trigger Delay", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerDelay1
                };
                trigDelay.Units = UnitTerminations.TimeUnits;
                AddValue(trigDelay);
            }
            if (Data.Contains("Pxi Backplane Trigger Delay State"))
            {
                AddValue(new BooleanParamValue(Data, "Pxi Backplane Trigger Delay State", BoolLabelType.OnOff));
            }
            if (Data.Contains("Pxi Backplane Trigger Slope"))
            {
                var slopeVal = new EnumParamValue(Data, "Pxi Backplane Trigger Slope", new List<object>() { Slope.Positive, Slope.Negative })
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerSlope1
                };
                AddValue(slopeVal);
            }
        }

        public static List<object> DefaultPeriodicSyncSrcList(Agilent.SA.InstInterfaces.IDataDictionary data)
        {
            
            // None, both externals and RF burst are always offered.
            var periodicSyncSrcList = new List<object>()
            {
                PeriodTrigSyncSource.None, PeriodTrigSyncSource.ExternalOne, PeriodTrigSyncSource.ExternalTwo,
                PeriodTrigSyncSource.RfBurst
            };
            // The PXI backplane source is appended last, and only when the data dictionary reports
            // it as available.
            if (Agilent.SA.Measurements.Misc.TriggerUtils.PxiBackplaneTriggerAvailable(data))
            {
                periodicSyncSrcList.Add(PeriodTrigSyncSource.PxiBackplane);
            }
            return periodicSyncSrcList;
        }

        public static List<string> GenerateDefaultPeriodicRfBurstItems(bool containZeroSpanDelayComp = true)
        {
            // The list holds only the absolute level and slope names, whatever
            // containZeroSpanDelayComp is.
            List<string> rfBurstList = new List<string>()
            {
                "PeriodicRfBurstAbsoluteTrigLevel", "PeriodicRfBurstTrigSlope"
            };

            return rfBurstList;
        }
    }
}
