namespace Xsa.Presentation.Tests.Emi
{
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Presentation;

    /// <summary>The engine's IF monitor spectrum measurement as a test hands it over (the view data casts to it).</summary>
    internal sealed class IfMonMeasurement : Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement, IMeasurementEx, IMeasurementInfo
    {
        private readonly StandInMeasurement _m = new StandInMeasurement("IF Monitor Spectrum");
        public string Name => _m.Name;
        public IDataDictionary DataDictionary => _m.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _m.ActiveViewInfo; set => _m.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _m.ViewInfos;
        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>The engine's disturbance analyzer measurement as a test hands it over (its sweep view data casts to it).</summary>
    internal sealed class DanTestMeasurement : Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement, IMeasurementEx, IMeasurementInfo
    {
        private readonly StandInMeasurement _m = new StandInMeasurement("Disturbance Analyzer");
        public string Name => _m.Name;
        public IDataDictionary DataDictionary => _m.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _m.ActiveViewInfo; set => _m.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _m.ViewInfos;
        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>The engine's strip chart measurement as a test hands it over, with its limit handler.</summary>
    internal sealed class SchTestMeasurement : Agilent.SA.Measurements.StripChart.StripChartMeasurement, IMeasurementEx, IMeasurementInfo
    {
        private readonly StandInMeasurement _m = new StandInMeasurement("Strip Chart");
        public string Name => _m.Name;
        public IDataDictionary DataDictionary => _m.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _m.ActiveViewInfo; set => _m.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _m.ViewInfos;
        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>The engine's frequency scan measurement as a test hands it over, with its limit handler.</summary>
    internal sealed class FscTestMeasurement : Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement, IMeasurementEx, IMeasurementInfo,
        Agilent.SA.Application.IMeasurement
    {
        public bool IsCounterSurpassed { get; set; }
        dynamic Agilent.SA.Application.IMeasurement.AverageCounter => null;
        dynamic Agilent.SA.Application.IMeasurement.AverageState => null;
        dynamic Agilent.SA.Application.IMeasurement.ParentApplication => null;
        private readonly StandInMeasurement _m = new StandInMeasurement("Frequency Scan");
        public string Name => _m.Name;
        IDataDictionary IMeasurementEx.DataDictionary => _m.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _m.ActiveViewInfo; set => _m.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _m.ViewInfos;
        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>An engine limit handler that reports a fixed number of limit lines and counts its limit test runs.</summary>
    public sealed class LimitCount
    {
        private readonly int _count;
        public LimitCount(int count) { _count = count; }
        public int Executed { get; private set; }
        public int CLimit() => _count;
        public void Execute() => Executed++;
    }
}
