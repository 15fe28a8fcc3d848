/*
 * Two selection managers that let the save panel pick which demodulation trace to export, one over
 * MarkerTrace and one over the FM stereo MarkerTrace_Stereo. Each translates in both directions
 * between trace values and the one-based selection indices the panel works with. Each also
 * supplies display labels through an optional lookup passed in by the view model. The index orders
 * here must match GetTraceNames and GetTraceNames_Stereo, or a label would name a different trace
 * from the one exported. Unknown values fall back to index 1 and unknown indices to Spectrum.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework.Model.Common;
using System;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    public class ADemodSaveTraceViewDataManager : SaveRecallTraceViewDataManager<MarkerTrace>
    {
        /// <summary>
        /// Optional index-to-name lookup; when it is null, every label comes from the base class.
        /// </summary>
        private Func<int, string> _traceNames;

        public ADemodSaveTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue, string traceValueName, Func<string> selectionLabelFunc, Func<int, string> traceNames = null)
            : base(viewData, data, addValue, traceValueName, selectionLabelFunc)
        {
            _traceNames = traceNames;
        }
        /// <summary>
        /// Gives the one-based index of a trace: Spectrum 1, Waveform 2, TimeSpeedError 3,
        /// TimeMagnitudeError 4, TimeFrequencyError 5, so the case order differs from the index
        /// order. Both the initial value and the default for any other value are 1.
        /// </summary>
        protected override int SelectionEnumToSelectionIndex(MarkerTrace value)
        {
            int selectionIndex = 1;
            switch (value)
            {
                case MarkerTrace.Spectrum:
                    selectionIndex = 1;
                    break;
                case MarkerTrace.Waveform:
                    selectionIndex = 2;
                    break;
                case MarkerTrace.TimeMagnitudeError:
                    selectionIndex = 4;
                    break;
                case MarkerTrace.TimeFrequencyError:
                    selectionIndex = 5;
                    break;
                case MarkerTrace.TimeSpeedError:
                    selectionIndex = 3;
                    break;
                case MarkerTrace.DeemphasizedWaveform:
                    selectionIndex = 6;
                    break;
                case MarkerTrace.DemodWaveformSpectrum:
                     selectionIndex = 7;
                    break;
                case MarkerTrace.DemodPeakSpectrum:
                     selectionIndex = 8;
                    break;
                default:
                    selectionIndex = 1;
                    break;
            }
            return selectionIndex;
        }

        /// <summary>
        /// Boxed form of the typed mapping below, for callers that work with Enum.
        /// </summary>
        protected override Enum SelectionIndexToEnum(int value)
        {
            return SelectionIndexToSelectionEnum(value);
        }

        /// <summary>
        /// Inverse of SelectionEnumToSelectionIndex for 1 to 8; for example, 5 gives
        /// TimeFrequencyError, which maps back to 5. Any other index, such as 0 or 9, gives
        /// Spectrum, so it round-trips to 1 rather than to the input.
        /// </summary>
        protected override MarkerTrace SelectionIndexToSelectionEnum(int value)
        {
            switch (value)
            {
                case 1:
                    return MarkerTrace.Spectrum;
                case 2:
                    return MarkerTrace.Waveform;
                case 3:
                    return MarkerTrace.TimeSpeedError;
                case 4:
                    return MarkerTrace.TimeMagnitudeError;
                case 5:
                    return MarkerTrace.TimeFrequencyError;
                case 6:
                    return MarkerTrace.DeemphasizedWaveform;
                case 7:
                    return MarkerTrace.DemodWaveformSpectrum;
                case 8:
                    return MarkerTrace.DemodPeakSpectrum;
                default:
                    return MarkerTrace.Spectrum;
            }
        }

        /// <summary>
        /// No MarkerTrace value is reported as unmappable; values without a case simply map to
        /// index 1.
        /// </summary>
        protected override bool IsUnmappableValue(MarkerTrace value)
        {
            return false;
        }
        /// <summary>
        /// Uses the lookup's name unless there is no lookup or it returns String.Empty, for example
        /// index 9 with GetTraceNames, and then the base label is used. For a non-empty name the
        /// lookup is called twice.
        /// </summary>
        protected override string GetSelectedValueLabel(int i)
        {
            if (_traceNames == null || _traceNames(i) == string.Empty)
            {
                return base.GetSelectedValueLabel(i);
            }
            return _traceNames(i);
        }
    }


    public class FmStereoSaveTraceViewDataManager : SaveRecallTraceViewDataManager<MarkerTrace_Stereo>
    {
        /// <summary>
        /// Optional index-to-name lookup; null means base labels throughout.
        /// </summary>
        private Func<int, string> _traceNames;

        public FmStereoSaveTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue, string traceValueName, Func<string> selectionLabelFunc, Func<int, string> traceNames = null)
            : base(viewData, data, addValue, traceValueName, selectionLabelFunc)
        {
            _traceNames = traceNames;
        }
        /// <summary>
        /// Same mapping for the 26 stereo traces, where many indices differ from the case order:
        /// FM_Right is 3, FM_MPX 4, FM_Left 5, TimeL_PMError 8 and TimeFrequencyError 9. Each index
        /// from 1 to 26 is used once, and any value without a case maps to 1.
        /// </summary>
        protected override int SelectionEnumToSelectionIndex(MarkerTrace_Stereo value)
        {
            int selectionIndex;
            switch (value)
            {
                case MarkerTrace_Stereo.Spectrum:
                    selectionIndex = 1;
                    break;
                case MarkerTrace_Stereo.Waveform:
                    selectionIndex = 2;
                    break;
                case MarkerTrace_Stereo.FM_MPX:
                    selectionIndex = 4;
                    break;
                case MarkerTrace_Stereo.FM_Left:
                    selectionIndex = 5;
                    break;
                case MarkerTrace_Stereo.FM_Right:
                    selectionIndex = 3;
                    break;
                case MarkerTrace_Stereo.TimeSpeedError:
                    selectionIndex = 6;
                    break;
                case MarkerTrace_Stereo.TimeMagnitudeError:
                    selectionIndex = 7;
                    break;
                case MarkerTrace_Stereo.TimeFrequencyError:
                    selectionIndex = 9;
                    break;
                case MarkerTrace_Stereo.TimeL_RError:
                    selectionIndex = 10;
                    break;
                case MarkerTrace_Stereo.TimeL_PMError:
                    selectionIndex = 8;
                    break;
                case MarkerTrace_Stereo.DeemphasizedWaveform:
                    selectionIndex = 11;
                    break;
                case MarkerTrace_Stereo.DeemphasizedLeftWaveform:
                    selectionIndex = 12;
                    break;
                case MarkerTrace_Stereo.DeemphasizedRightWaveform:
                    selectionIndex = 14;
                    break;
                case MarkerTrace_Stereo.DemodMpxSpectrum:
                    selectionIndex = 15;
                    break;
                case MarkerTrace_Stereo.DemodL_RSpectrum:
                    selectionIndex = 13;
                    break;
                case MarkerTrace_Stereo.DemodL_PMSpectrum:
                    selectionIndex = 16;
                    break;
                case MarkerTrace_Stereo.SuperFrameBitEnergySpectrum:
                    selectionIndex = 17;
                    break;
                case MarkerTrace_Stereo.SuperFramePowerDensitySpectrum:
                    selectionIndex = 19;
                    break;
                case MarkerTrace_Stereo.SquareOfSuperFrameSpectrum:
                    selectionIndex = 20;
                    break;
                case MarkerTrace_Stereo.DemodL_PMPeakSpectrum:
                    selectionIndex = 18;
                    break;
                case MarkerTrace_Stereo.LTMPowerDensitySpectrum:
                    selectionIndex = 21;
                    break;
                case MarkerTrace_Stereo.SquareOfLtmSpectrum:
                    selectionIndex = 22;
                    break;
                case MarkerTrace_Stereo.LtmExtractedSpectrum:
                    selectionIndex = 24;
                    break;
                case MarkerTrace_Stereo.SquareOfLtmExtractedSpectrum:
                    selectionIndex = 25;
                    break;
                case MarkerTrace_Stereo.LtmExtractedPowerDensitySpectrum:
                    selectionIndex = 23;
                    break;
                case MarkerTrace_Stereo.PilotToneExtractedPowerDensitySpectrum:
                    selectionIndex = 26;
                    break;
                default:
                    selectionIndex = 1;
                    break;
            }
            return selectionIndex;
        }

        /// <summary>
        /// Boxed form of the typed stereo mapping below.
        /// </summary>
        protected override Enum SelectionIndexToEnum(int value)
        {
            return SelectionIndexToSelectionEnum(value);
        }

        /// <summary>
        /// Inverse of the mapping above for 1 to 26; for example, 13 gives DemodL_RSpectrum and 14
        /// gives DeemphasizedRightWaveform. Indices outside that range give Spectrum.
        /// </summary>
        protected override MarkerTrace_Stereo SelectionIndexToSelectionEnum(int value)
        {
            switch (value)
            {
                case 1:
                    return MarkerTrace_Stereo.Spectrum;
                case 2:
                    return MarkerTrace_Stereo.Waveform;
                case 3:
                    return MarkerTrace_Stereo.FM_Right;
                case 4:
                    return MarkerTrace_Stereo.FM_MPX;
                case 5:
                    return MarkerTrace_Stereo.FM_Left;
                case 6:
                    return MarkerTrace_Stereo.TimeSpeedError;
                case 7:
                    return MarkerTrace_Stereo.TimeMagnitudeError;
                case 8:
                    return MarkerTrace_Stereo.TimeL_PMError;
                case 9:
                    return MarkerTrace_Stereo.TimeFrequencyError;
                case 10:
                    return MarkerTrace_Stereo.TimeL_RError;
                case 11:
                    return MarkerTrace_Stereo.DeemphasizedWaveform;
                case 12:
                    return MarkerTrace_Stereo.DeemphasizedLeftWaveform;
                case 13:
                    return MarkerTrace_Stereo.DemodL_RSpectrum;
                case 14:
                    return MarkerTrace_Stereo.DeemphasizedRightWaveform;
                case 15:
                    return MarkerTrace_Stereo.DemodMpxSpectrum;
                case 16:
                    return MarkerTrace_Stereo.DemodL_PMSpectrum;
                case 17:
                    return MarkerTrace_Stereo.SuperFrameBitEnergySpectrum;
                case 18:
                    return MarkerTrace_Stereo.DemodL_PMPeakSpectrum;
                case 19:
                    return MarkerTrace_Stereo.SuperFramePowerDensitySpectrum;
                case 20:
                    return MarkerTrace_Stereo.SquareOfSuperFrameSpectrum;
                case 21:
                    return MarkerTrace_Stereo.LTMPowerDensitySpectrum;
                case 22:
                    return MarkerTrace_Stereo.SquareOfLtmSpectrum;
                case 23:
                    return MarkerTrace_Stereo.LtmExtractedPowerDensitySpectrum;
                case 24:
                    return MarkerTrace_Stereo.LtmExtractedSpectrum;
                case 25:
                    return MarkerTrace_Stereo.SquareOfLtmExtractedSpectrum;
                case 26:
                    return MarkerTrace_Stereo.PilotToneExtractedPowerDensitySpectrum;
                default:
                    return MarkerTrace_Stereo.Spectrum;
            }
        }

        /// <summary>
        /// Every stereo value counts as mappable; values without a case fall back to index 1.
        /// </summary>
        protected override bool IsUnmappableValue(MarkerTrace_Stereo value)
        {
            return false;
        }
        /// <summary>
        /// Same label rule as the standard manager: the lookup's name wins unless the lookup is
        /// null or returns String.Empty for index i.
        /// </summary>
        protected override string GetSelectedValueLabel(int i)
        {
            if (_traceNames == null || _traceNames(i) == string.Empty)
            {
                return base.GetSelectedValueLabel(i);
            }
            return _traceNames(i);
        }
    }
}
