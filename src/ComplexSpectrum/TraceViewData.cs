/*
 * View data for the complex spectrum trace, holding a single on/off value that controls spectrum
 * trace display.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.ComplexSpectrum
{
    class TraceViewData : ViewData
    {
        public TraceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            if (this.GetType() == typeof(TraceViewData))
            {
                this.AddParameters(info);
            }
        }

        private void AddParameters(ValuesInfo valuesInfo)
        {
            // Bound by name to the SPEC_SpectrumTraceOnOff entry of Data and labelled Off and On;
            // it is added only when the exact type is constructed.
            var traceVisible = new BooleanParamValue(Data, "SPEC_SpectrumTraceOnOff")
            {
                InitLabelType = BoolLabelType.OffOn,
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SpectrumTraceDisplay(),
            };
            AddValue(traceVisible);
        }
    }
}
