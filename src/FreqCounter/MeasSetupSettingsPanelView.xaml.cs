/*
 * Code-behind for the measurement setup settings panel view; its parameterless constructor has an
 * empty body.
 */
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using DataTemplate = System.Windows.DataTemplate;

namespace Xsa.Presentation.FreqCounter
{
    public partial class MeasSetupSettingsPanelView : Keysight.XFramework.Controls.View
    {
        public MeasSetupSettingsPanelView()
        {
        }
    }
}
