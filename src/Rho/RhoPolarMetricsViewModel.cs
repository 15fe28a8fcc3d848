/*
 * Builds the RHO polar result-summary view model as named result values, labels and pass/fail
 * indicators. Each value's GetFunction delegate reads data dictionary parameters when the view
 * evaluates it. Plain doubles, frequency and time offset go through base-class helpers that take a
 * value name, a data dictionary key and, for doubles, a decimal count and unit. The preamble
 * signature, slot number and time-offset label are built inline because each needs its own read or
 * computation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoPolarMetricsView))]
    internal sealed class RhoPolarMetricsViewModel : RhoMetricsViewModelBase
    {
        public RhoPolarMetricsViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // ResultName is assigned before Initialize() is called, so it is in place when base
            // initialization runs.
            ResultName = "PolarMetrics";
            Initialize();

            AddResultValueForDouble("Rho", "RHO Meas Offset", 5, null);
            AddResultValueForDouble("EvmRms", "RMS EVM Meas Offset", 2, "%rms");
            AddResultValueForDouble("EvmPk", "Peak EVM Meas Offset", 2, "%pk");
            AddResultValueForDouble("PkCde", "Peak CDE Meas Offset", 2, "dB");
            // Peak CDE code information combines three separate parameters (code level, code index
            // and I/Q part) into one value through GetPeakCdeCodeInfo.
            AddResultValueForPeakCdeCodeInfo("PkCdeChNum", "Peak CDE Code Level Meas Offset", "Peak CDE Code Index Meas Offset", "Peak CDE I/Q Part Meas Offset");
            AddResultValueForDouble("PkActiveCde", "PeakActive CDE Meas Offset", 2, "dB");
            AddResultValueForPeakCdeCodeInfo("PkActiveCdeChNum", "PeakActive CDE Code Level Meas Offset", "PeakActive CDE Code Index Meas Offset", "PeakActive CDE I/Q Part Meas Offset");
            AddResultValueForDouble("MagError", "Mag Error Meas Offset", 2, "%rms");
            AddResultValueForDouble("PhaseError", "Phase Error Meas Offset", 2, "°rms");
            AddResultValueForFreq("FreqError", "Frequency Error Meas Offset");
            AddResultValueForDouble("IqOffset", "I/Q Offset Meas Offset", 2, "dB");
            AddResultValueForTimeOffset("TimeOffset", "Time Offset Meas Offset", 3, GetOffsetTimeUnit);

            var preambleSignatureResultValue = new ResultValueEx("PreambleSignature")
            {
                GetFunction = () =>
                {
                    // The int parameter is read on every evaluation, so the displayed value
                    // follows the latest measurement.
                    var val = ((IParameter<int>)Data.SafeGet<IIntParameter>("Wcdma Preamble Signature Result")).Value;
                    // Values not above InvalidValue are shown as InvalidValueString rather than as
                    // a number.
                    return val > InvalidValue ? (object)val : InvalidValueString;
                }
            };
            AddValue(preambleSignatureResultValue);

            var slotSharpValue = new ResultValueEx("SlotSharp")
            {
                GetFunction = () =>
                {
                    var slotNum = ((IParameter<int>)Data.SafeGet<IIntParameter>("First Slot Number")).Value;
                    var measOffset = ((IParameter<int>)Data.SafeGet<IIntParameter>("Meas Offset")).Value;
                    // The displayed slot is the first slot number shifted by the measurement
                    // offset: a first slot of 3 with an offset of 2 displays 5.
                    var val = slotNum + measOffset;
                    return val > InvalidValue ? (object)val : InvalidValueString;
                }
            };
            AddValue(slotSharpValue);

            AddLabel("RhoLabel", SoftpanelResources.Methods.Rho);
            AddLabel("EvmLabel", SoftpanelResources.Methods.EVM);
            AddLabel("PeakCdeLabel", SoftpanelResources.Methods.PkCde);
            AddLabel("PeakActiveCdeLabel", SoftpanelResources.Methods.PkActiveCde);
            AddLabel("MagErrorLabel", SoftpanelResources.Methods.MagnitudeError);
            AddLabel("PhaseErrorLabel", SoftpanelResources.Methods.PhaseError);
            // Unlike the fixed resource labels above it, the frequency error label is supplied by
            // a function, so its text can change at runtime.
            AddLabel("FreqErrorLabel", GetFreqErrorLabel);
            AddLabel("IqOffsetLabel", SoftpanelResources.Methods.IQOriginOffset);
            AddLabel("PreambleSignatureLabel", SoftpanelResources.Methods.PreambleSignature);
            AddLabel("SlotSharpLabel", SoftpanelResources.Methods.SlotSharp);

            // The time offset label is a ResultValueEx rather than a fixed label, so
            // GetSwitchTimeOffsetLabel can choose its text on each evaluation.
            var switchTimeOffsetLabelValue = new ResultValueEx("TimeOffsetLabel")
            {
                GetFunction = GetSwitchTimeOffsetLabel
            };
            AddValue(switchTimeOffsetLabelValue);

            // The second argument selects the entry in the pass/fail list for that result, so the
            // indices are not in display order.
            AddFailIndicator("RhoFailIndicator", 2);
            AddFailIndicator("EvmRmsFailIndicator", 0);
            AddFailIndicator("EvmPkFailIndicator", 1);
            AddFailIndicator("PkCdeFailIndicator", 3);
            AddFailIndicator("PkActCdeFailIndicator", 6);
            AddFailIndicator("FreqErrFailIndicator", 4);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.ResultSummary);
            Name.GetFunction =  SoftpanelResources.Methods.ResultSummary;
        }

        /// <summary>
        /// Captures the three keys in a closure so each evaluation reads the current code level,
        /// index and I/Q part together.
        /// </summary>
        private void AddResultValueForPeakCdeCodeInfo(string name, string keyForCodeLevel, string keyForCodeIndex, string keyForIqPart)
        {
            var viewValue = new ResultValueEx(name)
            {
                GetFunction = () => GetPeakCdeCodeInfo(keyForCodeLevel, keyForCodeIndex, keyForIqPart)
            };
            AddValue(viewValue);
        }

        /// <summary>
        /// Every indicator in this view reads the same "Pass/Fail List MeasOffset" key, and only
        /// the index differs. The value 7 is passed through unchanged to the base overload.
        /// </summary>
        protected override void AddFailIndicator(string name, int index)
        {
            AddFailIndicator(name, index, "Pass/Fail List MeasOffset", 7);
        }
    }
}
