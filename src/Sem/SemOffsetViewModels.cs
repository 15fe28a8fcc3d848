/*
 * Builds the SEM Offset/BW configuration tab: a per-offset table of enable state, start and stop
 * frequency, resolution and measurement bandwidth, video bandwidth and VBW/RBW ratio, plus single
 * values for the offset frequency definition and the offset detector. Band and column names come
 * from SemOffsetTableColumnKeys, and each column is bound to a parameter named in the SemKeyNames
 * set passed to CreateDataTable. The concrete tab stores its constructor flag before Initialize
 * runs. Initialize adds the single values first and then one table for BTS and one for MS.
 * Measurement bandwidth is shown as a multiple of the resolution bandwidth through a private
 * converter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Sem;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    #region OffsetTable columns
    /// <summary>
    /// Names used for the offset table's bands and columns; CreateDataTable reads them each time it
    /// builds a table.
    /// </summary>
    public static class SemOffsetTableColumnKeys
    {
        public static string Index = "Index";
        public static string FreqRange = "FreqRange";
        public static string Enabled = "Enabled";
        public static string StartFreq = "StartFreq";
        public static string StopFreq = "StopFreq";
        public static string SweepTime = "SweepTime";
        public static string SweepTimeCoupling = "SweepTimeCoupling";
        public static string SweepTimeValue = "SweepTimeValue";
        public static string SweepType = "SweepType";
        public static string SweepTypeCoupling = "SweepTypeCoupling";
        public static string SweepTypeValue = "SweepTypeValue";
        public static string OffsetSide = "OffsetSide";
        public static string ResBW = "ResBW";
        public static string ResBWCoupling = "ResBWCoupling";
        public static string ResBWValue = "ResBWValue";
        public static string MeasBW = "MeasBW";
        public static string VideoBW = "VideoBW";
        public static string VideoBWAuto = "VideoBWAuto";
        public static string VideoBWValue = "VideoBWValue";
        public static string VBWRBW = "VBWRBW";
        public static string VBWRBWAuto = "VBWRBWAuto";
        public static string VBWRBWValue = "VBWRBWValue";
    }
    #endregion

    #region Offset Table

    /// <summary>
    /// Shared base for the offset bandwidth tab; it provides the table layout and the offset
    /// detector values.
    /// </summary>
    internal abstract class SemOffsetBWTabViewModelBase : SemConfigurationTabViewModelBase
    {
        public SemOffsetBWTabViewModelBase(IViewDataEx viewData, ValuesInfo valuesInfo,
                                    IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// Returns a new, unregistered table with one row per offset, counted through the
        /// SemMeasurement cast as in the limit table. Unlike the limit table, it leaves
        /// UpdateResultSource unset.
        /// </summary>
        protected LocalDataTable CreateDataTable(string tableName, SemKeyNames keys)
        {
            LocalDataTable table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => ((SemMeasurement)Measurement).NUM_OF_OFFSETS,
            };

            // Only the frequency and bandwidth value columns get Hz units. The VBW/RBW ratio value
            // column has no Units or FormatString, and the MeasBW column is formatted by
            // MeasBwConverter instead.
            Units hzUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            
            // DataTable: Index
            table.AddColumn(new TableResultColumn(SemOffsetTableColumnKeys.Index)
            {
                GetFunction = i => ConversionUtils.ConvertIndexNumberToColumnName(i),
            });

            // DataTable: Frequency range separator
            table
                .AddBand(new TableBand(SemOffsetTableColumnKeys.FreqRange)
                {
                    LabelFunction = () => SoftpanelResources.Methods.FrequencyRange(),
                })
                .AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.Enabled, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Enabled(),
                    ParameterKeyName = keys.OffsetState,
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.StartFreq, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.StartFreq(),
                    Units = hzUnits,
                    FormatString = "{0:A5}Hz",
                    ParameterKeyName = keys.OffsetStartFrequency,
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.StopFreq, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.StopFreq(),
                    Units = hzUnits,
                    FormatString = "{0:A5}Hz",
                    ParameterKeyName = keys.OffsetStopFrequency,
                });

            // DataTable: Resolution BW
            table.AddBand(new TableBand(SemOffsetTableColumnKeys.ResBW)
            {
                LabelFunction = () => SoftpanelResources.Methods.ResBw(),
            })
            .AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.ResBWCoupling, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Auto,
                ParameterKeyName = keys.OffsetResolutionBWAuto,
            })
            .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.ResBWValue, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Value(),
                Units = hzUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetResolutionBW,
            })
            .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.MeasBW, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.MeasBw(),
                Converter = new MeasBwConverter(),
                ParameterKeyName = keys.OffsetMeasBW,
            });

            // DataTable: Video BW
            table.AddBand(new TableBand(SemOffsetTableColumnKeys.VideoBW)
            {
                LabelFunction = () => SoftpanelResources.Methods.VideoBw(),
            })
            .AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.VideoBWAuto, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Auto,
                ParameterKeyName = keys.OffsetVideoBWAuto,
            })
            .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.VideoBWValue, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Value(),
                Units = hzUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetVideoBW,
            });

            // DataTable: VBW/RBW
            table.AddBand(new TableBand(SemOffsetTableColumnKeys.VBWRBW)
            {
                    LabelFunction = () => SoftpanelResources.Methods.VbwRbwRatio(),
            })
            .AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.VBWRBWAuto, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Auto,
                ParameterKeyName = keys.OffsetVbwRbwRatioAuto,
            })
            .AddColumn(new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.VBWRBWValue, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Value(),
                ParameterKeyName = keys.OffsetVbwRbwRatio,
            });


            // Callers register the returned table with AddLocalDataTable under a signal direction.
            return table;

        }

        /// <summary>
        /// Looks the value up by this literal name and casts it. It therefore throws unless a
        /// BooleanParamValue has been registered under that name, such as the one AddOffsetDetector
        /// adds.
        /// </summary>
        public BooleanParamValue OffsetDetectorState
        {
            get { return (BooleanParamValue)Values["OffsetDetectorState"]; }
        }

        /// <summary>
        /// Adds two values: the offset detector choice and its state. Both come from the MS key
        /// set, whichever direction is shown.
        /// </summary>
        protected void AddOffsetDetector()
        {
            // Reads the detector parameter through SafeGet and offers the entries that
            // GenerateDetectorEnumEntries builds when called with false.
            var viewValue = new EnumParamValue(Data.SafeGet<IEnumParameter>(SemKeyNames.NamesForMs.OffsetDetector), SemMeasSetupViewData.GenerateDetectorEnumEntries(false))
                {
                    LabelFunc = () => SoftpanelResources.Methods.OffsetDetector()
                };
            // The state value is added after the detector choice and is what the
            // OffsetDetectorState property later retrieves.
            AddValue(viewValue);

            // to create DetectorState parameter
            AddValue(new BooleanParamValue(Data, SemKeyNames.NamesForMs.OffsetDetectorState, BoolLabelType.OnState));
        }

        /// <summary>
        /// Displays a measurement bandwidth multiplier next to the resolution bandwidth label and
        /// parses that text back into a number.
        /// </summary>
        private class MeasBwConverter : ValueConverter
        {
            /// <summary>
            /// Appends the multiplication sign and the resource label, so a value of 3 is shown as
            /// the text 3, then " × ", then the label.
            /// </summary>
            public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Ui, object parameter = null)
            {
                return value.ToString() + " × " + SoftpanelResources.ResBw;
            }

            /// <summary>
            /// Removes "× " followed by the label, trims the rest and parses it as a double. For
            /// example, "3 × " plus the label becomes "3 ", then "3", then 3.0. Text without the
            /// label is parsed as typed.
            /// </summary>
            public object ConvertFromString(string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.Ui, object parameter = null)
            {
                string rbwLabel = "× " + SoftpanelResources.ResBw;
                if (value.Contains(rbwLabel))
                {
                    value = value.Replace(rbwLabel, string.Empty);
                }

                return System.Convert.ToDouble(value.Trim());
            }
        }
    }

    /// <summary>
    /// Offset/BW tab shown through SemOffsetBWTabView; its offset frequency definition value
    /// depends on whether RF bandwidth offset frequency types are supported.
    /// </summary>
    [View(typeof(SemOffsetBWTabView))]
    internal class SemOffsetBWTabViewModel : SemOffsetBWTabViewModelBase
    {
        /// <summary>
        /// Consumed only during Initialize, where it is passed to
        /// GetOffsetFrequencyDefineParamValue.
        /// </summary>
        private bool _rfbwOffsetFreqTypeSupported;

        public SemOffsetBWTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo,
                                    IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                    bool rfbwOffsetFreqTypeSupported)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            // Must be assigned before Initialize runs; otherwise the offset frequency definition
            // value would be built with the default false.
            _rfbwOffsetFreqTypeSupported = rfbwOffsetFreqTypeSupported;

            // The exact-type check lets a subclass set its own fields first and then call
            // Initialize once itself.
            if (GetType() == typeof(SemOffsetBWTabViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            Name.GetFunction = () => SoftpanelResources.Methods.SemOffsetBandwidth();

            // The single values are added before the tables; the offset frequency definition is
            // built from valuesInfo, Data and the stored support flag.
            AddValue(SemMeasSetupViewData.GetOffsetFrequencyDefineParamValue(valuesInfo, Data, _rfbwOffsetFreqTypeSupported));
            AddOffsetDetector();

            // BTS and MS each get their own table name and key set over the shared column layout.
            AddLocalDataTable(SignalDirection.Bts, CreateDataTable("SemOffsetBWBts", SemKeyNames.NamesForBts));
            AddLocalDataTable(SignalDirection.Ms, CreateDataTable("semOffsetBWMs", SemKeyNames.NamesForMs));
        }
    }

    #endregion
}
