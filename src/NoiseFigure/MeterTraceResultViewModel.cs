/*
 * Shows one noise figure meter trace as a bar, a short line trace and a one-row table of max, min,
 * average and max-to-min. Initialize reads the meter list parameter and builds one visible trace,
 * one hidden placeholder trace, one bar description and the statistics table. It also copies the
 * values of a table result view data object into this view model. On each UpdateResults the list
 * is copied to an array once, and that same array feeds the statistics, the bar and the trace in
 * turn, while the table columns read the cached statistics whenever they are rendered.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System.Linq;
using System.Drawing;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.Ccl.Api.UI;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(MeterTraceResultView))]
    class MeterTraceResultViewModel : NfigTraceResultViewModelBase
    {
        private SAListParameter<double> _meterTraceListParameter;

        private TableResultViewData _tableResultViewData;

        /// <summary>
        /// Cached statistics from UpdateMinMaxResults; NaN means no usable sample and shows as
        /// dashes.
        /// </summary>
        private double _maxValue;
        private double _minValue;
        private double _avgValue;
        private double _maxToMinValue;

        /// <summary>
        /// Default unit label, replaced in Initialize by the unit that matches ResultType.
        /// </summary>
        private string _minMaxResultUnit = "dB";

        public IList<BarGraphInfo> BarResults { get; set; }
        public List<DisplayTrace> FakeBarTraces { get; private set; }
        public GraphProperties BarGraphProperties { get; private set; }

        public LocalDataTable ResultTable
        {
            get { return _tableResultViewData.ResultTable; }
        }
        
        private LocalDataTable _minMaxResultsTable;
        public LocalDataTable MinMaxResultsTable
        {
            get { return _minMaxResultsTable; }            
        }

        public MeterTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
            ServiceContext serviceContext, NFTraceDataType resultType)
            :
            base(viewData, info, parent, locator, serviceContext, resultType)
        {
            MarkerAdapter = null; //MarkerAdapter not needed for these results for now

            // Runs only for this exact type, so a subclass can call Initialize once after its own
            // setup.
            if (GetType() == typeof(MeterTraceResultViewModel)) Initialize(ValuesInfo);
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);
            InitDataObjects();
            _minMaxResultUnit = NoiseFigureFunctions.GetUnitsFromDataType(ResultType);
                        
            //Traces
            Traces.Add(new DisplayTrace(0));
            Traces[0].IsVisible = true;
            FakeBarTraces = new List<DisplayTrace>();
            FakeBarTraces.Add(new DisplayTrace(0) { IsVisible = false });

            //Bar results
            BarResults = new List<BarGraphInfo>(1);
            BarResults.Add(new NfigBarGraphInfo() { Visible = true, LimitEnabled = false, ArrowMarginPercent = 0, 
                                                         BarColor = Color.Yellow, LineVisible = false, ArrowVisible = false});            

            _tableResultViewData = new TableResultViewData(Measurement, null, ServiceContext, false);
            
            foreach (string valueName in _tableResultViewData.Values.Keys)
            {
                IViewValue val = _tableResultViewData.Values[valueName];
                AddValue(val);
            }

            AddMinMaxResultsTable();
        }

        protected override void InitDataObjects()
        {
            _meterTraceListParameter = Data.SafeGet<SAListParameter<double>>(NameStrings.NfigMeterTrace);
        }

        private void AddMinMaxResultsTable()
        {
            // Adding a data table for Max, Min, Avg and MaxToMin values.
            _minMaxResultsTable = new LocalDataTable("MinMaxResultsTable")
            {
                RowCountFunction = () => 1
            };

            AddValue(_minMaxResultsTable);

            // RowCountFunction fixes the table at one row, and every GetFunction below ignores the
            // row index and formats the current field value, so new statistics show without
            // rebuilding columns.
            _minMaxResultsTable.AddColumn(new TableResultColumn("Max")
            {
                LabelFunction = SoftpanelResources.Methods.Max,
                GetFunction = (i) => FormatMinMaxResult(_maxValue)
            });

            _minMaxResultsTable.AddColumn(new TableResultColumn("Min")
            {
                LabelFunction = SoftpanelResources.Methods.Min,
                GetFunction = (i) => FormatMinMaxResult(_minValue)
            });

            _minMaxResultsTable.AddColumn(new TableResultColumn("Average")
            {
                LabelFunction = SoftpanelResources.Methods.Average,
                GetFunction = (i) => FormatMinMaxResult(_avgValue)
            });

            _minMaxResultsTable.AddColumn(new TableResultColumn("MaxToMin")
            {
                LabelFunction = SoftpanelResources.Methods.MaxToMin,
                GetFunction = (i) => FormatMinMaxResult(_maxToMinValue)
            });
        }

        /// <summary>
        /// The x range 0 to 60 matches UpdateTraces, which places the last plotted point at x = 60.
        /// </summary>
        protected override double GetXAxisMin()
        {
            return 0.0;
        }

        protected override double GetXAxisMax()
        {
            return 60.0;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Bar;
        }

        protected override void UpdateGraphProperties()
        {
            base.UpdateGraphProperties();
            // Built from the current GraphProperties, keeping its draw type, y limits, coordinate
            // types and y division count, and announced so bound views pick up the new object.
            BarGraphProperties = new GraphProperties(GraphProperties.GraphDrawType, 99.0, 1.0, GraphProperties.YAxisMax,
                                        GraphProperties.YAxisMin, GraphProperties.XCoordinateType, 
                                        GraphProperties.YCoordinateType, GraphProperties.NumberOfYAxisDivisions,
                                        false, false, false, false, 0, 0, 10);
            NotifyOfPropertyChange(() => BarGraphProperties);
        }

        protected override void UpdateResults()
        {
            base.UpdateResults();          

            // One snapshot of the list is shared by all three updates, so the table, bar and trace
            // agree.
            var tracedata = (double[])_meterTraceListParameter.Value.ToArray();
            UpdateMinMaxResults(tracedata);
            UpdateBarResults(tracedata);         
            UpdateTraces(tracedata);
        }

        private void UpdateBarResults(double[] yPos)
        {
            // Relies on the single bar added in Initialize; its position and reference width are
            // fixed, and its level is the first trace entry.
            var bar = (NfigBarGraphInfo)BarResults[0];
            bar.HorizontalPosition = 50.0;
            bar.ReferenceBandwidth = 60.0;
            bar.IsSelected = false;
            bar.PowerLevel = yPos[0];
            bar.BarVisible = true;
            bar.TextVisible = false;

            // IndicatorLevel is the smallest entry before the first negative infinity, which ends
            // the scan: for 2.1, 1.8, 2.4, -inf, 0.5 it is 1.8. If the first entry is negative
            // infinity it stays double.MaxValue.
            var minValue = double.MaxValue;
            for (int i = 0; i < yPos.Length; i++)
            {
                if (double.IsNegativeInfinity(yPos[i]))
                {
                    break;
                }
                if (minValue > yPos[i])
                {
                    minValue = yPos[i];
                }
            }
            bar.IndicatorLevel = minValue;
            
            NotifyOfPropertyChange(() => BarResults);
            NotifyOfPropertyChange(() => FakeBarTraces);
        }

        private void UpdateTraces(double[] yPos)
        {
            // Counts the entries before the first negative infinity; later entries are not
            // plotted.
            int r = 0;
            for (int i = 0; i < yPos.Length; i++)
            {
                if (double.IsNegativeInfinity(yPos[i]))
                {
                    break;
                }
                r++;
            }
            var plotYPos = new double[r];
            var plotXPos = new double[r];
            // Reverses the counted entries and right-aligns them so yPos[0] lands at x = 60: with
            // three entries a, b, c the points are (58, c), (59, b), (60, a).
            for (int i = 0; i < plotYPos.Length; i++)
            {
                plotYPos[i] = yPos[plotYPos.Length - i - 1];
                plotXPos[i] = 61 - plotYPos.Length + i;                        
            }
            DrawTrace(Traces[0], plotXPos, plotYPos, r);
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateMinMaxResults(double[] trace)
        {
            // Null or empty input returns without touching the cached values, so the table keeps
            // showing the previous statistics.
            if (trace == null || trace.Length == 0)
            {
                return;
            }
            double max = double.MinValue;
            double min = double.MaxValue;
            bool isNan = false;
            double total = 0;
            int sample = 0;
            // Min skips negative infinity, max skips double.MaxValue, and NaN entries fail both
            // comparisons, so neither takes them. The sum and count stop at the first NaN, which
            // marks the average as NaN.
            for (int i = 0; i < trace.Length; i++)
            {
               
                if (!isNan)
                {
                    if (!double.IsNegativeInfinity(trace[i]) && !double.IsNaN(trace[i]))
                    {
                        total = total + trace[i];
                        sample++;
                    }
                    else if (double.IsNaN(trace[i]))
                    {
                        isNan = true;
                    }
                }

                if (((trace[i] < min) && !(double.IsNegativeInfinity(trace[i]))) || double.IsNaN(min))
                {
                    min = trace[i];
                }

                if (((trace[i] > max) && (trace[i] != double.MaxValue)) || double.IsNaN(max))
                {
                    max = trace[i];
                }
            }

            // No value passed a filter, for example in an all negative-infinity trace, so all four
            // results become NaN.
            if ((max == double.MinValue) || (min == double.MaxValue))
            {
                _maxValue = double.NaN;
                _minValue = double.NaN;
                _avgValue = double.NaN;
                _maxToMinValue = double.NaN;
                return;
            }

            // Example: 3, 5, -inf gives max 5, min 3, max-to-min 2 and average 4 over the two
            // finite samples.
            _maxValue = max;
            _minValue = min;
            _maxToMinValue = _maxValue - _minValue;
            if (!isNan)
            {               
                _avgValue = total / sample;
            }
            else
            {
                _avgValue = double.NaN;
            }
        }

        /// <summary>
        /// NaN shows as three dashes, otherwise three decimals, always followed by a space and the
        /// unit: 1.23456 with dB gives 1.235 dB.
        /// </summary>
        private string FormatMinMaxResult(double result)
        {
            var returnString = string.Empty;
            if (double.IsNaN(result))
            {
                returnString = "---";
            }
            else
            {
                returnString = result.ToString("F3");
            }
            return returnString + " " + _minMaxResultUnit;
        }
    }

    public class MeterViewBarRenderCallback : BarRenderCallback
    {
        /// <summary>
        /// Makes the bar renderer draw a MeterViewBar.
        /// </summary>
        protected override IBarGraph CreateBar()
        {
            return new MeterViewBar();
        }
    }

    public class NfigBarGraphInfo : BarGraphInfo
    {
        /// <summary>
        /// Set in UpdateBarResults to the smallest trace value before the first negative infinity.
        /// </summary>
        public double IndicatorLevel { get; set; }
    }
}
