/*
 * Drives a line graph of the RF envelope for the selected frequency. Construction fetches the
 * selected index, a flat array of float traces, the sample interval and the SAM manager from the
 * measurement data, and creates one display trace. Each results update holds the SAM manager's UI
 * lock while it picks the result and magnitude-squared slots for that frequency. When the result
 * starts with NaN, the update fills it in dBm from magnitude squared, then redraws it from time
 * zero.
 */
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cgsm
{
    [View (typeof (CgsmTraceResultView))]
    public class RFEnvelopeResultViewModel : GeneralTraceResultViewModel
    {
        private const double MAGSQR_IQ_ZERO = 1.0e-15;
        private IIntParameter _viewFreqIndex;
        /// <summary>
        /// A flat list of traces: for frequency n, the displayed result is at 9 + n and its
        /// magnitude-squared source is at 17 + n.
        /// </summary>
        private SAListParameterArray<float> _traceArrayFloat;
        private ITimeParameter _sampleInterval;
        private SAMManager _samManager;

        public RFEnvelopeResultViewModel (
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base (
                viewData,
                InitValuesInfo (), 
                parent,
                locator, 
                serviceContext)
        {
            this.ResultName = "RfEnvelope";
            // Only the exact type initializes here; a derived class must call Initialize itself to
            // fill the fields and the trace.
            if (this.GetType () == typeof (RFEnvelopeResultViewModel))
            {
                this.Initialize (this.ValuesInfo);
            }
        }

        /// <summary>
        /// Takes the selected frequency, the trace array, the sample interval and the SAM manager
        /// from the measurement's data, adds the value the X axis maximum is read from, and the
        /// one display trace.
        /// </summary>
        protected new void Initialize (ValuesInfo info)
        {
            base.Initialize (info);

            this._viewFreqIndex = this.Data.SafeGet<IIntParameter> ("ViewFreqIndex");
            this._traceArrayFloat = this.Data.SafeGet<SAListParameterArray<float>> ("TraceArrayFloat");
            this._sampleInterval = this.Data.SafeGet<ITimeParameter> ("SampleInterval");
            this._samManager = this.Data.SafeGet<SAMManager> ("SAMManager");

            // Read through the key map as the data's "Sweep Time" value; GetXAxisMax uses it as
            // the right edge of the X axis.
            this.AddValue (new NumericParamValue (this.Data, "test", info.KeyMap));
            this.Traces.Add (new DisplayTrace (0));
        }

        private string GetAcqPointsSampleIntervalAnnotation (IIntParameter numOfSamples, ITimeParameter sampleInterval)
        {
            var text = new StringBuilder ();

            text.Append (numOfSamples.Value); //# of Samples
            text.Append (" samples @");

            text.Append (sampleInterval.FormattedValue);

            return text.ToString ();
        }

        protected override MarkerAdapter CreateMarkerAdapter (IViewDataEx viewData)
        {
            return null;
        }

        /// <summary>
        /// Static so the base constructor call can use it; "ReferenceLevel" reads ZeroSpanRefValue
        /// and "test" reads Sweep Time.
        /// </summary>
        protected static ValuesInfo InitValuesInfo ()
        {
            var info = new ValuesInfo ();

            info.KeyMap.Add ("InputZ", "Impedance");
            info.KeyMap.Add ("ReferenceLevel", "ZeroSpanRefValue");
            info.KeyMap.Add ("test", "Sweep Time");

            return info;
        }

        protected override void UpdateResults ()
        {
            // The lock is held while both slots are read and the result may be rewritten, so other
            // code taking the same sync root cannot run in between.
            lock (_samManager.UIUpdateSyncRoot)
            {
                this.UpdateTraces ();
            }
        }

        private void UpdateTraces ()
        {
            // Example: ViewFreqIndex 1 gives slots 10 and 18; ViewFreqIndex 3 gives slots 12 and
            // 20.
            var idxI = 10 + this._viewFreqIndex.Value - 1;
            var resultLength = this._traceArrayFloat[idxI].Value.Length;
            var idxMagSqr = 18 + this._viewFreqIndex.Value - 1;
            var magSqrLength = this._traceArrayFloat[idxMagSqr].Value.Length;

            // The trace is drawn only when both traces have the same length and more than two
            // points, so the conversion below writes exactly as many points as the result holds.
            if ((resultLength == magSqrLength) && (magSqrLength > 2))
            {
                // If NaN is set at the beginning of resultArray, then calc dBm from mag^2.
                if (float.IsNaN (this._traceArrayFloat[idxI].Value[0]))
                {
                    // The conversion writes into the result slot's own storage, so the first value
                    // is no longer NaN and later updates draw the stored dBm values directly.
                    this.ConvertMagSqrToDbmTrace (this._traceArrayFloat[idxMagSqr].Value, this._traceArrayFloat[idxI].Value);
                }
                // X starts at 0 and steps by the sample interval, which matches GetXAxisMin.
                this.Traces[0].Update (this._traceArrayFloat[idxI].Value, 0, this._sampleInterval.Value, resultLength, resultLength);
                this.Traces[0].IsVisible = true;
            }
            else
            {
                this.Traces[0].IsVisible = false;
            }

            // Raised on every update, including when the trace was hidden, so the view also sees
            // the visibility change.
            this.NotifyOfPropertyChange (() => this.Traces);
        }

        protected override double GetXAxisMax ()
        {
            return (double)this.Values["test"].Value;
        }

        /// <summary>
        /// The X axis runs from 0 to the mapped sweep time.
        /// </summary>
        protected override double GetXAxisMin ()
        {
            return 0;
        }

        protected override double GetYAxisMax ()
        {
            return (double)this.Values["ReferenceLevel"].Value;
        }

        protected override double GetYAxisMin ()
        {
            // The Y range always spans 100 below the reference level; for example, a reference
            // level of -20 gives a range from -120 to -20.
            return (double)this.Values["ReferenceLevel"].Value - 100;
        }

        protected override GraphDrawType GetGraphDrawType ()
        {
            return GraphDrawType.Lines;
        }

        /// <summary>
        /// Writes the dBm form of src into dst using the input's volts-squared reference and the
        /// external gain in dB, over the backing arrays at their inner offsets, for src.Length
        /// points.
        /// </summary>
        private void ConvertMagSqrToDbmTrace (SAListValue<float> src,
            SAListValue<float> dst)
        {
            var refVoltsSq = IoUtils.GetVoltsSqToDbmForInput ();
            var extGaindB = InputOutputUtility.GetExtGainValue (this.Data, true);

            ResultsGenerator.ConvertMagSqrToDbmTrace (
                src.RefArray as float[], src.RefArrayInnerOffset,
                dst.RefArray as float[], dst.RefArrayInnerOffset,
                src.Length, refVoltsSq, extGaindB);
        }
    }
}
