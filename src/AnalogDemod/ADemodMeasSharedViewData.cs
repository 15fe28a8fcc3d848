/*
 * Builds the view data shared by the AM and FM analog-demod measurements: each protected Add
 * method fills a ValuesInfo with key mappings and label functions, builds one child view data from
 * it, and stores it in a base-class slot such as Frequency, BandWidth, Display, MeasBar or Sweep.
 * Derived measurement classes choose when to call these methods and which ones to override.
 * AddAmplitudeViewData is left empty here, so a subclass that does not override it gets no
 * Amplitude child. AddSweepViewData and AddTriggerViewData override base methods, so a subclass
 * calling them gets the demod versions unless it overrides them again.
 */
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Has no state of its own; everything it builds goes into slots inherited from
    /// MeasurementViewDataEx, so a second call to any Add method replaces the earlier child.
    /// </summary>
    class ADemodMeasSharedViewData : MeasurementViewDataEx
    {
        public ADemodMeasSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Start and stop frequency get explicit label functions, while center frequency and span
        /// rely on whatever default labels FrequencyViewData gives them.
        /// </summary>
        protected void AddFrequencyViewData()
        {
            // Each KeyMap pair links the key used by the view data (left) to a second name
            // (right); the right-hand names differ from the keys for every entry except Span.
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "CenterFrequency", "Center Frequency" },
                                                { "Span", "Span" },
                                                { "StartFrequency", "AFStartFreq" },
                                                { "StopFrequency", "AFStopFreq" },
                                            },
                               LabelFuncs =
                                                {
                                                    { "StartFrequency", SoftpanelResources.Methods.AFStartFreq },
                                                    { "StopFrequency", SoftpanelResources.Methods.AFStopFreq },
                                                }
                           };
            var fVD = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = fVD;
        }

        /// <summary>
        /// Only the Rbw entry gets a custom label function; the other bandwidth keys keep the
        /// default labels from BandwidthViewData.
        /// </summary>
        protected void AddBwViewData()
        {
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "Rbw", "Resolution Band Width"},
                                                { "RbwMode", "Resolution Bandwidth Auto" },
                                                { "ChannelBW", "ChannelBW" },
                                                { "AFResBW", "AFResBW" },
                                                { "AFResBWAuto", "AFResBWAuto" }
                                            },
                               LabelFuncs =
                                   {
                                       { "Rbw", SoftpanelResources.Methods.RFResBW },
                                   }
                           };
            var bS = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bS;
        }

        /// <summary>
        /// The single key pair is all the display child receives; ADemodDisplayViewData decides
        /// what else it shows.
        /// </summary>
        protected void AddDisplayViewData()
        {
            //This strings are only used in the read when we set it.
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "SetReference", "SetReference" },
                                            }
                           };
            var dVD = new ADemodDisplayViewData(Measurement, info, ServiceContext);
            Display = dVD;
        }

        /// <summary>
        /// Passes the same fixed set of flags to the shared base helper, so AM and FM get an
        /// identical trigger setup unless one of them overrides this method.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            AddCommonTriggerViewData(true, true, true, false, false);
        }

        /// <summary>
        /// The Pause key maps to null, the same way the sweep map below marks its unsupported keys.
        /// </summary>
        protected void AddMeasBarViewData()
        {
            //This strings are only used in the read when we set it.
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "CenterFrequency", "Center Frequency" },
                                                { "MechanicalAttenWithoutAuto", "Mechanical Atten" },
                                                { "ElectricalAtten", "Electrical Atten" },
                                                { "ElectricalAttenState", "Electrical Atten State" },
                                                { "IfGainState", "IfPathSelectable" },
                                                { "Pause", null }
                                            }
                           };
            var mbVD = new ADemodMeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = mbVD;
        }

        /// <summary>
        /// Both AmMeasViewData and FmMeasViewData override this; each supplies its own Y axis unit
        /// enum list.
        /// </summary>
        protected virtual void AddAmplitudeViewData()
        {
            //Children must override
        }

        /// <summary>
        /// FmMeasViewData overrides this with a map that has extra X-scale keys, so only
        /// AmMeasViewData uses this version.
        /// </summary>
        protected override void AddSweepViewData()
        {
            // Restart and Pause map to null to mark them as not supported for demod sweeps;
            // SweepTime is relabelled as measurement time.
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "DemodWfmSweepTime", "Sweep Time" },
                                                { "SweepTime", "DemodTime" },
                                                { "SweepTimeAuto", "DemodTimeAuto" },
                                                { "SweepMeasure", "Continuous Mode"},
                                                //Not supported
                                                { "Restart", null },
                                                { "Pause", null },
                                            },
                               LabelFuncs =
                                                {
                                                    { "SweepTime", SoftpanelResources.Methods.MeasTime }
                                                }
                           };
            Sweep = new ADemodSweepViewData(Measurement, info, ServiceContext);
        }
    }
}
