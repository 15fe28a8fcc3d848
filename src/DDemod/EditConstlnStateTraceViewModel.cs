/*
 * Supplies the graph for the constellation state editor: a constellation trace plus a scatter of
 * ideal reference state points, each annotated, with one point highlighted by the owning page.
 * RefreshResults, which UpdateResults also calls, hides the points for the eight formats listed in
 * IsSupportedFormat. For any other format it rebuilds them from the normalized ideal IQ points,
 * scaling APSK formats down and shrinking points and labels as the state count grows. The axis
 * overrides fix the graph's ranges, and markers are switched off before the base setup runs.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof (IqConstellationTraceView))]
    internal class EditConstlnStateTraceViewModel : TraceResultViewModelBase
    {
        #region Properties

        public ReferencePointsInfo ReferencePointCirclePositions { get; private set; }

        #endregion Properties


        #region Constructor

        public EditConstlnStateTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            // Setup runs on every construction, for derived types as well.
            Initialize();
        }


        protected void Initialize()
        {
            // Cleared before the base Initialize, so that setup runs without a marker adapter.
            MarkerAdapter = null;

            Initialize(new ValuesInfo());
            InitializeWindowTitle();
            InitializeTraces();
        }


        protected void InitializeWindowTitle()
        {
            WindowTitle.LabelFunc = () => "Constellation State Mapping";
            Name.GetFunction = WindowTitle.LabelFunc;
        }


        protected void InitializeTraces()
        {
            // Constellation trace for index 0, visible from the start, with ZIndex 1.
            Traces.Add(new ConstellationTrace(0) { IsVisible = true, ZIndex = 1 });

            // scatter trace, a list of reference state center points on iq constln map
            ReferencePointCirclePositions = new ReferencePointsInfo(false, 5)
            {
                PointSizeEnable = true,
                PointAnnotVisible = true
            };

            // if exist, then remove to avoid duplicated values added issue
            Values.Remove("Graticule");
            // The grid is switched off for this graph.
            AddValue(new BooleanParamValue(new BooleanParameter() {Value = false}, "Graticule"));
        }


        /// <summary>
        /// The X range is fixed at 0 to 65535 and the Y range at -1.2 to 1.2, whatever the format.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return 65535;
        }

        protected override double GetXAxisMin()
        {
            return 0;
        }

        protected override double GetYAxisMax()
        {
            return 1.2;
        }

        protected override double GetYAxisMin()
        {
            return -1.2;
        }

        protected override void UpdateResults()
        {
            RefreshResults();
        }

        public void RefreshResults()
        {
            // Listed formats hide the reference points; all other formats recompute them.
            if (IsSupportedFormat(Data))
            {
                ReferencePointCirclePositions.Visible = false;
            }
            else
            {
                ReferencePointCirclePositions.Visible = true;
                UpdateIqRefTrace();
            }
            // The trace change is raised in both branches, so the view updates after a visibility
            // change too.
            NotifyOfPropertyChange(() => this.Traces);
        }

        #endregion Constructor


        #region Const Test Related

        private bool IsSupportedFormat(IDataDictionary dict)
        {
            ModulationFormat format = (ModulationFormat)dict.SafeGet<IEnumParameter>("ModulationFormat").Value;
            switch (format)
            {
                case ModulationFormat.WCDMA:
                case ModulationFormat.TD_SCDMA:
                case ModulationFormat.APSK16:
                case ModulationFormat.APSK32:
                case ModulationFormat.QAM4:
                case ModulationFormat.QAM64_DVB:
                case ModulationFormat.QAM64_Flat:
                case ModulationFormat.QAM64_12T:
                    return true;
                default:
                    break;
            }
            return false;
        }

        private void UpdateIqRefTrace()
        {
            // Points arrive interleaved as I, Q pairs, so 32 floats give 16 points.
            float[] points = DDemodMeasUtils.GetConstlnNormalizedIqPoints(Data, ConstlnNormalizeType.Ideal);
            int numPts = points.Length / 2;
            double[] xArray = new double[numPts];
            double[] yArray = new double[numPts];

            // APSK points are drawn at 0.6 of their normalized position; for example, I = 1.0
            // becomes 0.6.
            double scale = DDemodMeasUtils.IsApskFormat(Data)
                ? 0.6
                : 1.0;
            for (int k = 0; k < numPts; k++)
            {
                xArray[k] = scale * points[2 * k + 0];
                yArray[k] = scale * points[2 * k + 1];
            }
            ReferencePointCirclePositions.XArray = xArray;
            ReferencePointCirclePositions.YArray = yArray;

            // The defaults, font 15 and point size 5, apply to any state count not listed below,
            // for example 16 states.
            float annotFontsize = 15;
            double pointSize = 5;
            switch (DDemodMeasUtils.GetNumberOfState(Data))
            {
                case 4096:
                    annotFontsize = 2;
                    pointSize = 1;
                    break;
                case 2048:
                    annotFontsize = 4;
                    pointSize = 1.5;
                    break;
                case 1024:
                    annotFontsize = 6;
                    pointSize = 2;
                    break;
                case 512:
                    annotFontsize = 8;
                    pointSize = 2.5;
                    break;
                case 256:
                    annotFontsize = 10;
                    // For 256 states the default 5 is halved to 2.5, the same size as for 512.
                    pointSize /= 2.0;
                    break;
                case 128:
                    annotFontsize = 10;
                    pointSize = 5;
                    break;
                case 64:
                    annotFontsize = 12;
                    pointSize = 5;
                    break;
            }

            // Point size is stored as a fraction: 5 becomes 0.05.
            ReferencePointCirclePositions.PointSizePercent = pointSize / 100;
            ReferencePointCirclePositions.PointAnnot = DDemodMeasUtils.GetContlnStatesAnnotations(Data);
            ReferencePointCirclePositions.AnnotationFont = new System.Drawing.Font("Arial", annotFontsize);
            ReferencePointCirclePositions.HighlightFont = new System.Drawing.Font("Bold", annotFontsize);

            // Raised once, after positions, sizes, labels and fonts are all set.
            NotifyOfPropertyChange(() => ReferencePointCirclePositions);
        }

        #endregion Const Test Related
    }
}
