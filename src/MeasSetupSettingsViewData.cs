/*
 * Builds the measurement setup settings page: averaging, auto couple, preset, and optional sweep,
 * capture and trigger values. A null info means the defaults are used. Exclusion keys in info
 * suppress averaging mode and auto couple. Label functions in info both relabel items and switch
 * optional items on. A nested undo item restores a saved state file on undo and presets on redo.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Generic;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Keysight.XFramework;

namespace Xsa.Presentation
{
  public class MeasSetupSettingsViewData : ViewData
  {
    public MeasSetupSettingsViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext context )
      : base( meas, info, context )
    {
      // AVERAGE MODE
      if ( info == null || !info.ExcludeKeys.Contains( "Average Mode" ) )
      {
        AddAverageMode();
      }

      // A label supplied by info replaces the default average count label and its note.
      if ( info != null && info.LabelFuncs != null  && info.LabelFuncs.ContainsKey("Average Number"))
      {
        AddNumericValue( "Average Number", Units.NoUnits, info.LabelFuncs["Average Number"], null, info, null );
      }
      else
      {
        // The key only switches the note on. The note text always comes from the resource method,
        // not from the dictionary entry.
        var noteFunc = info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("AverageHoldTraceNote")
          ? new System.Func<string>(Methods.AverageHoldTraceNote) : null;

        AddNumericValue( "Average Number", Units.NoUnits,
          Methods.AverageHoldNumberPipe, noteFunc, info, null );
      }

      // Averaging state is always added, whatever info holds.
      AddOnOffValue("Average State", Methods.Averaging, null, info);

      // A null info counts as not excluding anything, so auto couple is shown.
      if ( info == null || !info.ExcludeKeys.Contains( "AutoCoupleAction" ) )
      {
        AddValue( MeasSetupUtils.GetAutoCoupleValue( Data ) );
      }

      AddValue( MeasSetupUtils.GetPresetValue( Data, "Measurement Preset Immediate Action" ) );

      if (info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("SweepTime"))
      {
        // The default label is always overwritten here, because the outer test already found the
        // key.
        System.Func<string> labelFunc = Methods.SweepTime;
        if(info.LabelFuncs.ContainsKey("SweepTime"))
          labelFunc = info.LabelFuncs["SweepTime"];
          
        AddValue(new NumericParamValue(Data, "SweepTime", info.KeyMap, true) { LabelFunc = labelFunc, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)});
      }


      if (info != null && info.KeyMap.ContainsKey("SweepTimeAuto"))
      {
        // Starts in the auto label style instead of plain on/off.
        AddValue(new BooleanParamValue(Data, "SweepTimeAuto", info.KeyMap, BoolLabelType.OnOff) { InitLabelType = BoolLabelType.AutoPeak });
      }

      // Capture time needs both a label in info and the parameter in the data dictionary.
      if (info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("CaptureTime") && Data.Contains("CaptureTime"))
      {
        var ct = new NumericParamValue(Data,  "CaptureTime", null, true) {LabelFunc = info.LabelFuncs["CaptureTime"], Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)};
        // The modifier is null when MiscItems lacks the key or holds something that is not a
        // parameter value modifier.
        ct.Modifier = (info.MiscItems != null && info.MiscItems.ContainsKey("CaptureTime")) ? info.MiscItems["CaptureTime"] as ValueModifier<ParamValue> : null;
        AddValue(ct);
      }

      if (info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("CoupleTrigToNumTraces"))
      {
        AddValue(new BooleanParamValue(Data, "CoupleTrigToNumTraces", info.KeyMap, BoolLabelType.OnOff) { LabelFunc = info.LabelFuncs["CoupleTrigToNumTraces"], InitLabelType = BoolLabelType.AsIs });        
      }

      // Acquisitions per trigger is shown without units. It takes its optional modifier from
      // MiscItems the same way capture time does.
      if (info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("AcqsPerTrigger"))
      {
        var trigAcqs = new NumericParamValue(Data, "AcqsPerTrigger", info.KeyMap, true) { LabelFunc = info.LabelFuncs["AcqsPerTrigger"], Units = Units.NoUnits };
        trigAcqs.Modifier = (info.MiscItems != null && info.MiscItems.ContainsKey("AcqsPerTrigger")) ? info.MiscItems["AcqsPerTrigger"] as ValueModifier<ParamValue> : null;
        AddValue(trigAcqs);
      }

      if (info != null && info.LabelFuncs != null && info.LabelFuncs.ContainsKey("MaxCaptureTraces") && Data.Contains("MaxCaptureTraces"))
      {
        AddImmediateActionValue("MaxCaptureTraces", info.LabelFuncs["MaxCaptureTraces"], null, null);
      }

    }

    /// <summary>
    /// Maps the two exponential/repeat enum values to their display labels and adds the average
    /// mode selector under the long label.
    /// </summary>
    private void AddAverageMode()
    {
      var valuesMap = new Dictionary<object, LabelProvider>();
      valuesMap[ExpRepeatParameter.ExpRepeat.Exponential] = new LabelProvider { LabelFunc = Methods.Exponential };
      valuesMap[ExpRepeatParameter.ExpRepeat.Repeat] = new LabelProvider { LabelFunc = Methods.Repeat };
      var avgModeParam = Data.SafeGet<IEnumParameter>( "Average Mode" );
      var avgModeValue = new EnumParamValue( avgModeParam, valuesMap, "Average Mode" ) { LabelFunc = Methods.AverageModeLong };
      AddValue( avgModeValue );
    }

    /// <summary>
    /// Undo entry for a measurement preset. Undo recalls the state file saved before the preset,
    /// and redo runs the preset again. Added units are ignored, so the entry is not merged with
    /// others.
    /// </summary>
    private class MeasPresetUndoRedoItem : UndoRedoItem
    {
      private string _stateFile;

      public MeasPresetUndoRedoItem(Agilent.SA.Application.IMeasurement meas,
        string stateFile, System.Func<string> labelFunc, System.Action presetAction) : base(SoftpanelResources.MeasPreset, meas, labelFunc, false)
      {
        _stateFile = stateFile;

        OnlySourceChange = true;
      }

      public override void Add(IUndoRedoUnit unit)
      {
      }

      public override void Undo()
      {
        // Undo is skipped when no measurement is attached.
        if (_measurement != null)
        {
          _measurement.RecallState(_stateFile);
        }
      }

      public override void Redo()
      {
        _measurement.Preset();
      }

      protected override void Dispose( bool disposing )
      {
        // Disposing deletes the saved state file, so after disposal undo cannot restore the prior
        // state.
        if ( disposing && !string.IsNullOrEmpty( _stateFile ) )
        {
          System.IO.File.Delete( _stateFile );
        }

        base.Dispose( disposing );
      }
    }
  }
}
