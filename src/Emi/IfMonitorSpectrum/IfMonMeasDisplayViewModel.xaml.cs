using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public partial class IfMonMeasDisplayView : View
    {
    }
}
