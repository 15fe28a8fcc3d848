/*
 * Draws the I/Q polar constellation for the phase and frequency error measurement. UpdateResults
 * unpacks an interleaved I/Q list into the full trajectory, Traces[0], and into a symbol subset
 * taken every tenth point, Traces[1]. The VectConstln setting decides which of the two is shown,
 * and changing that setting triggers a display refresh. Marker placement snaps to the trajectory
 * point nearest the requested position.
 */
using System;
using System.Windows;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.SA.Data;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.Common;
using Xsa.Presentation.Controls;
using Xsa.Presentation.Graph;


using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using WcdmaCommonUtil = Agilent.SA.Measurements.DemodMeasUtil.WcdmaCommonUtil;

namespace Xsa.Presentation.Pfer
{
    class PferPolarTraceViewModel : GsmIqPolarTraceViewModel
    {
        public PferPolarTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            Initialize();
        }

        protected void Initialize()
        {
            // The marker adapter is assigned first, ahead of the base setup and the trace creation
            // that follow.
            MarkerAdapter = new PferPolarMarkerAdapter(ViewData);
            Initialize(new ValuesInfo());
            InitializeWindowTitle();
            InitializeTraces();
            AddGraphRefreshActionValues();
        }

        private void AddGraphRefreshActionValues()
        {
            // A change of VectConstln updates the display time stamp, so the new trace visibility
            // is applied on the next refresh.
            AddValue(new DependencyValue(Data, "VectConstln", true, Data.SafeGet<IEnumParameter>("VectConstln")) {  ChangedAction = this.UpdateDisplaySyncRootTimeStamp});
        }

        protected override void UpdateResults()
        {
            // Only entry 5 of the result array is used. It holds x and y values interleaved, so
            // fewer than two values yield no point, and the previous traces are left unchanged.
            SAListValue<double> resultArray = ((SAListParameterArray<double>)Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray"))[5].Value;
            if (resultArray == null || resultArray.Length < 2)
            {
                return;
            }
            // An odd trailing value is dropped by integer division. Example: 1501 values give 750
            // points, and 75 symbols below.
            int pointCount = resultArray.Length / 2;
            SpannedArray<float> x = null;
            SpannedArray<float> y = null;
            SpannedArray<float> symbolX = null;
            SpannedArray<float> symbolY = null;
            WcdmaCommonUtil.AllocateArray(ref x, pointCount);
            WcdmaCommonUtil.AllocateArray(ref y, pointCount);

            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                x[pointIndex] = (float)resultArray[2 * pointIndex];
                y[pointIndex] = (float)resultArray[2 * pointIndex + 1];
            }

            IEnumParameter burstAlign = Data.SafeGet<IEnumParameter>("BurstAlign");
            int symbolOffset = 0;
            // With burst alignment off, sampling starts at point 5 instead of 0, so symbol 2 then
            // comes from point 25. The last sampled index stays below pointCount either way,
            // because symbolCount is pointCount / 10.
            if (((GsmBurstAlign)burstAlign.Value) == GsmBurstAlign.Off)
            {
                symbolOffset = 5;
            }
            int symbolCount = pointCount / 10;
            WcdmaCommonUtil.AllocateArray(ref symbolX, pointCount);
            WcdmaCommonUtil.AllocateArray(ref symbolY, pointCount);
            for (int i = 0; i < symbolCount; i++)
            {
                symbolX[i] = x[symbolOffset + i * 10];
                symbolY[i] = y[symbolOffset + i * 10];
            }
            // Slots after the last symbol are filled with -999, so the symbol arrays carry the
            // same point count that is passed to trace2.
            for (int j = symbolCount; j < pointCount; j++)
            {
                symbolX[j] = -999f;
                symbolY[j] = -999f;
            }
            Color symbolColor = Colors.Blue;
            var trace1 = ((ConstellationTrace)Traces[0]);
            var trace2 = ((ConstellationTrace)Traces[1]);
            IEnumParameter vecConstellationType = Data.SafeGet<IEnumParameter>("VectConstln");
            // SymbolsOnly hides the trajectory and TraceOnly hides the symbols; any other setting
            // shows both. A hidden trace is not updated, so it keeps the data from its last
            // visible refresh.
            if ((VecConstlnType)vecConstellationType.Value == VecConstlnType.SymbolsOnly)
            {
                trace1.IsVisible = false;
            }
            else
            {
                trace1.IsVisible = true;
                trace1.Update(x, y, pointCount, Int32.MaxValue);
                trace1.XStart = new double?(0.0);
                trace1.XDelta = new double?(5.0);
                trace1.IsOnlySymbols = false;
                trace1.SymbolType = SymbolDrawType.X;
                trace1.SymbolColor = symbolColor;
                trace1.ShapeSize = 1;
                trace1.PointsPerSymbol = 1;
                trace1.XPointsPerSymbol = 1;
            }
            if ((VecConstlnType)vecConstellationType.Value == VecConstlnType.TraceOnly)
            {
                trace2.IsVisible = false;
            }
            else
            {
                trace2.IsVisible = true;
                trace2.Update(symbolX, symbolY, pointCount, Int32.MaxValue);
                trace2.XStart = new double?(0.0);
                trace2.XDelta = new double?(1.0);
                trace2.IsOnlySymbols = true;
                trace2.SymbolType = SymbolDrawType.Circle;
                trace2.SymbolColor = symbolColor;
                trace2.ShapeSize = 100;
                trace2.PointsPerSymbol = 1;
                trace2.XPointsPerSymbol = 1;
            }
            NotifyOfPropertyChange(() => Traces);
        }

        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            // Searches every point of Traces[0] for the smallest squared distance to (xValue,
            // yValue) and moves the marker to that point's index. With stride 1, pointCount equals
            // TotalNumberOfPoints. Strict less-than keeps the first of two equally near points,
            // and the search uses Traces[0] even while it is hidden.
            float[] traceX = (float[])Traces[0].BufferArrayX;
            float[] traceY = (float[])(object)Traces[0].BufferArrayY;
            int stride = 1;
            int pointCount = (Traces[0].TotalNumberOfPoints - 1) / stride + 1;
            double minSquaredDistance = double.MaxValue;
            int nearestIndex = -1;
            for (int i = 0; i < pointCount; i++)
            {
                int bufferIndex = i * stride;
                double squaredDistance = Math.Pow(traceX[bufferIndex] - xValue, 2.0) + Math.Pow(traceY[bufferIndex] - yValue, 2.0);
                if (squaredDistance < minSquaredDistance)
                {
                    minSquaredDistance = squaredDistance;
                    nearestIndex = i;
                }
            }
            // nearestIndex stays -1 only when the trace has no points, and then the marker is left where
            // it was.
            if (nearestIndex >= 0)
            {
                MarkerAdapter.SetX(markerIndex, nearestIndex);
            }
        }
    }
}
