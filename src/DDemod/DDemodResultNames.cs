/*
 * Holds string constants that name the DDemod result views. They are grouped as raw time and
 * spectrum traces, measured and reference IQ time traces in several views, IQ spectra, error
 * traces, channel and equalizer responses, per-modulation metrics tables, demodulated bits and
 * decode results, and instrument spectra.
 */
using System;

namespace Xsa.Presentation.DDemod
{
    #region DDemodResultNames
    public class DDemodResultNames
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into code that uses them;
        /// changing a value requires rebuilding any assembly that refers to it.
        /// </summary>
        public const string RawMainTime = "Raw Main Time";
        public const string SearchTime = "Search Time";
        public const string Time = "Time";
        public const string Spectrum = "Spectrum";

        /// <summary>
        /// Measured and reference IQ time names differ only in the "Meas" or "Ref" word, and each
        /// uses the same six parenthesized view suffixes.
        /// </summary>
        public const string IqMeasTimeConst = "Iq Meas Time (Const)";
        public const string IqMeasTimeIQ = "Iq Meas Time (IQ)";
        public const string IqMeasTimeReal = "Iq Meas Time (Real)";
        public const string IqMeasTimeImag = "Iq Meas Time (Imag)";
        public const string IqMeasTimeIEye = "Iq Meas Time (I Eye)";
        public const string IqMeasTimeQEye = "Iq Meas Time (Q Eye)";
        public const string IqRefTimeConst = "Iq Ref Time (Const)";
        public const string IqRefTimeIQ = "Iq Ref Time (IQ)";
        public const string IqRefTimeReal = "Iq Ref Time (Real)";
        public const string IqRefTimeImag = "Iq Ref Time (Imag)";
        public const string IqRefTimeIEye = "Iq Ref Time (I Eye)";
        public const string IqRefTimeQEye = "Iq Ref Time (Q Eye)";

        public const string IqMeasSpectrum = "Iq Meas Spectrum";
        public const string IqRefSpectrum = "Iq Ref Spectrum";

        /// <summary>
        /// The error group covers Mag and Phase errors plus the error vector in both time and
        /// spectrum form.
        /// </summary>
        public const string MagError = "Mag Error";
        public const string PhaseError = "Phase Error";
        public const string ErrorVectorTime = "Error Vector Time";
        public const string ErrorVectorSpectrum = "Error Vector Spectrum";

        /// <summary>
        /// The three channel frequency response names share one prefix and differ by the
        /// parenthesized quantity; the EQ impulse response follows them.
        /// </summary>
        public const string ChFreqResponseAmptd = "Ch Freq Response (Amptd)";
        public const string ChFreqResponsePhase = "Ch Freq Response (Phase)";
        public const string ChFreqResponseGroupDelay = "Ch Freq Response (Group Delay)";
        public const string EqImpulseResponse = "EQ Impulse Response";

        /// <summary>
        /// One metrics name per modulation scheme, each formed as "Metrics (" plus the scheme. The
        /// list includes an MSK pair told apart by type and a Proxy entry.
        /// </summary>
        public const string MetricsOQPSK = "Metrics (OQPSK)";
        public const string MetricsBPSK = "Metrics (BPSK)";
        public const string Metrics2FSK = "Metrics (2 FSK)";
        public const string MetricsFSK = "Metrics (FSK)";
        public const string MetricsQPSK = "Metrics (QPSK)";
        public const string MetricsDPSK = "Metrics (DPSK)";
        public const string Metrics8PSK = "Metrics (8 PSK)";
        public const string MetricsCPM = "Metrics (CPM)";
        public const string MetricsEDGE = "Metrics (EDGE)";
        public const string Metrics16APSK = "Metrics (16 APSK)";
        public const string Metrics32APSK = "Metrics (32 APSK)";
        public const string MetricsVSB = "Metrics (VSB)";
        public const string Metrics1Msk = "Metrics (MSK Type 1)";
        public const string Metrics2Msk = "Metrics (MSK Type 2)";
        public const string MetricsQAM = "Metrics (QAM)";
        public const string MetricsASK = "Metrics (ASK)";
        public const string MetricsProxy = "Metrics (Proxy)";

        public const string DemodBits = "Demod Bits";
        public const string DecodeResults = "Decode Results";

        // Inst Raw result
        public const string InstSpectrum = "Inst Spectrum";
        /// <summary>
        /// Each instrument spectrum name is an existing spectrum name with "Inst " in front, e.g.
        /// "Iq Meas Spectrum" becomes "Inst Iq Meas Spectrum".
        /// </summary>
        public const string InstIqMeasSpectrum = "Inst Iq Meas Spectrum";
        public const string InstIqRefSpectrum = "Inst Iq Ref Spectrum";
        public const string InstErrorVectorSpectrum = "Inst Error Vector Spectrum";
    }
    #endregion
}
