namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Const string key names.
    /// </summary>
    public class SemKeyNames
    {
        /// <summary>
        /// Gets or sets the offset start frequency key name. (required)
        /// </summary>
        public string OffsetStartFrequency { get; set; }

        /// <summary>
        /// Gets or sets the offset stop frequency key name. (required)
        /// </summary>
        public string OffsetStopFrequency { get; set; }

        /// <summary>
        /// Gets or sets the offset limit abs start key name.
        /// </summary>
        public string OffsetLimitAbsStart { get; set; }

        /// <summary>
        /// Gets or sets the offset limit abs stop key name.
        /// </summary>
        public string OffsetLimitAbsStop { get; set; }

        /// <summary>
        /// Gets or sets abs stop auto key name.
        /// </summary>
        public string OffsetLimitAbsStopAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset limit rel start key name.
        /// </summary>
        public string OffsetLimitRelStart { get; set; }

        /// <summary>
        /// Gets or sets the offset limit re stop key name.
        /// </summary>
        public string OffsetLimitRelStop { get; set; }

        /// <summary>
        /// Gets or sets rel stop auto key name.
        /// </summary>
        public string OffsetLimitRelStopAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset limit fail mask key name. (required)
        /// </summary>
        public string OffsetLimitFailMask { get; set; }

        /// <summary>
        /// Gets or sets the offset state key name. (required)
        /// </summary>
        public string OffsetState { get; set; }

        /// <summary>
        /// Gets or sets the offset resolution bw auto key name.
        /// </summary>
        public string OffsetResolutionBWAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset resolution bw key name.
        /// </summary>
        public string OffsetResolutionBW { get; set; }

        /// <summary>
        /// Gets or sets the offset meas bw key name.
        /// </summary>
        public string OffsetMeasBW { get; set; }

        /// <summary>
        /// Gets or sets the offset video bw auto key name.
        /// </summary>
        public string OffsetVideoBWAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset video bw key name.
        /// </summary>
        public string OffsetVideoBW { get; set; }

        /// <summary>
        /// Gets or sets the offset vbw rbw ratio auto key name.
        /// </summary>
        public string OffsetVbwRbwRatioAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset vbw rbw ratio key name.
        /// </summary>
        public string OffsetVbwRbwRatio { get; set; }

        /// <summary>
        /// Gets or sets the offset sweep time auto key name.
        /// </summary>
        public string OffsetSweepTimeAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset sweep time key name.
        /// </summary>
        public string OffsetSweepTime { get; set; }

        /// <summary>
        /// Gets or sets the offset sweep type auto key name.
        /// </summary>
        public string OffsetSweepTypeAuto { get; set; }

        /// <summary>
        /// Gets or sets the offset sweep type key name.
        /// </summary>
        public string OffsetSweepType { get; set; }

        /// <summary>
        /// Gets or sets the offset side key name.
        /// </summary>
        public string OffsetSide { get; set; }

        /// <summary>
        /// Gets or sets the offset detector key name.
        /// </summary>
        public string OffsetDetector { get; set; }

        /// <summary>
        /// Gets or sets the offset detector state key name.
        /// </summary>
        public string OffsetDetectorState { get; set; }

        /// <summary>
        /// Primary SEM key name set.
        /// </summary>
        public static readonly SemKeyNames NamesForBts = new SemKeyNames()
        {
            OffsetStartFrequency = "OffsetStartFrequencyBTS",
            OffsetStopFrequency = "OffsetStopFrequencyBTS",
            OffsetLimitAbsStart = "OffsetLimitAbsStartBTS",
            OffsetLimitAbsStop = "OffsetLimitAbsStopBTS",
            OffsetLimitAbsStopAuto = "OffsetLimitAbsStopAutoBTS",
            OffsetLimitRelStart = "OffsetLimitRelStartBTS",
            OffsetLimitRelStop = "OffsetLimitRelStopBTS",
            OffsetLimitRelStopAuto = "OffsetLimitRelStopAutoBTS",
            OffsetLimitFailMask = "OffsetLimitFailMaskBTS",
            OffsetState = "OffsetStateBTS",
            OffsetResolutionBWAuto = "OffsetResolutionBWAutoBTS",
            OffsetResolutionBW = "OffsetResolutionBWBTS",
            OffsetMeasBW = "OffsetMeasBWBTS",
            OffsetVideoBWAuto = "OffsetVideoBWAutoBTS",
            OffsetVideoBW = "OffsetVideoBWBTS",
            OffsetVbwRbwRatioAuto = "OffsetVbwRbwRatioAutoBTS",
            OffsetVbwRbwRatio = "OffsetVbwRbwRatioBTS",
            OffsetSweepTimeAuto = "OffsetSweepTimeAutoBTS",
            OffsetSweepTime = "OffsetSweepTimeBTS",
            OffsetSweepTypeAuto = "OffsetSweepTypeAutoBTS",
            OffsetSweepType = "OffsetSweepTypeBTS",
            OffsetSide = "OffsetSideBTS"
        };

        /// <summary>
        /// Secondary SEM key name set.
        /// </summary>
        public static readonly SemKeyNames NamesForMs = new SemKeyNames()
        {
            OffsetStartFrequency = "OffsetStartFrequencyMS",
            OffsetStopFrequency = "OffsetStopFrequencyMS",
            OffsetLimitAbsStart = "OffsetLimitAbsStartMS",
            OffsetLimitAbsStop = "OffsetLimitAbsStopMS",
            OffsetLimitAbsStopAuto = "OffsetLimitAbsStopAutoMS",
            OffsetLimitRelStart = "OffsetLimitRelStartMS",
            OffsetLimitRelStop = "OffsetLimitRelStopMS",
            OffsetLimitRelStopAuto = "OffsetLimitRelStopAutoMS",
            OffsetLimitFailMask = "OffsetLimitFailMaskMS",
            OffsetState = "OffsetStateMS",
            OffsetResolutionBWAuto = "OffsetResolutionBWAutoMS",
            OffsetResolutionBW = "OffsetResolutionBWMS",
            OffsetMeasBW = "OffsetMeasBWMS",
            OffsetVideoBWAuto = "OffsetVideoBWAutoMS",
            OffsetVideoBW = "OffsetVideoBWMS",
            OffsetVbwRbwRatioAuto = "OffsetVbwRbwRatioAutoMS",
            OffsetVbwRbwRatio = "OffsetVbwRbwRatioMS",
            OffsetSweepTimeAuto = "OffsetSweepTimeAutoMS",
            OffsetSweepTime = "OffsetSweepTimeMS",
            OffsetSweepTypeAuto = "OffsetSweepTypeAutoMS",
            OffsetSweepType = "OffsetSweepTypeMS",
            OffsetSide = "OffsetSideMS",
            OffsetDetector = "OffsetDetector",
            OffsetDetectorState = "OffsetDetectorState"
        };

        /// <summary>
        /// Primary Inner Offset SEM key name set.
        /// </summary>
        public static readonly SemKeyNames NamesForBtsInnerOffset = new SemKeyNames()
        {
            OffsetStartFrequency = "InnerOffsetStartFrequencyBTS",
            OffsetStopFrequency = "InnerOffsetStopFrequencyBTS",
            OffsetLimitAbsStart = "InnerOffsetLimitAbsStartBTS",
            OffsetLimitAbsStop = "InnerOffsetLimitAbsStopBTS",
            OffsetLimitAbsStopAuto = "InnerOffsetLimitAbsStopAutoBTS",
            OffsetLimitRelStart = "InnerOffsetLimitRelStartBTS",
            OffsetLimitRelStop = "InnerOffsetLimitRelStopBTS",
            OffsetLimitRelStopAuto = "InnerOffsetLimitRelStopAutoBTS",
            OffsetLimitFailMask = "InnerOffsetLimitFailMaskBTS",
            OffsetState = "InnerOffsetStateBTS",
            OffsetResolutionBWAuto = "InnerOffsetResolutionBWAutoBTS",
            OffsetResolutionBW = "InnerOffsetResolutionBWBTS",
            OffsetMeasBW = "InnerOffsetMeasBWBTS",
            OffsetVideoBWAuto = "InnerOffsetVideoBWAutoBTS",
            OffsetVideoBW = "InnerOffsetVideoBWBTS",
            OffsetVbwRbwRatioAuto = "InnerOffsetVbwRbwRatioAutoBTS",
            OffsetVbwRbwRatio = "InnerOffsetVbwRbwRatioBTS",
            OffsetSweepTimeAuto = "InnerOffsetSweepTimeAutoBTS",
            OffsetSweepTime = "InnerOffsetSweepTimeBTS",
            OffsetSweepTypeAuto = "InnerOffsetSweepTypeAutoBTS",
            OffsetSweepType = "InnerOffsetSweepTypeBTS",
            OffsetSide = "InnerOffsetSideBTS"
        };

        /// <summary>
        /// Secondary Inner Offset SEM key name set.
        /// </summary>
        public static readonly SemKeyNames NamesForMsInnerOffset = new SemKeyNames()
        {
            OffsetStartFrequency = "InnerOffsetStartFrequencyMS",
            OffsetStopFrequency = "InnerOffsetStopFrequencyMS",
            OffsetLimitAbsStart = "InnerOffsetLimitAbsStartMS",
            OffsetLimitAbsStop = "InnerOffsetLimitAbsStopMS",
            OffsetLimitAbsStopAuto = "InnerOffsetLimitAbsStopAutoMS",
            OffsetLimitRelStart = "InnerOffsetLimitRelStartMS",
            OffsetLimitRelStop = "InnerOffsetLimitRelStopMS",
            OffsetLimitRelStopAuto = "InnerOffsetLimitRelStopAutoMS",
            OffsetLimitFailMask = "InnerOffsetLimitFailMaskMS",
            OffsetState = "InnerOffsetStateMS",
            OffsetResolutionBWAuto = "InnerOffsetResolutionBWAutoMS",
            OffsetResolutionBW = "InnerOffsetResolutionBWMS",
            OffsetMeasBW = "InnerOffsetMeasBWMS",
            OffsetVideoBWAuto = "InnerOffsetVideoBWAutoMS",
            OffsetVideoBW = "InnerOffsetVideoBWMS",
            OffsetVbwRbwRatioAuto = "InnerOffsetVbwRbwRatioAutoMS",
            OffsetVbwRbwRatio = "InnerOffsetVbwRbwRatioMS",
            OffsetSweepTimeAuto = "InnerOffsetSweepTimeAutoMS",
            OffsetSweepTime = "InnerOffsetSweepTimeMS",
            OffsetSweepTypeAuto = "InnerOffsetSweepTypeAutoMS",
            OffsetSweepType = "InnerOffsetSweepTypeMS",
            OffsetSide = "InnerOffsetSideMS"
        };
    }
}
