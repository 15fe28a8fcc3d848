/*
 * Builds the result summary for the tuned RF level measurement as a list of labels, each with a
 * text function and a modifier. The constructor calls Initialize, which sets the window title and
 * name and then has ConfigureResultsTable look up parameters from the view data and add the labels
 * in display order. Status labels show or hide themselves from a boolean parameter. Text labels
 * get their strings from GetTunedRange, GetReference, GetResult or GetTimeRemaining, and are
 * refreshed when one of their watched keys changes. The two static GetFormattedValue overloads
 * show NaN amplitudes as "---".
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Trfl
{
  using System;
  using System.Text;
  using SA = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
  using DP = Keysight.SA.Data;
  using Keysight.XFramework.Common;
  using Keysight.XFramework.Presentation;
  using Agilent.SA.InstInterfaces;
  using Agilent.SA.Types;

  /// <summary>
  /// Result View Model to display result of Tuned RF Level measurement
  /// </summary>
  [View(typeof(TrflResultView))]
  public class TrflResultViewModel : ResultViewModelEx
  {
    /// <summary>
    /// Static, so every instance shares this one builder; GetReference clears it before building
    /// each string.
    /// </summary>
    private static StringBuilder _sb = new StringBuilder();

    // constructor
    public TrflResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
      base(viewData, parent, locator, serviceContext)
    {
      // Initialize runs here only when the object is exactly this type, so a subclass instance
      // skips it and has to arrange its own initialization.
      if(this.GetType() == typeof(TrflResultViewModel))
      {
        this.Initialize();
      }
    }

    // member function

    private void Initialize()
    {
      // Base initialization runs first, and only then are the title, name and result labels set
      // up.
      base.Initialize();
      this.ResultName = SA.Result;
      this.ResultNumber = 1;
      this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SA.Methods.Result);
      this.Name.GetFunction = SA.Methods.Result;
      ConfigureResultsTable();
    }

    private void ConfigureResultsTable()
    {
      // grab model
      var model = base.Data;

      // parameters that get bound to the view
      var tunedRange = model.SafeGet<DP.IIntParameter>(UiMsmtKeys.TunedRange);
      // These parameter objects are captured by the modifier lambdas below, so each lambda reads
      // the current Value when it runs, not the value at setup time.
      var sigHi = model.SafeGet<DP.IBooleanParameter>("SigHigh");
      var uncal = model.SafeGet<DP.IBooleanParameter>(UiAppKeys.Uncal);
      var recal = model.SafeGet<DP.IBooleanParameter>(UiAppKeys.Recal);
      var calibrating = model.SafeGet<DP.IBooleanParameter>(UiAppKeys.Calibrating);
      var tunedLevel = model.SafeGet<DP.IAmplitudeParameter>(MmrAmptd.Key.TunedRFLevel);
      var relativeLevel = model.SafeGet<DP.IRelativeAmplitudeParameter>(MmrAmptd.Key.RatioTunedRfLevelLog);
      var reference = model.SafeGet<DP.IAmplitudeParameter>(UiMsmtKeys.RatioReference);
      var displayMode = model.SafeGet<DP.IEnumParameter<DisplayMode>>("DisplayMode");
      var measMode = model.SafeGet<DP.IEnumParameter<FmtAmplitudeType>>("MeasurementMode");
      var pmError = model.SafeGet<DP.IBooleanParameter>("PmError");
      var pmNotReady = model.SafeGet<DP.IBooleanParameter>("PmNotReady");
      var yUnitParameter = model.SafeGet<DP.IAmplitudeUnitParameter>("Y Axis Unit");      
      var timeRemaining = model.SafeGet<DP.ITimeParameter>(UiAppKeys.RemainingTime);

      // add to the view
      var label = new LocalLabelEx("TunedRange");
      {
        // The text is rebuilt by GetTunedRange, and the refresh modifier watches the TunedRange
        // key so the shown index follows changes.
        label.LabelFunc = this.GetTunedRange;
        label.Modifier = CreateRefreshModifier(UiMsmtKeys.TunedRange);
      }
      this.AddValue(label);

      label = new LocalLabelEx("Calibrating");
      {
        label.LabelFunc = SA.Methods.Calibrating;
        // Shown only while the calibrating flag is true; the flag parameter passed after the
        // action is the modifier's trigger.
        label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = calibrating.Value, calibrating);
      }
      this.AddValue(label);

      label = new LocalLabelEx("SignalHigh");
      {
        label.LabelFunc = SA.Methods.SigHi;
        label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = sigHi.Value, sigHi);
      }
      this.AddValue(label);

      label = new LocalLabelEx("UnCal");
      {
        label.LabelFunc = SA.Methods.Uncal_shortform;
        label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = uncal.Value, uncal);
      }
      this.AddValue(label);

      label = new LocalLabelEx("ReCal");
      {      
        label.LabelFunc = SA.Methods.Recal;
        label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = recal.Value, recal);
      }
      this.AddValue(label);

      label = new LocalLabelEx("Reference");
      label.LabelFunc = this.GetReference;
      label.Modifier = new ValueModifier<LocalLabelEx>(base.Data, lb =>
      {
        lb.RefreshMetadata();
        // This visibility test matches the two branches in GetReference, so the label is hidden in
        // exactly the case where the reference value would be left empty inside the parentheses.
        lb.IsVisible = displayMode.Value == DisplayMode.Ratio || measMode.Value == FmtAmplitudeType.Rel;
      }, "DisplayMode", UiMsmtKeys.RatioReference, UiMsmtKeys.YAxisUnit, MmrAmptd.Key.MeasurementMode, 
          MmrAmptd.Key.RelativeReference
      );
      this.AddValue(label);

      label = new LocalLabelEx("TrflResult");
      label.LabelFunc = this.GetResult;
      // Any of these keys triggers a refresh, because GetResult chooses among all of these
      // parameters depending on the measurement mode, display mode and unit.
      label.Modifier = CreateRefreshModifier(
        MmrAmptd.Key.TunedRFLevel, 
        MmrAmptd.Key.RelativeTunedRfLevel, 
        MmrAmptd.Key.RatioTunedRfLevelLog,
        MmrAmptd.Key.RatioTunedRfLevelLin, 
        MmrAmptd.Key.MeasurementMode, 
        MmrAmptd.Key.DisplayMode,
        MmrGraph.Key.DisplayUnit);
      this.AddValue(label);

      label = new LocalLabelEx("PmError");
      label.LabelFunc = SA.Methods.PMError;
      label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = pmError.Value, pmError);
      this.AddValue(label);

      label = new LocalLabelEx("PmNotReady");
      label.LabelFunc = SA.Methods.PMNotReady;
      label.Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = pmNotReady.Value, pmNotReady);
      this.AddValue(label);

      label = new LocalLabelEx("TimeRemaining");
      label.LabelFunc = this.GetTimeRemaining;
      label.Modifier = new ValueModifier<LocalLabelEx>(lb =>
      {
        lb.RefreshMetadata();
        // Hidden while the remaining time is NaN; the metadata is refreshed first so the text is
        // current whenever the label is shown.
        lb.IsVisible = !double.IsNaN(timeRemaining.Value);
      }, timeRemaining);
      this.AddValue(label);
    }

    private ValueModifier<LocalLabelEx> CreateRefreshModifier(params object[] actionTriggers)
    {
      // Builds a modifier whose only action is RefreshMetadata on the label, bound to the view
      // data, with the given keys as triggers.
      return new ValueModifier<LocalLabelEx>(base.Data, lb => lb.RefreshMetadata(),actionTriggers);
    }

    /// <summary>
    /// Get string with current tuned range index for display in the result.
    /// </summary>
    string GetTunedRange()
    {
      var tunedRange = base.Data.SafeGet<DP.IIntParameter>(UiMsmtKeys.TunedRange);
      // The result is the range resource text, a space and the integer index; for example, index 2
      // gives the range text followed by " 2".
      return $"{SA.Range} {tunedRange.Value}";
    }

    /// <summary>
    /// Get reference level for display in the result.
    /// </summary>
    string GetReference() 
    {
      // grab our variables
      var measMode = base.Data.SafeGet<DP.IEnumParameter<FmtAmplitudeType>>("MeasurementMode");
      var yDispMode = base.Data.SafeGet<DP.IEnumParameter<DisplayMode>>("DisplayMode");
      var refLevel = this.Data.SafeGet<DP.IAmplitudeParameter>("RatioReference");
      var relativeReference = this.Data.SafeGet<DP.IAmplitudeParameter>("RelativeReference");

      // format the string
      _sb.Clear();
      // The prefix is the Rel resource text, "( ", the Ref resource text and a space; the
      // reference value and ")" are appended after it.
      _sb.Append(SA.Rel);
      _sb.Append("( ");
      _sb.Append(SA.Ref);
      _sb.Append(" ");

      var refLevelStr = GetFormattedValue(refLevel);

      // Rel mode
      if (measMode.Value == FmtAmplitudeType.Rel)
      {
        // Rel mode is tested first, so when the measurement mode is Rel and the display is also
        // Ratio, the relative reference is shown rather than the ratio reference.
        _sb.Append(GetFormattedValue(relativeReference));
      }
      // Ratio mode -> Display A/R
      else if (yDispMode.Value == DisplayMode.Ratio)
      {
        _sb.Append(GetFormattedValue(refLevel));
      }
      _sb.Append(")");
      return _sb.ToString();
    }

    string GetResult()
    {
      var tunedLevel = this.Data.SafeGet<DP.IAmplitudeParameter>(MmrAmptd.Key.TunedRFLevel);
      var relativeLevel = this.Data.SafeGet<DP.IRelativeAmplitudeParameter>(MmrAmptd.Key.RelativeTunedRfLevel);
      var ratioLog = this.Data.SafeGet<DP.IRelativeAmplitudeParameter>(MmrAmptd.Key.RatioTunedRfLevelLog);
      var ratioLin = this.Data.SafeGet<DP.IDoubleParameter>(MmrAmptd.Key.RatioTunedRfLevelLin);
      var measMode = this.Data.SafeGet<DP.IEnumParameter<FmtAmplitudeType>>(MmrAmptd.Key.MeasurementMode);
      var yDispMode = this.Data.SafeGet<DP.IEnumParameter<DisplayMode>>(MmrAmptd.Key.DisplayMode);
      var ratioMode = this.Data.SafeGet<DP.IEnumParameter<EnumLogLin>>("RatioMode");

      // absolute mode
      string sString;
      // Absolute mode with a Log display shows the tuned level. Absolute mode with any other
      // display uses the log ratio when RatioMode is Log, and otherwise the linear ratio. Every
      // mode other than Abs shows the relative level.
      if (measMode.Value == FmtAmplitudeType.Abs)
      {                
        // log mode
        if (yDispMode.Value == DisplayMode.Log)
        {                    
          sString = GetFormattedValue(tunedLevel);          
        }
        // ratio, log mode
        else if (ratioMode.Value == EnumLogLin.Log)
        {
          sString = GetFormattedValue(ratioLog);
        }
        // ratio, lin mode
        else
        {
          // The linear ratio is a plain double parameter, so its own FormattedValue is used
          // directly rather than passing through GetFormattedValue.
          sString = ratioLin.FormattedValue;
        }
      }
      // rel mode
      else
      {        
        sString = GetFormattedValue(relativeLevel);
      }
      // The result is the TunedRFLevel resource text, three spaces, and the chosen value string.
      return SA.TunedRFLevel + "   " + sString;
    }
        
    string GetTimeRemaining()
    {
      var timeRemaining = this.Data.SafeGet<DP.ITimeParameter>(UiAppKeys.RemainingTime);
      // The result is the Remaining resource text, ": " and the time in the parameter's own
      // formatting.
      return $"{SA.Remaining}: {timeRemaining.FormattedValue}";
    }

    static public string GetFormattedValue(DP.IAmplitudeParameter amptd)
    {
      // NaN shows as "---"; every other value uses the parameter's own formatting. The second
      // overload repeats this rule for relative amplitudes, which use a separate interface.
      return double.IsNaN(amptd.Value) ? "---" : amptd.FormattedValue;
    }

    static public string GetFormattedValue(DP.IRelativeAmplitudeParameter amptd)
    {
      return double.IsNaN(amptd.Value) ? "---" : amptd.FormattedValue;
    }
  }
}
