/*
 * Builds the ORFS carrier-info result window from data-bound tables. It has a one-row total power
 * table, a VBW/RBW ratio table and a per-carrier results table, plus a second label, ratio table
 * and results table that are shown only when modulation and switching are measured together. The
 * constructor registers each table in Values under a string key, and the properties read them back
 * by that key. Every cell is a lambda that queries Data when it is evaluated, so the text follows
 * the current parameters. The five key fields switch the parameter names used between modulation
 * and switching ("Trans") variants, and the SetMeasTypeDependentKeys override recomputes them.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{

    [ViewAttribute(typeof(OrfsCarrierInfoMetricsView))]
    class OrfsCarrierInfoMetricsViewModel : OrfsMetricsViewModelBase
    {
        /// <summary>
        /// Backing value for Table2Height: star-sized while the second table set is shown, zero
        /// with Auto while it is hidden.
        /// </summary>
        private GridLength _table2Height;
        /// <summary>
        /// Despite its name, this two-decimal format is only applied here to VBW/RBW ratio text,
        /// e.g. 3.0 becomes "3.00".
        /// </summary>
        private const string FormatStringForPower = "{0:F2}";


        /// <summary>
        /// Parameter names chosen by SetMeasTypeDependentCarrierInfoKeys; GetRbwString and
        /// GetPowerRefType read them on every evaluation, so they must be set before any table cell
        /// is drawn.
        /// </summary>
        private string _multiOffsetRbwKey;
        private string _singleOffsetRbwKey;
        private string _actualRefCarrierKey;
        private string _isActualRefCarrierValidKey;
        private string _carrierRbwKey;

        #region properties

        /// <summary>
        /// Delegates to the private setter, which also updates the second table's height and
        /// visibility along with the keys.
        /// </summary>
        protected override void SetMeasTypeDependentKeys()
        {
            SetMeasTypeDependentCarrierInfoKeys();
        }

        /// <summary>
        /// Each table property casts the Values entry stored under its key by the matching Add
        /// method in the constructor.
        /// </summary>
        public LocalDataTable TotalPowerResultTable
        {
            get { return (LocalDataTable)Values["TotalPowerResult"]; }
        }

        public LocalDataTable TopRightParamTable
        {
            get { return (LocalDataTable)Values["TopRightParam"]; }
        }

        public LocalDataTable VbwRbwRatioParamTable
        {
            get { return (LocalDataTable)Values["VbwRbwRatioParam"]; }
        }

        public LocalDataTable CarrierInfoResultsTable
        {
            get { return (LocalDataTable)Values["CarrierInfoResults"]; }
        }

        public LocalLabelEx MeasTypeLabel2
        {
            get { return (LocalLabelEx)Values["MeasTypeLabel2"]; }
        }

        public LocalDataTable VbwRbwRatioParamTable2
        {
            get { return (LocalDataTable)Values["VbwRbwRatioParam2"]; }
        }

        public LocalDataTable CarrierInfoResultsTable2
        {
            get { return (LocalDataTable)Values["CarrierInfoResults2"]; }
        }

        /// <summary>
        /// Raising the change notification lets a bound grid row resize when the second table set
        /// is shown or hidden.
        /// </summary>
        public GridLength Table2Height
        {
            get { return _table2Height; }
            set
            {
                _table2Height = value;
                NotifyOfPropertyChange(() => Table2Height);
            }
        }

        #endregion

        public OrfsCarrierInfoMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
                    : base(viewData, parent, locator, serviceContext)
        {
            // Default height before SetMeasTypeDependentCarrierInfoKeys replaces it according to
            // the measurement type.
            _table2Height = new GridLength(1, GridUnitType.Star);

            ResultName = "CarrierMetrics";
            base.Initialize();

            // GetStringFromVbwRbwRatio and GetNumOfCarries read Values entries by name
            // ("VbwRbwRatio", "NumOfCarriers") that this class never adds itself.
            ValueUtils.AddValuesByName(this, ((MeasurementViewData)ViewData).MeasSetup);
            ValueUtils.AddValuesByName(this, ((MeasurementViewData)ViewData).BandWidth);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.CarrierMetrics);
            Name.GetFunction = SoftpanelResources.Methods.CarrierMetrics;

            // Sets the key fields and Table2Height before the tables are built; the second-set
            // controls are only added further down.
            SetMeasTypeDependentCarrierInfoKeys();

            AddMeasTypeLabel();
            AddTotalPowerResultTable();
            AddTopRightParamTable();
            AddVbwRbwRatioParamTable();
            AddCarrierInfoResultsTable();
            AddMeasTypeLabel2();
            AddVbwRbwRatioParamTable2();
            AddCarrierInfoResultsTable2();
            AddMeasTypeDependency();
        }

        /// <summary>
        /// First results table, bound to the measurement-type dependent keys and to the 100 kHz and
        /// 300 kHz reference power columns.
        /// </summary>
        private void AddCarrierInfoResultsTable()
        {
            AddCarrierInfoResultsTable(
            "CarrierInfoResults",
            GetRbwString,
            GetRbw100kHzString,
            GetRbw300kHzString,
            GetRefPowerString,
            GetRefPowerStringWith100kHzRbw,
            GetRefPowerStringWith300kHzRbw
            );
        }

        /// <summary>
        /// Second results table; its delegates return InvalidValueString for both extra RBW
        /// columns, and for the other RBW and reference power cells unless modulation and switching
        /// are both measured.
        /// </summary>
        private void AddCarrierInfoResultsTable2()
        {
            AddCarrierInfoResultsTable(
            "CarrierInfoResults2",
            GetRbwString2,
            GetRbw100kHzString2,
            GetRbw300kHzString2,
            GetRefPowerString2,
            GetRefPowerStringWith100kHzRbw2,
            GetRefPowerStringWith300kHzRbw2
            );
        }

        /// <summary>
        /// Switching picks the Trans-prefixed names, anything else picks the Mod-prefixed ones.
        /// When both types are measured, the first table therefore shows modulation and the second
        /// set is given star height and turned On; otherwise it gets height 0 (Auto) and is turned
        /// Off.
        /// </summary>
        private void SetMeasTypeDependentCarrierInfoKeys()
        {
            if (IsSwitchingMeasType())
            {
                _multiOffsetRbwKey = "TransOffsetRbw";
                _singleOffsetRbwKey = "TransCarrRbwForSingleOffset";
                _actualRefCarrierKey = "ActualTransRefCarrier";
                _isActualRefCarrierValidKey = "IsActualTransRefCarrierValid";
                _carrierRbwKey = "TransCarrierRbw";
            }
            else
            {
                _multiOffsetRbwKey = "ModOffsetRbw";
                _singleOffsetRbwKey = "ModCarrRbwForSingleOffset";
                _actualRefCarrierKey = "ActualRefCarrier";
                _isActualRefCarrierValidKey = "IsActualRefCarrierValid";
                _carrierRbwKey = "ModCarrierRbw";
            }

            if (IsModulationAndSwitching())
                SetTable2Visibility(1, GridUnitType.Star, VisibilityType.On);
            else
                SetTable2Visibility(0, GridUnitType.Auto, VisibilityType.Off);
        }

        /// <summary>
        /// Each second-set control is checked for null before its Visibility is changed;
        /// Table2Height is always set.
        /// </summary>
        private void SetTable2Visibility(double gridLengthValue, GridUnitType gridUnitType, VisibilityType visibilityType)
        {
            Table2Height = new GridLength(gridLengthValue, gridUnitType);

            if (MeasTypeLabel2 != null)
                MeasTypeLabel2.Visibility = visibilityType;

            if (VbwRbwRatioParamTable2 != null)
                VbwRbwRatioParamTable2.Visibility = visibilityType;

            if (CarrierInfoResultsTable2 != null)
                CarrierInfoResultsTable2.Visibility = visibilityType;
        }

        /// <summary>
        /// Single-row table with a header column holding the localized title and a value column
        /// holding the formatted total power.
        /// </summary>
        private void AddTotalPowerResultTable()
        {
            this.AddValue(new LocalDataTable("TotalPowerResult")
            {
                RowCountFunction = () => 1,
            });

            TotalPowerResultTable.AddColumn(new TableResultColumn("TotalPowerResultTableRowHeader")
            {
                GetFunction = i => SoftpanelResources.Methods.TotalPower(),
            });

           TotalPowerResultTable.AddColumn(new TableResultColumn("TotalPowerResultTableColumn")
            {
                GetFunction = i => GetTotalPowerValue(),
            });
        }

        private string GetTotalPowerValue()
        {
            // FormattedValue carries the parameter's own formatting and units, unlike the
            // per-carrier powers, which use a fixed dBm format.
            IAmplitudeParameter totalPowerParam = Data.SafeGet<IAmplitudeParameter>("Total Power");
            return totalPowerParam.FormattedValue;
        }

        private void AddVbwRbwRatioParamTable()
        {
            this.AddValue(new LocalDataTable("VbwRbwRatioParam")
            {
                RowCountFunction = () => 1,
            });

            VbwRbwRatioParamTable.AddColumn(new TableResultColumn("VbwRbwRatioParamTableRowHeader")
            {
                GetFunction = i => SoftpanelResources.Methods.VBWRBWRatioTitle(),
            });

            // In combined mode the first table is the modulation part, so it shows a fixed ratio
            // of 1.00. Otherwise it shows the "VbwRbwRatio" value with two decimals.
            VbwRbwRatioParamTable.AddColumn(new TableResultColumn("VbwRbwRatioParamTableColumn")
            {
                GetFunction = i => IsModulationAndSwitching() ? GetStringFromVbwRbwRatioForModulation() : GetStringFromVbwRbwRatio(),
            });
        }

        private void AddVbwRbwRatioParamTable2()
        {
            // Has zero rows unless both measurement types are active. The modifier ties a
            // RefreshMetadata call to the MeasType parameter, and each cell also returns ""
            // outside combined mode.
            this.AddValue(new LocalDataTableEx("VbwRbwRatioParam2")
            {
                RowCountFunction = () => IsModulationAndSwitching() ? 1 : 0,
                Modifier = new ValueModifier<LocalDataTableEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType")),
            });

            VbwRbwRatioParamTable2.AddColumn(new TableResultColumn("VbwRbwRatioParamTableRowHeader2")
            {
                GetFunction = i => IsModulationAndSwitching() ? SoftpanelResources.VBWRBWRatioTitle : "",
            });

            VbwRbwRatioParamTable2.AddColumn(new TableResultColumn("VbwRbwRatioParamTableColumn2")
            {
                GetFunction = i => IsModulationAndSwitching() ? GetStringFromVbwRbwRatioForSwitching() : "",
            });
        }

        private string GetStringFromVbwRbwRatio()
        {
            NumericParamValue vbwRbwRatioParam = (NumericParamValue)Values["VbwRbwRatio"];
            // Writes the format onto the shared Values entry itself, so any other reader of
            // "VbwRbwRatio" also gets F2 text after this runs.
            vbwRbwRatioParam.FormatString = FormatStringForPower;
            return vbwRbwRatioParam.ValueAsString;
        }

        private string GetStringFromVbwRbwRatioForModulation()
        {
            return string.Format(FormatStringForPower, 1.0); // VBW / RBW = 1
        }

        private string GetStringFromVbwRbwRatioForSwitching()
        {
            return string.Format(FormatStringForPower, 3.0); // VBW / RBW = 3
        }

        /// <summary>
        /// The unit is chosen from the magnitude, but the signed value is divided, so negative
        /// offsets keep their sign. Examples: 0 gives "0 Hz", 1.8e9 gives "1.80000 GHz", 5e6 gives
        /// "5.00 MHz", and -200e3 gives "-200 kHz". The kHz branch has no fixed decimals and pads
        /// to width 3, so 30e3 gives " 30 kHz" and 500 gives "0.5 kHz".
        /// </summary>
        private string GetStringFromFrequency(double freq)
        {
            var freqAbs = Math.Abs(freq);
            if (freqAbs == 0.0)
                return "0 Hz";
            if (freqAbs >= 1e9)
                return string.Format("{0:F5} GHz", freq / 1e9);
            else if (freqAbs >= 1e6)
                return string.Format("{0:F2} MHz", freq / 1e6);
            else
                return string.Format("{0, 3} kHz", freq / 1e3);
        }

        private int GetNumOfCarries()
        {
            return (int)Values["NumOfCarriers"].Value;
        }

        //---------------------------------------------------------------------------------
        // a Carrier Info result table

        private void AddCarrierInfoResultsTable(string dataTableKey,
            Func<string> getRbwStringFunc, Func<string> getRbw100kHzStringFunc, Func<string> getRbw300kHzStringFunc,
            Func<int, object> getRefPowerFunc, Func<int, object> getRefPower100kHzFunc, Func<int, object> getRefPower300kHzFunc)
        {
            // Both results tables share this layout, with one row per carrier from NumOfCarriers.
            // Row index i is carrier i+1 throughout, and the MeasType modifier refreshes the
            // table's metadata.
            var dataTable = new LocalDataTableEx(dataTableKey)
            {
                RowCountFunction = GetNumOfCarries,
                Modifier = new ValueModifier<LocalDataTableEx>((ex) => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType")),
            };
            AddValue(dataTable);
            AddCarrierInfoParams(dataTable);
            AddCarrierInfoResults(dataTable, getRbwStringFunc, getRbw100kHzStringFunc, getRbw300kHzStringFunc, getRefPowerFunc, getRefPower100kHzFunc, getRefPower300kHzFunc);
        }

        /// <summary>
        /// Adds the identity part of each row: a band for each of index, offset frequency, absolute
        /// frequency and power-present, each followed by its column; the index band has no label.
        /// </summary>
        private void AddCarrierInfoParams(LocalDataTable dataTable)
        {
            dataTable.AddBand(new TableBand("CarrierIndexParamBand"));

            // Shows the 1-based carrier number, matching the 1-based RefCarrier used for
            // highlighting.
            dataTable.AddColumn(new TableResultColumn("CarrierIndex")
            {
                GetFunction = (i) => i + 1,
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("OffsetFreqParamBand")
            {
                LabelFunction = SoftpanelResources.Methods.OffsetFrequency2Lines,
            });

            dataTable.AddColumn(new TableResultColumn("OffsetFreq")
            {
                GetFunction = (i) => GetOffsetFreqString(i),
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("AbsoluteFreqParamBand")
            {
                LabelFunction = SoftpanelResources.Methods.AbsoluteFrequency,
            });

            dataTable.AddColumn(new TableResultColumn("AbsoluteFreq")
            {
                GetFunction = (i) => GetAbsoluteFreqString(i),
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("PowerPresentParamBand")
            {
                LabelFunction = SoftpanelResources.Methods.PowerPresent,
            });

            dataTable.AddColumn(new TableResultColumn("PowerPresent")
            {
                GetFunction = (i) => GetPowerPresentString(i),
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });
        }

        private object GetRefCarrierColorFunc(int rowIndex)
        {
            // Only the row whose 1-based number equals RefCarrier gets the colour of trace 0;
            // every other row gets null. Example: with RefCarrier 2, row index 1 is coloured.
            Brush brush = TraceDetectorUtils.GetTraceColor(0, View);
            IIntParameter carrierParam = Data.SafeGet<IIntParameter>("RefCarrier");
            return rowIndex + 1 != carrierParam.Value ? null : brush;
        }

        private string GetOffsetFreqString(int rowIndex)
        {
            double offsetFreqValue = GetOffset(rowIndex);
            return GetStringFromFrequency(offsetFreqValue);
        }

        //---------------------------------------------------------------------------------

        private double GetOffset(int rowIndex)
        {
            IIntParameter refcarrierParam = Data.SafeGet<IIntParameter>("RefCarrier");
            IFrequencyParameterArray refCarrierFreqArrayParam = Data.SafeGet<IFrequencyParameterArray>("RefCarrierFreqArray");
            IEnumParameter btsClassParam = Data.SafeGet<IEnumParameter>("BtsClass");
            // For the Wide BTS class the reference is always the first carrier frequency;
            // otherwise the 1-based RefCarrier selects it. Example: frequencies 935.2, 935.4 and
            // 935.6 MHz with RefCarrier 2 give a reference of 935.4 MHz, so row 0 gets an offset
            // of -200 kHz.
            double refFreqValue = (GsmBtsClass)btsClassParam.Value == GsmBtsClass.Wide ? refCarrierFreqArrayParam[0].Value : refCarrierFreqArrayParam[refcarrierParam.Value - 1].Value;
            return refCarrierFreqArrayParam[rowIndex].Value - refFreqValue;
        }

        private string GetAbsoluteFreqString(int rowIndex)
        {
            double offsetFreq = GetOffset(rowIndex);

            IFrequencyParameter centerFreqParam = Data.SafeGet<IFrequencyParameter>("Center Frequency");
            double centerFreq = centerFreqParam.Value;

            // Center frequency plus offset. Example: a 935.4 MHz center and a -200 kHz offset give
            // 935.2e6, shown as "935.20 MHz".
            double absoluteFreq = centerFreq + offsetFreq;
            return GetStringFromFrequency(absoluteFreq);
        }

        private string GetPowerPresentString(int rowIndex)
        {
            IEnumParameterArray carrierPwrPresentArray = Data.SafeGet<IEnumParameterArray>("CarrierPwrPresentArray");
            // Compares the enum's name text with "Yes" and maps it to the localized strings; any
            // other value displays as No.
            return carrierPwrPresentArray[rowIndex].Value.ToString().Equals("Yes") ? SoftpanelResources.Yes : SoftpanelResources.No;
        }

        //---------------------------------------------------------------------------------

        private void AddCarrierInfoResults(LocalDataTable dataTable,
            Func<string> getRbwStringFunc, Func<string> getRbw100kHzStringFunc, Func<string> getRbw300kHzStringFunc,
            Func<int, object> getRefPowerFunc, Func<int, object> getRefPower100kHzFunc, Func<int, object> getRefPower300kHzFunc)
        {
            // Adds the result part of each row: carrier power, three reference-power columns under
            // a shared header band, and the power reference type. Although the first band is named
            // 30kHz, its label comes from getRbwStringFunc, which reports the RBW actually in use.
            dataTable.AddBand(new TableBand("CarrierPowerResultBand")
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPower2Lines,
            });

            dataTable.AddColumn(new TableResultColumn("CarrierPower")
            {
                GetFunction = (i) => GetCarrierPowerString(i),
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            // Header band only; it has no column of its own, and the three RBW bands after it
            // carry the values.
            dataTable.AddBand(new TableBand("RefPowerHeaderBand")
            {
                LabelFunction = SoftpanelResources.Methods.ReferencePowerRBW,
            });

            dataTable.AddBand(new TableBand("RefPower30kHzRbwBand")
            {
                LabelFunction = getRbwStringFunc,
            });

            dataTable.AddColumn(new TableResultColumn("RefPower30kHzRbwResult")
            {
                GetFunction = getRefPowerFunc,
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("RefPower100kHzRbwBand")
            {
                LabelFunction = getRbw100kHzStringFunc,
            });

            dataTable.AddColumn(new TableResultColumn("RefPower100kHzRbwResult")
            {
                GetFunction = getRefPower100kHzFunc,
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("RefPower300kHzRbwBand")
            {
                LabelFunction = getRbw300kHzStringFunc,
            });

            dataTable.AddColumn(new TableResultColumn("RefPower300kHzRbwResult")
            {
                GetFunction = getRefPower300kHzFunc,
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });

            dataTable.AddBand(new TableBand("PowerRefTypeResultBand")
            {
                LabelFunction = SoftpanelResources.Methods.PowerRef2Lines,
            });

            dataTable.AddColumn(new TableResultColumn("PowerRefType")
            {
                GetFunction = (i) => GetPowerRefType(i),
                StyleFunc = i => GetRefCarrierColorFunc(i),
            });
        }

        private string GetCarrierPowerString(int rowIndex)
        {
            // GetStringFromAmplitude is given a fixed dBm format, so the unit text does not follow
            // any amplitude unit setting.
            IAmplitudeParameterArray carrPowerArray = Data.SafeGet<IAmplitudeParameterArray>("CarrPowerArray");
            double amp = carrPowerArray[rowIndex].Value;
            //hardcode "dBm" here
            return GetStringFromAmplitude(amp, "{0:F2} dBm");
        }

        private string GetRbwString()
        {
            return GetRbwString(_multiOffsetRbwKey, _singleOffsetRbwKey, _carrierRbwKey);
        }

        private string GetRbwString2()
        {
            if (!IsModulationAndSwitching())
                return InvalidValueString;

            // The second table exists only for the switching part of the combined mode, so it
            // always uses the switching RBW names.
            return GetRbwString("TransOffsetRbw", "TransCarrRbwForSingleOffset", "TransCarrierRbw");
        }

        /// <summary>
        /// Chooses the RBW source from the method. Multi with the Forget1 list uses the first
        /// element of the offset RBW array; Single uses the single-offset RBW; every other case
        /// uses the carrier RBW. The result is wrapped in parentheses, e.g. 30e3 gives "( 30 kHz)".
        /// </summary>
        private string GetRbwString(string multiOffsetRbwKey, string singleOffsetRbwKey, string carrierRbwKey)
        {
            IEnumParameter measMethodParam = Data.SafeGet<IEnumParameter>("MeasMethod");
            IEnumParameter multiOffsetFreqListParam = Data.SafeGet<IEnumParameter>("MultiOffsetFreqList");
            if ((MeasMethod)measMethodParam.Value == MeasMethod.Multi && (MultiOffsetFreqencyList)multiOffsetFreqListParam.Value == MultiOffsetFreqencyList.Forget1)
            {
                IFrequencyParameterArray rbwArrayParam = Data.SafeGet<IFrequencyParameterArray>(multiOffsetRbwKey);
                return "(" + GetStringFromFrequency(rbwArrayParam[0].Value) + ")";
            }
            else if ((MeasMethod)measMethodParam.Value == MeasMethod.Single)
            {
                IFrequencyParameter rbwParam = Data.SafeGet<IFrequencyParameter>(singleOffsetRbwKey);
                return "(" + GetStringFromFrequency(rbwParam.Value) + ")";
            }
            else
            {
                IFrequencyParameter rbwParam = Data.SafeGet<IFrequencyParameter>(carrierRbwKey);
                return "(" + GetStringFromFrequency(rbwParam.Value) + ")";
            }
        }

        private string GetRbw100kHzString()
        {
            if (!IsRbw100kHzOr300kHzStringValid())
                return InvalidValueString;

            return "(100 kHz)";
        }

        /// <summary>
        /// Returns false for the Wide class and for switching. Otherwise it returns true only when
        /// ModCarrierRbwAuto is on and either Multi is used with a list other than Forget1, or Pvt
        /// is used with WidebandNoise or MultiCarrierLimitException set. Example: Auto on, Pvt and
        /// WidebandNoise on gives true; the same with Auto off gives false.
        /// </summary>
        private bool IsRbw100kHzOr300kHzStringValid()
        {
            IEnumParameter btsClassParam = Data.SafeGet<IEnumParameter>("BtsClass");
            if ((GsmBtsClass)btsClassParam.Value == GsmBtsClass.Wide)
                return false;

            if (IsSwitchingMeasType())
                return false;

            var carrierAutoParam = Data.SafeGet<IBooleanParameter>("ModCarrierRbwAuto");

            IEnumParameter measMethodParam = Data.SafeGet<IEnumParameter>("MeasMethod");
            IEnumParameter multiOffsetFreqListParam = Data.SafeGet<IEnumParameter>("MultiOffsetFreqList");
            IBooleanParameter wideBandNoiseParam = Data.SafeGet<IBooleanParameter>("WidebandNoise");
            IBooleanParameter multiCarrierExceptionParam = Data.SafeGet<IBooleanParameter>("MultiCarrierLimitException");

            if (carrierAutoParam.Value)
            {
                if ((MeasMethod)measMethodParam.Value == MeasMethod.Multi && (MultiOffsetFreqencyList)multiOffsetFreqListParam.Value != MultiOffsetFreqencyList.Forget1)
                    return true;

                if ((MeasMethod)measMethodParam.Value == MeasMethod.Pvt)
                {
                    if (wideBandNoiseParam.Value)
                        return true;

                    if (multiCarrierExceptionParam.Value)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The second table never fills the 100 kHz and 300 kHz columns.
        /// </summary>
        private string GetRbw100kHzString2()
        {
            return InvalidValueString;
        }

        private string GetRbw300kHzString()
        {
            if (!IsRbw100kHzOr300kHzStringValid())
                return InvalidValueString;

            return "(300 kHz)";
        }

        private string GetRbw300kHzString2()
        {
            return InvalidValueString;
        }

        private string GetRefPowerString(int rowIndex)
        {
            // The first table follows the measurement type: Mod reference powers unless switching
            // is measured alone.
            if (!IsSwitchingMeasType())
                return GetModRefPowerString(rowIndex);

            return GetTransRefPowerString(rowIndex);
        }

        private string GetRefPowerStringWith100kHzRbw(int rowIndex)
        {
            if (!IsRbw100kHzOr300kHzStringValid())
                return InvalidValueString;

            return GetModRefPowerStringWith100kHzRbw(rowIndex);
        }

        private string GetRefPowerStringWith300kHzRbw(int rowIndex)
        {
            if (!IsRbw100kHzOr300kHzStringValid())
                return InvalidValueString;

            return GetModRefPowerStringWith300kHzRbw(rowIndex);
        }

        private string GetRefPowerString2(int rowIndex)
        {
            if (!IsModulationAndSwitching())
                return InvalidValueString;

            // Combined mode only; the second table always shows the switching reference powers.
            return GetTransRefPowerString(rowIndex); 
        }

        private string GetRefPowerStringWith100kHzRbw2(int rowIndex)
        {
            return InvalidValueString;
        }

        private string GetRefPowerStringWith300kHzRbw2(int rowIndex)
        {
            return InvalidValueString;
        }

        /// <summary>
        /// Indexes the chosen reference power array by row and formats it with a fixed dBm suffix.
        /// </summary>
        private string GetRefPowerString(int rowIndex, string carrRefPowerKey)
        {
            IAmplitudeParameterArray carrRefPowerArray = Data.SafeGet<IAmplitudeParameterArray>(carrRefPowerKey);

            double amp = carrRefPowerArray[rowIndex].Value;

            //hardcode "dBm" here
            return GetStringFromAmplitude(amp, "{0:F2} dBm");
        }

        private string GetModRefPowerString(int rowIndex)
        {
            // IsSweptMeasMethod sends the swept case to a single swept array, which both
            // modulation and switching read.
            string key = IsSweptMeasMethod() ? "SweptReferencePowerArray" : "ModCarrRefPowerArray";
            return GetRefPowerString(rowIndex, key);
        }

        private string GetModRefPowerStringWith100kHzRbw(int rowIndex)
        {
            string key = IsSweptMeasMethod() ? "SweptReferencePowerFor100kRbwArray" : "ModCarrRefPowerFor100kRbwArray";
            return GetRefPowerString(rowIndex, key);
        }

        private string GetModRefPowerStringWith300kHzRbw(int rowIndex)
        {
            string key = IsSweptMeasMethod() ? "SweptReferencePowerFor300kRbwArray" : "ModCarrRefPowerFor300kRbwArray";
            return GetRefPowerString(rowIndex, key);
        }

        private string GetTransRefPowerString(int rowIndex)
        {
            string key = IsSweptMeasMethod() ? "SweptReferencePowerArray" : "TransCarrRefPowerArray";
            return GetRefPowerString(rowIndex, key);
        }

        /// <summary>
        /// Labels only the row of the actual reference carrier (1-based in the parameter); every
        /// other row, and every row while the valid flag is false, gets "". The label is RefCarr
        /// when PowRefCarrierType is RefCarrier and MaxPwr otherwise. Both tables read through the
        /// measurement-type dependent key fields.
        /// </summary>
        private string GetPowerRefType(int rowIndex)
        {
            IEnumParameter powRefCarrierTypeParam = Data.SafeGet<IEnumParameter>("PowRefCarrierType");
            IIntParameter actualRefCarrierParam = Data.SafeGet<IIntParameter>(_actualRefCarrierKey);
            IBooleanParameter actualRefCarrierValidParam = Data.SafeGet<IBooleanParameter>(_isActualRefCarrierValidKey);

            string refType = (PowRefCarrierType)powRefCarrierTypeParam.Value == PowRefCarrierType.RefCarrier ? SoftpanelResources.RefCarr : SoftpanelResources.MaxPwr;

            if (!actualRefCarrierValidParam.Value || rowIndex != actualRefCarrierParam.Value - 1)
                return "";

            return refType;
        }

        //---------------------------------------------------------------------------------

        private void AddMeasTypeLabel2()
        {
            // Label above the second set; it reads "Switching" in combined mode and is empty
            // otherwise, refreshed through the MeasType modifier.
            this.AddValue(new LocalLabelEx("MeasTypeLabel2")
            {
                LabelFunc = GetMeasTypeString2,
                Modifier = new ValueModifier<LocalLabelEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType")),
            });
        }

        private string GetMeasTypeString2()
        {
            return IsModulationAndSwitching() ? SoftpanelResources.Switching : "";
        }
    }
}
