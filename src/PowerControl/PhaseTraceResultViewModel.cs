/*
 * Shows the phase graph of the power-control measurement: it binds annotation and popup values to
 * measurement parameters and copies three result traces into three display traces. InitValuesInfo
 * builds the key map that links each view-model key to a parameter name in the shared data
 * dictionary. AddValues creates values under those keys, and UpdateResults fills the display
 * traces from trace array entries 2 to 4. The marker adapter is built for the non-RF case, whose
 * trace-number mapping uses those same array indices.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.PowerControl
{
  using System;
  using System.Collections.Generic;
  using Agilent.SA.Application.ResourceCatalog;
  using Agilent.SA.Measurements.PowerStep;
  using Keysight.SA.Data;
  using Keysight.Ccl.Api.UI;
  using Keysight.XFramework.Common;
  using Keysight.XFramework.Presentation;
  using Xsa.Presentation.Graph;

  public class PhaseTraceResultViewModel : PconTraceResultViewModelBase
  {
    #region properties etc
    /// <summary>
    /// Each accessor looks its key up in Values and casts it with as, so it yields null when the
    /// entry is absent or holds another value type.
    /// </summary>
    public ComputedValue<string> XLeftRow1Value { get { return this.Values["XLeftRow1Value"] as ComputedValue<string>; } }
    public NumericParamValue XLeftRow2Value { get { return this.Values["XLeftRow2Value"] as NumericParamValue; } }
    public NumericParamValue XLeftPopup1 { get { return this.Values["XLeftPopup1"] as NumericParamValue; } }
    public NumericParamValue XLeftPopup2 { get { return this.Values["XLeftPopup2"] as NumericParamValue; } }

    public ComputedValue<string> XCenterRow1Value { get { return this.Values["XCenterRow1Value"] as ComputedValue<string>; } }
    public ComputedValue<string> XCenterRow2Value { get { return this.Values["XCenterRow2Value"] as ComputedValue<string>; } }
    public BooleanParamValue RRCFilterState { get { return this.Values["RRC Filter State"] as BooleanParamValue; } }
    public BooleanParamValue RRCFilterAuto { get { return this.Values["RRC Filter Auto"] as BooleanParamValue; } }
    public NumericParamValue FilterAlpha { get { return this.Values["Filter Alpha"] as NumericParamValue; } }

    public ComputedValue<string> XRightRow1Value { get { return this.Values["XRightRow1Value"] as ComputedValue<string>; } }
    public NumericParamValue XRightPopup1 { get { return this.Values["XRightPopup1"] as NumericParamValue; } }
    #endregion properties etc

    public PhaseTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
      : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
    {
      // False selects the adapter's phase mode: trace numbers 2, 3 and 4 can carry markers, trace
      // 2 only while chip phase is shown, and Y readouts get a degree sign.
      this.MarkerAdapter = new PowerControlMarkerAdapter(viewData, false);

      this.ResultName = "PhaseGraph";

      // Initialize runs only for this exact type, so for a derived class this call is skipped and
      // initialization is left to that class.
      if (this.GetType() == typeof(PhaseTraceResultViewModel))
      {
        this.Initialize(InitValuesInfo());
      }
    }

    protected override void AddTraces()
    {
      // Display traces 0 to 2 receive trace array entries 2 to 4 in UpdateResults, which also sets
      // the visibility of trace 0 on each update.
      this.Traces.Add(new DisplayTrace(0));
      this.Traces.Add(new DisplayTrace(1) { IsVisible = true });
      this.Traces.Add(new DisplayTrace(2) { IsVisible = true });
    }

    protected static ValuesInfo InitValuesInfo()
    {
      ValuesInfo info = new ValuesInfo();
      // XLeftRow2Value and XLeftPopup2 both map to Chip Rate, so the row and the popup show the
      // same parameter.
      info.KeyMap.Add("XLeftRow2Value", "Chip Rate");
      info.KeyMap.Add("XLeftPopup1", NameStringDisplay.XRefValue_PhaseErr);
      info.KeyMap.Add("XLeftPopup2", "Chip Rate");
      info.KeyMap.Add("XCenterRow2Value", "Filter Alpha");
      info.KeyMap.Add("XRightRow2_1Value", NameStringTimeFreq.CaptureTime);
      info.LabelFuncs.Add("XRightRow2_1Value", () => SoftpanelResources.MeasTime);
      info.KeyMap.Add("XRightPopup1", NameStringDisplay.XScalePerDiv_PhaseErr);
      info.KeyMap.Add("ReferenceLevel", NameStringDisplay.YRefValue_PhaseErr);
      info.KeyMap.Add("ScalePerDivision", NameStringDisplay.YScalePerDiv_PhaseErr);
      info.KeyMap.Add("YRefPosition", NameStringDisplay.YRefPosition_PhaseErr);
      info.KeyMap.Add("YAutoScaling", NameStringDisplay.YAutoScale_PhaseErr);
      // Maps each of the three positions 0, 1 and 2 to itself, so the two numberings match
      // exactly.
      info.MiscItems[XRefPosMapKey] = new Dictionary<int, int>()
      {
        { 0, 0},
        { 1, 1},
        { 2, 2}
      };
      info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

      return info;
    }

    protected override void AddValues(ValuesInfo info)
    {
      base.AddValues(info);

      // We want this to always reflect result description, as Phase also include traces from Phase Discont
      this.WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.Phase);
      this.Name.GetFunction = () => SoftpanelResources.Phase;

      var keyMap = info.KeyMap;

      AnnotationUtilities annotUtils = new AnnotationUtilities(this.Data, 3);

      NumericParamValue paramValue;
      // Uses the same converter and units as XLeftPopup2 below, so both chip rate entries are
      // formatted alike.
      paramValue = new NumericParamValue(this.Data, "XLeftRow2Value", keyMap, true)
                    {
                      LabelFunc = () => SoftpanelResources.ChipRate,
                      Converter = this._chipConverter,
                      Units = this._chipUnits
                    };
      this.AddValue(paramValue);

      paramValue = new NumericParamValue(this.Data, "XLeftPopup2", keyMap, true)
                    {
                      LabelFunc = () => SoftpanelResources.ChipRate,
                      Converter = this._chipConverter,
                      Units = this._chipUnits
                    };
      this.AddValue(paramValue);


      // The three filter parameters are passed both as the computed value's sources and to
      // GetRrcFilterAnnotation, which builds the center annotation text from them.
      this.AddValue(new ComputedValue<string>(this.Data, "XCenterRow2Value", keyMap, RrcFilterState, RrcFilterAuto, RrcFilterAlpha)
                      {
                        GetFunction = () => annotUtils.GetRrcFilterAnnotation(RrcFilterState, RrcFilterAuto, RrcFilterAlpha)
                      });
      BooleanParamValue booleanParamValue;
      booleanParamValue = new BooleanParamValue(this.Data, "RRC Filter State", keyMap)
      { 
        TrueLabelFunc = () => SoftpanelResources.On, 
        FalseLabelFunc = () => SoftpanelResources.Off,
        LabelFunc = () => SoftpanelResources.RrcFilter
      };
      this.AddValue(booleanParamValue);
      booleanParamValue = new BooleanParamValue(this.Data, "RRC Filter Auto", keyMap)
      { TrueLabelFunc = () => SoftpanelResources.Auto };
      this.AddValue(booleanParamValue);
      paramValue = new NumericParamValue(this.Data, "Filter Alpha", keyMap, true)
      {
        LabelFunc = () => SoftpanelResources.FilterAlpha,
        Units = Units.NoUnits
      };
      this.AddValue(paramValue);
    }

    protected override void InitializeDataObjects(ValuesInfo info)
    {
      base.InitializeDataObjects(info);

      // Binds the X reference value, scale per division and reference position to the phase-error
      // variants of those parameters.
      this.XRefValue = this.Data.SafeGet<IDoubleParameter>(NameStringDisplay.XRefValue_PhaseErr);
      this.XScalePerDiv = this.Data.SafeGet<IDoubleParameter>(NameStringDisplay.XScalePerDiv_PhaseErr);
      this.XRefPos = this.Data.SafeGet<IEnumParameter>(NameStringDisplay.XRefPosition_PhaseErr);
    }

    protected override void UpdateResults()
    {
      var traces = this.Data.SafeGet<SAListParameterArray<double>>(NameStringTrace.TraceArray);
      // Returns early and keeps the previous display when the array is missing or when any of
      // entries 2 to 4 has fewer than two points.
      if (traces == null || traces[2].Value.Length < 2 || traces[3].Value.Length < 2  ||traces[4].Value.Length < 2 )
      {
        return;
      }

      // Every trace starts at time zero and is spaced by the sample interval; for example, 100
      // points at 1 µs run from 0 to 99 µs.
      double tStart = 0.0;
      double deltaT = this.Data.SafeGet<ITimeParameter>(NameStringTimeFreq.SampleInterval).Value;

      this.Traces[0].Update(traces[2].Value, tStart, deltaT, traces[2].Value.Length);
      // Chip phase visibility follows its parameter on each update, matching the marker adapter,
      // which accepts trace 2 only while that parameter is true.
      this.Traces[0].IsVisible = this.Data.SafeGet<IBooleanParameter>("Chip Phase Trace State").Value;
      this.Traces[0].LabelText = SoftpanelResources.ChipPhase;
      this.Traces[1].Update(traces[3].Value, tStart, deltaT, traces[3].Value.Length);
      this.Traces[1].LabelText = SoftpanelResources.AverageChipPhase;
      this.Traces[2].Update(traces[4].Value, tStart, deltaT, traces[4].Value.Length);
      this.Traces[2].LabelText = SoftpanelResources.PhaseDiscontinuity;

      // A single notification after all three updates lets the view redraw the traces together.
      NotifyOfPropertyChange(() => this.Traces);
    }
  }
}
