/*
 * Builds the display panel's view data over a measurement holding a hidden view, a user-generated
 * view and a built-in view. It then checks how the Views and UserViews lists divide them.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The display panel's view lists: built-in views and user views.</summary>
    public class DisplayTests
    {
        [Fact]
        public void Display_panel_lists_selectable_views_apart_from_user_views()
        {
            var meas = new EngineMeasurement("Test");
            // Not selectable, so it appears in neither list.
            meas.ViewInfos.Add(new ViewInfo { Name = "Hidden", Label = "Hidden", IsSelectable = false });
            meas.ViewInfos.Add(new ViewInfo { Name = "Mine", Label = "Mine", IsSelectable = true, IsUserGen = true });
            meas.ViewInfos.Add(new ViewInfo { Name = "Spectrogram", Label = "Spectrogram", IsSelectable = true });

            var vd = (Keysight.XFramework.ViewData)new DisplayViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var views = vd.Value<LocalEnumValueEx<string>>("Views");
            // The test expects "Normal" first, though it was never added, followed by the
            // selectable built-in view. "Normal" is also the initial value.
            Assert.Equal(new[] { "Normal", "Spectrogram" }, views.Values.Select(m => (string)m.Value));
            Assert.Equal("Normal", views.Value);
            Assert.Equal("View", views.Label);
            // User-generated views go only to UserViews.
            Assert.Equal(new[] { "Mine" }, vd.Value<LocalEnumValueEx<string>>("UserViews").Values.Select(m => (string)m.Value));
        }
    }
}
