using System;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;

using Colors = System.Windows.Media.Colors;
using WcdmaCommonUtil = Agilent.SA.Measurements.DemodMeasUtil.WcdmaCommonUtil;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// IQ measured polar view of EDGE EVM. Trace 0 holds every measured I/Q point, and trace 1 only
    /// the symbol points, one every 10 samples; "VectConstln" chooses which of the two are shown.
    /// </summary>
    internal class EdgeEvmPolarTraceViewModel : GsmIqPolarTraceViewModel
    {
        /// <summary>
        /// The entry of "TraceArray" that holds the measured I/Q pairs, interleaved I0,Q0,I1,Q1,...;
        /// it sits before the demod bits entry (7), as the polar entry does in PFER.
        /// </summary>
        private const int PolarTraceIndex = 5;

        /// <summary>
        /// The number of samples per symbol in the polar entry.
        /// </summary>
        private const int SamplesPerSymbol = 10;

        public EdgeEvmPolarTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // This runs only when the object is exactly this class, so a subclass is not
            // initialized here.
            if (GetType() == typeof(EdgeEvmPolarTraceViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            Initialize(new ValuesInfo());
            InitializeWindowTitle();
            InitializeTraces();
            // Changing the constellation display mode refreshes the graph timestamp, so
            // UpdateResults redraws with the new trace visibility.
            AddValue(new DependencyValue(Data, "VectConstln", true, Data.SafeGet<IEnumParameter>("VectConstln")) { ChangedAction = this.UpdateDisplaySyncRootTimeStamp });
        }

        protected override void UpdateResults()
        {
            SAListValue<double> resultArray = Data.SafeGet<SAListParameterArray<double>>("TraceArray")[PolarTraceIndex].Value;
            // Fewer than 2 values means not even one point.
            if (resultArray == null || resultArray.Length < 2)
            {
                return;
            }

            // An odd length drops the final unpaired value; for example, 7 values give 3 points.
            int pointCount = resultArray.Length / 2;
            SpannedArray<float> x = null;
            SpannedArray<float> y = null;
            SpannedArray<float> symbolX = null;
            SpannedArray<float> symbolY = null;
            WcdmaCommonUtil.AllocateArray(ref x, pointCount);
            WcdmaCommonUtil.AllocateArray(ref y, pointCount);
            WcdmaCommonUtil.AllocateArray(ref symbolX, pointCount);
            WcdmaCommonUtil.AllocateArray(ref symbolY, pointCount);
            for (int i = 0; i < pointCount; i++)
            {
                x[i] = (float)resultArray[2 * i];
                y[i] = (float)resultArray[2 * i + 1];
            }

            // One symbol point is taken every 10 samples: with 1000 samples, points 0, 10, ..., 990.
            // The unused tail is filled with -999 rather than left as zeros.
            int symbolCount = pointCount / SamplesPerSymbol;
            for (int i = 0; i < pointCount; i++)
            {
                symbolX[i] = i < symbolCount ? x[i * SamplesPerSymbol] : -999f;
                symbolY[i] = i < symbolCount ? y[i * SamplesPerSymbol] : -999f;
            }

            var vectorTrace = (ConstellationTrace)Traces[0];
            var symbolTrace = (ConstellationTrace)Traces[1];
            var constellationType = (VecConstlnType)Data.SafeGet<IEnumParameter>("VectConstln").Value;

            vectorTrace.IsVisible = constellationType != VecConstlnType.SymbolsOnly;
            if (vectorTrace.IsVisible)
            {
                vectorTrace.Update(x, y, pointCount, Int32.MaxValue);
                vectorTrace.IsOnlySymbols = false;
                vectorTrace.SymbolType = SymbolDrawType.X;
                vectorTrace.SymbolColor = Colors.Blue;
                vectorTrace.ShapeSize = 1;
            }

            symbolTrace.IsVisible = constellationType != VecConstlnType.TraceOnly;
            if (symbolTrace.IsVisible)
            {
                symbolTrace.Update(symbolX, symbolY, pointCount, Int32.MaxValue);
                symbolTrace.IsOnlySymbols = true;
                symbolTrace.SymbolType = SymbolDrawType.Circle;
                symbolTrace.SymbolColor = Colors.Blue;
                symbolTrace.ShapeSize = 100;
            }

            NotifyOfPropertyChange(() => Traces);
        }
    }
}
