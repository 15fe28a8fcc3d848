/*
 * Code-behind for the spot frequency bandwidth panel view; its constructor adds nothing beyond the
 * base View constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpotFrequency
{
    /// <summary>
    /// Interaction logic for SpotFrequencyBwPanelView.xaml
    /// </summary>
    public partial class SpotFrequencyBwPanelView : View
    {
        public SpotFrequencyBwPanelView()
        {
        }
    }
}
