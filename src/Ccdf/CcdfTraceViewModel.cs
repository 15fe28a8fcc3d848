using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// CCDF graph: probability in percent against power in dB above the average power. Its markers
    /// read and format through CcdfMarkerAdapter.
    /// </summary>
    [View(typeof(CcdfTraceView))]
    public class CcdfTraceViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// The probability axis in percent, as the view's Y annotations label it: 100 % at the top
        /// down to 0.0001 % on a log graticule.
        /// </summary>
        private const double Y_AXIS_MAX = 100;
        private const double Y_AXIS_MIN = 0.0001;

        public CcdfTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Derived classes call Initialize themselves, so it runs once, after their own
            // construction.
            if (GetType() == typeof(CcdfTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            Traces.Add(new DisplayTrace(0));
        }

        /// <summary>The power axis starts at the average power, 0 dB.</summary>
        protected override double GetXAxisMin()
        {
            return 0.0;
        }

        /// <summary>
        /// The power axis spans its divisions at the X scale per division, for example 10 x 2 dB
        /// gives 20 dB.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return Data.SafeGet<IDoubleParameter>(ValuesInfo.KeyMap["XScalePerDiv"]).Value * GetNumberOfXAxisDivisions();
        }

        protected override double GetYAxisMax()
        {
            return Y_AXIS_MAX;
        }

        protected override double GetYAxisMin()
        {
            return Y_AXIS_MIN;
        }

        protected override DrawEngineAdapter.CoordinateType GetYCoordinateType()
        {
            return DrawEngineAdapter.CoordinateType.LogGraticuleLinearData;
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new CcdfMarkerAdapter(viewData);
        }
    }
}
