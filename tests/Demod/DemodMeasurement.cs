namespace Xsa.Presentation.Tests.Demod
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.ADemod;
    using Agilent.SA.Types;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's demod measurement as a test hands it over: the stand-in measurement's name, data and view,
    /// plus what the demod screens ask the measurement for: the analog demod info (its demod type) and the
    /// data of the active component carrier (custom OFDM).
    /// </summary>
    internal sealed class DemodMeasurement : IMeasurementEx, IMeasurementInfo, IDemodMeasInfoProvider, IDataProviders
    {
        private readonly StandInMeasurement _meas;

        public DemodMeasurement(Agilent.SA.Types.DemodType demodType = Agilent.SA.Types.DemodType.AM, string name = "Demod")
        {
            _meas = new StandInMeasurement(name);
            DemodType = demodType;
            Carrier = (DataDictionary)_meas.DataDictionary["DemodFlexOfdmParamSet0"];
            ActiveCcDataProvider = new CarrierProvider(Carrier);
        }

        public dynamic DemodType { get; }
        public DataDictionary Carrier { get; }
        public int AutoScaleRuns { get; private set; }
        public int RatioReferenceRuns { get; private set; }
        public string Name => _meas.Name;
        public IDataDictionary DataDictionary => _meas.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _meas.ActiveViewInfo; set => _meas.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _meas.ViewInfos;
        public IUiDataProvider<IDataDictionary> ActiveCcDataProvider { get; }
        public T GetInterface<T>() => this is T self ? self : default(T);
        public void RunAutoScale() => AutoScaleRuns++;
        public void SetRatioReference() => RatioReferenceRuns++;

        private sealed class CarrierProvider : IUiDataProvider<IDataDictionary>
        {
            public CarrierProvider(IDataDictionary data) => Data = data;
            public IDataDictionary Data { get; }
            public dynamic CurrentCc => Data;
            public void Attach(EventHandler handler, object context) { }
            public void Detach(EventHandler handler) { }
        }
    }
}
