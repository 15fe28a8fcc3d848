/*
 * Builds the soft-panel values for the trigger outputs: a mode choice and a polarity choice for
 * each of triggers 1 to 4, then the PXI source trigger mode, polarity and line. A value is added
 * only when its parameter exists in Data with the expected type. Availability comes from the
 * platform database held in the static _pdb and from license checks. Each visibility flag is
 * evaluated once, when the constructor passes it. GenerateTrigOutEntries picks each trigger's mode
 * list and switches triggers 2 and 4 to internal-source modes when a licensed signal source is
 * present.
 */
using System.Collections;
using System.Collections.Generic;

using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation
{
  internal class TriggerOutputViewData : ViewData
  {
    #region Fields

    /// <summary>
    /// Separate from OutputViewData's field of the same name. It is shared by all instances of this
    /// class and overwritten by each constructor.
    /// </summary>
    protected static Hashtable _pdb;

    #endregion

    #region Constructors

    public TriggerOutputViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
      : base(meas, info, context)
    {
      // Must run first, because the IsTrig properties passed below read this table.
      _pdb = Data.SafeGet<Hashtable>("PlatformDatabase");

      AddTriggerValues(Data, 1, "Trig1Out",
        SoftpanelResources.Methods.Trig1Out, IsTrig1OutAvailable,
        "Trig1OutPolarity",
        SoftpanelResources.Methods.Trig1OutPolarity, IsTrig1PolarityAvailable);

      AddTriggerValues(Data, 2, "Trig2Out",
       SoftpanelResources.Methods.Trig2Out, IsTrig2OutAvailable,
       "Trig2OutPolarity",
       SoftpanelResources.Methods.Trig2OutPolarity, IsTrig2PolarityAvailable);

      AddTriggerValues(Data, 3, "Trig3Out",
       SoftpanelResources.Methods.Trig3Out, IsTrig3OutAvailable,
       "Trig3OutPolarity",
       SoftpanelResources.Methods.Trig3OutPolarity, IsTrig3PolarityAvailable);

      AddTriggerValues(Data, 4, "Trig4Out",
       SoftpanelResources.Methods.Trig4Out, IsTrig4OutAvailable,
       "Trig4OutPolarity",
       SoftpanelResources.Methods.Trig4OutPolarity, IsTrig4PolarityAvailable);

      AddPxiSourceTriggerValues(Data);
    }

    /// <summary>
    /// The visibility arguments are plain bools, so visibility reflects availability at
    /// construction. The mode value gets the filtered list from GenerateTrigOutEntries; the
    /// polarity value gets no entry list.
    /// </summary>
    private void AddTriggerValues(IDataDictionary data, int trigNum,
      string trigOutKey, System.Func<string> labelFunc, bool isVisible,
      string polarityKey, System.Func<string> polarityLabelFunc, bool isPolarityVisible)
    {
      var trigOut = data[trigOutKey] as IEnumParameter;
      if (trigOut != null)
      {
        var filteredList = GenerateTrigOutEntries(trigOut, trigNum);
        AddValue(new EnumParamValue(trigOut, filteredList)
        {
          LabelFunc = labelFunc,
          IsVisible = isVisible
        });
      }

      var trigPol = data[polarityKey] as IEnumParameter;
      if (trigPol != null)
      {
        AddValue(new EnumParamValue(trigPol)
        {
          LabelFunc = polarityLabelFunc,
          IsVisible = isPolarityVisible
        });
      }
    }

    private List<object> GenerateTrigOutEntries(IEnumParameter trigOut, int triggerNum)
    {
      // Only triggers 2 and 4 qualify, and only with both the database's signal source flag and
      // the instrument license.
      bool isInternalSourceCapable = (triggerNum == 2 || triggerNum == 4) &&
        _pdb.SafeGet<bool>("SignalSourceAvailable") && LicenseUtil.InstrumentSupportsInternalSource;

      var hList = new List<object>();

      hList.Add(TrigOutMode.Off);
      // This branch and the next are exclusive. A trigger without the internal source gets Off
      // plus the sweep, gate, arm, cal, lock and trigger-in modes, with InputTrigger added only
      // under an ESC license. An internal-source trigger gets Off plus four source modes. Before
      // any receiver modes, trigger 1 without ESC gets 7 entries and trigger 2 with a source gets
      // 5.
      if (!isInternalSourceCapable)
      {
        hList.Add(TrigOutMode.Sweeping);
        hList.Add(TrigOutMode.GateIn);
        hList.Add(TrigOutMode.TriggerArmIn);
        hList.Add(TrigOutMode.Cal);
        hList.Add(TrigOutMode.LmpllLock);
        if (EscUtils.EscLicensed)
          hList.Add(TrigOutMode.InputTrigger);
        hList.Add(TrigOutMode.TriggerIn);
      }
      if (isInternalSourceCapable)
      {
        hList.Add(TrigOutMode.SrcIdle);
        hList.Add(TrigOutMode.SrcWaiting);
        hList.Add(TrigOutMode.SrcPulseOut);
        hList.Add(TrigOutMode.SrcEvenPulseOut);
      }
      // All six receiver modes are appended whenever the parameter enables any one of them.
      if (AreReceiverTriggersNeeded(trigOut))
      {
        hList.Add(TrigOutMode.AcquisitionInProgress);
        hList.Add(TrigOutMode.AcquisitionComplete);
        hList.Add(TrigOutMode.RangeComplete);
        hList.Add(TrigOutMode.ScanMarker);
        hList.Add(TrigOutMode.ScanPause);
        hList.Add(TrigOutMode.LogSweepMarker);
      }
      return hList;
    }

    private void AddPxiSourceTriggerValues(IDataDictionary data)
    {
      var pxiSrcTrigOut = data["Pxi Source Trigger Out"] as IEnumParameter;
      if (pxiSrcTrigOut != null)
      {
        var filteredList = new List<object>();
        filteredList.Add(TrigOutMode.Off);
        filteredList.Add(TrigOutMode.SrcIdle);
        filteredList.Add(TrigOutMode.SrcWaiting);
        filteredList.Add(TrigOutMode.SrcPulseOut);
        filteredList.Add(TrigOutMode.SrcEvenPulseOut);
        AddValue(new EnumParamValue(pxiSrcTrigOut, filteredList)
        {
          LabelFunc = SoftpanelResources.Methods.PxiSrcTrigOutTitle,
          IsVisible = IsPxiTrigSrcOutAvailable,
        });
      }

      var pxiSrcTrigPol = data["Pxi Source Trigger Out Polarity"] as IEnumParameter;
      if (pxiSrcTrigPol != null)
      {
        AddValue(new EnumParamValue(pxiSrcTrigPol)
        {
          LabelFunc = SoftpanelResources.Methods.SrcTrigOutPolarity,
          IsVisible = IsPxiTrigSrcOutAvailable,
        });
      }

      var pxiSrcTrigOutLine = data["Pxi Source Trigger Out Line"]
        as IIntParameter;
      if (pxiSrcTrigOutLine != null)
      {
        var entries = new Dictionary<object, LabelProvider>();
        for (int i = 0; i <= pxiSrcTrigOutLine.MaxValue; i++)
        {
          // A per-iteration copy is needed because a C# for loop shares i across iterations. A
          // lambda that captured i would format MaxValue + 1 on every line.
          var lineNum = i + 1;
          entries.Add(i, new LabelProvider()
          {
            LabelFunc = () =>
              {
                return string.Format(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.PxiLineFormat, lineNum);
              }
          });
        }
        var pxiSrcLine = new EnumParamValue(data, "Pxi Source Trigger Out Line", entries)
        {
          LabelFunc = SoftpanelResources.Methods.SelectPxiTriggerLineTitle,
          IsVisible = IsPxiTrigSrcOutAvailable,
        };
        AddValue(pxiSrcLine);
      }
    }

    /// <summary>
    /// A null parameter gives false.
    /// </summary>
    protected bool AreReceiverTriggersNeeded(IEnumParameter trigOut)
    {
      if (trigOut == null)
        return false;
      return 
        (trigOut.GetEnumMemberInfo(TrigOutMode.AcquisitionInProgress).Enabled) ||
        (trigOut.GetEnumMemberInfo(TrigOutMode.AcquisitionComplete).Enabled) ||
        (trigOut.GetEnumMemberInfo(TrigOutMode.RangeComplete).Enabled) ||
        (trigOut.GetEnumMemberInfo(TrigOutMode.ScanMarker).Enabled) ||
        (trigOut.GetEnumMemberInfo(TrigOutMode.ScanPause).Enabled) ||
        (trigOut.GetEnumMemberInfo(TrigOutMode.LogSweepMarker).Enabled);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Also hides the polarity choice for triggers 2 and 4 and gates the PXI source values.
    /// </summary>
    protected bool IsInternalSourceAvailable
    {
      get
      {
        return _pdb.SafeGet<bool>("SignalSourceAvailable") && LicenseUtil.InstrumentSupportsInternalSource;
      }
    }

    public bool IsTrig1OutAvailable
    {
      get
      {
        return _pdb != null && _pdb.SafeGet("External1 Trigger Available", false);
      }
    }

    public bool IsTrig2OutAvailable
    {
      get { return _pdb != null && _pdb.SafeGet("Trig2OutAvail", false); }
    }

    public bool IsTrig3OutAvailable
    {
      get
      {
        return _pdb != null && _pdb.SafeGet("External3 Trigger Out Available", false);
      }
    }

    public bool IsTrig4OutAvailable
    {
      get
      {
        return _pdb != null && _pdb.SafeGet("External4 Trigger Available", false);
      }
    }

    public bool IsPxiTrigSrcOutAvailable
    {
      get
      {
        // Needs the backplane trigger and the internal source, which matches the PXI entry list of
        // source-only modes.
        return _pdb != null && _pdb.SafeGet("Pxi Backplane Trigger Available", false)
          && IsInternalSourceAvailable;
      }
    }

    public bool IsTrig1PolarityAvailable
    {
      get { return IsTrig1OutAvailable; }
    }

    public bool IsTrig2PolarityAvailable
    {
      // Hidden exactly when GenerateTrigOutEntries gives trigger 2 only source modes; trigger 4
      // follows the same rule.
      get { return IsTrig2OutAvailable && !IsInternalSourceAvailable; }
    }

    public bool IsTrig3PolarityAvailable
    {
      get { return IsTrig3OutAvailable; }
    }

    public bool IsTrig4PolarityAvailable
    {
      get { return IsTrig4OutAvailable && !IsInternalSourceAvailable; }
    }

    #endregion
  }
}
