// Hand-written plain stand-ins (part CleanA): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.LogPlot
{
    /// <summary>The log plot measurement's marker functions (plain stand-in: the members the project names).</summary>
    public enum MarkerFunctionType
    {
        Off = 0,
        BandPower = 1,
        IntegNoise = 2,
        NFactor = 3,
        PeakExcursion = 4,
        ResidualFM = 5,
        RmsNoise = 6,
        SSB_Phase_Noise = 7,
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// The host's result view model: the project holds every result view model (ResultViewModelEx)
    /// as a ResultViewModel, so ResultViewModelEx derives from it.
    /// </summary>
    public partial class ResultViewModel
    {
        public ResultViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }

    public partial class ResultViewModelEx : ResultViewModel
    {
    }
}
