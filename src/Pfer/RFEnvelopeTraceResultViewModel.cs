using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Pfer
{
    /// <summary>
    /// RF envelope versus time of the PFER burst, drawn in dBm. Its scale keys are the
    /// "_RF Envelope" parameters that the sweep and amplitude panels swap in for this result.
    /// </summary>
    internal class RFEnvelopeTraceResultViewModel : DemodErrorTraceViewModel
    {
        /// <summary>
        /// Entry 4 of ResultTraceArray, between phase versus frequency (3) and the polar pairs (5);
        /// as for the other PFER graphs, the marker trace number equals the entry.
        /// </summary>
        private const int RfEnvelopeTraceIndex = 4;

        /// <summary>
        /// The envelope has 10 points per GSM bit, as the phase error trace does; one GSM bit lasts
        /// 48/13 µs.
        /// </summary>
        private const double SampleInterval = 48e-6 / 13 / 10;

        private readonly ValueConverter _timeValueConverter;

        public RFEnvelopeTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ValueConverter timeValueConverter)
            : base(CreateGraphViewInfo(viewData), viewData, parent, locator, serviceContext)
        {
            _timeValueConverter = timeValueConverter;
            // This runs only when the object is exactly this class, so a subclass is not
            // initialized here.
            if (GetType() == typeof(RFEnvelopeTraceResultViewModel))
            {
                Initialize();
            }
        }

        private static GraphViewInfo CreateGraphViewInfo(IViewDataEx viewData)
        {
            return new GraphViewInfo
            {
                ResultName = "RfEnvelope",
                GraphTitle = SoftpanelResources.Methods.RfEnvelope,
                TraceName = "ResultTraceArray",
                TraceIndex = RfEnvelopeTraceIndex,
                YScaleUnits = Units.dBm,
                YScaleConverter = new NumericConverter(Units.dBm, 2),
                XScaleUnit = "s",
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerDeltaTime,
                MeasurementMarkerAdapter = new PferMarkerAdapter(viewData),
                MarkerTraceNumber = RfEnvelopeTraceIndex,
                YRef = "YScaleRef_RF Envelope",
                YScalePerDiv = "YScaleDiv_RF Envelope",
                YRefPos = "YScaleRefPos_RF Envelope",
                XRef = "XScaleRef_RF Envelope",
                XScalePerDiv = "XScaleDiv_RF Envelope",
                XRefPos = "XScaleRefPos_RF Envelope"
            };
        }

        protected override void UpdateResults()
        {
            SAListParameterArray<double> array = Data.SafeGet<SAListParameterArray<double>>(GraphInfo.TraceName);
            // An empty trace leaves the previous drawing in place.
            if (array[GraphInfo.TraceIndex].Value.Length == 0)
            {
                return;
            }

            Traces[0].Update(array[GraphInfo.TraceIndex].Value, 0, SampleInterval, array[GraphInfo.TraceIndex].Value.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        protected override int GetXScalePrecision()
        {
            // Three digits, as the time converter handed in.
            return 3;
        }

        protected override void SetMarkerXAnnotation(ValueConverter xValueConverter)
        {
            // Marker X readouts use the time converter handed in, and the converter passed here
            // is ignored.
            base.SetMarkerXAnnotation(_timeValueConverter);
        }

        protected override object GetMarkerYValue(int index)
        {
            return ((PferMarkerAdapter)MarkerAdapter).GetMarkerAnnotationYValue(index);
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Lines;
        }
    }
}
