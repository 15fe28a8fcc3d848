/*
 * Builds the detector settings page for a frequency-scan EMI measurement, with all values bound to
 * parameters in Data. The page has an optional per-trace scan table, a measure table of detectors,
 * a meters table, and the selectors and coupling switch around them. Initialize adds the three
 * section labels first. It then adds the scan table only when the constructor received hasTrace,
 * and after that the measure and meter tables. Row counts come from FreqScanMeasurement constants,
 * not from live data. RefreshLabels later swaps the scan and measure label text for
 * caller-supplied functions. ViewType picks another view when there is no scan table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Utils;
using static Keysight.XFramework.Presentation.InterPlugin.WpfInterPluginExtensions;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiDetectorsTableView))]
    public class DetectorsViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Set once in the constructor; it decides both whether AddTraceDetectorTable runs and
        /// which view ViewType returns.
        /// </summary>
        private bool _hasTrace;
        /// <summary>
        /// Kept so RefreshLabels can replace the scan label text after construction; the meters
        /// label is not kept because it is never refreshed.
        /// </summary>
        private LocalLabel _traceLabel;
        private LocalLabel _measureLabel;
        /// <summary>
        /// Read only by RefreshLabels, which installs these two functions as the scan and measure
        /// label text.
        /// </summary>
        public Func<string> TraceLabelFunc { get; set; }
        public Func<string> MeasureLabelFunc { get; set; }
        public DetectorsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext, bool hasTrace = true) : base(viewData, parent, viewLocator, serviceContext)
        {
            _hasTrace = hasTrace;
            // Initialize runs here only when this exact type is constructed, so a subclass must
            // call it itself after its own constructor work.
            if (GetType() == typeof(DetectorsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            AddLocalLabelsParamValue();

            if (_hasTrace)
            {
                AddTraceDetectorTable();
            }

            // The measure table gets TRACE_NUM rows through GetRows, the same row count as the
            // scan table.
            var measureTableValue = new LocalDataTable("Measure")
            {
                RowCountFunction = GetRows
            };
            // One empty band to avoid band visibility changes when resizing
            measureTableValue.AddBand(new TableBand("Measure"));

            measureTableValue.AddColumn(new TableResultColumn("Detectors")
            {
                GetFunction = i => $"{SoftpanelResources.Methods.Detector()} {i + 1}"
            });

            // Restricts the measure detector choices to these seven entries in this order, None
            // included, while the per-row modifier for row i comes from DetectorEnumEntriesUtil.
            var enumEntriesDet = new List<object>()
            {
                DetectorMAM.Normal, DetectorMAM.Average_RMS, DetectorMAM.QuasiPeak,
                DetectorMAM.BandpassPeak, DetectorMAM.CISPRRMS, DetectorMAM.CISPRAverage, DetectorMAM.None
            };
            measureTableValue.AddColumn(new EnumViewValueWrapperColumn("Detector", i =>
                new EnumParamValue(Data, "MAMDetector", i, typeof(DetectorMAM), enumEntriesDet)
                {
                    Modifier = DetectorEnumEntriesUtil.GetMeasureDetectorModifier(i, Data)
                }));

            AddValue(measureTableValue);

            var metersTableValue = new LocalDataTable("MetersConfig")
            {
                RowCountFunction = GetNumMeters
            };
            var innerIntParameter = Data.SafeGet<IIntParameter>(Names.SelectedBargraph);
            // Exposes the 1-based SelectedBargraph parameter as a 0-based index, so a parameter
            // value of 3 reads as 2 and selecting index 0 writes 1.
            var selectMeterTransformValue = new TransformedParamValue<int>(innerIntParameter, "SelectedIndex")
            {
                LabelFunc = SoftpanelResources.Methods.SelectMeter,
                GetFunction = p => (int) p.Value - 1,
                SetFunction = (p, v) => p.Value = v + 1
            };
            AddValue(selectMeterTransformValue);
            // One empty band to avoid band visibility changes when resizing
            metersTableValue.AddBand(new TableBand("Meters"));

            // Meter rows reuse the trace color for the same index, so meter 1 is drawn in trace
            // 1's color.
            metersTableValue.AddColumn(new TableResultColumn("Meters")
            {
                GetFunction = i => $"{SoftpanelResources.Methods.Meter()} {i + 1}",
                StyleFunc = i => TraceDetectorUtils.GetTraceColor(i, View)
            });

            // The per-row on/off state comes from the BargraphState parameter array.
            metersTableValue.AddColumn(new TableOnOffViewParameterArrayColumn("On", Data)
            {
                ParameterKeyName = Names.BargraphState
            });

            metersTableValue.AddColumn(new EnumViewValueWrapperColumn("Detector", i =>
                new EnumParamValue(Data, Names.BargraphDetector, i, typeof(Agilent.SA.Types.Detector))
                {
                    Modifier = DetectorEnumEntriesUtil.GetMeterDetectorModifier(i, Data)
                }));
            AddValue(metersTableValue);

            // This boolean switch has no label of its own here; its text comes from the separate
            // local label added just below.
            AddValue(new BooleanParamValue(Data, "CoupleMeasureToMetersDetectors"));

            var label = new LocalLabel("CoupleMeasureToMetersDetectorsText")
            {
                LabelFunc = SoftpanelResources.Methods.CoupleMeasureToMetersDetectors
            };
            AddValue(label);
        }

        private void AddTraceDetectorTable()
        {
            var tableValue = new LocalDataTable("Scan")
            {
                RowCountFunction = GetRows
            };
            // SelectedTrace is also 1-based in the data and is converted to a 0-based index the
            // same way as the meter selector.
            var innerIntParameter = Data.SafeGet<IIntParameter>("SelectedTrace");
            var selectMeterTransformValue = new TransformedParamValue<int>(innerIntParameter, "SelectedTrace")
            {
                LabelFunc = SoftpanelResources.Methods.SelectTrace,
                GetFunction = p => (int) p.Value - 1,
                SetFunction = (p, v) => p.Value = v + 1
            };
            AddValue(selectMeterTransformValue);

            tableValue.AddBand(new TableBand("Trace"));

            tableValue.AddColumn(new TableResultColumn("Trace")
            {
                GetFunction = i => $"{SoftpanelResources.Methods.Trace()} {i + 1}",
                StyleFunc = i => TraceDetectorUtils.GetTraceColor(i, View)
            });

            // The View/Blank column is added only when both arrays are found; if either key is
            // unmapped, the table has no such column.
            IBooleanParameterArray traceUpdate, traceVisible;
            GetTraceStatus(out traceUpdate, out traceVisible);

            if( null != traceUpdate && null != traceVisible )
            {
                tableValue.AddColumn(new TableTraceModeParameterArrayColumn(TraceSettingsTableColumnKeys.ViewBlank, Data, traceUpdate, traceVisible)
                                     {
                                         LabelFunction = SoftpanelResources.Methods.ViewBlankTitle,
                                         ParameterKeyName = "TraceViewBlank"
                                     });
            }

            // An editable detector column needs a Detector parameter in Data; without one, each
            // row shows only the read-only Sample text.
            if (Data.Contains("Detector"))
            {
                tableValue.AddColumn(new EnumViewValueWrapperColumn("Detector", i =>
                    new EnumParamValue(Data, "Detector", i, typeof(Agilent.SA.Types.Detector))
                    {
                        Modifier = DetectorEnumEntriesUtil.GetTraceDetectorModifier(i, Data)
                    }));
            }
            else
            {
                tableValue.AddColumn(new TableResultColumn("Detector")
                {
                    GetFunction = i => SoftpanelResources.Methods.Sample()
                });
            }

            AddValue(tableValue);
        }

        /// <summary>
        /// Resolves the real parameter names through ViewData's key map, and each key that is not
        /// mapped leaves its out value null.
        /// </summary>
        private void GetTraceStatus(out IBooleanParameterArray traceUpdate, out IBooleanParameterArray traceVisible)
        {
            traceUpdate = null;
            traceVisible = null;
            if (ViewData.ValuesInfo.KeyMap.Keys.Contains("TraceUpdateArray"))
            {
                traceUpdate = ViewData.Data.SafeGet<IBooleanParameterArray>(ViewData.ValuesInfo.KeyMap["TraceUpdateArray"]);
            }
            if (ViewData.ValuesInfo.KeyMap.Keys.Contains("TraceVisibleArray"))
            {
                traceVisible = ViewData.Data.SafeGet<IBooleanParameterArray>(ViewData.ValuesInfo.KeyMap["TraceVisibleArray"]);
            }
        }

        /// <summary>
        /// Row count for both the scan and measure tables, fixed by the measurement constant and
        /// not by how many traces are on.
        /// </summary>
        private int GetRows()
        {
            return FreqScanMeasurement.TRACE_NUM;
        }

        private int GetNumMeters()
        {
            return FreqScanMeasurement.DETECTOR_NUM;
        }

        private void AddLocalLabelsParamValue()
        {
            var label = new LocalLabel("ScanTable") { LabelFunc = SoftpanelResources.Methods.Scan };
            _traceLabel = label;
            AddValue(_traceLabel);
            // The measure label spans two lines: the Measure text and the MeasureAtMarker text are
            // joined by a slash and a line break.
            _measureLabel = new LocalLabel("MeasureAtMarker")
            {
                LabelFunc = () => string.Concat(SoftpanelResources.Methods.Measure(), "/\r\n",
                    SoftpanelResources.Methods.MeasureAtMarker())
            };
            AddValue(_measureLabel);
            label = new LocalLabel("Meters")
            {
                LabelFunc = SoftpanelResources.Methods.Meters
            };
            AddValue(label);
        }

        /// <summary>
        /// Installs TraceLabelFunc and MeasureLabelFunc on the two kept labels and asks each label
        /// to refresh; the labels are created in Initialize, so this must run after it.
        /// </summary>
        public void RefreshLabels()
        {
            _traceLabel.LabelFunc = TraceLabelFunc;
            _traceLabel.RefreshMetadata();
            _measureLabel.LabelFunc = MeasureLabelFunc;
            _measureLabel.RefreshMetadata();
        }

        protected override Type ViewType
        {
            get
            {
                // Without a scan table the page uses SchDetectorsTableView instead of the base
                // view type.
                if (!_hasTrace)
                    return typeof(SchDetectorsTableView);

                return base.ViewType;
            }
        }
    }
}
