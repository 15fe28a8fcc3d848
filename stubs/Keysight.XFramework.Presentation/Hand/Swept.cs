// Hand-written plain stand-ins (part Swept): members the project's calls need that the generated stand-ins lack.
namespace Xsa
{
    /// <summary>Names of the RLBC and RTSA parameters and dialogs (plain stand-in: each name is its own key).</summary>
    public partial class Names
    {
        public static string DensityResultState { get; set; } = nameof(DensityResultState);
        public static string LeagcyAttOffsetEnabled { get; set; } = nameof(LeagcyAttOffsetEnabled);
        public static string LegacyAdvisories { get; set; } = nameof(LegacyAdvisories);
        public static string LegacyEmuMode { get; set; } = nameof(LegacyEmuMode);
        public static string LoggingDialog { get; set; } = nameof(LoggingDialog);
        public static string PreferencesDialog { get; set; } = nameof(PreferencesDialog);
        public static string RLCSystemOpt { get; set; } = nameof(RLCSystemOpt);
        public static string RLCUserOpt { get; set; } = nameof(RLCUserOpt);
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.XFramework.Common;

    /// <summary>
    /// The host's result layout of six results, placed in vertical and quad-vertical panes (plain
    /// stand-in: the pane sizes are only taken).
    /// </summary>
    public partial class HexVertQuadVertViewModel : ResultSetViewModelEx
    {
        public HexVertQuadVertViewModel(object viewData, object parent, object viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }

        public virtual void SetSize(double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8) { }
    }

    /// <summary>The host's menu tree of a measurement's keys (plain stand-in).</summary>
    public partial class GenericMenuTreeViewModel : ViewModelBase
    {
        public GenericMenuTreeViewModel(IViewData model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
        }

        public virtual void Initialize() { }
    }
}

namespace Agilent.SA.Measurements.Waveform.MarkerUiDependencyProperties
{
    /// <summary>The interval (band) functions of the waveform markers (plain stand-in: the members the project names).</summary>
    public enum eBandFunctionType
    {
        None = 0,
        BandPower = 1,
        NoisePowerDensity = 2,
        NoisePowerRatio = 3,
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The log plot measurement's limit lines, by index from 0.</summary>
    public partial interface ILogPlotLimitsHandler
    {
        dynamic this[int limitIndex] { get; }
        void BuildExtrema(int limitIndex, double[] extremaTrace);
    }
}
