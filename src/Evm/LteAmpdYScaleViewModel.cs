/*
 * Builds the Y-scale settings panel for LTE trace displays: an auto-scale action plus eight
 * entries, each bound to the active trace's element of a per-trace parameter array. A dependency
 * value on the active-trace parameter, and Activate, both rebuild the auto-scale action for the
 * current trace. When a result display is selected, the active trace becomes that display's trace.
 * All nine controls are then hidden for a summary window and shown otherwise. Changing the Y unit
 * re-derives the units and converters of the reference level and per-div entries from their
 * formatted suffixes.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.VSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
  [View(typeof(LteAmpdYScaleView))]
  internal class LteAmpdYScaleViewModel : SettingsPanelViewModelEx
  {
    /// <summary>
    /// Kept as fields so SwitchContexts can toggle their visibility as a group; the auto-scale
    /// action is also reassigned for each trace.
    /// </summary>
    private ActionValue _autoScaleAV;
    private BooleanParamValue _coupleAV;
    private NumericParamValue _yRefLvlAV;
    private NumericParamValue _yPerDivAV;
    private EnumParamValue _yRefPosAV;
    private BooleanParamValue _yRefVisAV;
    private EnumParamValue _yUnitAV;
    private NumericParamValue _vectXCtrAV;
    private NumericParamValue _yLogRatioAV;

    public LteAmpdYScaleViewModel(IViewDataEx viewData, IViewModel parent,
       Locator viewLocator, ServiceContext serviceContext) :
      base(viewData, parent, viewLocator, serviceContext)
    {
      // Only the exact type initializes here. A subclass gets no initialization from this
      // constructor and has to call Initialize(viewData) itself.
      if (GetType() == typeof(LteAmpdYScaleViewModel))
        Initialize(viewData);
    }

    /// <summary>
    /// Same parameter as ActiveTrcInxParam, read through the dictionary indexer and unwrapped to
    /// its int value.
    /// </summary>
    protected int ActiveTrcInx
    {
      get
      {
        return (Measurement.DataDictionary[NameStringTraces.ActiveTrace] as IIntParameter).Value;
      }
    }

    protected IIntParameter ActiveTrcInxParam
    {
      get { return Measurement.DataDictionary.SafeGet<IIntParameter>(NameStringTraces.ActiveTrace); }
    }

    /// <summary>
    /// Order matters: base.Initialize runs first, and each entry is registered with AddValue under
    /// its LteUiNames key. UpdateYUnits runs last because it fetches the reference-level and
    /// per-div entries from Values by those keys.
    /// </summary>
    protected void Initialize(IViewDataEx viewData)
    {
      base.Initialize();

      // Amplitude
      var ampUnits = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
      // Amplitude units go to the reference level and dB units to per-div. Both start with a
      // no-units converter until UpdateYUnits replaces units and converter with ones derived from
      // the parameter suffixes.
      var dbUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
      // Watches the active-trace parameter and calls ActiveTraceValueChanged when it changes, so
      // the auto-scale action targets the new trace.
      var av = new DependencyValue(Measurement.DataDictionary, NameStringTraces.ActiveTrace + "DependencyValue", NameStringTraces.ActiveTrace)
      {
        ChangedAction = ActiveTraceValueChanged
      };
      AddValue(av);

      // Its action and label are filled in by ActiveTraceValueChanged, not here.
      _autoScaleAV = new ActionValue("AutoScale");
      AddValue(_autoScaleAV);

      var pa = Measurement.DataDictionary.SafeGet<IBooleanParameterArray>(NameStringTrace.YRefTrackRange);
      // Active trace 2 selects array element 1. The modifier bound to the active-trace parameter
      // re-applies this offset, so this entry and every entry below follow the current trace.
      _coupleAV = new BooleanParamValue(pa, ActiveTrcInxParam.Value - 1, LteUiNames.YRefTrackRange)
      {
        LabelFunc = SoftpanelResources.Methods.CoupleRefToRange,
        TrueLabelFunc = SoftpanelResources.Methods.On,
        FalseLabelFunc = SoftpanelResources.Methods.Off,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_coupleAV);

      var pna = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.YRefLevel);
      _yRefLvlAV = new NumericParamValue(pna, ActiveTrcInxParam.Value - 1, LteUiNames.YRefLevel)
      {
        LabelFunc = SoftpanelResources.Methods.RefLevel,
        Units = ampUnits,
        Converter = new NumericConverter(Units.NoUnits),
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_yRefLvlAV);

      pna = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.YPerDiv);
      _yPerDivAV = new NumericParamValue(pna, ActiveTrcInxParam.Value - 1, LteUiNames.YPerDiv)
      {
        LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
        Units = dbUnits,
        Converter = new NumericConverter(Units.NoUnits),
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_yPerDivAV);

      var piea = Measurement.DataDictionary.SafeGet<IEnumParameterArray>(NameStringTrace.YRefPosEnum);
      _yRefPosAV = new EnumParamValue(piea, ActiveTrcInxParam.Value - 1,
          typeof(YReferencePos), LteUiNames.YRefPosEnum)
      {
        LabelFunc = SoftpanelResources.Methods.ReferencePosition,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_yRefPosAV);

      pa = Measurement.DataDictionary.SafeGet<IBooleanParameterArray>(NameStringTrace.YRefVisible);
      _yRefVisAV = new BooleanParamValue(pa, ActiveTrcInxParam.Value - 1, LteUiNames.YRefVisible)
      {
        LabelFunc = SoftpanelResources.Methods.RefLine,
        TrueLabelFunc = SoftpanelResources.Methods.On,
        FalseLabelFunc = SoftpanelResources.Methods.Off,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_yRefVisAV);

      piea = Measurement.DataDictionary.SafeGet<IEnumParameterArray>(NameStringTrace.YUnit);
      // OnChange re-runs UpdateYUnits, because a different Y unit changes the suffixes that the
      // reference-level and per-div entries take their units from.
      _yUnitAV = new EnumParamValue(piea, ActiveTrcInxParam.Value - 1,
        typeof(YUnitType), LteUiNames.YUnit)
      {
        LabelFunc = SoftpanelResources.Methods.YUnitReference,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam),
        OnChange = () => UpdateYUnits()
      };
      AddValue(_yUnitAV);

      pna = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.VectXCtr);
      _vectXCtrAV = new NumericParamValue(pna, ActiveTrcInxParam.Value - 1, LteUiNames.VectXCtr)
      {
        LabelFunc = SoftpanelResources.Methods.VectorHorizCenter,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_vectXCtrAV);

      pna = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.YLogRatio);
      _yLogRatioAV = new NumericParamValue(pna, ActiveTrcInxParam.Value - 1, LteUiNames.YLogRatio)
      {
        LabelFunc = SoftpanelResources.Methods.LogRatio,
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(_yLogRatioAV);

      UpdateYUnits();
    }

    public override void Activate(ViewModelActivationInfo info = null)
    {
      base.Activate(info);

      // Rebuilds the auto-scale action on every activation so that it targets the trace active at
      // that moment.
      ActiveTraceValueChanged();
    }

    private void ActiveTraceValueChanged()
    {
      // The trace number is copied into a local, so the lambda keeps the trace that was active
      // when it was built. A later trace change reaches the action only through another call here.
      var iTrc = ActiveTrcInx;
      _autoScaleAV.Action = () => MeasUtil.StateActionIndex1(ViewData.Data, NameStringTrace.YAutoScale, iTrc).DoCallback();
      _autoScaleAV.LabelFunc = SoftpanelResources.Methods.AutoScale;
    }

    protected override void OnSelectedResultChanged(SelectionChangeInfo e)
    {
      base.OnSelectedResultChanged(e);

      SwitchContexts(e);
    }

    private void SwitchContexts(SelectionChangeInfo e)
    {
      // Selections without a view model, and any that are not LTE trace results, leave the panel
      // unchanged.
      var vm = NavigationService.GetViewModel(e.Selection);
      if (vm == null)
        return;

      var traceRes = vm as LteTraceResultViewModel;
      if (traceRes == null)
        return;

      // Get the window title of the selected display, and set the active display to the same one
      var sb = (string)(traceRes.WindowTitleParamValue.Parameter.Value);
      // The active trace is switched before the title is checked, so a summary display also
      // becomes the active trace.
      ActiveTrcInxParam.Value = traceRes.TraceIndex;

      // Case-insensitive substring match: any title containing "summary" hides all nine controls,
      // and every other title shows them again.
      if (sb.IndexOf("Summary", StringComparison.CurrentCultureIgnoreCase) >= 0)
      {
        _autoScaleAV.IsVisible = false;
        _coupleAV.IsVisible = false;
        _yRefLvlAV.IsVisible = false;
        _yPerDivAV.IsVisible = false;
        _yRefPosAV.IsVisible = false;
        _yRefVisAV.IsVisible = false;
        _yUnitAV.IsVisible = false;
        _vectXCtrAV.IsVisible = false;
        _yLogRatioAV.IsVisible = false;
      }
      else
      {
        _autoScaleAV.IsVisible = true;
        _coupleAV.IsVisible = true;
        _yRefLvlAV.IsVisible = true;
        _yPerDivAV.IsVisible = true;
        _yRefPosAV.IsVisible = true;
        _yRefVisAV.IsVisible = true;
        _yUnitAV.IsVisible = true;
        _vectXCtrAV.IsVisible = true;
        _yLogRatioAV.IsVisible = true;
      }
    }

    private void UpdateYUnits()
    {
      // Reads the formatted unit suffix of the active trace's reference-level and per-div
      // elements; active trace 1 reads element 0 of each array.
      var pa = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.YRefLevel);
      var sRefLevelUnits = pa[ActiveTrcInxParam.Value - 1].FormattedValueSuffix;
      var pa2 = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.YPerDiv);
      var sValueUnits = pa2[ActiveTrcInxParam.Value - 1].FormattedValueSuffix;

      // Get the units and converter for the RefLevel
      Units units;
      ValueConverter converter;
      // Each suffix is mapped to a units object and a converter, which then replace those set in
      // Initialize.
      UnitsAndConverter.GetUnitsAndConverter(sRefLevelUnits, out units, out converter);
      var value = (NumericParamValue)Values[LteUiNames.YRefLevel];
      value.Units = units;
      value.Converter = converter;

      // Get the units and converter for the PerDiv
      UnitsAndConverter.GetUnitsAndConverter(sValueUnits, out units, out converter);
      value = (NumericParamValue)Values[LteUiNames.YPerDiv];
      value.Units = units;
      value.Converter = converter;

      ((NumericParamValue)Values[LteUiNames.YRefLevel]).NotifyChange();
      ((NumericParamValue)Values[LteUiNames.YPerDiv]).NotifyChange();
    }

  }
}
