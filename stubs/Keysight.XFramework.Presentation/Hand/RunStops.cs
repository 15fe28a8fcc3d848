// Hand-written plain stand-in (part Stops): what the host framework gives the screens that stop at native Windows
// code, on their paths past that point.
namespace Keysight.XFramework.Presentation
{
    /// <summary>The host's settings panel view base: a user control, as every view the host shows.</summary>
    public partial class SettingsPanelPresentationBase : System.Windows.Controls.UserControl
    {
    }

    /// <summary>The host's dialog page view base: a user control, as every view the host shows.</summary>
    public partial class DialogPagePresentationBase : System.Windows.Controls.UserControl
    {
    }

    /// <summary>The host's view models are its extended view models too (the ACP panels set their name through it).</summary>
    public partial class ViewModelBase : IViewModelEx
    {
    }
}

namespace Agilent.SA.Measurements
{
    public partial class BluetoothEnums
    {
        /// <summary>The Bluetooth measurements' marker band functions (the in-band emissions screens read them).</summary>
        public enum MarkerFunctionType
        {
            MarkerBandOff,
            MarkerBandFixed,
            MarkerBandMaxPower,
            MarkerBandMinPower,
            BandSpan,
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class MmrGraph
    {
        /// <summary>Names of the graph parameters (plain stand-in: each name is its own key).</summary>
        public partial class Key
        {
            public static string DisplayUnit { get; set; } = "DisplayUnit";
        }
    }
}

namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    /// <summary>The disturbance analyzer's list data handler (plain stand-in: it acts on nothing, no disturbance has a time yet).</summary>
    public partial class DistListDataHandler
    {
        public virtual void InitializeFormatString() { }
        public virtual void SynchAmplitudeUnit() { }
        public virtual void AdjustXRef() { }
        public virtual double GetDistTime(int index) => 0;
    }
}
