/*
 * Builds the soft-panel values for the instrument's output settings: analog out, the digital bus
 * and its mark bits, aux IF out with its frequency fields, IQ cal out, ext IF out and IF2 out. The
 * constructor looks up each parameter in Data and adds a value only when that parameter exists
 * with the expected type, so a missing feature adds nothing. Most visibility flags come from the
 * platform database kept in the static _pdb and are read once, at construction. The aux IF fields
 * are the exception: OnAuxIFOutSelectionChanged refreshes them when the aux IF selection, the IF
 * path or the presumed IF bandwidth parameter changes.
 */
using Xsa.Measurement.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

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
  internal class OutputViewData : ViewData
  {
    #region Fields

    /// <summary>
    /// Static, so every instance shares one table and each constructor overwrites it. Until a
    /// constructor has stored it, the static IsWidebandDigitalBusAvailable returns false.
    /// </summary>
    protected static Hashtable _pdb;
    protected IEnumParameter _auxIfOutParam;
    protected LocalStringValue _secondIFFreqValue;
    protected IFrequencyParameter _auxIFFreqParam;
    protected IEnumParameter _ifPathSelection;
    protected NumericParamValue _auxIFFreqValue;

    protected MeasEnumSupportTable<AnalogOutMode> _analogOutSupportTable;

    #endregion

    #region Constructors

    public OutputViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
      : base(meas, info, context)
    {
      // Must come before the property reads below, since the analog out, digital bus and aux IF
      // availability checks all consult this table.
      _pdb = Data.SafeGet<Hashtable>("PlatformDatabase");

      var analogOut = Data["Analog Out"] as IEnumParameter;
      if (analogOut != null)
      {
        // Holds LogIfLog and LogIfLin unconditionally, plus every mode that IoUtils reports as
        // unavailable. GenerateList receives this set, not the list of available modes. SortedSet
        // keeps each mode once, in ascending enum value order.
        var analogModeSet = new SortedSet<AnalogOutMode>();
        analogModeSet.Add(AnalogOutMode.LogIfLog);
        analogModeSet.Add(AnalogOutMode.LogIfLin);
        if (!IoUtils.AnalogOutIsAvailable)
          analogModeSet.Add(AnalogOutMode.Log);
        if (!IoUtils.LogVideoIsAvailable)
          analogModeSet.Add(AnalogOutMode.LogVideo);
        if (!IoUtils.LinVideoIsAvailable)
          analogModeSet.Add(AnalogOutMode.LinVideo);
        if (!IoUtils.DemodAudioIsAvailable)
          analogModeSet.Add(AnalogOutMode.DemodAudio);

        _analogOutSupportTable = Data["AnalogOutSupported"]
          as MeasEnumSupportTable<AnalogOutMode>;
        if (_analogOutSupportTable != null)
        {
          // Only modes not yet in the set are checked against the support table, and any whose
          // entry is hidden or disabled is added. For example, a mode that IoUtils reports as
          // available but that the table marks disabled still ends up in the set.
          foreach (AnalogOutMode mode in Enum.GetValues(typeof(AnalogOutMode)))
          {
            if (!analogModeSet.Contains(mode))
            {
              var suppEntry = _analogOutSupportTable[mode];
              if (!suppEntry.Visible || !suppEntry.Enabled)
                analogModeSet.Add(mode);
            }
          }
        }
        var analogOutValue = new EnumParamValue(analogOut,
          EnumParamValue.GenerateList(analogModeSet), null)
        {
          LabelFunc = SoftpanelResources.Methods.AnalogOut,
          IsVisible = IsAnalogOutAvailable
        };
        AddValue(analogOutValue);
        // The auto/manual companion is added only if analog out is available at construction time.
        // The IsVisible value set above is also fixed at that moment.
        if (IsAnalogOutAvailable)
          AddAutoManualValue("Analog Out Auto");
      }

      var digitalBusOut = Data["Digital Bus LVDS Out"] as IBooleanParameter;
      if (digitalBusOut != null)
      {
        var boolNumVal = new BooleanParamValue(digitalBusOut)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.DigitalBusOut,
          IsVisible = IsDigitalBusAvailable,
        };
        AddValue(boolNumVal);
      }

      var dataStreamEnabled = Data["Digital Bus Wideband"] as IBooleanParameter;
      if (dataStreamEnabled != null)
      {
        var boolNumVal = new BooleanParamValue(dataStreamEnabled)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.WidebandDigitalBus,
          IsVisible = IsWidebandDigitalBusAvailable,
        };
        AddValue(boolNumVal);
      }

      var dataStream = Data["Digital Bus Wideband Data"] as IEnumParameter;
      if (dataStream != null)
      {
        var dataStreamValue = new EnumParamValue(dataStream)
        {
          LabelFunc = SoftpanelResources.Methods.DataStream,
          Modifier = new ValueModifier<ParamValue>(AdjustDataStreamVisibility, dataStreamEnabled)
        };
        AddValue(dataStreamValue);
      }

      AddStreamMarkBitValues(this, Data);

      _auxIfOutParam = Data["Aux IF Out"] as IEnumParameter;
      if (_auxIfOutParam != null)
      {
        // Collects the aux IF out modes that IoUtils reports as unavailable. As with analog out,
        // GenerateList receives this list of unavailable modes.
        var hList = new List<AuxIFOutMode>();
        foreach (AuxIFOutMode i in Enum.GetValues(typeof(AuxIFOutMode)))
        {
          if (!IoUtils.AuxIfOutSelectionIsAvailable(i))
            hList.Add(i);
        }
        var auxIFOutValue = new EnumParamValue(_auxIfOutParam,
          EnumParamValue.GenerateList(hList), null)
        {
          LabelFunc = SoftpanelResources.Methods.AuxIFOut,
          IsVisible = IsAuxIFOutAvailable,
          OnChange = OnAuxIFOutSelectionChanged,
        };
        AddValue(auxIFOutValue);
        // The initial text skips the line wrapping that OnAuxIFOutSelectionChanged applies later.
        _secondIFFreqValue = new LocalStringValue("SecondIfMHzValue")
        {
          LabelFunc = SoftpanelResources.Methods.SecondIF,
          IsVisible = IsSecondIFSelected,
          Value = IoUtils.AuxIFOutSecondIFFreqText(Data),
        };
        AddValue(_secondIFFreqValue);
        _auxIFFreqParam = Data["Aux IF Freq"] as IFrequencyParameter;
        // This parameter is optional. If it is missing, _auxIFFreqValue stays null, and the change
        // handler checks for that.
        if (_auxIFFreqParam != null)
        {
          _auxIFFreqValue = new NumericParamValue(_auxIFFreqParam, null, true)
          {
            LabelFunc = SoftpanelResources.Methods.ArbitraryIFFreq,
            Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
            IsVisible = IsArbitraryIFSelected,
          };
          AddValue(_auxIFFreqValue);
        }
        _ifPathSelection = Data["IFPathSelection"] as IEnumParameter;
        // Registered even when IFPathSelection is absent, so a change under this dependency key
        // always refreshes the aux IF fields.
        AddValue(new DependencyValue(Data, "IFPathSelection_DepValue")
        {
          ChangedAction = OnAuxIFOutSelectionChanged
        });
        if (_ifPathSelection != null)
        {
          // The bandwidth dependency needs both IFPathSelection and a bandwidth parameter found by
          // IoUtils. It uses that parameter's key.
          var presumedIfBwParameter = IoUtils.FindIfbwParameter(Data);
          if (presumedIfBwParameter != null)
          {
            AddValue(new DependencyValue(Data, "Presumed IF BW Parameter", presumedIfBwParameter.Key)
            {
              ChangedAction = OnAuxIFOutSelectionChanged
            });
          }
        }
      }

      var bbiqCalOut = Data["BBIQ CalOut State"] as IEnumParameter;
      if (bbiqCalOut != null)
      {
        var bbiqCalOutValue = new EnumParamValue(bbiqCalOut)
        {
          LabelFunc = SoftpanelResources.Methods.IQCalOut,
          IsVisible = IsBbiqLicensed,
        };
        AddValue(bbiqCalOutValue);
      }

      var extIfOut = Data.SafeGetIfExists<IBooleanParameter>("ExtIFOut");
      if (extIfOut != null)
      {
        var boolNumVal = new BooleanParamValue(extIfOut)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.ExtIfOut,
          IsVisible = IsExtIfOutAvailable,
        };
        AddValue(boolNumVal);
      }

      var if2Out = Data.SafeGetIfExists<IBooleanParameter>("IF2Out");
      // This is a direct cast. A null entry yields null, which the visibility check below allows
      // for. An entry of any other type throws InvalidCastException.
      var measCore = (MeasConfig)Data["MeasConfig"];
      if (if2Out != null)
      {
        var boolNumVal = new BooleanParamValue(if2Out)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.IF2Out,
          IsVisible = IsIF2OutAvailable && measCore != null && measCore.SupportAuxWB,
        };
        AddValue(boolNumVal);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds up to four values: the enable state and the bit selection for mark 1 and for mark 2.
    /// Each is skipped if its parameter is missing or has another type. All four take their
    /// visibility from the static wideband flag, read once, so _pdb must already hold the platform
    /// database.
    /// </summary>
    public static void AddStreamMarkBitValues(ViewData owner, IDataDictionary data)
    {
      var mark1EnableBit = data["Digital Bus Mark 1 State"] as IBooleanParameter;
      if (mark1EnableBit != null)
      {
        var ownerMark1En = owner;
        var mark1EnableBitValue = new BooleanParamValue(mark1EnableBit)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.MarkBit1,
          IsVisible = IsWidebandDigitalBusAvailable,
        };
        ownerMark1En.AddValue(mark1EnableBitValue);
      }

      var mark2EnableBit = data["Digital Bus Mark 2 State"] as IBooleanParameter;
      if (mark2EnableBit != null)
      {
        var ownerMark2En = owner;
        var mark2EnableBitValue = new BooleanParamValue(mark2EnableBit)
        {
          InitLabelType = BoolLabelType.OffOnText,
          LabelFunc = SoftpanelResources.Methods.MarkBit2,
          IsVisible = IsWidebandDigitalBusAvailable,
        };
        ownerMark2En.AddValue(mark2EnableBitValue);
      }

      var mark1SetBit = data["Digital Bus Mark 1"] as IEnumParameter;
      if (mark1SetBit != null)
      {
        var ownerMark1 = owner;
        var mark1BitValue = new EnumParamValue(mark1SetBit)
        {
          LabelFunc = SoftpanelResources.Methods.SelectMarkBit1,
          IsVisible = IsWidebandDigitalBusAvailable,
        };
        ownerMark1.AddValue(mark1BitValue);
      }

      var mark2SetBit = data["Digital Bus Mark 2"] as IEnumParameter;
      if (mark2SetBit != null)
      {
        var ownerMark2 = owner;
        var mark2BitValue = new EnumParamValue(mark2SetBit)
        {
          LabelFunc = SoftpanelResources.Methods.SelectMarkBit2,
          IsVisible = IsWidebandDigitalBusAvailable,
        };
        ownerMark2.AddValue(mark2BitValue);
      }
    }

    /// <summary>
    /// Rebuilds the second IF text from Data, then sets both aux IF fields' visibility from the
    /// current selection. Text longer than 11 characters has every space replaced by a line break:
    /// a 12-character text with one space becomes two lines, while an 11-character text stays as it
    /// is. This handler is attached only where _secondIFFreqValue is created, so that field is set
    /// here.
    /// </summary>
    private void OnAuxIFOutSelectionChanged()
    {
      var secondIfText = IoUtils.AuxIFOutSecondIFFreqText(Data);
      if (secondIfText.Length > 11)
        secondIfText = secondIfText.Replace(" ", Environment.NewLine);
      _secondIFFreqValue.Value = secondIfText;
      _secondIFFreqValue.IsVisible = IsSecondIFSelected;
      if (_auxIFFreqValue != null)
        _auxIFFreqValue.IsVisible = IsArbitraryIFSelected;
    }

    #endregion

    #region Properties

    public bool IsDigitalBusAvailable
    {
      get { return _pdb != null && _pdb.SafeGet("DigBusAvail", false); }
    }

    public bool IsAuxIFOutAvailable
    {
      // Checks only that the key is present, whatever its value, together with the aux IF hardware
      // reported by IoUtils.
      get { return _pdb.Contains("AuxIFOutAvailable") && IoUtils.AuxIFOutHwIsAvailable; }
    }

    public bool IsSecondIFSelected
    {
      get
      {
        return IsAuxIFOutAvailable &&
               (AuxIFOutMode) _auxIfOutParam.Value == AuxIFOutMode.Second_IF;
      }
    }

    public bool IsArbitraryIFSelected
    {
      get
      {
        return IsAuxIFOutAvailable &&
               (AuxIFOutMode) _auxIfOutParam.Value == AuxIFOutMode.Arbitrary_IF;
      }
    }

    public bool IsBbiqLicensed
    {
      get { return IoUtils.BbiqIsLicensed; }
    }

    public bool IsExtIfOutAvailable
    {
      get { return IoUtils.ExtIFOutIsAvailable; }
    }
    public bool IsIF2OutAvailable
    {
      get { return IoUtils.IF2OutIsAvailable; }
    }

    /// <summary>
    /// Gets a value indicating whether the GUI displays
    /// the wideband digital bus controls.
    /// </summary>
    public static bool IsWidebandDigitalBusAvailable
    {
      get
      {
        // Static so the static AddStreamMarkBitValues can read it.
        return _pdb != null && _pdb.SafeGet("DigBusWidebandAvail", false);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the GUI displays
    /// the analog out controls.
    /// </summary>
    public bool IsAnalogOutAvailable
    {
      get
      {
        return _pdb != null &&
          _pdb.SafeGet("AnalogOutConfigAvailable", false);
      }
    }

    /// <summary>
    /// Serves as the data-stream value's modifier. It shows that value only while the "Digital Bus
    /// Wideband" value exists and is on, and hides it when that value was never added because the
    /// wideband parameter was missing.
    /// </summary>
    public void AdjustDataStreamVisibility(ParamValue dataStream)
    {
      BooleanParamValue dataStreamEnabled;
      if (TrySafeGetValue("Digital Bus Wideband", out dataStreamEnabled))
        dataStream.IsVisible = (bool)dataStreamEnabled.Value;
      else
        dataStream.IsVisible = false;
    }
    #endregion
  }
}
