/*
 * Abstract view model that draws I/Q polar results as two constellation traces: a main trace built
 * from the polar I/Q vectors and an optional trace built from the full vectors. Each subclass
 * supplies a KeyNames object that maps every quantity it needs to a parameter key in Data.
 * UpdateResults reads those parameters, works out the point count and points per symbol, and
 * pushes both the vectors and the drawing style into the traces. UpdateResults casts Traces[0] and
 * Traces[1] to ConstellationTrace, which holds for the two traces InitializeTraces adds, so that
 * call has to come first. Marker placement snaps to the nearest symbol point on the main trace.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Instrument.Shared.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;

    [View(typeof(IqPolarTraceView))]
    internal abstract class IqPolarTraceViewModel : TraceResultViewModelBase
    {
        #region Constructors

        protected IqPolarTraceViewModel(IViewDataEx viewData, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            this.ResultName = "Polar";
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each property of the returned object is used as a key for Data.SafeGet.
        /// SetMarkerPositionOverride falls back to a step of 1 when Interpolation is null, but
        /// UpdateResults reads that key without checking for null.
        /// </summary>
        protected abstract KeyNames ParameterKeys { get; }

        #endregion Properties

        #region Methods

        protected void InitializeWindowTitle()
        {
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.IQMeasuredPolar);
            this.Name.GetFunction = SoftpanelResources.Methods.IQMeasuredPolar;
        }

        protected void InitializeTraces()
        {
            // Trace 0 is the main trace and has ZIndex 1, so it draws above trace 1. Trace 1 stays
            // hidden until UpdateResults sees FullVector set.
            this.Traces.Add(new ConstellationTrace(0) { IsVisible = true, ZIndex = 1 });
            this.Traces.Add(new ConstellationTrace(1) { IsVisible = false });
            // The existing "Graticule" value is removed first so the added one replaces it rather
            // than sitting beside it. The new value starts switched on.
            this.Values.Remove("Graticule");
            this.AddValue(new BooleanParamValue(new BooleanParameter { Value = true }, "Graticule", BoolLabelType.OnOff));
        }

        protected override double GetXAxisMax()
        {
            return 65535.0;
        }

        protected override double GetXAxisMin()
        {
            return 0.0;
        }

        protected override double GetYAxisMax()
        {
            return 1.5;
        }

        protected override double GetYAxisMin()
        {
            return -1.5;
        }

        protected override void UpdateResults()
        {
            int iqChips = this.Data.SafeGet<IIntParameter>(this.ParameterKeys.IqChips).Value;
            int numberOfPoints;
            short pointsPerSymbol;
            // With interpolation, the points run from the first chip to the last at PointsPerChip
            // per chip. For example, iqChips = 10 and PointsPerChip = 4 gives (10 − 1) × 4 + 1 =
            // 37 points. Without interpolation there is one point per chip, so 10.
            if (this.Data.SafeGet<IBooleanParameter>(this.ParameterKeys.Interpolation).Value)
            {
                pointsPerSymbol = (short)this.Data.SafeGet<IIntParameter>(this.ParameterKeys.PointsPerChip).Value;
                numberOfPoints = ((iqChips - 1) * this.Data.SafeGet<IIntParameter>(this.ParameterKeys.PointsPerChip).Value) + 1;
            }
            else
            {
                pointsPerSymbol = 1;
                numberOfPoints = iqChips;
            }

            // A zero or negative chip count is raised to 1 point.
            numberOfPoints = Math.Max(numberOfPoints, 1);
            bool isOnlySymbols = false;
            // By default the points are drawn as circles and not as symbols only. LinePoints
            // removes the symbols, Points draws symbols only, and any other setting keeps the
            // default. Both traces share this style, with blue symbols of size 1.
            SymbolDrawType symbolType = SymbolDrawType.Circle;
            Color symbolColor = Colors.Blue;
            short shapeSize = 1;

            var vecConstln = (WcdmaEnums.VecConstlnEnum)((IDataObject)this.Data.SafeGet<IParameter>(this.ParameterKeys.VecConstln)).Value;
            switch (vecConstln)
            {
                case WcdmaEnums.VecConstlnEnum.LinePoints:
                    symbolType = SymbolDrawType.None;
                    break;

                case WcdmaEnums.VecConstlnEnum.Points:
                    isOnlySymbols = true;
                    break;
            }

            SpannedArray<float> iVector = null;
            SpannedArray<float> qVector = null;

            // Copy fills the float arrays from the double lists through the ref arguments.
            ListValueUtil.Copy(this.Data.SafeGet<SAListParameter<double>>(this.ParameterKeys.IPolarVector).Value, ref iVector);
            ListValueUtil.Copy(this.Data.SafeGet<SAListParameter<double>>(this.ParameterKeys.QPolarVector).Value, ref qVector);

            //// update the main trace
            if (iVector.Length == qVector.Length
                && iVector.Length >= numberOfPoints)
            {
                var trace = (ConstellationTrace)this.Traces[0];

                trace.Update(iVector, qVector, numberOfPoints, int.MaxValue);
                trace.XStart = this.Data.SafeGet<IIntParameter>(this.ParameterKeys.ChipOffset).Value;
                trace.XDelta = this.Data.SafeGet<IDoubleParameter>(this.ParameterKeys.XDelta).Value;
                trace.IsOnlySymbols = isOnlySymbols;
                trace.SymbolType = symbolType;
                trace.SymbolColor = symbolColor;
                trace.ShapeSize = shapeSize;
                trace.PointsPerSymbol = pointsPerSymbol;
                trace.XPointsPerSymbol = pointsPerSymbol;
            }

            // When FullVector is set, trace 1 is made visible even if its vectors are empty or
            // mismatched. In that case it keeps its earlier data. When updated, it draws every
            // sample starting at x = 0.
            var tempTrace = (ConstellationTrace)this.Traces[1];
            if (this.Data.SafeGet<IBooleanParameter>(this.ParameterKeys.FullVector).Value)
            {
                tempTrace.IsVisible = true;

                SpannedArray<float> iFullVector = null;
                SpannedArray<float> qFullVector = null;

                ListValueUtil.Copy(this.Data.SafeGet<SAListParameter<double>>(this.ParameterKeys.IFullPolarVector).Value, ref iFullVector);
                ListValueUtil.Copy(this.Data.SafeGet<SAListParameter<double>>(this.ParameterKeys.QFullPolarVector).Value, ref qFullVector);

                if (iFullVector.Length == qFullVector.Length
                    && iFullVector.Length > 0)
                {
                    tempTrace.Update(iFullVector, qFullVector, iFullVector.Length, int.MaxValue);
                    tempTrace.XStart = 0.0;
                    tempTrace.XDelta = this.Data.SafeGet<IDoubleParameter>(this.ParameterKeys.XDelta).Value;
                    tempTrace.IsOnlySymbols = isOnlySymbols;
                    tempTrace.SymbolType = symbolType;
                    tempTrace.SymbolColor = symbolColor;
                    tempTrace.ShapeSize = shapeSize;
                    tempTrace.PointsPerSymbol = pointsPerSymbol;
                    tempTrace.XPointsPerSymbol = pointsPerSymbol;
                }
            }
            else
            {
                tempTrace.IsVisible = false;
            }

            // The change is raised on Traces as a whole, because the trace objects are changed in
            // place.
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Only every incrementStep-th buffer point is a candidate, which matches the symbol points
        /// when interpolation is on. With 37 points and a step of 4, listLength = 36 / 4 + 1 = 10,
        /// so the candidates are indexes 0, 4, …, 36. Squared distance is enough for picking the
        /// minimum. On a tie, the first point found is kept.
        /// </summary>
        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            float[] xData = (float[])this.Traces[0].BufferArrayX;
            float[] yData = (float[])this.Traces[0].BufferArrayY;

            int incrementStep;
            if (this.ParameterKeys.Interpolation != null)
            {
                incrementStep = this.Data.SafeGet<IBooleanParameter>(this.ParameterKeys.Interpolation).Value
                    ? this.Data.SafeGet<IIntParameter>(this.ParameterKeys.PointsPerChip).Value
                    : 1;
            }
            else
            {
                incrementStep = 1;
            }

            double min = double.MaxValue;
            int nearestPointIndex = -1;

            int listLength = ((this.Traces[0].TotalNumberOfPoints - 1) / incrementStep) + 1;
          
            for (int i = 0; i < listLength; ++i)
            {
                int internalIndex = i * incrementStep;
                double temp = Math.Pow(xData[internalIndex] - xValue, 2) + Math.Pow(yData[internalIndex] - yValue, 2);

                if (temp < min)
                {
                    min = temp;
                    nearestPointIndex = i;
                }
            }

            if (nearestPointIndex >= 0)
            {
                // The marker gets the symbol number i, not the buffer index i × incrementStep.
                this.MarkerAdapter.SetX(markerIndex, nearestPointIndex);
            }
        }

        #endregion Methods

        #region Nested Types

        /// <summary>
        /// Holds one string per parameter key. Each subclass fills it with the key names that
        /// belong to its measurement.
        /// </summary>
        internal class KeyNames
        {
            internal string IqChips { get; set; }

            internal string Interpolation { get; set; }

            internal string PointsPerChip { get; set; }

            internal string VecConstln { get; set; }

            internal string IPolarVector { get; set; }

            internal string QPolarVector { get; set; }

            internal string ChipOffset { get; set; }

            internal string XDelta { get; set; }

            internal string FullVector { get; set; }

            internal string IFullPolarVector { get; set; }

            internal string QFullPolarVector { get; set; }
        }

        #endregion Nested Types
    }
}
