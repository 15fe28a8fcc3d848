/*
 * Code-behind for the spot frequency metrics result view; the constructor body is empty, so
 * construction is only what the base View class does.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpotFrequency
{
    /// <summary>
    /// Interaction logic for SpotFrequencyMetricsResultView.xaml
    /// </summary>
    public partial class SpotFrequencyMetricsResultView : View
    {
        public SpotFrequencyMetricsResultView()
        {
        }

    }
}
