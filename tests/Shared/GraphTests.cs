namespace Xsa.Presentation.Tests.Shared
{
    using Xsa.Presentation.Graph;
    using Xunit;

    /// <summary>Graph rendering rules that carry no drawing: which marker kinds draw as delta markers.</summary>
    public class GraphTests
    {
        [Fact]
        public void Delta_kinds_of_marker_draw_relative_to_their_reference()
        {
            Assert.True(MarkerInfo.IsDelta(MarkerMode.Delta));
            Assert.True(MarkerInfo.IsDelta(MarkerMode.PolarDelta));
            Assert.True(MarkerInfo.IsDelta(MarkerMode.PointDelta));
            Assert.False(MarkerInfo.IsDelta(MarkerMode.Normal));
            Assert.False(MarkerInfo.IsDelta(MarkerMode.Fixed));
        }
    }
}
