/*
 * Drives the RF spectrum trace view of the Bluetooth transmit analysis. The constructor hands the
 * base class a map from view value names to measurement data keys and sets the result name.
 * Initialize then hides the RBW and sweep point annotations, sets the titles, adds a single
 * display trace, and wires markers and context-menu items. UpdateResults copies the spectrum trace
 * and its frequency axis parameters into that trace whenever there are at least two points.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
  [View(typeof (TxSpectrumView))]
  public class TxSpectrumViewModel : SpectrumTraceResultViewModel
  {
    public List<BarGraphInfo> BarResults { get; set; }

    public TxSpectrumViewModel(
      IViewDataEx viewData,
      IViewModel parent,
      Locator locator,
      ServiceContext serviceContext)
      : base(viewData, TxSpectrumViewModel.ConfigValuesInfo(), parent, locator, serviceContext)
    {
      // ResultName is assigned before the type check, so subclasses get it even though they skip
      // Initialize here.
      this.ResultName = "RfSpectrum";
      if (this.GetType() != typeof (TxSpectrumViewModel))
        return;
      this.Initialize(this.ValuesInfo);
    }

    protected void Initialize(ValuesInfo info)
    {
      base.Initialize(info);
      this.Rbw.IsVisible = false;
      this.SweepPoints.IsVisible = false;
      // The window title is computed through a lambda each time the label is read, not stored
      // once.
      this.WindowTitle.LabelFunc = (Func<string>) (() => this.GetWindowTitle(new Func<string>(SoftpanelResources.Methods.RfSpectrum)));
      this.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.RfSpectrum);
      // UpdateResults writes into Traces[0], so this single trace must exist before results
      // arrive.
      this.Traces.Add(new DisplayTrace(0));
      this.InitializeMarkerAdapter();
      this.InitializeContextMenus();
    }

    private void InitializeMarkerAdapter()
    {
      if (this.MarkerAdapter == null)
        return;
      // Marker trace number 2 maps to display trace 0, and every other number maps to -1.
      this.MarkerAdapter.TraceNumberConverter = (Func<int, int>) (n => n != 2 ? -1 : 0);
      this.MarkerAdapter.Keys.Function = Agilent.SA.Measurements.TransmitAnalysisMeasurement.CBluetoothNames.MarkerFunctionType;
      this.MarkerAdapter.Keys.BandLeft = Agilent.SA.Measurements.TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandLeft;
      this.MarkerAdapter.Keys.BandRight = Agilent.SA.Measurements.TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandRight;
      this.MarkerAdapter.Keys.FunctionWidth = Agilent.SA.Measurements.TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandSpan;
      this.MarkerAdapter.WingTypeConverter = new Func<int, MarkerWingType>(this.ConvertWingType);
    }

    /// <summary>
    /// Maps the marker function value to a wing type: 1 is Noise, 2 is Power, 3 is Density, and
    /// anything else is Off.
    /// </summary>
    private MarkerWingType ConvertWingType(int func)
    {
      switch (func)
      {
        case 1:
          return MarkerWingType.Noise;
        case 2:
          return MarkerWingType.Power;
        case 3:
          return MarkerWingType.Density;
        default:
          return MarkerWingType.Off;
      }
    }

    private void InitializeContextMenus()
    {
      IParameterArray markerModeArray = this.Data.SafeGet<IParameterArray>(this.MarkerAdapter.Keys.Mode);
      IIntParameter selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(this.MarkerAdapter.Keys.SelectedMarker);
      EnumParamValue markerModeValue;
      // Binds to element 0 of the marker mode array; the modifier sets ActiveIndex from the
      // 1-based selected marker, for example marker 3 gives index 2.
      EnumParamValue enumParamValue = new EnumParamValue((IParameterArray) markerModeArray, 0, typeof (MarkerDepInfos.MarkerType));
      ((ParamValue) enumParamValue).Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1), new object[1]
      {
        (object) selectedMarkerParameter
      });
      markerModeValue = enumParamValue;
      this.AddValue((IViewValue) markerModeValue);
      this.ContextMenuViewModel.RegisterMarkerPropertiesItem();
      this.ContextMenuViewModel.RegisterYAxisPropertiesItem();
      // All three mode items share markerModeValue and differ only in the enum value passed as
      // their tag.
      this.ContextMenuViewModel.RegisterMarkerModeItem((Func<string>) (() => MarkerDepInfos.MarkerType.Ref.GetGuiName((string) null)), markerModeValue, (object) MarkerDepInfos.MarkerType.Ref);
      this.ContextMenuViewModel.RegisterMarkerModeItem((Func<string>) (() => MarkerDepInfos.MarkerType.Delta.GetGuiName((string) null)), markerModeValue, (object) MarkerDepInfos.MarkerType.Delta);
      this.ContextMenuViewModel.RegisterMarkerModeItem((Func<string>) (() => MarkerDepInfos.MarkerType.Function.GetGuiName((string) null)), markerModeValue, (object) MarkerDepInfos.MarkerType.Function);
      this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(new Func<string>(SoftpanelResources.Methods.PeakSearch), (Action) (() => this.ExecuteMarkerAction("PeakSearchAction")));
      this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(new Func<string>(SoftpanelResources.Methods.NextPeakRight), (Action) (() => this.ExecuteMarkerAction("NextPeakRightAction")));
      this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(new Func<string>(SoftpanelResources.Methods.NextPeakLeft), (Action) (() => this.ExecuteMarkerAction("NextPeakLeftAction")));
      this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(new Func<string>(SoftpanelResources.Methods.MinimumPeak), (Action) (() => this.ExecuteMarkerAction("MinSearchAction")));
      // CreateItems is called after every item has been registered.
      this.ContextMenuViewModel.CreateItems();
    }

    /// <summary>
    /// KeyMap pairs each view value name with its data key here, for example SweepPoints reads
    /// FftPoints; SweepTime also gets the acquisition-time label.
    /// </summary>
    private static ValuesInfo ConfigValuesInfo()
    {
      ValuesInfo valuesInfo = new ValuesInfo();
      valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
      valuesInfo.KeyMap.Add("ViewSpan", "Span");
      valuesInfo.KeyMap.Add("Rbw", "ActualRfSpectrumRBW");
      valuesInfo.KeyMap.Add("SweepTime", "BTModeAcqTime");
      valuesInfo.KeyMap.Add("SweepPoints", "FftPoints");
      valuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel_FFT");
      valuesInfo.KeyMap.Add("ScalePerDivision", "ScalePerDivision_FFT");
      valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition_FFT");
      valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
      valuesInfo.KeyMap.Add("InputZ", "Impedance");
      valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
      valuesInfo.LabelFuncs.Add("SweepTime", new Func<string>(SoftpanelResources.Methods.AcquisitionTime));
      return valuesInfo;
    }

    protected override void UpdateResults()
    {
      SAListParameter<float> spectrumTrace = this.Data.SafeGet<SAListParameter<float>>("SpectrumTrace");
      IDoubleParameter sampleInterval = this.Data.SafeGet<IDoubleParameter>("SampleInterval");
      IDoubleParameter startFreq = this.Data.SafeGet<IDoubleParameter>("Start Freq");
      IDoubleParameter deltaFreq = this.Data.SafeGet<IDoubleParameter>("Delta Freq");
      // With fewer than two points the method returns early, leaving the previously drawn trace
      // unchanged.
      if (((ListValue) spectrumTrace.Value).Length < 2)
        return;
      // The trace gets the start frequency, the frequency step and the point count along with the
      // data.
      this.Traces[0].Update((SAListValue) spectrumTrace.Value, startFreq.Value, deltaFreq.Value, ((ListValue) spectrumTrace.Value).Length);
      this.Traces[0].IsVisible = true;
      // Raises a change notification on Traces so bindings re-read the updated trace.
      this.NotifyOfPropertyChange<List<DisplayTrace>>((System.Linq.Expressions.Expression<Func<List<DisplayTrace>>>) (() => this.Traces));
    }
  }
}
