/*
 * Builds and draws the correction curves of a correction group that has 10 ranges, each holding 9
 * files. File index 8 in each range is the composite, and files 0 to 7 are the single files. The
 * X/Y lists come from "AmpcorGroupRange*" parameters, and "AmpCorGroupSelectedRange" picks the
 * range, counted from 1. Setting the X values fixes the centre and span of the selected range's
 * handlers and then rebuilds all 9 curves. UpdateAmpcorLines draws the selected range's spectra
 * into the first 9 traces, and UpdateYAxisValues scales the Y axis from the composite Y list.
 */
using System;
using System.Linq;
using Agilent.SA.GPSA;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;


namespace Xsa.Presentation
{
    [ViewAttribute(typeof(EditCorrGroupTraceView))]
    public class EditCorrGroupTraceViewModel : EditCorrectionTraceViewModel
    {
        /// <summary>
        /// One handler per range, indexed by the selected range minus 1; within a handler, file
        /// indexes 0 to 8 are used.
        /// </summary>
        private Agilent.SA.GPSA.IAmpcorGroupHandler[] _ampcorGroupHandler;
        /// <summary>
        /// Per-range X lists of the single files, indexed [range][file] with file 0 to 7; the
        /// composite lists are kept separately.
        /// </summary>
        private IListParameterArray[] _rangeX = new IListParameterArray[10];
        private IListParameterArray[] _rangeY = new IListParameterArray[10];

