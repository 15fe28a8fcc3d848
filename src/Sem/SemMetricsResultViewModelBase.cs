/*
 * Builds the result tables for an offset measurement view: a reference table, a reference table
 * that shows either PSD or peak, and a per-offset table with lower and upper column groups. The
 * constructor only sets ResultName, so the tables exist only after a derived class calls
 * InitializeMetricResultView. That method caches parameter objects from Data into fields, adds the
 * tables, and gives each column label and value lambdas that read those fields each time a cell is
 * drawn. Two dependency values react to parameter changes: one recomputes a table's visibility,
 * and one swaps the arrays that depend on the radio device. Offset row i reads its on/off state at
 * index i, but reads margin, level, ratio and pass/fail values at 2i+2 for the lower side and 2i+3
 * for the upper side.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MAC.Sem;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Abstract base for the offset result views. Derived classes can override GetRowCount,
    /// GetTotalPowerValue, GetCarrierIndexLabel and GetPsdOrPeakValue to change row counts and
    /// reference cells, and can reach the carrier index column and some of the result arrays.
    /// </summary>
    public abstract class SemMetricsResultViewModelBase : ResultViewModelEx
    {
        /// <summary>
        /// Starts hidden and shows empty labels in this class; it is kept in a field so a derived
        /// class can make it visible and supply labels.
        /// </summary>
        protected TableResultColumn _CarrierIndexColumn;
        /// <summary>
        /// Text shown in a cell that has no usable value, such as an offset that is off, a NaN
        /// ratio or an index past the end of an array.
        /// </summary>
        protected const string strDashOut = "---";
        /// <summary>
        /// Dash-out form for the limit columns, so an empty cell keeps the same "(value)" shape as
        /// a filled one.
        /// </summary>
        private const string strDashOutWithParenthesis = "(---)";

        /// <summary>
        /// Set with "as" casts, so either may be null. GetHeaderPower and GetHeaderFreq fall back
        /// to the dBm resource when the unit is null.
        /// </summary>
        private IAmplitudeUnitParameter _YAxisUnit = null;
        private IAmplitudeParameter _UnitConversionData = null;
        /// <summary>
        /// These four arrays are indexed directly by the table row and are replaced whenever the
        /// radio device index changes.
        /// </summary>
        private IFrequencyParameterArray _OffsetStartFrequencyArray = null;
        private IFrequencyParameterArray _OffsetStopFrequencyArray = null;
        private IFrequencyParameterArray _OffsetIntegBW = null;
        private IBooleanParameterArray _OffsetState = null;
        /// <summary>
        /// Indexed by the interleaved offset index (2i+2 lower, 2i+3 upper) and read only when
        /// IsTestPass finds the offset on with an active margin.
        /// </summary>
        private IBooleanParameterArray _OffsetResultPassFailArray = null;
        protected IDoubleParameterArray _OffsetMinMarginLevel = null;
        /// <summary>
        /// Gate value for every offset cell: if it is inactive or NaN (and, for value cells,
        /// positive infinity), the cell is dashed out.
        /// </summary>
        private IDoubleParameterArray _OffsetMinMargin = null;
        private IFrequencyParameterArray _OffsetMinMarginFrequency = null;
        private IDoubleParameterArray _OffsetMinMarginLevelRatio = null;
        private IDoubleParameterArray _OffsetIntegPwrRatio = null;
        protected IDoubleParameterArray _OffsetIntegPwr = null;
        protected IDoubleParameterArray _OffsetPSDLevel = null;
        private IDoubleParameterArray _OffsetPSDRatio = null;
        

        /// <summary>
        /// Keys for the table columns and bands. The table uses these strings to find a column or
        /// band, so renaming one changes the key.
        /// </summary>
        public const string CarrierIndex = "CarrierIndex";
        public const string RefPower = "RefPower";
        public const string Freq1 = "Freq1";
        public const string Freq2 = "Freq2";
        public const string Freq3 = "Freq3";
        public const string StartFreq = "StartFreq";
        public const string StopFreq = "StopFreq";
        public const string IntegBW = "IntegBW";
        public const string LowerHeaderBand = "LowerHeaderBand";
        public const string LowerPower = "LowerPower";
        public const string LowerLimit = "LowerLimit";
        public const string LowerFreq = "LowerFreq";
        public const string LowerPassFail = "LowerPassFail";
        public const string UpperHeaderBand = "UpperHeaderBand";
        public const string UpperPower = "UpperPower";
        public const string UpperLimit = "UpperLimit";
        public const string UpperFreq = "UpperFreq";
        public const string UpperPassFail = "UpperPassFail";
        public const string SegmentNumber = "SegmentNumber";
        /// <summary>
        /// Created in InitializeMetricResultView, with the reference table shown and the Two80
        /// reference table hidden. This class never changes them after that.
        /// </summary>
        public LocalBoolValue SemReferenceResultTableVisible { get; set; }
        // Two80Reference //
        public const string Two80RefPower = "Two80RefPower";
        public LocalBoolValue WlanTwo80ReferencePowerTableVisible { get; set; }


        /// <summary>
        /// Sets only the result name. The tables and cached arrays are built later, in
        /// InitializeMetricResultView.
        /// </summary>
        public SemMetricsResultViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            ResultName = "ResultMetrics";
        }

        /// <summary>
        /// Must be called once by a derived class before the table properties are used. The
        /// properties cast entries that only this method adds to Values.
        /// </summary>
        protected void InitializeMetricResultView()
        {
            SemReferenceResultTableVisible = new LocalBoolValue("SemReferenceResultTableVisible");
            WlanTwo80ReferencePowerTableVisible = new LocalBoolValue("WlanTwo80ReferencePowerTableVisible");
            SemReferenceResultTableVisible.Value = true;
            WlanTwo80ReferencePowerTableVisible.Value = false;

            // Missing or differently typed entries leave these fields null rather than throwing.
            _YAxisUnit = Data["Y Axis Unit"] as IAmplitudeUnitParameter;
            _UnitConversionData = Data["UnitConversionForYAxisUnit"] as IAmplitudeParameter;

            IEnumParameter measType = Data.SafeGet<IEnumParameter>("MeasType");
            IIntParameter radioDeviceIndex = Data.SafeGet<IIntParameter>("RadioDeviceIndex");

            // Captured by the OffsetResults row count lambda, so the number of offset rows is read
            // from NumOfOffset each time the table asks for it.
            var semMeas = Measurement as SemMeasurement;

            // The fields must be filled before any column lambda runs. The radio-device call runs
            // again from the OnRadioDeviceIndexChanged action below.
            UpdateReferenceDataObjects();
            UpdateReferenceDataObjectsRadioDevDependent(radioDeviceIndex);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Table);
            Name.GetFunction = SoftpanelResources.Methods.Table;

            // The row count comes from the virtual GetRowCount, which is 1 in this class.
            AddValue(new LocalDataTable("ReferenceResults") { RowCountFunction = () => GetRowCount() });
            // Hidden by default. In this class GetCarrierIndexLabel returns an empty string for
            // every row.
            _CarrierIndexColumn = new TableResultColumn(CarrierIndex)
            { 
                IsVisible = false,
                LabelFunction = () => SoftpanelResources.Methods.CarrierIndex(),
                GetFunction = (i) => GetCarrierIndexLabel(i)
            };
            ReferenceResults.AddColumn(_CarrierIndexColumn);
            // Shows the reference power and channel integration bandwidth. The bandwidth is picked
            // with the radio device index captured here.
            ReferenceResults.AddColumn(
            new TableResultColumn(RefPower)
            {
                LabelFunction = () => SoftpanelResources.Methods.RefCarrierPower(),
                GetFunction = (i) => GetTotalPowerValue(radioDeviceIndex, i)
            });

            // Shown only for the PSD and SpectrumPeak reference types. The dependency value below
            // recomputes its Visibility when MeasType changes.
            AddValue(new LocalDataTable("PsdOrPeakResults") { RowCountFunction = () => GetRowCount() });
            AddValue(new DependencyValue(Data, "OnMeasTypeChanged", true, measType) { ChangedAction = () => PsdOrPeakResults.Visibility = PsdOrPeakResultsVisiblity(measType) });
            PsdOrPeakResults.AddColumn(
                new TableResultColumn(RefPower)
                {
                    LabelFunction = () => GetPsdOrPeakLabel(measType),
                    GetFunction = (i) => GetPsdOrPeakValue(measType, i)
                });


            // Swaps the BTS and MS arrays in place. Because the column lambdas read the fields
            // when a cell is drawn, later refreshes use the new arrays without rebuilding any
            // columns.
            AddValue(new DependencyValue(Data, "OnRadioDeviceIndexChanged", true, radioDeviceIndex) { ChangedAction = () => UpdateReferenceDataObjectsRadioDevDependent(radioDeviceIndex) });

            // The power and frequency column lambdas read ViewSelection.Value, so this entry must
            // be in Values before those cells are drawn.
            AddValue(new EnumParamValue(Data, "ViewSelection"));
            AddValue(new LocalDataTable("OffsetResults") { RowCountFunction = () => semMeas.NumOfOffset });
            // The Lower and Upper bands group the four lower columns and the four upper columns
            // under one header each.
            OffsetResults.AddBand(new TableBand(LowerHeaderBand) { LabelFunction = () => SoftpanelResources.Methods.Lower() });
            OffsetResults.AddBand(new TableBand(UpperHeaderBand) { LabelFunction = () => SoftpanelResources.Methods.Upper() });


            // The start, stop and integration bandwidth columns use the row index directly.
            // GetFormattedFreqResultString dashes out rows beyond the array size.
            OffsetResults.AddColumn(new TableResultColumn(StartFreq)
            {
                LabelFunction = () => SoftpanelResources.Methods.StartFreq(),
                GetFunction = (i) => GetFormattedFreqResultString(_OffsetStartFrequencyArray, i)
            });
            OffsetResults.AddColumn(new TableResultColumn(StopFreq)
            {
                LabelFunction = () => SoftpanelResources.Methods.StopFreq(),
                GetFunction = (i) => GetFormattedFreqResultString(_OffsetStopFrequencyArray, i)
            });
            OffsetResults.AddColumn(new TableResultColumn(IntegBW)
            {
                LabelFunction = () => SoftpanelResources.Methods.IntegBw(),
                GetFunction = (i) => GetFormattedFreqResultString(_OffsetIntegBW, i)
            });

            // Lower side uses offset index 2i+2: row 0 reads index 2, row 1 reads 4. The upper
            // columns use 2i+3, which gives 3 and 5.
            OffsetResults.AddColumn(new TableResultColumn(LowerPower)
            {
                LabelFunction = () => GetHeaderPower(
                        (RefType)measType.Value,
                        (ViewSelectionEnum)ViewSelection.Value,
                        _YAxisUnit),
                GetFunction = i => GetOffsetPowerResult((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, i, i * 2 + 2)
            });

            // One brush instance shared by both pass/fail columns. StyleFunc returns null for
            // passing rows so they keep the default style.
            SolidColorBrush testFailStyle = Brushes.Red;

            OffsetResults.AddColumn(new TableResultColumn(LowerLimit)
            {
                LabelFunction = GetHeaderLimit,
                GetFunction = i => GetOffsetLimitResult(i, i * 2 + 2)
            });
            OffsetResults.AddColumn(new TableResultColumn(LowerFreq)
            {
                LabelFunction = () => GetHeaderFreq((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, _YAxisUnit),
                GetFunction = i => GetOffsetFreqResult((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, i, i * 2 + 2)
            });
            // The cell shows "F" in red only when IsTestPass returns false. Passing, off or
            // inactive offsets show an empty cell.
            OffsetResults.AddColumn(new TableResultColumn(LowerPassFail)
            {
                LabelFunction = () => string.Empty,
                GetFunction = i => IsTestPass(i, i * 2 + 2) ? string.Empty : "F",
                StyleFunc = i => IsTestPass(i, i * 2 + 2) ? null : testFailStyle
            });
            // Same as the lower power column, but with the upper offset index 2i+3.
            OffsetResults.AddColumn(new TableResultColumn(UpperPower)
            {
                LabelFunction = () => GetHeaderPower(
                        (RefType)measType.Value,
                        (ViewSelectionEnum)ViewSelection.Value,
                        _YAxisUnit),
                GetFunction = i => GetOffsetPowerResult((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, i, i * 2 + 3)
            });
            OffsetResults.AddColumn(new TableResultColumn(UpperLimit)
            {
                LabelFunction = GetHeaderLimit,
                GetFunction = i => GetOffsetLimitResult(i, i * 2 + 3)
            });
            OffsetResults.AddColumn(new TableResultColumn(UpperFreq)
            {
                LabelFunction = () => GetHeaderFreq((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, _YAxisUnit),
                GetFunction = i => GetOffsetFreqResult((RefType)measType.Value, (ViewSelectionEnum)ViewSelection.Value, i, i * 2 + 3)
            });
            OffsetResults.AddColumn(new TableResultColumn(UpperPassFail)
            {
                LabelFunction = () => string.Empty,
                GetFunction = i => IsTestPass(i, i * 2 + 3) ? string.Empty : "F",
                StyleFunc = i => IsTestPass(i, i * 2 + 3) ? null : testFailStyle
            });
        }

        /// <summary>
        /// Row count for the reference and PsdOrPeak tables. Derived classes with several carriers
        /// can return more rows.
        /// </summary>
        protected virtual int GetRowCount()
        {
            return 1;
        }

        /// <summary>
        /// A radio device index of 0 selects the arrays with the BTS suffix, and any other value
        /// selects the MS ones. Only the start, stop, integration bandwidth and state arrays depend
        /// on it.
        /// </summary>
        private void UpdateReferenceDataObjectsRadioDevDependent(IIntParameter radioDeviceIndex)
        {
            if (radioDeviceIndex.Value == 0)
            {// BTS
                _OffsetStartFrequencyArray = Data.SafeGet<IFrequencyParameterArray>("OffsetStartFrequencyBTS");
                _OffsetStopFrequencyArray = Data.SafeGet<IFrequencyParameterArray>("OffsetStopFrequencyBTS");
                _OffsetIntegBW = Data.SafeGet<IFrequencyParameterArray>("OffsetIntegBWBTS");
                _OffsetState = Data.SafeGet<IBooleanParameterArray>("OffsetStateBTS");
            }
            else
            {// MS
                _OffsetStartFrequencyArray = Data.SafeGet<IFrequencyParameterArray>("OffsetStartFrequencyMS");
                _OffsetStopFrequencyArray = Data.SafeGet<IFrequencyParameterArray>("OffsetStopFrequencyMS");
                _OffsetIntegBW = Data.SafeGet<IFrequencyParameterArray>("OffsetIntegBWMS");
                _OffsetState = Data.SafeGet<IBooleanParameterArray>("OffsetStateMS");
            }
        }

        /// <summary>
        /// Caches the result arrays that do not depend on the radio device. It is called once,
        /// before the columns are built.
        /// </summary>
        private void UpdateReferenceDataObjects()
        {
            _OffsetMinMarginLevel = Data.SafeGet<IDoubleParameterArray>("OffsetMinMarginLevel");
            _OffsetMinMargin = Data.SafeGet<IDoubleParameterArray>("OffsetMinMargin");
            _OffsetMinMarginFrequency = Data.SafeGet<IFrequencyParameterArray>("OffsetMinMarginFrequency");
            _OffsetMinMarginLevelRatio = Data.SafeGet<IDoubleParameterArray>("OffsetMinMarginLevelRatio");
            _OffsetIntegPwrRatio = Data.SafeGet<IDoubleParameterArray>("OffsetIntegRatio");
            _OffsetIntegPwr = Data.SafeGet<IDoubleParameterArray>("OffsetIntegLevel");
            _OffsetPSDLevel = Data.SafeGet<IDoubleParameterArray>("OffsetPSD");
            _OffsetPSDRatio = Data.SafeGet<IDoubleParameterArray>("OffsetPSDRatio");
            _OffsetResultPassFailArray = Data.SafeGet<IBooleanParameterArray>("PassFailStatus");

        }
        /// <summary>
        /// Combines the reference power text with the channel integration bandwidth in MHz.
        /// ChanIntegBW is indexed by the radio device index, not by rowIndex. For example, a value
        /// of 3,840,000 divided by 1e6 gives 3.84, "{0:G4}" keeps at most four significant digits,
        /// and the result is "&lt;ref&gt; / 3.84 MHz".
        /// </summary>
        protected virtual string GetTotalPowerValue(IIntParameter radioDeviceIndex, int rowIndex)
        {
            var refPower = Data.SafeGet<IAmplitudeParameter>("PowerReference");
            IDoubleParameterArray chanIntegBW = Data.SafeGet<IDoubleParameterArray>("ChanIntegBW");
            string integBW = string.Format("{0:G4}", chanIntegBW[radioDeviceIndex.Value].Value / 1000000.0);
            return refPower.FormattedValue + " / " + integBW + " MHz";
        }
         /// <summary>
         /// An empty label in this class. It pairs with the carrier index column, which is hidden
         /// by default.
         /// </summary>
         protected virtual string GetCarrierIndexLabel(int rowIndex)
        {
            return "";
        }

        /// <summary>
        /// Only the PSD and SpectrumPeak reference types show the table. Channel and any other
        /// value collapse it.
        /// </summary>
        private VisibilityType PsdOrPeakResultsVisiblity(IEnumParameter refType)
        {
            switch ((RefType)refType.Value)
            {
                case RefType.Channel: return VisibilityType.Collapsed;
                case RefType.PSD: return VisibilityType.Visible;
                case RefType.SpectrumPeak: return VisibilityType.Visible;
                default: return VisibilityType.Collapsed;
            }
        }

        /// <summary>
        /// Column header for the PsdOrPeak table. The SpectrumPeak label is a literal string rather
        /// than a resource, and Channel and unknown types give an empty header.
        /// </summary>
        private string GetPsdOrPeakLabel(IEnumParameter refType)
        {
            switch ((RefType)refType.Value)
            {
                case RefType.Channel: return "";
                case RefType.PSD: return SoftpanelResources.Methods.PsdRef();
                case RefType.SpectrumPeak: return "Spectrum Peak Ref";
                default: return "";
            }
        }

        /// <summary>
        /// Reads the PSDReference or PeakReference parameter to match the reference type. Channel
        /// and other types give an empty string, and rowIndex is not used in this class.
        /// </summary>
        protected virtual string GetPsdOrPeakValue(IEnumParameter refType, int rowIndex)
        {
            string result = "";
            if ((RefType)refType.Value == RefType.PSD)
            {
                var psdReference = Data.SafeGet<IAmplitudeParameter>("PSDReference");
                result = psdReference.FormattedValue;
            }
            else if ((RefType)refType.Value == RefType.SpectrumPeak)
            {
                var peakReference = Data.SafeGet<IAmplitudeParameter>("PeakReference");
                result = peakReference.FormattedValue;
            }
            return result;
        }

        /// <summary>
        /// Unit header for the power columns. Absolute mode gives the Y-axis unit string (dBm if no
        /// unit) for Channel and SpectrumPeak, and dBm/Hz for PSD. Absolute_dB and Relative give
        /// dBc for Channel and dB for PSD or SpectrumPeak. Any combination not listed gives an
        /// empty header.
        /// </summary>
        private string GetHeaderPower(RefType refType, ViewSelectionEnum viewSelectionEnum, IAmplitudeUnitParameter yAxisUnit)
        {
            string retVal = "";
            switch (viewSelectionEnum)
            {
                case ViewSelectionEnum.Absolute:
                    string dbmValue = SoftpanelResources.dBm;
                    if (yAxisUnit != null)
                    {
                        dbmValue = SemUIUtils.GetUnitString(yAxisUnit.Value);
                    }
                    switch (refType)
                    {
                        case RefType.Channel:
                        case RefType.SpectrumPeak:
                            retVal = dbmValue;
                            break;
                        case RefType.PSD:
                            retVal = SoftpanelResources.DbmPerHz;
                            break;
                    }
                    break;
                case ViewSelectionEnum.Absolute_dB:
                case ViewSelectionEnum.Relative:
                    switch (refType)
                    {
                        case RefType.Channel:
                            retVal = "dBc";
                            break;
                        case RefType.PSD:
                        case RefType.SpectrumPeak:
                            retVal = SoftpanelResources.dBUnit;
                            break;
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// In Relative mode the "freq" columns show a level (integrated power or PSD level, see
        /// GetOffsetFreqResultSub), so the header becomes a power unit picked as in Absolute power
        /// mode. Absolute and Absolute_dB show the frequency header.
        /// </summary>
        private string GetHeaderFreq(RefType refType, ViewSelectionEnum viewSelectionEnum, IAmplitudeUnitParameter yAxisUnit)
        {
            string retVal = "";
            switch (viewSelectionEnum)
            {
                case ViewSelectionEnum.Absolute:
                case ViewSelectionEnum.Absolute_dB:
                    retVal = SoftpanelResources.FreqHz;
                    break;
                case ViewSelectionEnum.Relative:
                    string dbmValue = SoftpanelResources.dBm;
                    if (yAxisUnit != null)
                    {
                        dbmValue = SemUIUtils.GetUnitString(yAxisUnit.Value);
                    }
                    switch (refType)
                    {
                        case RefType.Channel:
                        case RefType.SpectrumPeak:
                            retVal = dbmValue;
                            break;
                        case RefType.PSD:
                            retVal = SoftpanelResources.DbmPerHz;
                            break;
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Joins the delta-limit symbol and the dB unit from resources into one header.
        /// </summary>
        private string GetHeaderLimit()
        {
            return SoftpanelResources.deltaLimit + SoftpanelResources.Db;
        }

        /// <summary>
        /// Guards against a null array and an index past its size, because the table's row count
        /// comes from NumOfOffset rather than from the array size.
        /// </summary>
        private string GetFormattedFreqResultString(IFrequencyParameterArray paramArray, int index)
        {
            if (null == paramArray || paramArray.Size <= index)
            {
                return strDashOut;
            }

            return GetFormattedFrequencyResult(paramArray[index].Value);
        }

        /// <summary>
        /// Four-digit number with NaN handling, followed by a unit string chosen from the magnitude
        /// of the same frequency.
        /// </summary>
        protected string GetFormattedFrequencyResult(double frequency)
        {
            return string.Format("{0} {1}",
                NumericStringFormatter.ToFourDigitsStringWithNanHandling(frequency, true),
                NumericStringFormatter.FreqUnitString(frequency));
        }

        /// <summary>
        /// resultIndex is the table row and selects the on/off state. offsetIndex is the
        /// interleaved index and selects the margin. The cell is dashed out unless the offset is on
        /// and the margin is active, not NaN and not positive infinity.
        /// </summary>
        private string GetOffsetPowerResult(RefType measType, ViewSelectionEnum viewSelection, int resultIndex, int offsetIndex)
        {
            string result = strDashOut;
            double level = _OffsetMinMargin[offsetIndex].Value;
            if (_OffsetState[resultIndex].Value &&
                !SemUIUtils.IsInactiveOrNaN(level) &&
                !Double.IsPositiveInfinity(level))
            {
                result = GetOffsetPowerResultSub(measType, viewSelection, offsetIndex);
            }
            return result;
        }

        /// <summary>
        /// Shows the minimum margin itself in parentheses with two decimals. For example, -3.456
        /// becomes "(-3.46)". The "N2" format uses the current culture, so group and decimal
        /// separators can vary.
        /// </summary>
        private string GetOffsetLimitResult(int resultIndex, int offsetIndex)
        {
            string result = strDashOutWithParenthesis;
            double level = _OffsetMinMargin[offsetIndex].Value;
            if (_OffsetState[resultIndex].Value &&
                !SemUIUtils.IsInactiveOrNaN(level) &&
                !Double.IsPositiveInfinity(level))
            {
                result = string.Format("({0})", level.ToString("N2"));
            }
            return result;
        }

        /// <summary>
        /// Uses the same gate as GetOffsetPowerResult before it formats the frequency-column value.
        /// </summary>
        private string GetOffsetFreqResult(RefType measType, ViewSelectionEnum viewSelection, int resultIndex, int offsetIndex)
        {
            string result = strDashOut;
            double level = _OffsetMinMargin[offsetIndex].Value;
            if (_OffsetState[resultIndex].Value &&
                !SemUIUtils.IsInactiveOrNaN(level) &&
                !Double.IsPositiveInfinity(level))
            {
                result = GetOffsetFreqResultSub(measType, viewSelection, offsetIndex);
            }
            return result;
        }

        /// <summary>
        /// Channel reference: Absolute shows the min-margin level converted to the Y-axis unit,
        /// Absolute_dB shows the min-margin level ratio, and Relative shows the integrated power
        /// ratio. Other references: Absolute shows the PSD level, and both Absolute_dB and Relative
        /// show the PSD ratio. NaN ratios become the dash-out string.
        /// </summary>
        private string GetOffsetPowerResultSub(RefType measType, ViewSelectionEnum viewSelection, int offsetIndex)
        {
            string result = "";
            if (measType == RefType.Channel)
            {
                switch (viewSelection)
                {
                    case ViewSelectionEnum.Absolute:
                        result = SemUIUtils.GetUnitTerminatedResult(_OffsetMinMarginLevel[offsetIndex], _UnitConversionData, _YAxisUnit); ;
                        break;
                    case ViewSelectionEnum.Absolute_dB:
                        if (Double.IsNaN(_OffsetMinMarginLevelRatio[offsetIndex].Value))
                        {
                            result = strDashOut;
                        }
                        else
                        {
                            result = _OffsetMinMarginLevelRatio[offsetIndex].Value.ToString("N2");
                        }
                        break;
                    case ViewSelectionEnum.Relative:
                        if (Double.IsNaN(_OffsetIntegPwrRatio[offsetIndex].Value))
                        {
                            result = strDashOut;
                        }
                        else
                        {
                            result = _OffsetIntegPwrRatio[offsetIndex].Value.ToString("N2");
                        }
                        break;
                }
            }
            else
            {
                switch (viewSelection)
                {
                    case ViewSelectionEnum.Absolute:
                        result = _OffsetPSDLevel[offsetIndex].Value.ToString("N2");
                        break;
                    case ViewSelectionEnum.Absolute_dB:
                        if (Double.IsNaN(_OffsetPSDRatio[offsetIndex].Value))
                        {
                            result = strDashOut;
                        }
                        else
                        {
                            result = _OffsetPSDRatio[offsetIndex].Value.ToString("N2");
                        }
                        break;
                    case ViewSelectionEnum.Relative:
                        if (Double.IsNaN(_OffsetPSDRatio[offsetIndex].Value))
                        {
                            result = strDashOut;
                        }
                        else
                        {
                            result = _OffsetPSDRatio[offsetIndex].Value.ToString("N2");
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Absolute and Absolute_dB show the frequency of the minimum margin for every reference
        /// type. Relative shows the integrated power for Channel and the PSD level for other types,
        /// as two-decimal numbers.
        /// </summary>
        private string GetOffsetFreqResultSub(RefType measType, ViewSelectionEnum viewSelection, int offsetIndex)
        {
            string result = "";
            if (measType == RefType.Channel)
            {
                switch (viewSelection)
                {
                    case ViewSelectionEnum.Absolute:
                    case ViewSelectionEnum.Absolute_dB:
                        result = GetFourDigitFreqResult(_OffsetMinMarginFrequency[offsetIndex].Value);
                        break;
                    case ViewSelectionEnum.Relative:
                        result = _OffsetIntegPwr[offsetIndex].Value.ToString("N2");
                        break;
                }
            }
            else
            {
                switch (viewSelection)
                {
                    case ViewSelectionEnum.Absolute:
                    case ViewSelectionEnum.Absolute_dB:
                        result = GetFourDigitFreqResult(_OffsetMinMarginFrequency[offsetIndex].Value);
                        break;
                    case ViewSelectionEnum.Relative:
                        result = _OffsetPSDLevel[offsetIndex].Value.ToString("N2");
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// AddUnit fills the scaled value and its unit suffix through the ref arguments, and the
        /// value is then cut to four digits with the suffix appended directly after it.
        /// </summary>
        private string GetFourDigitFreqResult(double frequency)
        {
            double value = 0.0;
            string suffix = string.Empty;

            SemUIUtils.AddUnit(frequency, ref value, ref suffix, false);
            string retVal = string.Format("{0}{1}",
                NumericStringFormatter.ToFourDigitsString(value),
                suffix);
            return retVal;
        }


        /// <summary>
        /// An offset that is off, or whose margin is inactive or NaN, counts as passing, so no "F"
        /// is shown. Positive infinity is not in this check, so such an offset takes its result
        /// from the pass/fail array.
        /// </summary>
        private bool IsTestPass(int resultIndex, int offsetIndex)
        {
            bool result = true;
            double level = _OffsetMinMargin[offsetIndex].Value;
            if (!_OffsetState[resultIndex].Value ||
                SemUIUtils.IsInactiveOrNaN(level))
            {
                result = true;
            }
            else
            {
                result = _OffsetResultPassFailArray[offsetIndex].Value;
            }
            return result;
        }

        /// <summary>
        /// Each property casts the entry that InitializeMetricResultView added to Values under the
        /// same key string. The cast fails if the key or type does not match.
        /// </summary>
        public LocalDataTable ReferenceResults
        {
            get { return (LocalDataTable)Values["ReferenceResults"]; }
        }
        public LocalDataTable PsdOrPeakResults
        {
            get { return (LocalDataTable)Values["PsdOrPeakResults"]; }
        }

        public DependencyValue OnMeasTypeChanged
        {
            get { return (DependencyValue)Values["OnMeasTypeChanged"]; }
        }

        public DependencyValue OnRadioDeviceIndexChanged
        {
            get { return (DependencyValue)Values["OnRadioDeviceIndexChanged"]; }
        }

        public EnumParamValue ViewSelection
        {
            get { return (EnumParamValue)Values["ViewSelection"]; }
        }

        public LocalDataTable OffsetResults
        {
            get { return (LocalDataTable)Values["OffsetResults"]; }
        }
    }
}
