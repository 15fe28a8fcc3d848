namespace Xsa.Presentation.Tests.Emi
{
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's noise figure measurement as a test hands it over: the stand-in measurement that also offers the
    /// engine's uncertainty calculator (its parameters are plain engine parameters) and its calibration actions.
    /// </summary>
    internal sealed class NfigTestMeasurement : IMeasurementEx, IMeasurementInfo, INFUncertCalculator, INoiseFigureActions,
        Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler
    {
        private readonly StandInMeasurement _m = new StandInMeasurement("Noise Figure");
        public string Name => _m.Name;
        public IDataDictionary DataDictionary => _m.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _m.ActiveViewInfo; set => _m.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _m.ViewInfos;
        public T GetInterface<T>() => this is T self ? self : default(T);

        public dynamic Cmd { get; } = new NfigCommands();
        public dynamic Parameters { get; } = new NfigGroups();
        public dynamic Results { get; } = new NfigUncertainties();
        public dynamic SweepParameters { get; } = new NfigSweep();

        public int Calibrations { get; private set; }
        public System.Action DoCalibrateNow => () => Calibrations++;
        public System.Action DoDeleteUserCal => () => { };

        // The engine's limit handler: the number of limit lines defined.
        public int LimitLines { get; set; }
        public dynamic CLimit() => LimitLines;
        public NoiseFigureLimit this[int limitIndex] { get => null; set { } }
        public XYList BuildExtrema(int limitIndex) => null;
        public void BuildLimitTraces(double startFreq, double stopFreq) { }
    }

    // The calculator's parts; public, as the project's code reads them through dynamic binding.
    public sealed class NfigCommands { public int Inits; public void InitParameters() => Inits++; }

    public sealed class NfigDevice
    {
        public DoubleParameter NF = new DoubleParameter(), Gain = new DoubleParameter(), InputMatch = new DoubleParameter(),
            OutputMatch = new DoubleParameter(), NfeImprv = new DoubleParameter(), EnrUncertainty = new DoubleParameter(),
            Match = new DoubleParameter(), InstNF = new DoubleParameter(), InstNFUncertainty = new DoubleParameter(),
            InstGainUncertainty = new DoubleParameter(), InstMatch = new DoubleParameter(), InstNfeImprv = new DoubleParameter();
        public EnumParameter InputMatchSpecStyle = new EnumParameter(), InputMatchDist = new EnumParameter(),
            OutputMatchSpecStyle = new EnumParameter(), OutputMatchDist = new EnumParameter(), MatchDist = new EnumParameter(),
            MatchSpecStyle = new EnumParameter(), InstMatchSpecStyle = new EnumParameter(), InstMatchDist = new EnumParameter();
    }

    public sealed class NfigGroups
    {
        public NfigDevice DUT = new NfigDevice(), NoiseSource = new NfigDevice(), Instrument = new NfigDevice(), ExtPreamp = new NfigDevice();
    }

    public sealed class NfigUncertainties
    {
        public DoubleParameter UserCalUncertainty = new DoubleParameter(), IntCalUncertainty = new DoubleParameter(),
            UnCalUncertainty = new DoubleParameter();
    }

    public sealed class NfigSweep
    {
        public DoubleParameter Lower = new DoubleParameter(), Upper = new DoubleParameter();
        public IntParameter Points = new IntParameter();
        public EnumParameter SweepParamType = new EnumParameter();
    }
}