        public EditCorrGroupTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
          : base(viewData, info, parent, locator, serviceContext)
        {
            if (GetType() == typeof(EditCorrGroupTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected override void InitializeAmpCorHandler()
        {
            _ampcorGroupHandler = new AmpcorGroupHandler[10];
            for (int x = 0; x < 10; x++)
            {
                _ampcorGroupHandler[x] = new Agilent.SA.GPSA.AmpcorGroupHandler(9);
                // All 9 files of every range use the same point count, NumberOfSweepPointsAmpCor.
                _ampcorGroupHandler[x].SetNumPointsAll(NumberOfSweepPointsAmpCor);
                _ampcorGroupHandler[x].ApplyCorrections = true;

                for (int file = 0; file < 9; ++file)
                {
                    // Every file starts switched on, with a log frequency scale.
                    _ampcorGroupHandler[x][file].On = true;
                    _ampcorGroupHandler[x][file].LogFreq = true;
                }
            }
        }

        protected override void InitializeAmpCorDataObjects()
        {
            // This value is 1-based; every array lookup below subtracts 1, so values 1 to 10 map
            // to ranges 0 to 9.
            _selectedCorr = Data.SafeGet<IntParameter>("AmpCorGroupSelectedRange");
            _ampcorXValues = Data.SafeGet<ListParameterArray>("AmpcorGroupRangeCompositeX");
            _ampcorYValues = Data.SafeGet<ListParameterArray>("AmpcorGroupRangeCompositeY");

            for (int range = 0; range < 10; range++)
            {
                // Keys run "AmpcorGroupRangeX0" to "AmpcorGroupRangeX9" and the same for Y, one
                // per range.
                _rangeX[range] = Data.SafeGet<ListParameterArray>("AmpcorGroupRangeX" + range);
                _rangeY[range] = Data.SafeGet<ListParameterArray>("AmpcorGroupRangeY" + range);
            }
        }

        protected override void UpdateAmpcorLines()
        {
            double yOffset = 0.0;

            // Zero dB Correction Line
            ZeroDbCorrectLineValue.Value = yOffset;

            // Fixed line only displayed when required
            ZeroDbCorrectLineFixed.Value = IsFixedLineNecessary();

            // Only the selected range is drawn; the other ranges' handlers are kept but not shown.
            IAmpcorGroupHandler ampcorGroupHandler = _ampcorGroupHandler[_selectedCorr.Value - 1];

            for (int file = 0; file < 9; ++file)
            {
                Ampcor currentFile = ampcorGroupHandler[file];

                // A file with no spectrum or no Y data leaves its trace as it was, neither updated
                // nor hidden.
                if ((currentFile.Spectrum != null) && (currentFile.Spectrum.Y != null))
                {
                    // Generate spectrum value matrix
                    double[] yVals = currentFile.Spectrum.Y;
                    double[] newYVals = new double[yVals.Length];
                    for (int j = 0; j < newYVals.Length; j++)
                    {
                        // With yOffset at 0.0 the values are copied unchanged.
                        newYVals[j] = yVals[j] + yOffset;
                    }

                    // File index and trace index match, so trace 8 shows the composite.
                    Traces[file].Update(currentFile.Spectrum.X, newYVals, newYVals.Length, newYVals.Length, 0.0);
                    Traces[file].IsVisible = true;
                }
            }
        }

        /// <summary>
        /// The axis is made symmetric around 0 with the limits at ±5 times a step. Infinite values
        /// are skipped. An empty list or an all-zero list gives ±50.
        /// </summary>
        protected override void UpdateYAxisValues()
        {
            // The scale comes only from the composite Y list of the selected range, not from the
            // single files.
            double[] values = (double[])_ampcorYValues[_selectedCorr.Value - 1].Value.ToArray();
            if (values.Length == 0)
            {
                YAxisMin.Value = -50.0;
                YAxisMax.Value = 50.0;
                return;
            }

            double max = 0.0;

            // Infinite entries count as 0, so a list of only infinities also ends in the ±50
            // default.
            max = double.IsInfinity(values[0]) ? 0.0 : Math.Abs(values[0]);
            for (int i = 1; i < values.Length; i++)
            {
                if (!double.IsInfinity(values[i]))
                {
                    double abs = Math.Abs(values[i]);
                    if (max < abs)
                        max = abs;
                }
            }

            if (max == 0.0)
            {
                YAxisMin.Value = -50.0;
                YAxisMax.Value = 50.0;
                return;
            }

            double mod_2_5_or_5 = 5.0;
            // Large values: the step grows by 5 up to 30 and by 10 after that (5, 10, 15, 20, 25,
            // 30, 40, 50, ...) until 5 steps exceed max; for example max 60 gives step 15, so the
            // axis is ±75.
            if (max >= mod_2_5_or_5 * 5.0)
            {
                while (max >= mod_2_5_or_5 * 5.0)
                {
                    mod_2_5_or_5 += mod_2_5_or_5 >= 30.0 ? 10.0 : 5.0;
                }
            }
            else
            {
                // Small values: the step shrinks by turns by 5 and by 2 (5, 1, 0.5, 0.1, 0.05,
                // ...) while max stays below 5 times the next step; for example max 3 stops at
                // step 1 (±5) and max 2 at step 0.5 (±2.5).
                bool divideByTwo = false;
                double prev = mod_2_5_or_5;
                do
                {
                    mod_2_5_or_5 = prev;
                    prev = !divideByTwo ? prev / 5.0 : prev / 2.0;
                    divideByTwo = !divideByTwo;
                }
                while (max < prev * 5.0);
            }

            YAxisMin.Value = -mod_2_5_or_5 * 5.0;
            YAxisMax.Value = mod_2_5_or_5 * 5.0;
        }

        protected override void UpdateAmpcorTraceByXValues()
        {
            // Update the x values
            double[] xVals = (double[])_ampcorXValues[_selectedCorr.Value - 1].Value.ToArray();
            // Centre and span change only with at least two X values in increasing order;
            // otherwise the handlers keep their old frequency settings.
            if (xVals.Length > 1)
            {
                double start = xVals[0];
                double stop = xVals[xVals.Length - 1];
                if (stop - start >= 0.0)
                {
                    // Adds 12.5% of the range on each side; for example start 1e6 and stop 9e6
                    // give centre 5e6 and span 8e6 + 2e6 = 10e6.
                    double margin = Math.Abs(stop - start) * 0.125;

                    for (int file = 0; file < 9; ++file)
                    {
                        _ampcorGroupHandler[_selectedCorr.Value - 1][file].CenterFreq = (start + stop) / 2.0;
                        _ampcorGroupHandler[_selectedCorr.Value - 1][file].Span = (stop - start) + (margin * 2);
                    }
                }
            }

            // Runs even when centre and span were left unchanged, so the curves are always rebuilt
            // from the current lists.
            UpdateAmpcorTrace(_selectedCorr.Value - 1);
        }

        protected override void UpdateAmpCorTraceByFreqInterpolation()
        {
            // Do nothing
        }

        protected override void UpdateAmpcorTrace(int range)
        {
            // We use file index 8 for the composite
            for (int file = 0; file < 9; file++)
            {
                // File 8 takes the composite lists; files 0 to 7 take their per-range lists.
                double[] xList = GetX(range, file);
                double[] yList = GetY(range, file);

                // A length mismatch ends the whole loop, so this file and all later files of the
                // range keep their previous curves.
                if (xList.Length != yList.Length)
                    return;

                XYList ampCorXY = new XYList(0.0);

                // Generate xy pairs from x and y
                for (int i = 0; i < xList.Length; i++)
                {
                    ampCorXY.Add(new XYPair(xList[i], yList[i]));
                }

                // The XY list is assigned before BuildFromXY, which builds the curve from it.
                _ampcorGroupHandler[range][file].XY = ampCorXY;
                _ampcorGroupHandler[range][file].BuildFromXY();
            }
        }

        private double[] GetX(int range, int file)
        {
            if (file >= 8)
            {
                return (double[])_ampcorXValues[range].Value.ToArray();
            }

            return (double[])_rangeX[range][file].Value.ToArray();
        }

        private double[] GetY(int range, int file)
        {
            if (file >= 8)
            {
                return (double[])_ampcorYValues[range].Value.ToArray();
            }

            return (double[])_rangeY[range][file].Value.ToArray();
        }
    }
}
