// Hand-written plain stand-in (engine): the instrument engine's measurement as the host hands it to a screen. It keeps
// its name, the stand-ins' data dictionary and its views (one, "Normal", active), and it offers each engine interface the
// project asks a measurement for (GetInterface<T>()), held plainly: a provider holds its datum, a result holds none yet
// (empty where the code runs through it), the display's sync root is an object, a handler or an action acts on nothing,
// a limit handler has no limit line on. It computes nothing of the engine's.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Keysight.SA.Data;

    /// <summary>
    /// The engine's measurement (plain stand-in): its name, data dictionary and views, and the engine interfaces the
    /// screens ask it for. Each engine measurement class that a screen takes its measurement for (frequency scan, IF
    /// monitor spectrum, disturbance analyzer, strip chart, APD, analog demod, audio, PFER, EDGE EVM: Hand/EngineClasses.cs)
    /// derives from it alone.
    /// </summary>
    public partial class EngineMeasurement : IMeasurementEx, IMeasurementInfo,
        Agilent.SA.Measurements.Acpr.IAcpTraceAndNumericResults, IChpResultTrace, IDeltaTraceHolder, IMonitorSpectrumResultTrace,
        IResultRecords, IDisplaySyncRoot, Agilent.SA.Measurements.IZeroSpanTraceHolder,
        Agilent.SA.Measurements.ADemod.IDemodMeasInfoProvider, IDDemodMeasInfoProvider, IDDemodMarkerHandler, IVmaLimitsHandler,
        IDataProviders, ICustomOfdmResourceMappingGetter, IQpskEvmMarkerHandler, Agilent.SA.Measurements.VSA.IVsaMeasurementBase,
        ILteAdvUserDataProviders, ILteAdvUserMappingGetter, ILteaMeasurementDisplay, ILteAdvActionHandlers, ILtePvtInfo,
        INFUncertCalculator, INoiseFigureActions, INoiseFigureCalProfile, INoiseFigureENR, INoiseFigureExtLOController,
        Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler, INoiseFigureReferenceTrace, INoiseFigureResults,
        INoiseFigureSignalPathConfig, INFDialogHelper, IOptimizePresel,
        IGpsaEngineSource, IGpsaMarkerHandler, IEscOpenShortCalHandler, ILogPlotLimitsHandler,
        IPulseScanCollectionProvider, IScatterPlotMarkerDataHandler, Keysight.SA.Measurements.PAvT.IPAvTSetupActions,
        IPowerMeterController, IPowerMeterPool
    {
        public EngineMeasurement(string name)
        {
            Name = name;
            DataDictionary = new DataDictionary(name);
            ActiveViewInfo = new ViewInfo { Name = "Normal", Label = "Normal", IsSelectable = true };
            ViewInfos.Add(ActiveViewInfo);

            // The selections of the LTE engine: the first carrier (this measurement's own data), trace and user; no
            // allocation picked.
            ActiveCcIndexProvider = new UiDataProvider<int>(0);
            ActiveCcProvider = new UiDataProvider<IDataDictionary>(DataDictionary);
            ActiveTraceIndexProvider = new UiDataProvider<int>(0);
            DlAutoUserIndexProvider = new UiDataProvider<int>(0);
            DlNBIoTAutoUserIndexProvider = new UiDataProvider<int>(0);
            DlNBIoTUserIndexProvider = new UiDataProvider<int>(0);
            DlUserIndexProvider = new UiDataProvider<int>(0);
            UlAutoUserIndexProvider = new UiDataProvider<int>(0);
            UlNBIoTAutoUserIndexProvider = new UiDataProvider<int>(0);
            UlNBIoTUserIndexProvider = new UiDataProvider<int>(0);
            UlUserIndexProvider = new UiDataProvider<int>(0);
            PdschAllocProvider = new UiDataProvider<ITwoDimIndex>(null, false);
            PdschNBIoTAllocProvider = new UiDataProvider<ITwoDimIndex>(null, false);
            PucchAllocProvider = new UiDataProvider<ITwoDimIndex>(null, false);
            PuschAllocProvider = new UiDataProvider<ITwoDimIndex>(null, false);
            PuschNBIoTAllocProvider = new UiDataProvider<ITwoDimIndex>(null, false);

            // Custom OFDM: the selected component carrier's dictionary (the first one), else the measurement's own.
            ActiveCcDataProvider = new UiDataProvider<IDataDictionary>(
                ((DataDictionary)DataDictionary)["DemodFlexOfdmParamSet0"] as IDataDictionary ?? DataDictionary);
        }

        // The measurement and its views.
        public string Name { get; }
        public IDataDictionary DataDictionary { get; }
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication { get; set; } = new Application();
        public IViewInfo ActiveViewInfo { get; set; }
        public List<IViewInfo> ViewInfos { get; } = new List<IViewInfo>();

        /// <summary>The measurement itself where it is a T; its marker data handler for the common marker data.</summary>
        public virtual T GetInterface<T>() => this is T self ? self : MarkerDataHandler is T handler ? handler : default(T);

        /// <summary>
        /// The engine's marker data handler (the common marker data the marker tables read): the common one, unless the
        /// measurement's class or its maker gives it one of the engine's own handler classes (noise figure, WLAN EVM, ...).
        /// </summary>
        public virtual dynamic MarkerDataHandler { get; set; } = new MarkerDataHandlerBase();

        // Results: none yet.
        public virtual dynamic AcpResults { get; set; } = new AcpResultsHolder();
        public virtual dynamic BarDataResult { get; set; } = new AcpBarDataResult();
        public virtual IList ResultRecords { get; set; } = new ArrayList();
        public virtual int ValidNumberOfPoints { get; set; }
        public virtual IDeltaTraceHolder[] ResultTraceHolders { get; set; } = new IDeltaTraceHolder[0];
        IDeltaTraceHolder IChpResultTrace.ResultTraceHolder => this;

        // The display's sync root and the time stamp of its results (the results, none, stand from the measurement's
        // making; a screen that asks for a redraw moves the stamp on).
        public virtual object DisplaySyncRoot { get; } = new object();
        public virtual DateTime TimeStamp { get; set; } = DateTime.Now;
        public virtual void UpdateTimeStamp() => TimeStamp = DateTime.Now;

        // The zero-span gate trace: as its holder keeps it (no points until a caller gives it a result).
        public virtual Agilent.SA.Measurements.IZeroSpanTraceHolder ZeroSpanTrace { get; set; } = new Agilent.SA.Measurements.ZeroSpanTraceHolder();
        dynamic Agilent.SA.Measurements.IZeroSpanTraceHolder.DataAmount => ZeroSpanTrace.DataAmount;
        bool Agilent.SA.Measurements.IZeroSpanTraceHolder.EnableUnseenTrace => ZeroSpanTrace.EnableUnseenTrace;
        dynamic Agilent.SA.Measurements.IZeroSpanTraceHolder.NumberOfValidPoints => ZeroSpanTrace.NumberOfValidPoints;
        dynamic Agilent.SA.Measurements.IZeroSpanTraceHolder.Trace => ZeroSpanTrace.Trace;
        dynamic Agilent.SA.Measurements.IZeroSpanTraceHolder.UnseenTrace => ZeroSpanTrace.UnseenTrace;

        // Analog demod: the demod type (by the measurement's name until set, ScreensDemod.cs); autoscale and the ratio reference act on nothing.
        private Agilent.SA.Types.DemodType? _demodType;
        public virtual Agilent.SA.Types.DemodType DemodType { get => _demodType ?? DemodTypeOf(Name); set => _demodType = value; }
        dynamic Agilent.SA.Measurements.ADemod.IDemodMeasInfoProvider.DemodType => DemodType;
        void Agilent.SA.Measurements.ADemod.IDemodMeasInfoProvider.RunAutoScale() { }
        void Agilent.SA.Measurements.ADemod.IDemodMeasInfoProvider.SetRatioReference() { }

        // Digital demod: new trace data only once a caller says so (ScreensDemod.cs), no user-defined filters; the
        // markers sit at 0.
        void IDDemodMeasInfoProvider.DoResetEqualizerCoeffs() { }
        bool IDDemodMeasInfoProvider.GetStatusForUpdate() => DDemodTraceDataNew;
        bool IDDemodMeasInfoProvider.IsUserDefinedFilterAvailable => false;
        double IDDemodMarkerHandler.GetMarkerPosition(int index, bool p1) => 0;
        double IDDemodMarkerHandler.GetMarkerXPositionInEyeDiagram(int index) => 0;
        double IQpskEvmMarkerHandler.GetMarkerPosition(int index, bool p1) => 0;
        VmaLimit IVmaLimitsHandler.this[int index] => new VmaLimit();
        void IVmaLimitsHandler.BuildExtrema(int index, double[] limitTrace, double[] marginTrace) { }

        // Custom OFDM: the active carrier's data; the resource and user mappings.
        public IUiDataProvider<IDataDictionary> ActiveCcDataProvider { get; set; }
        dynamic ICustomOfdmResourceMappingGetter.GetResourceMapping() => new Mapping();
        dynamic ICustomOfdmResourceMappingGetter.GetUserMapping() => new Mapping();

        // VSA: no data registers (the save and recall pages read none).
        dynamic Agilent.SA.Measurements.VSA.IVsaMeasurementBase.DataRegisters => null;

        // LTE and LTE-A: the selections, the user mappings, the display and the carrier actions.
        public IUiDataProvider<int> ActiveCcIndexProvider { get; set; }
        public IUiDataProvider<IDataDictionary> ActiveCcProvider { get; set; }
        public IUiDataProvider<int> ActiveTraceIndexProvider { get; set; }
        public IValidUiDataProvider<int> DlAutoUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> DlNBIoTAutoUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> DlNBIoTUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> DlUserIndexProvider { get; set; }
        public IValidUiDataProvider<ITwoDimIndex> PuschNBIoTAllocProvider { get; set; }
        public IValidUiDataProvider<int> UlAutoUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> UlNBIoTAutoUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> UlNBIoTUserIndexProvider { get; set; }
        public IValidUiDataProvider<int> UlUserIndexProvider { get; set; }
        public IValidUiDataProvider<ITwoDimIndex> PdschAllocProvider { get; set; }
        public IValidUiDataProvider<ITwoDimIndex> PdschNBIoTAllocProvider { get; set; }
        public IValidUiDataProvider<ITwoDimIndex> PucchAllocProvider { get; set; }
        public IValidUiDataProvider<ITwoDimIndex> PuschAllocProvider { get; set; }
        dynamic ILteAdvUserMappingGetter.GetUserMapping(int p0) => new Mapping();
        dynamic ILteAdvUserMappingGetter.GetUserMapping() => new Mapping();
        void ILteAdvActionHandlers.CopyAutoToManual(dynamic data) { }
        bool ILtePvtInfo.IsAdv => false;
        void ILteaMeasurementDisplay.AddCallTraces(dynamic p0) { }
        bool ILteaMeasurementDisplay.CheckConnection(Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl drawEngine, int traceIndex0) => false;
        bool ILteaMeasurementDisplay.CheckConnectionDemod(dynamic drawEngine, int p1) => false;
        int ILteaMeasurementDisplay.CheckLTENBIoTOnlyTrace(string result) => 0;
        void ILteaMeasurementDisplay.ConnectDemodDrawEngineCtlEvents() { }
        void ILteaMeasurementDisplay.ConnectDisplayOnly(List<Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl> p0) { }
        void ILteaMeasurementDisplay.ConnectDisplayOnlyDemod(List<Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl> p0) { }
        void ILteaMeasurementDisplay.ConnectDrawEngineCtlEvents(int traceIndex0) { }
        void ILteaMeasurementDisplay.OnDisplayEnabled(dynamic p0, DisplayEnableEventArgs p1) { }
        void ILteaMeasurementDisplay.ProcessMeasurement() { }
        void ILteaMeasurementDisplay.ReleaseDemodWpfResources() { }
        void ILteaMeasurementDisplay.ReleaseWpfResources() { }
        bool ILteaMeasurementDisplay.ActiveDemodDialogTrace { get; set; }
        bool ILteaMeasurementDisplay.CanDebug => false;
        dynamic ILteaMeasurementDisplay.DrawEngineStateDemod => null;
        dynamic ILteaMeasurementDisplay.DrawEngineStates => null;
        bool ILteaMeasurementDisplay.IsSingleMode => false;
        bool ILteaMeasurementDisplay.IsCurrentMeas => false;
        dynamic ILteaMeasurementDisplay.Markers => LteMarkers;
        Action ILteaMeasurementDisplay.OnPresettedAction { get; set; }
        Action ILteaMeasurementDisplay.OnPresettingAction { get; set; }
        dynamic ILteaMeasurementDisplay.Traces => LteTraces;

        /// <summary>The LTE display's traces: one per trace window of the engine, none drawn by a control.</summary>
        public virtual ITraceView[] LteTraces { get; set; } =
            Enumerable.Range(0, (int)VsaMeasurementSuper.MAX_NUM_TRACE_COUNT).Select(i => (ITraceView)new TraceView()).ToArray();

        /// <summary>The LTE display's markers: the engine's twelve, each off.</summary>
        public virtual Agilent.SA.Measurements.VSA.IMarkerView[] LteMarkers { get; set; } =
            Enumerable.Range(0, 12).Select(i => (Agilent.SA.Measurements.VSA.IMarkerView)new MarkerView()).ToArray();

        // Noise figure: the uncertainty calculator's parameters and results, the calibration, ENR, external LO,
        // limit, reference trace and result interfaces, and the dialogs' cancel flags.
        public virtual dynamic Cmd { get; set; } = new UncertCalcCommands();
        public virtual dynamic Parameters { get; set; } = new UncertCalcGroups();
        public virtual dynamic Results { get; set; } = new UncertCalcResults();
        public virtual dynamic SweepParameters { get; set; } = new UncertCalcSweep();
        Action INoiseFigureActions.DoCalibrateNow => () => { };
        Action INoiseFigureActions.DoDeleteUserCal => () => { };
        dynamic INoiseFigureCalProfile.CalibrateProfiles() => null;
        dynamic INoiseFigureCalProfile.ClearProfileCalData() => null;
        bool INoiseFigureCalProfile.CheckingSignalPath { get; set; }
        dynamic INoiseFigureCalProfile.ProfileCalStatus => default(Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ProfileCalibrationStatus);
        void INoiseFigureENR.FillENRTableFromSNS(Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ENRTables p0) { }
        IExtLO INoiseFigureExtLOController.DUTLO => null;
        IExtLO INoiseFigureExtLOController.SysLO => null;
        bool INoiseFigureExtLOController.SelectingDUTLO { get; set; }
        bool INoiseFigureExtLOController.SelectingSysLO { get; set; }
        NoiseFigureLimit Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler.this[int limitIndex] { get => new NoiseFigureLimit(); set { } }
        XYList Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler.BuildExtrema(int limitIndex) => new XYList();
        void Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler.BuildLimitTraces(double startFreq, double stopFreq) { }
        dynamic Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler.CLimit() => 0;
        void INoiseFigureReferenceTrace.Save() { }
        dynamic INoiseFigureReferenceTrace.FreqList => new double[0];
        dynamic INoiseFigureReferenceTrace.RefTrace1 => new double[0];
        dynamic INoiseFigureReferenceTrace.RefTrace2 => new double[0];
        bool INoiseFigureReferenceTrace.RefTracesOn => false;
        double[] INoiseFigureResults.GetResultArrayByDataType(dynamic nF, bool isCorrected) => new double[0];
        bool INoiseFigureResults.OneMeasurementDone => false;
        dynamic INoiseFigureSignalPathConfig.VerifySignalPath() => SignalPathError.None;
        bool INFDialogHelper.CancalManualMode { get; set; }
        bool INFDialogHelper.CancalOptPresel { get; set; }
        bool INFDialogHelper.CancalUserCal { get; set; }
        ManualResetEvent INFDialogHelper.WaitManualModeMsgClosedEvent { get; } = new ManualResetEvent(false);
        ManualResetEvent INFDialogHelper.WaitManualModeMsgLoadEvent { get; } = new ManualResetEvent(false);
        bool IOptimizePresel.AnyHighBandFreqsInMeasList(bool p0) => false;

        // Swept SA: the engine, its marker table and the open/short calibration; the log plot's limits.
        public virtual Keysight.SA.GpsaEngine Engine { get; set; } = new Keysight.SA.GpsaEngine();
        void IGpsaMarkerHandler.UpdateMarkerTable() { }
        void IEscOpenShortCalHandler.ClearIntermTraces() { }
        void IEscOpenShortCalHandler.DoOpenCalc() { }
        void IEscOpenShortCalHandler.DoShortCalc() { }
        void IEscOpenShortCalHandler.SaveIntermTrace() { }
        dynamic ILogPlotLimitsHandler.CLimit() => LimitType.Off;
        dynamic ILogPlotLimitsHandler.this[int limitIndex] => new LogPlotLimit();
        void ILogPlotLimitsHandler.BuildExtrema(int limitIndex, double[] extremaTrace) { }

        // Pulse: no scans yet; the scatter plot markers sit at 0.
        dynamic IPulseScanCollectionProvider.GetSpectrumScans() => new ScanCollection();
        double IScatterPlotMarkerDataHandler.GetScatterPlotMarkerAbsXPosition(int index) => 0;
        double IScatterPlotMarkerDataHandler.GetScatterPlotMarkerAbsYPosition(int index) => 0;
        double IScatterPlotMarkerDataHandler.GetScatterPlotMarkerScpiX(int index) => 0;
        double IScatterPlotMarkerDataHandler.GetScatterPlotMarkerScpiY(int index) => 0;

        // Power versus time and the power meters.
        void Keysight.SA.Measurements.PAvT.IPAvTSetupActions.MeasureFrequencyError() { }
        void IPowerMeterPool.DeleteCurrentDevice() { }
        void IPowerMeterPool.SelectDevice() { }
        int IPowerMeterPool.CurrentDeviceIndex { get; set; }

        /// <summary>The application the measurement runs in (plain stand-in: a restart acts on nothing).</summary>
        public class Application : IMeasurementApplication
        {
            public void RestartMeas() { }
        }

        /// <summary>A provider of one datum (plain stand-in: it keeps the datum and whether it is valid).</summary>
        public class UiDataProvider<T> : IValidUiDataProvider<T>
        {
            public UiDataProvider(T data, bool valid = true)
            {
                Data = data;
                IsValid = valid;
            }

            public T Data { get; set; }
            public bool IsValid { get; set; }
            public dynamic CurrentCc { get; set; }
            public void Attach(EventHandler handler, object context) { }
            public void Detach(EventHandler handler) { }
        }

        /// <summary>The ACP results (plain stand-in: no carrier, offset or reference results yet).</summary>
        public class AcpResultsHolder : IAcpResultsHolder
        {
            public dynamic CarrierResults { get; set; } = new Agilent.SA.Measurements.Acpr.ICarrierResultsHolder[0];
            public dynamic InnerOffsetResults { get; set; } = new Agilent.SA.Measurements.Acpr.IOffsetResultsHolder[0];
            public bool IsDataReady { get; set; }
            public dynamic OffsetResults { get; set; } = new Agilent.SA.Measurements.Acpr.IOffsetResultsHolder[0];
            public dynamic ReferenceResults { get; set; }
        }

        /// <summary>The ACP bar graph's data (plain stand-in: no bars yet).</summary>
        public class AcpBarDataResult
        {
            public Hashtable BarDataCollection { get; set; } = new Hashtable();
        }

        /// <summary>The noise figure uncertainty calculator's commands (plain stand-in: they act on nothing).</summary>
        public class UncertCalcCommands
        {
            public void InitParameters() { }
        }

        /// <summary>A device's parameters in the uncertainty calculator (plain stand-in: plain engine parameters).</summary>
        public class UncertCalcDevice
        {
            public DoubleParameter NF = new DoubleParameter(), Gain = new DoubleParameter(), InputMatch = new DoubleParameter(),
                OutputMatch = new DoubleParameter(), NfeImprv = new DoubleParameter(), EnrUncertainty = new DoubleParameter(),
                Match = new DoubleParameter(), InstNF = new DoubleParameter(), InstNFUncertainty = new DoubleParameter(),
                InstGainUncertainty = new DoubleParameter(), InstMatch = new DoubleParameter(), InstNfeImprv = new DoubleParameter();
            public EnumParameter InputMatchSpecStyle = new EnumParameter(), InputMatchDist = new EnumParameter(),
                OutputMatchSpecStyle = new EnumParameter(), OutputMatchDist = new EnumParameter(), MatchDist = new EnumParameter(),
                MatchSpecStyle = new EnumParameter(), InstMatchSpecStyle = new EnumParameter(), InstMatchDist = new EnumParameter();
        }

        /// <summary>The uncertainty calculator's devices: the DUT, the noise source, the instrument and the external preamp.</summary>
        public class UncertCalcGroups
        {
            public UncertCalcDevice DUT = new UncertCalcDevice(), NoiseSource = new UncertCalcDevice(),
                Instrument = new UncertCalcDevice(), ExtPreamp = new UncertCalcDevice();
        }

        /// <summary>The uncertainty calculator's results (plain stand-in: no uncertainty computed, no traces yet).</summary>
        public class UncertCalcResults : IUncertCalcResults
        {
            public DoubleParameter UserCalUncertainty = new DoubleParameter(), IntCalUncertainty = new DoubleParameter(),
                UnCalUncertainty = new DoubleParameter();
            public event EventHandler TracesUpdated;
            public bool IntCalValid => false;
        }

        /// <summary>The uncertainty calculator's sweep: its lower and upper ends, its points and what it sweeps.</summary>
        public class UncertCalcSweep
        {
            public DoubleParameter Lower = new DoubleParameter(), Upper = new DoubleParameter();
            public IntParameter Points = new IntParameter();
            public EnumParameter SweepParamType = new EnumParameter();
        }

        /// <summary>A trace of the LTE display (plain stand-in: not connected with a control, no burst colours).</summary>
        public class TraceView : ITraceView
        {
            public bool IsConnectedWithCtrl => false;
            public bool IsMkrFreq => false;
            public int[] AllBurstColorsArgb => new int[0];
            public int ModTypeColorArgb(int modType) => 0;
        }

        /// <summary>A marker of the LTE display (plain stand-in: off, on no trace, at 0, no band function).</summary>
        public class MarkerView : Agilent.SA.Measurements.VSA.IMarkerView
        {
            public double BandSpanValue => 0;
            public dynamic CalcBandTypeValue => Agilent.SA.Measurements.VSA.MarkerBandType.Off;
            public bool IsRelative => false;
            public bool IsVisible => false;
            public bool IsXDataUnits => false;
            public bool IsYImag => false;
            public bool IsZ => false;
            public dynamic ModeValue => Agilent.SA.Types.MarkerMode.Off;
            public dynamic Trace => null;
            public int TraceNumValue => 0;
            public double XDataResolution => 0;
            public double XRelative => 0;
            public string XUnit => string.Empty;
            public dynamic YImagRelative => 0.0;
            public dynamic YRelative => 0.0;
            public dynamic YRelativeUnit => string.Empty;
            public double ZRelative => 0;
            public double ZResolution => 0;
            public string ZUnit => string.Empty;
        }

        /// <summary>
        /// A resource or user mapping of the custom OFDM and LTE engines (plain stand-in: unchanged; its edits act on
        /// nothing).
        /// </summary>
        public class Mapping
        {
            public bool IsChanged() => false;
            public void RestoreMapping() { }
            public void Add() { }
            public void Apply() { }
            public void AutoFill() { }
            public void Clear() { }
            public void Delete(int index) { }
            public void AddMpdcch() { }
            public void DeleteMpdcch(int index) { }
            public void DLAddUser() { }
            public void DLDeleteUser(int user) { }
            public void DLIncludeAll() { }
            public void DLExcludeAll() { }
            public void DLAddAllocation(int user) { }
            public void DLDeleteAllocation(int user, int allocation) { }
            public void DLAddUserForNBIoT() { }
            public void DLDeleteUserForNBIoT(int user) { }
            public void DLAddAllocationForNBIoT(int user) { }
            public void DLDeleteAllocationForNBIoT(int user, int allocation) { }
            public void ULAddUser() { }
            public void ULDeleteUser(int user) { }
            public void ULAddPuschSlot(int user, int count) { }
            public void ULDeletePuschSlot(int user, int slot) { }
            public void ULAddPucchSlot(int user, int count) { }
            public void ULDeletePucchSlot(int user, int slot) { }
            public void ULAddUserForNBIoT() { }
            public void ULDeleteUserForNBIoT(int user) { }
            public void ULAddPuschSlotForNBIoT(int user, int count) { }
            public void ULDeletePuschSlotForNBIoT(int user, int slot) { }
            public void ULAddNPrachForNBIoT() { }
        }

        /// <summary>The pulse measurement's spectrum scans (plain stand-in: no scan yet).</summary>
        public class ScanCollection : Agilent.SA.Graph.DrawEngine.Wpf.IScanCollection
        {
            public dynamic GetData(int iScan) => null;
            public double GetDurationForScans(int iScan, int nScans) => 0;
            public int GetScanIndexAtDuration(ref double dDuration, int iScan, int nMaxScans) => -1;
            public int GetScanIndexAtId(int iScanId) => -1;
            public int GetScanIndexAtTime(double timeSec) => -1;
            public int GetScanIndexAtTimeNear(double timeSec, int scanFirst, int scanLast, int scanNear) => -1;
            public double GetTime(int iScan) => 0;
            public bool Cleared { get; set; }
            public int CurrentScanId => 0;
            public dynamic NumberOfScans => 0;
            public dynamic XDelta => 0.0;
            public dynamic XFirst => 0.0;
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A limit line of the log plot's limit handler (plain stand-in: off, no points).</summary>
    public partial class LogPlotLimit
    {
        public virtual int NumberOfTracePoints { get; set; }
        public virtual bool LimitTraceDisplayOn { get; set; }
        public virtual double[] LimitXYParameters { get; set; }
    }
}

namespace Keysight.SA.Data
{
    /// <summary>The engine's marker data handler: the common marker data (plain stand-in: no marker value cached yet).</summary>
    public partial class MarkerDataHandlerBase : ICommonMarkerDataHandler
    {
        public virtual dynamic GetMarkerAbsYPosition(int index) => 0.0;
        public virtual bool GetMarkerState(int index) => false;
        public virtual Agilent.SA.Measurements.MarkerDepInfos.MarkerType GetMarkerType(int index) => default(Agilent.SA.Measurements.MarkerDepInfos.MarkerType);
        public virtual void SyncYSCPIandValue(int index) { }
        public virtual void MarkerNextLower(int index) { }
        public virtual void MarkerMin(int index) { }
    }
}
