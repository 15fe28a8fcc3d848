/*
 * Builds the view model for the capture time dialog, which pairs an IQ polar plot of the measured
 * data with an RF envelope plot of the raw capture. The constructor calls Initialize, which copies
 * named values from the view data. It then describes each plot with a GraphViewInfo, wraps each
 * one in a trace view model under its own child locator, and registers both as values and
 * children. The typed properties read entries from the shared Values collection by key, so they
 * rely on Initialize having added those keys.
 */
using System.ComponentModel.Design.Serialization;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Agilent.SA.Vsa.CommonUI.Diagram;
using ColorConverter = Keysight.XFramework.Common.ColorConverter;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.DDemod {
  [View(typeof(CaptureTimeDialogView))]
  class CaptureTimeDialogViewModel : DialogPageViewModelEx {
    public CaptureTimeDialogViewModel(
      IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(
      viewData, parent, viewLocator, serviceContext)
    {
      // Initialize runs here only when the object is exactly this type. A derived instance skips
      // this call, and since Initialize is protected, a subclass can call it itself.
      if (GetType() == typeof(CaptureTimeDialogViewModel)) {
        Initialize(viewData.ValuesInfo);
      }
    }

    /// <summary>
    /// Each accessor casts the entry stored under its key, so a value of another type throws
    /// InvalidCastException. BurstSearchTime reads "BurstSearchLength" and MeasOffset reads
    /// "EvmCalcStartIndexInSymbol", not keys matching their names.
    /// </summary>
    public NumericParamValue SymbolRate { get { return (NumericParamValue)Values["SymbolRate"]; } }
    public BooleanParamValue BurstSearchState { get { return (BooleanParamValue)Values["BurstSearchState"]; } }    
    public NumericParamValue BurstSearchTime { get { return (NumericParamValue)Values["BurstSearchLength"]; } }
    public NumericParamValue MeasInterval { get { return (NumericParamValue)Values["MeasInterval"]; } }
    public NumericParamValue MeasOffset { get { return (NumericParamValue)Values["EvmCalcStartIndexInSymbol"]; } }
    public NumericParamValue ActualAcqTime { get { return (NumericParamValue)Values["ActualAcqTime"]; } }

    /// <summary>
    /// The order matters: base setup runs first, then the view-data values are added, and only then
    /// are the plots built from ViewData and this object.
    /// </summary>
    protected void Initialize(ValuesInfo valuesInfo)
    {
      base.Initialize();

      // Add the public variables based on the ViewData
      ValueUtils.AddValuesByName(this, base.ViewData);
      // The name is given as a function rather than a fixed string, so the resource text is read
      // whenever the name is requested.
      Name.GetFunction = () => SoftpanelResources.CaptureTimeDiagram;
      // The strings name the result, the I/Q traces and the scale parameters the polar plot binds
      // to, and both Y scales are unitless with two-digit formatting. MarkerAdapter is left null.
      var graphViewInfo = new IqConstlnTrcViewModel.GraphViewInfo {
        ResultName = "IqMeasTime",
        GraphTitle = SoftpanelResources.IqMeasTimeIQ,
        MarkerAdapter = null,
        MarkerTraceType = default(MarkerTrace),
        INormalizedTraceName = "ResINormalizedMeasDataV",
        QNormalizedTraceName = "ResQNormalizedMeasDataV",
        ITraceName = "ResIMeasDataV",
        QTraceName = "ResQMeasDataV",
        YScaleRefUnits = Units.NoUnits,
        YScaleRefConverter = new NumericConverter(Units.NoUnits, 2),
        YScaleDivUnits = Units.NoUnits,
        YScaleDivConverter = new NumericConverter(Units.NoUnits, 2),
        YRef = "YScaleRefIqMeasConstln",
        YScalePerDiv = "YScaleDivIqMeasConstln",
        YRefPos = "YScaleRefPosIqMeasConstln",
        XRef = "XScaleRefIqMeasConstln",
        XScaleWidth = "XScaleWidthIqMeasConstln",
        XRefPos = "XScaleRefPosIqMeasConstln"
      };

      // The plot gets the child locator "Polar" and shows measurement data in IQ polar format.
      var iqConstlnTrcViewModel = new IqConstlnTrcViewModel(
        graphViewInfo, ViewData, this, ViewLocator.CreateChild("Polar"), ServiceContext,
        TraceDataType.MeasurementData, TraceFormatType.IqPolar, true);
      // The result menu is hidden while the plot sits inside this dialog.
      iqConstlnTrcViewModel.ShowResultMenu.IsVisible = false;

      // Stored under "PolarView" so the PolarView property can return it.
      AddValue(new ViewModelValue("PolarView") { Value = iqConstlnTrcViewModel });

      // The envelope plot takes a dBm reference, a dB-per-division scale and a time X axis. It
      // also names the trace offset, length and trigger parameters to read, and uses marker trace
      // 4 with a DDemodMarkerAdapter.
      var info = new RfEnvelopeTraceViewModel.GraphViewInfo {
        ResultName = "RfEnvelope",
        GraphTitle = SoftpanelResources.RfEnvelope,
        TraceName = "ResIqRawDataEnvelopeV",
        YScaleRefUnits = UnitTerminations.DbmUnits,
        YScaleRefConverter = new NumericConverter(UnitTerminations.DbmUnits, 2),
        YScaleDivUnits = UnitTerminations.DbUnits,
        YScaleDivConverter = new NumericConverter(UnitTerminations.DbUnits, 2),
        XScaleUnits = UnitTerminations.TimeUnits,
        XScaleConverter = new TimeConverter(2),
        YRef = "YScaleRefIqRawEnvelope",
        YScalePerDiv = "YScaleDivIqRawEnvelope",
        YRefPos = "YScaleRefPosIqRawEnvelope",
        XRef = "XScaleRefIqRawEnvelope",
        XScaleWidth = "XScaleWidthIqRawEnvelope",
        XRefPos = "XScaleRefPosIqRawEnvelope",
        TraceOffsetInTime = "ResRfEnvelopeTraceOffset",
        TraceLengthInTime = "ResRfEnvelopeTraceLength",
        TriggerSource = "TriggerSource",
        TriggerDelay = "Trigger Delay",
        TriggerDelayState = "Trigger Delay State",
        MarkerTraceNumber = 4,
        MeasurementMarkerAdapter = new DDemodMarkerAdapter(ViewData, false, false, null)
      };

      // The plot gets the child locator "RfEnvelopeDiagram" and shows raw data in envelope format.
      var captureTraceViewModel = new RfEnvelopeTraceViewModel(info, ViewData, this,
                                                               ViewLocator.CreateChild("RfEnvelopeDiagram"), ServiceContext,
                                                               TraceDataType.RawData, TraceFormatType.Envelope, true, false);
      captureTraceViewModel.ShowResultMenu.IsVisible = false;

      AddValue(new ViewModelValue("CaptureTraceView"){Value=captureTraceViewModel});
      // Both plots are registered as children after their values exist.
      AddChild(iqConstlnTrcViewModel, true, false);
      AddChild(captureTraceViewModel, true, false);
      // The titles and the acquisition point label are localized strings, read back through the
      // properties below.
      AddValue(new LocalStringValueEx("PolarViewTitle") { Value = SoftpanelResources.IqMeasTimeIQ });
      AddValue(new LocalStringValueEx("CaptureTraceViewTitle") { Value = SoftpanelResources.RawMainTime });
      AddValue(new LocalStringValueEx("AcquisitionPoint") { Value = SoftpanelResources.AcquisitionPoint });
    }

    public ViewModelValue PolarView { get { return (ViewModelValue)Values["PolarView"]; } }
    public ViewModelValue CaptureTraceView { get { return (ViewModelValue)Values["CaptureTraceView"]; } }
    public LocalStringValueEx PolarViewTitle { get { return (LocalStringValueEx)Values["PolarViewTitle"]; } }
    public LocalStringValueEx CaptureTraceViewTitle { get { return (LocalStringValueEx)Values["CaptureTraceViewTitle"]; } }
    public LocalStringValueEx AcquisitionPoint { get { return (LocalStringValueEx)Values["AcquisitionPoint"]; } }

  }
}
