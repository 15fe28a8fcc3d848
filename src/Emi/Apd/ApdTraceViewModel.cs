using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Apd;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;
using Keysight.SA.Data;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// APD graph: probability against amplitude, one display trace per APD trace (measured,
    /// measured 2 and exceeded limit). Its markers read and format through ApdMarkerAdapter.
    /// </summary>
    [View(typeof(ApdTraceView))]
    public class ApdTraceViewModel : GeneralTraceResultViewModel
    {
        public ApdTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            if (GetType() == typeof(ApdTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected new void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            for (int i = 0; i < ApdMeasurement.TRACE_NUM; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new ApdMarkerAdapter(viewData);
        }

        /// <summary>
        /// The amplitude runs along the X axis: the reference level at the right edge, the X scale
        /// per division (the trace's ScalePerDivision) over the X divisions to its left.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return Data.SafeGet<IAmplitudeParameter>("ReferenceLevel").Value;
        }

        protected override double GetXAxisMin()
        {
            return GetXAxisMax() - ScalePerDivision.Value * GetNumberOfXAxisDivisions();
        }

        /// <summary>
        /// The probability runs along the Y axis in decades, from 10^0 at the top down to 10^-8, one
        /// division per decade as the Y annotations label it.
        /// </summary>
        protected override double GetYAxisMax()
        {
            return 1.0;
        }

        protected override double GetYAxisMin()
        {
            return 1e-8;
        }

        protected override int GetNumberOfYAxisDivisions()
        {
            return 8;
        }

        protected override DrawEngineAdapter.CoordinateType GetYCoordinateType()
        {
            return DrawEngineAdapter.CoordinateType.LogGraticuleLogData;
        }
    }
}
