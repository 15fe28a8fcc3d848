// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Presentation, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Presentation
{
    public partial class Measurement
    {
        public Measurement() { }
        public partial class MeasSetupViewData : global::Keysight.XFramework.ViewData
        {
            public MeasSetupViewData(global::Agilent.SA.InstInterfaces.IMeasurementEx meas, global::Keysight.XFramework.Common.ValuesInfo info, global::Keysight.XFramework.Common.ServiceContext context) : base(meas, info, context) { }
            public virtual void AddAutoManualValue(string p0) { }
            public virtual void AddNumericValue(string p0, dynamic noUnits, dynamic averageHoldNumberPipe) { }
            public virtual void AddOnOffValue(string p0, dynamic averaging) { }
            public virtual global::Keysight.XFramework.Common.Units Units { get; set; }
            public MeasSetupViewData() { }
        }
    }
}
