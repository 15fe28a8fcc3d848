/*
 * Builds the list of view values for a gate settings panel from a measurement's data dictionary
 * (Data) and a ValuesInfo. The constructor calls AddParameters, which adds nothing unless
 * info.MiscItems holds a "GateSource" list. When it does, the method adds a source selector, then
 * each listed source's trigger settings, then the gate's own settings. Several sources add KeyMap
 * entries to a clone of info that point generic trigger keys at source-specific parameter names,
 * then pass the clone to the inherited AddGenericTriggerParameters. Other sources build their
 * values directly, adding each one only when Data contains it. Static members supply default
 * source lists and query Data for source and zero span availability.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Misc;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
internal class GateViewData : TriggerBaseViewData
{
    /// <summary>
    /// All values are built during construction, and the base constructor finishes before
    /// AddParameters runs.
    /// </summary>
    public GateViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
    {   
        AddParameters(info);   
    }

    void AddParameters(ValuesInfo info)
    {
        // Without a "GateSource" entry the method returns at once, so not even GateState is added.
        if (!info.MiscItems.ContainsKey("GateSource"))
        {
            return;
        }
        // AddSource throws if Data has no "GateSource" enum parameter, and it runs before any
        // source-specific values are added.
        AddSource(info);
        // This is the same list object that AddSource uses as the selector's choices, so the
        // selector and the per-source settings cover the same sources.
        List<Object> list = info.MiscItems["GateSource"] as List<Object>;
        // Each element is cast to TriggerSource, so an element of another type throws
        // InvalidCastException. A source with no matching case adds nothing. A source listed twice
        // runs its method twice.
        foreach (TriggerSource source in list)
        {
            switch (source)
            {
            case TriggerSource.VideoTrigger:                
                this.AddVideoTrigger(info);
                break;
            case TriggerSource.LineTrigger:                
                this.AddLineTrigger(info);
                break;
            case TriggerSource.Ext1:                
                this.AddExt1Trigger(info);
                break;
            case TriggerSource.Ext2:                
                this.AddExt2Trigger(info);
                break;
            case TriggerSource.RfBurst:                
                this.AddRfBurstTrigger(info);
                break;
            case TriggerSource.PeriodicTimer:                
                this.AddPeriodicTimerTrigger(info);
                break;
            case TriggerSource.Tv:                
                this.AddTvTrigger(info);
                break;
            case TriggerSource.ProtocolFrameAligned:
                this.AddProtocolFrameAlignedTrigger(info);
                break;
            case TriggerSource.ProtocolChanDetection:
                this.AddProtocolChanDetectionTrigger(info);
                break;
            case TriggerSource.ProtocolEvent:
                this.AddProtocolEventTrigger(info);
                break;
            case TriggerSource.PxiBackplane:
                this.AddPxiBackplaneTrigger(info);
                break;
            }
        }
        
        // GateState is added unconditionally, unlike the settings below, which are each checked
        // against VisibleState.
        BooleanParamValue gateState = new BooleanParamValue(this.Data, "GateState", (IDictionary<string, string>) null, BoolLabelType.Off);
        gateState.InitLabelType = BoolLabelType.Text;
        gateState.LabelFunc = SoftpanelResources.Methods.Gate;
        this.AddValue(gateState);        
        
        if (GateViewData.CheckIfVisible(info, "GateView"))
        {
            // Reassigning the variable does not touch the GateState value already passed to
            // AddValue; a new object is created for GateView.
            gateState = new BooleanParamValue(this.Data, "GateView", (IDictionary<string, string>) null, BoolLabelType.Off);
            gateState.InitLabelType = BoolLabelType.Text;
            gateState.LabelFunc = SoftpanelResources.Methods.GateView;
            this.AddValue(gateState);
        }
        // One parsed time unit is shared by the delay, length, holdoff, sweep time and start time
        // values below.
        Units timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

        if (GateViewData.CheckIfVisible(info, "GateDelay"))
        {
            NumericParamValue data = new NumericParamValue(this.Data, "GateDelay", (IDictionary<string, string>) null, true);
            data.LabelFunc = SoftpanelResources.Methods.GateDelay;
            data.Units = timeUnits;
            this.AddValue(data);
        }
        if (GateViewData.CheckIfVisible(info, "GateLength"))
        {
            NumericParamValue data = new NumericParamValue(this.Data, "GateLength", (IDictionary<string, string>) null, true);
            data.LabelFunc = SoftpanelResources.Methods.GateLength;
            data.Units = timeUnits;
            this.AddValue(data);
        }
        // The gate method value is added by a helper that makes its own visibility check, which
        // keeps it between length and control.
        TriggerValueUtils.AddGateMethodIfVisible(this, info);
        if (GateViewData.CheckIfVisible(info, "GateControl"))
        {
            EnumParamValue data = new EnumParamValue(this.Data, "GateControl", (IEnumerable<object>) null, (IDictionary<string, string>) null);
            data.LabelFunc = SoftpanelResources.Methods.Control;
            this.AddValue(data);
        }
        if (GateViewData.CheckIfVisible(info, "GateHoldoff"))
        {
            NumericParamValue data = new NumericParamValue(this.Data, "GateHoldoff", (IDictionary<string, string>) null, true);
            data.LabelFunc = SoftpanelResources.Methods.GateHoldoff;
            data.Units = timeUnits;
            this.AddValue(data);
        }
        if (GateViewData.CheckIfVisible(info, "GateHoldoffAuto"))
        {
            // Unlike the other gate settings, this one uses the Short label type and sets no label
            // function.
            this.AddValue((IViewValue) new BooleanParamValue(this.Data, "GateHoldoffAuto", BoolLabelType.Short));
        }
        if (GateViewData.CheckIfVisible(info, "GateDelayCompensation"))
        {
            EnumParamValue data = new EnumParamValue(this.Data, "GateDelayCompensation", (IEnumerable<object>) null, (IDictionary<string, string>) null);
            data.LabelFunc = SoftpanelResources.Methods.GateDelayCompensation;
            this.AddValue(data);
        }
        if (GateViewData.CheckIfVisible(info, "GateViewSweepTime"))
        {
            NumericParamValue data = new NumericParamValue(this.Data, "GateViewSweepTime", (IDictionary<string, string>) null, true);
            data.LabelFunc = SoftpanelResources.Methods.GateViewSweepTime1;
            data.Units = timeUnits;
            this.AddValue(data);
        }
        if (GateViewData.CheckIfVisible(info, "GateViewStartTime"))
        {
            NumericParamValue data = new NumericParamValue(this.Data, "GateViewStartTime", (IDictionary<string, string>) null, true);
            data.LabelFunc = SoftpanelResources.Methods.GateViewStartTime1;
            data.Units = timeUnits;
            this.AddValue(data);
        }
    }

    /// <summary>
    /// Visibility is opt-out: a name missing from VisibleState counts as visible. For example, with
    /// no "GateView" key this returns true, with "GateView" set to false it returns false, and with
    /// it set to true it returns true.
    /// </summary>
    private static bool CheckIfVisible(ValuesInfo info, string name)
    {
        return !info.VisibleState.ContainsKey(name) || info.VisibleState[name];
    }

    /// <summary>
    /// The selector offers only the sources listed in info.MiscItems["GateSource"], not every
    /// member of the underlying enum parameter.
    /// </summary>
    void AddSource(ValuesInfo info)
    {
        IEnumParameter gateSource = this.Data["GateSource"] as IEnumParameter;
        if (gateSource == null)
        {
            throw new ApplicationException("GateSource missing from the datadictionary");
        }
        EnumParamValue valueObject = new EnumParamValue(gateSource, info.MiscItems["GateSource"] as List<Object>, (string) null);
        valueObject.LabelFunc = SoftpanelResources.Methods.SelectGateSource;
        this.AddValue(valueObject);        
    }

    /// <summary>
    /// Maps the four generic keys (level, delay, delay state, slope) to video trigger parameter
    /// names on a clone of info, not on info itself, before generic handling.
    /// </summary>
    private void AddVideoTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();
        localInfo.KeyMap.Add("TriggerLevel", "Video Trigger Level");
        localInfo.KeyMap.Add("TriggerDelay", "Video Trigger Delay");
        localInfo.KeyMap.Add("TriggerDelayState", "Video Trigger Delay State");
        localInfo.KeyMap.Add("TriggerSlope", "Video Trigger Slope");
        this.AddGenericTriggerParameters(localInfo);
    }

    /// <summary>
    /// Only the slope key is remapped for line triggers.
    /// </summary>
    private void AddLineTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();
        localInfo.KeyMap.Add("TriggerSlope", "Line Trigger Slope");
        this.AddGenericTriggerParameters(localInfo);
    }

    /// <summary>
    /// Level and slope are remapped only when ExtTriggerPulseSetAvailable is true. Delay
    /// compensation is remapped only when ZeroSpanDelayCompAvailable is true and the parameter
    /// exists as an enabled IBooleanParameter. If neither condition holds, the clone goes on with
    /// no extra entries.
    /// </summary>
    private void AddExt1Trigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();
        if (this.Data.ExtTriggerPulseSetAvailable())
        {
            localInfo.KeyMap.Add("TriggerLevel", "External1 Trigger Level");
            localInfo.KeyMap.Add("TriggerSlope", "External1 Trigger Slope");
        }
        if (this.Data.ZeroSpanDelayCompAvailable())
        {
            // The as cast yields null when the entry is not an IBooleanParameter, and the key is
            // then not mapped.
            IBooleanParameter delayCompPar = this.Data["External1 Trigger Zero Span Delay Comp"] as IBooleanParameter;
            if (delayCompPar != null && delayCompPar.Enabled)
            {
                localInfo.KeyMap.Add("ZeroSpanDelayComp", "External1 Trigger Zero Span Delay Comp");
            }
        }
        this.AddGenericTriggerParameters(localInfo);
    }

    /// <summary>
    /// External 2 remaps level and slope without a pulse check. Its delay compensation depends only
    /// on the parameter being an enabled IBooleanParameter, with no ZeroSpanDelayCompAvailable
    /// check.
    /// </summary>
    private void AddExt2Trigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();
        localInfo.KeyMap.Add("TriggerLevel", "External2 Trigger Level");
        localInfo.KeyMap.Add("TriggerSlope", "External2 Trigger Slope");
        IBooleanParameter delayCompPar = this.Data["External2 Trigger Zero Span Delay Comp"] as IBooleanParameter;
        if (delayCompPar != null && delayCompPar.Enabled)
        {
            localInfo.KeyMap.Add("ZeroSpanDelayComp", "External2 Trigger Zero Span Delay Comp");
        }
        this.AddGenericTriggerParameters(localInfo);
    }

    /// <summary>
    /// RF burst values are built directly rather than through KeyMap. The order is level type,
    /// absolute level, relative level, slope, zero span delay compensation, then delay and delay
    /// state. Each helper skips its value when Data lacks the named parameter.
    /// </summary>
    private void AddRfBurstTrigger(ValuesInfo info)
    {
        AddRfBurstTriggerLevel();
        AddRfBurstAbsoluteTriggerLevel(UnitTerminations.AmplitudeUnits);
        AddRfBurstRelativeTriggerLevel();
        AddRfBurstTriggerSlope();
        AddRfBurstZeroSpanDelayComp();
        AddRfBurstTriggerDelay();
    }

    private void AddRfBurstTriggerLevel()
    {
        if (this.Data.Contains("RFBurst Trigger Level Type"))
        {
            // The choices are fixed to Relative and Absolute, in that order.
            EnumParamValue parameter = new EnumParamValue(this.Data, "RFBurst Trigger Level Type", new List<object>()
                {
                    RfBurstTriggerLevelType.Relative,
                    RfBurstTriggerLevelType.Absolute
                }, (IDictionary<string, string>)null);
            parameter.LabelFunc = SoftpanelResources.Methods.TriggerLevel;
            this.AddValue(parameter);
        }        
    }

    /// <summary>
    /// The absolute level uses the amplitude units passed in by the caller, while the relative
    /// level below parses its own dB unit.
    /// </summary>
    private void AddRfBurstAbsoluteTriggerLevel(Units amplUnits)
    {
        if (this.Data.Contains("RFBurst Trigger Level Abs"))
        {
            NumericParamValue parameter = new NumericParamValue(this.Data, "RFBurst Trigger Level Abs", (IDictionary<string, string>)null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.AbsoluteTrigLevel;
            parameter.Units = amplUnits;
            this.AddValue(parameter);
        }
    }

    private void AddRfBurstRelativeTriggerLevel()
    {
        if (this.Data.Contains("RFBurst Trigger Level Rel"))
        {
            NumericParamValue parameter = new NumericParamValue(this.Data, "RFBurst Trigger Level Rel", (IDictionary<string, string>)null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.RelativeTrigLevel;
            parameter.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            this.AddValue(parameter);
        }
    }

    /// <summary>
    /// Delay and delay state are checked separately, so the state toggle can appear without the
    /// numeric delay.
    /// </summary>
    private void AddRfBurstTriggerDelay()
    {
        if (this.Data.Contains("RFBurst Trigger Delay"))
        {
            NumericParamValue parameter = new NumericParamValue(this.Data, "RFBurst Trigger Delay", (IDictionary<string, string>)null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.TriggerDelay1;
            parameter.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            this.AddValue(parameter);
        }

        if (this.Data.Contains("RFBurst Trigger Delay State"))
        {
            this.AddValue(new BooleanParamValue(this.Data, "RFBurst Trigger Delay State", BoolLabelType.Text));
        }
    }

    private void AddRfBurstTriggerSlope()
    {
        if (this.Data.Contains("RFBurst Trigger Slope"))
        {
            EnumParamValue parameter = new EnumParamValue(this.Data, "RFBurst Trigger Slope", new List<object>()
                {
                    Slope.Positive,
                    Slope.Negative
                }, (IDictionary<string, string>)null);
            parameter.LabelFunc = SoftpanelResources.Methods.TriggerSlope1;
            this.AddValue(parameter);
        }
    }

    private void AddRfBurstZeroSpanDelayComp()
    {
        if (this.Data.Contains("RFBurst Trigger Zero Span Delay Comp"))
        {
            // Same pattern as GateState: the value is constructed with the Off label type and then
            // InitLabelType is set to Text.
            BooleanParamValue parameter = new BooleanParamValue(this.Data, "RFBurst Trigger Zero Span Delay Comp", (IDictionary<string, string>)null, BoolLabelType.Off);
            parameter.InitLabelType = BoolLabelType.Text;
            parameter.LabelFunc = SoftpanelResources.Methods.ZeroSpanDelayComp1;
            AddValue(parameter);
        }
    }

    /// <summary>
    /// Without a period parameter the method returns early, so the offset, reset action, sync
    /// source and sync holdoff values are all left out.
    /// </summary>
    private void AddPeriodicTimerTrigger(ValuesInfo info)
    {
        if (!this.Data.Contains("Periodic Timer Period"))
        {
            return;
        }
        NumericParamValue parameter = new NumericParamValue(this.Data, "Periodic Timer Period", (IDictionary<string, string>)null, true);
        parameter.LabelFunc = SoftpanelResources.Methods.Period;
        parameter.Units = UnitTerminations.TimeUnits;
        this.AddValue(parameter);
        
        if (this.Data.Contains("Periodic Timer Offset MUI"))
        {
            parameter = new NumericParamValue(this.Data, "Periodic Timer Offset MUI", (IDictionary<string, string>) null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.Offset;
            parameter.Units = UnitTerminations.TimeUnits;
            this.AddValue(parameter);
        }

        // The reset action is added even when there is no offset parameter; it then does nothing.
        ActionValue resetAction = new ActionValue("ResetOffsetDisplay", null);
        // The action runs ResetPeriodicTimerOffset when triggered, so it reads the offset
        // parameters at that moment rather than when the view is built.
        resetAction.Action = ResetPeriodicTimerOffset;
        resetAction.LabelFunc = SoftpanelResources.Methods.ResetOffsetDisplay;
        base.AddValue(resetAction);
        // The sync source needs both the parameter in Data and a "PeriodicSyncSrc" list in
        // MiscItems, and that list supplies the selector's choices.
        if (this.Data.Contains("Periodic Timer Sync Source") && info.MiscItems.ContainsKey("PeriodicSyncSrc"))
        {
            var valobj = new EnumParamValue(this.Data, "Periodic Timer Sync Source", (info.MiscItems["PeriodicSyncSrc"]) as List<object>, (IDictionary<string, string>) null);
            valobj.LabelFunc = SoftpanelResources.Methods.SyncSource;
            this.AddValue(valobj);            
        }
        if (this.Data.Contains("GateFrameSyncHoldoff"))
        {
            // This is the same opt-out rule as CheckIfVisible: a missing key means visible.
            if (!info.VisibleState.ContainsKey("GateFrameSyncHoldoff") || info.VisibleState["GateFrameSyncHoldoff"])
            {
                NumericParamValue syncHoldoff = new NumericParamValue(this.Data, "GateFrameSyncHoldoff", (IDictionary<string, string>)null, true);
                syncHoldoff.LabelFunc = SoftpanelResources.Methods.SyncHoldoff;
                syncHoldoff.Units = UnitTerminations.TimeUnits;
                this.AddValue(syncHoldoff);
            }
        }

        if (this.Data.Contains("GateFrameSyncHoldoffState"))
        {
            // The state toggle checks the "GateFrameSyncHoldoff" visibility key rather than its
            // own name, so hiding the holdoff hides both values.
            if (!info.VisibleState.ContainsKey("GateFrameSyncHoldoff") || info.VisibleState["GateFrameSyncHoldoff"])
            {
                this.AddValue(new BooleanParamValue(this.Data, "GateFrameSyncHoldoffState", BoolLabelType.Text));
            }
        }
    }

    /// <summary>
    /// TV line, field and standard are added directly. The clone then goes to generic handling with
    /// no new KeyMap entries, so only mappings already in info apply.
    /// </summary>
    private void AddTvTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();

        if (this.Data.Contains("TV Trigger Line"))
        {
            NumericParamValue parameter = new NumericParamValue(this.Data, "TV Trigger Line", (IDictionary<string, string>)null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.TVLine;
            this.AddValue(parameter);
        }


        if (this.Data.Contains("TV Trigger Field"))
        {
            // Null choices are passed for field and standard, unlike the slope selectors, which
            // fix their choices.
            EnumParamValue parameter = new EnumParamValue(this.Data, "TV Trigger Field", (IEnumerable<object>) null, (IDictionary<string, string>) null);
            parameter.LabelFunc = SoftpanelResources.Methods.Field;
            AddValue(parameter);
        }
        if (this.Data.Contains("TV Trigger Standard"))
        {
            EnumParamValue parameter = new EnumParamValue(this.Data, "TV Trigger Standard", (IEnumerable<object>)null, (IDictionary<string, string>)null);
            parameter.LabelFunc = SoftpanelResources.Methods.Standard;
            AddValue(parameter);
        }
        this.AddGenericTriggerParameters(localInfo);
    }

    /// <summary>
    /// Builds a line selector with one choice per index from 0 through MaxValue inclusive, labelled
    /// one higher. For example, MaxValue 7 gives keys 0 to 7 labelled with 1 to 8.
    /// </summary>
    private void AddPxiBackplaneTrigger(ValuesInfo info)
    {
        if (this.Data.Contains("Pxi Backplane Trigger Line"))
        {
            var dictionary = new Dictionary<object,LabelProvider>();            
            var triggerLine = this.Data.SafeGet<IIntParameter>("Pxi Backplane Trigger Line");

            for (int i = 0; i <= triggerLine.MaxValue; i++)
            {
                // lineNum is declared inside the loop so that each lambda captures its own copy. A
                // lambda capturing i would share the single loop variable and see its final value.
                int lineNum = i + 1;
                // The label is a delegate, so the format string is looked up when the label is
                // requested, not when the view is built.
                dictionary.Add(i, new LabelProvider() { LabelFunc = ()=>string.Format(SoftpanelResources.PxiLineFormat, lineNum) });
            }

            EnumParamValue parameter = new EnumParamValue(this.Data, "Pxi Backplane Trigger Line", dictionary, (IDictionary<string, string>)null);
            parameter.LabelFunc = SoftpanelResources.Methods.SelectPxiTriggerLineTitle;
            this.AddValue(parameter);
        }

        if (this.Data.Contains("Pxi Backplane Trigger Delay"))
        {
            NumericParamValue parameter = new NumericParamValue(this.Data, "Pxi Backplane Trigger Delay", (IDictionary<string, string>)null, true);
            parameter.LabelFunc = SoftpanelResources.Methods.TriggerDelay1;
            parameter.Units =  UnitTerminations.TimeUnits;
            this.AddValue(parameter);
        }

        if (this.Data.Contains("Pxi Backplane Trigger Delay State"))
        {
            this.AddValue(new BooleanParamValue(this.Data, "Pxi Backplane Trigger Delay State", BoolLabelType.Text));
        }

        if (this.Data.Contains("Pxi Backplane Trigger Slope"))
        {
            EnumParamValue parameter = new EnumParamValue(this.Data, "Pxi Backplane Trigger Slope", new List<object>()
                {
                    Slope.Positive,
                    Slope.Negative
                }, (IDictionary<string, string>)null);
            parameter.LabelFunc = SoftpanelResources.Methods.TriggerSlope1;
            this.AddValue(parameter);
        }
    }

    /// <summary>
    /// Protocol triggers remap only the delay and delay state keys. The three protocol methods
    /// differ only in the parameter names they map to.
    /// </summary>
    private void AddProtocolFrameAlignedTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();

        localInfo.KeyMap.Add("TriggerDelay", "Protocol FrameAligned Event Delay");
        localInfo.KeyMap.Add("TriggerDelayState", "Protocol FrameAligned Event Delay State");

        this.AddGenericTriggerParameters(localInfo);
    }

    private void AddProtocolChanDetectionTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();

        localInfo.KeyMap.Add("TriggerDelay", "Protocol ChanDetection Event Delay");
        localInfo.KeyMap.Add("TriggerDelayState", "Protocol ChanDetection Event Delay State");

        this.AddGenericTriggerParameters(localInfo);
    }

    private void AddProtocolEventTrigger(ValuesInfo info)
    {
        ValuesInfo localInfo = info.Clone();

        localInfo.KeyMap.Add("TriggerDelay", "Protocol Event Delay");
        localInfo.KeyMap.Add("TriggerDelayState", "Protocol Event Delay State");
        this.AddGenericTriggerParameters(localInfo);   
    }
    /// <summary>
    /// A new list is returned on every get, so a caller can change it without affecting later
    /// callers. It holds seven sources and excludes the video and protocol sources.
    /// </summary>
    static internal List<object> DefaultGateSourceList
    {
        get { return new List<object>{TriggerSource.LineTrigger, TriggerSource.Ext1, TriggerSource.Ext2, TriggerSource.RfBurst, TriggerSource.PeriodicTimer, TriggerSource.Tv, TriggerSource.PxiBackplane}; }
    }

    /// <summary>
    /// Three protocol sources plus Ext1, which is the only source shared with the default list.
    /// </summary>
    static internal List<object> DefaultProtocolGateSourceList    {
        get { return new List<object> { TriggerSource.ProtocolFrameAligned, TriggerSource.ProtocolChanDetection, TriggerSource.ProtocolEvent, TriggerSource.Ext1}; }
        
    }

    /// <summary>
    /// A source counts as valid when its member of the "GateSource" enum parameter is marked
    /// Enabled.
    /// </summary>
    static internal bool IsGateSourceValid(IDataDictionary data, TriggerSource trigger)
    {
        var dataSource = data.SafeGet<IEnumParameter>("GateSource");        
        return dataSource.GetEnumMemberInfo(trigger).Enabled;        
    }

    /// <summary>
    /// Gate view availability is read directly from the "ZeroSpanAvailable" entry of the
    /// "PlatformDatabase" Hashtable. A missing entry reads as null, and unboxing null to bool
    /// throws NullReferenceException.
    /// </summary>
    public static bool GateViewAvailable(IDataDictionary data)
    {
        Hashtable pd = (Hashtable)(object)data.SafeGet("PlatformDatabase");
        bool zsEnabled =  (bool)pd["ZeroSpanAvailable"];
        return zsEnabled;
    }
    /// <summary>
    /// This is the callback of the reset action built in AddPeriodicTimerTrigger.
    /// </summary>
    private void ResetPeriodicTimerOffset()
    {
        var offset = (this.Data["Periodic Timer Offset MUI"]) as ITimeParameter;
        var savedOffset = (this.Data["Periodic Timer Offset MUI Save"]) as ITimeParameter;
        // Moves the displayed offset into the saved offset and then zeroes the display, so the
        // total (saved plus displayed) stays the same. For example, saved 2 ms with 3 ms displayed
        // becomes saved 5 ms with 0 displayed. Without either parameter there is nothing to reset.
        if (offset == null || savedOffset == null)
        {
            return;
        }
        savedOffset.Value += offset.Value;
        offset.Value = 0;
    }
}
}
