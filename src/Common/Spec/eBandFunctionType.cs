namespace Xsa.Presentation.Common.Spec
{
    /// <summary>
    /// The band functions of the complex spectrum markers ("SPEC_MarkerFunctionType"). The values
    /// are the function codes the spectrum marker adapter reads: 2 draws density wings and 3 draws
    /// none.
    /// </summary>
    public enum eBandFunctionType
    {
        SpanBandLeftRight = 0,
        LeftRightBandEdge = 1,
        NoiseDensity = 2,
        Off = 3,
    }
}
