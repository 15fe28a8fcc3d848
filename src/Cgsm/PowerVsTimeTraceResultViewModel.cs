/*
 * Drives a line graph of one burst's power-versus-time result together with its upper and lower
 * limit masks. Construction fetches the selected frequency and burst, the per-frequency arrays and
 * the sample interval from the measurement data, and creates three display traces. Each results
 * update then picks the selected frequency and burst while holding the SAM manager's UI lock, and
 * redraws all three traces. Axis limits come from the mapped X start, X stop and reference level
 * values.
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
    public class PowerVsTimeTraceResultViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// One-based selectors; UpdateTraces subtracts one from each before indexing the three
        /// arrays below.
        /// </summary>
        private IIntParameter _viewFreqIndex;
        private IIntParameter _viewBurstIndex;
        private ITimeParameter _sampleInterval;

        /// <summary>
        /// Indexed first by frequency, then by burst; each element holds the float trace for
        /// display slot 0, 1 or 2 respectively.
        /// </summary>
        private SAListParameterArray<float>[] _pvtResultTrace;
        private SAListParameterArray<float>[] _upperLimitMaskTrace;
        private SAListParameterArray<float>[] _lowerLimitMaskTrace;
        /// <summary>
        /// Its UIUpdateSyncRoot is held for the whole of each trace update.
        /// </summary>
        private SAMManager _samManager;

        public PowerVsTimeTraceResultViewModel (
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
            this.ResultName = "Burst";
            // Only the exact type initializes here; a derived class has to call Initialize itself,
            // because nothing else fills the fields and traces that UpdateTraces reads.
            if (this.GetType () == typeof (PowerVsTimeTraceResultViewModel))
            {
                this.Initialize (this.ValuesInfo);
            }
        }

        /// <summary>
        /// Takes the selected frequency and burst, the sample interval, the per-frequency result
        /// and mask arrays and the SAM manager from the measurement's data, adds the X start and
        /// stop values, and one display trace for each of the three slots.
        /// </summary>
        protected new void Initialize (ValuesInfo info)
        {
            base.Initialize (info);

            this._viewFreqIndex = this.Data.SafeGet<IIntParameter> ("ViewFreqIndex");
            this._viewBurstIndex = this.Data.SafeGet<IIntParameter> ("ViewBurstIndex");
            this._sampleInterval = this.Data.SafeGet<ITimeParameter> ("SampleInterval");
            this._pvtResultTrace = this.Data.SafeGet<SAListParameterArray<float>[]> ("PvtResultTrace");
            this._upperLimitMaskTrace = this.Data.SafeGet<SAListParameterArray<float>[]> ("UpperLimitMaskTrace");
            this._lowerLimitMaskTrace = this.Data.SafeGet<SAListParameterArray<float>[]> ("LowerLimitMaskTrace");
            this._samManager = this.Data.SafeGet<SAMManager> ("SAMManager");

            // Both values are read through the key map, so they take the data's XStart and XStop;
            // the start value also sets where every trace begins in UpdateTrace.
            this.AddValue (new NumericParamValue (this.Data, "XLeftRow1ValueXStart", info.KeyMap));
            this.AddValue (new NumericParamValue (this.Data, "XRightRow1ValueXStop", info.KeyMap));
            // Slots 0, 1 and 2 hold the result, the upper mask and the lower mask, in the order
            // UpdateTraces writes them.
            for (var index = 0; index < 3; index++)
            {
                this.Traces.Add (new DisplayTrace (index));
            }
        }

        /// <summary>
        /// Builds text such as "1000 samples @" followed by the interval's formatted value.
        /// </summary>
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
        /// Maps each local value key to the parameter name it reads in the data, so
        /// "ReferenceLevel" reads ZeroSpanRefValue. It is static because it runs in the base
        /// constructor call, before the instance exists.
        /// </summary>
        protected static ValuesInfo InitValuesInfo ()
        {
            var info = new ValuesInfo ();

            info.KeyMap.Add ("InputZ", "Impedance");
            info.KeyMap.Add ("ReferenceLevel", "ZeroSpanRefValue");
            info.KeyMap.Add ("XLeftRow1ValueXStart", "XStart");
            info.KeyMap.Add ("XRightRow1ValueXStop", "XStop");
            info.MiscItems.Add ("TraceAnnotDefault",
                true);
            return info;
        }

        protected override void UpdateResults ()
        {
            // The lock is held across the reads of all three traces, so other code that takes the
            // same sync root cannot run between them.
            lock (_samManager.UIUpdateSyncRoot)
            {
                this.UpdateTraces ();
            }
        }

        private void UpdateTraces ()
        {
            // Example: ViewFreqIndex 2 and ViewBurstIndex 1 select element [1][0] in each of the
            // three arrays.
            var freqIdx = this._viewFreqIndex.Value - 1;
            var burstIdx = this._viewBurstIndex.Value - 1;
            this.UpdateTrace (this._pvtResultTrace[freqIdx][burstIdx].Value, this._sampleInterval.Value, index: 0);
            this.UpdateTrace (this._upperLimitMaskTrace[freqIdx][burstIdx].Value, this._sampleInterval.Value, index: 1);
            this.UpdateTrace (this._lowerLimitMaskTrace[freqIdx][burstIdx].Value, this._sampleInterval.Value, index: 2);

            // Raised once, after all three slots are updated, rather than once per trace.
            this.NotifyOfPropertyChange (() => this.Traces);
        }

        private void UpdateTrace (SAListValue<float> trace, double sampleInterval, int index)
        {
            // Each trace starts at the X start value and steps by the sample interval; for
            // example, a start of 0 with a 1 µs interval puts point 5 at 5 µs.
            var xStart = (double)(this.Values["XLeftRow1ValueXStart"].Value);
            // Traces of two points or fewer, including empty ones, only hide the slot; the slot's
            // earlier data is left in place but is not shown.
            if (trace.Length > 2)
            {
                this.Traces[index].Update (trace, xStart, sampleInterval, trace.Length, trace.Length);
                this.Traces[index].IsVisible = true;
            }
            else
            {
                this.Traces[index].IsVisible = false;
            }
        }

        /// <summary>
        /// The X axis follows the mapped XStart and XStop values, not the trace length.
        /// </summary>
        protected override double GetXAxisMax ()
        {
            return (double)this.Values["XRightRow1ValueXStop"].Value;
        }

        protected override double GetXAxisMin ()
        {
            return (double)this.Values["XLeftRow1ValueXStart"].Value;
        }

        protected override double GetYAxisMax ()
        {
            return (double)this.Values["ReferenceLevel"].Value;
        }

        /// <summary>
        /// The Y range always spans 100 below the reference level; for example, a reference level
        /// of 10 gives a range from -90 to 10.
        /// </summary>
        protected override double GetYAxisMin ()
        {
            return (double)this.Values["ReferenceLevel"].Value - 100;
        }

        protected override GraphDrawType GetGraphDrawType ()
        {
            return GraphDrawType.Lines;
        }
        
        /// <summary>
        /// Writes the dBm form of src into dst using the input's volts-squared reference and the
        /// external gain in dB. It works on both lists' backing arrays at their inner offsets, for
        /// src.Length points.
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
