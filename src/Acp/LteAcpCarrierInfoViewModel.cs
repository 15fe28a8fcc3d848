/*
 * Builds the numeric tables of an LTE ACP carrier-information view: per-carrier results, total
 * power, and two reference-carrier tables. AddCarrierInfoViewSubValues caches the ACP result
 * holder, the carrier-info collection, a shared amplitude converter and two enum parameters, and
 * every table cell function reads those fields when it is evaluated. RefCarrierPowerResults shows
 * either the normal or the outer-left reference result. MoreRefCarrierPowerResults shows the
 * outer-right one and is collapsed unless the power reference type for the current radio device is
 * MaxMainIsLeft or MaxSbIsLeft. Each formatted amplitude is produced by writing a value into the
 * one shared converter and then reading its formatted text.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [ViewAttribute(typeof(LteAcpCarrierInfoView))]
    public class LteAcpCarrierInfoViewModel : LteCarrierInfoViewModelBase
    {
        #region Private Enum
        /// <summary>
        /// Each member is cast to int to index _acpResultsHolder.ReferenceResults, so its position
        /// matters: Normal is 0, OuterLeft is 1 and OuterRight is 2.
        /// </summary>
        private enum ReferenceCarrierType
        {
            Normal,
            OuterLeft,
            OuterRight,
        }
        #endregion

        #region Public Property
        /// <summary>
        /// Returns the table registered under this key by ConfigureRefCarrierPowerResultsTable.
        /// </summary>
        public LocalDataTable RefCarrierPowerResults { get { return (LocalDataTable)Values["RefCarrierPowerResults"]; } }

        public LocalDataTable MoreRefCarrierPowerResults { get { return (LocalDataTable)Values["MoreRefCarrierPowerResults"]; } }

        /// <summary>
        /// Returns the dependency registered under nameof(OnPowerRefTypeChanged) in
        /// ConfigureMoreRefCarrierPowerResultsTable, so the key and the property name must stay the
        /// same.
        /// </summary>
        public DependencyValue OnPowerRefTypeChanged { get { return (DependencyValue)Values["OnPowerRefTypeChanged"]; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of the LteAcpCarrierInfoViewModel class
        /// </summary>
        /// <param name="viewData">The measurement view's data</param>
        /// <param name="parent">The IPlugInViewModel parent</param>
        /// <param name="locator">The Locator object that is passed to the constructor</param>
        /// <param name="serviceContext">The ServiceContext object that is passed to the constructor</param>
        public LteAcpCarrierInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Only this class should call Initialize() if it hasn't been called yet.
            // Derived classes should NOT call Initialize() because they are constructed
            // using this constructor.
            if (GetType() == typeof(LteAcpCarrierInfoViewModel))
            {
                this.Initialize();
            }
        }
        #endregion

        #region Private Fields

        private IAcpResultsHolder _acpResultsHolder;
        private AmplitudeUnitConverter _ampUnitConverter;
        private IMcAcpCarrierInfoCollection _carrierInfoCollection;
        private AcpResultFormatter _acpResultFormatter;
        private IEnumParameter _measType;
        private IEnumParameter _psdUnit;
        #endregion

        #region Base Class Overrides

        protected override void AddCarrierInfoViewSubValues()
        {
            // The guard adds the conversion parameter to Data only once, so a repeated call reuses
            // the existing entry instead of adding a duplicate key.
            if (!Data.Contains("UnitConversionForYAxisUnit"))
            {
                // This parameter is not saved or recalled. It only supplies the format and the
                // three-digit fixed accuracy for the amplitude converter built from it below.
                var psdAmplConv = new AmplitudeParameter
                {
                    Key = "UnitConversionForYAxisUnit",
                    FormatString = "{0:A4}dBm",
                    SaveRecallType = SaveRecallType.None,
                    Accuracy = AccuracyFactory.Fixed(3)
                };
                IAmplitudeParameter psdAmplConverter = psdAmplConv;
                Data.Add("UnitConversionForYAxisUnit", psdAmplConverter);
            }

            _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults;
            _carrierInfoCollection = Data.SafeGet<IMcAcpCarrierInfoCollection>("CarrierInfoCollection");
            // This single converter is shared by every cell getter. Each getter sets Value and
            // then reads FormattedValue straight away, so the two steps must stay together.
            _ampUnitConverter = new AmplitudeUnitConverter(Data.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit"));
            _acpResultFormatter = new AcpResultFormatter(Data, Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults);
            _measType = Data.SafeGet<IEnumParameter>("AcpMeasurementType");
            _psdUnit = Data.SafeGet<IEnumParameter>("PSD Unit");
        }

        protected override void ConfigureTables()
        {
            base.ConfigureTables();
            ConfigureRefCarrierPowerResultsTable();
            ConfigureMoreRefCarrierPowerResultsTable();
        }

        protected override void ConfigureNbwResultColumn()
        {
            CarrierResults.AddColumn(new TableResultColumn("NbwResult")
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = (i) => NumericStringFormatter.ToFrequencyFourDigitsString(LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].ACPMeasNoiseBW, false),
            });
        }

        /// <summary>
        /// Builds a three-row table. Rows 0 and 1 come from AcpResultUtils.GetTotalPower for the
        /// current measurement type. Row 2 shows the RF bandwidth of the current carrier info as a
        /// frequency string instead of a power.
        /// </summary>
        protected override void ConfigureTotalPowerResultsTable()
        {
            AddValue(new LocalDataTable("TotalPowerResults")
            {
                RowCountFunction = () => 3,
            });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPowerHeader")
            {
                GetFunction = (i) => LteAdvUtils.GetTotalPowerHeader(i),
            });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPower")
            {
                GetFunction = (i) => i == 2 ? NumericStringFormatter.ToFrequencyFourDigitsString(_carrierInfoCollection.CurrentCarrierInfo.RFBW, false) : AcpResultUtils.GetTotalPower(i, Measurement, (MeasurementType)_measType.Value, false),
            });
        }

        #endregion

        #region Additional Table Infos For LTE
        /// <summary>
        /// Builds three rows that share the headers from GetRefCarrierPowerHeader: row 0 is
        /// reference power, row 1 is reference PSD, and row 2 names the reference carrier.
        /// </summary>
        private void ConfigureRefCarrierPowerResultsTable()
        {
            AddValue(new LocalDataTable("RefCarrierPowerResults")
            {
                RowCountFunction = () => 3
            });
            RefCarrierPowerResults.AddColumn(new TableResultColumn("RefCarrierPowerHeader")
            {
                GetFunction = (i) => GetRefCarrierPowerHeader(i),
            });
            RefCarrierPowerResults.AddColumn(new TableResultColumn("RefCarrierPower")
            {
                GetFunction = (i) => GetRefCarrierPower(i),
            });
        }

        private void ConfigureMoreRefCarrierPowerResultsTable()
        {
            // Both parameters are captured by the dependency and the visibility lambda, so the
            // table's visibility follows changes to either the radio device or its power reference
            // type.
            var radioDeviceParameter = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var powerRefTypeParameterArray = Data.SafeGet<IEnumParameterArray>("PowerReferenceType");
            AddValue(new LocalDataTable("MoreRefCarrierPowerResults")
            {
                RowCountFunction = () => 3
            });

            // Whenever the reference-type array or the radio device changes, ChangedAction
            // recomputes whether the second reference table is shown.
            AddValue(new DependencyValue(Data, nameof(OnPowerRefTypeChanged), true, powerRefTypeParameterArray, radioDeviceParameter)
            {
                ChangedAction = () => MoreRefCarrierPowerResults.Visibility = MoreRefCarrierPowerResultsVisiblity(powerRefTypeParameterArray, radioDeviceParameter)
            });
            MoreRefCarrierPowerResults.AddColumn(new TableResultColumn("MoreRefCarrierPowerHeader")
            {
                GetFunction = (i) => GetRefCarrierPowerHeader(i),
            });
            MoreRefCarrierPowerResults.AddColumn(new TableResultColumn("MoreRefCarrierPower")
            {
                GetFunction = (i) => GetMoreRefCarrierPower(i),
            });
        }

        /// <summary>
        /// Rows outside 0 to 2 get an empty header.
        /// </summary>
        private string GetRefCarrierPowerHeader(int rowIndex)
        {
            string rowHeader = string.Empty;
            switch (rowIndex)
            {
                case 0:
                    rowHeader = SoftpanelResources.RefCarPwr;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.RefCarPSD;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.RefCarrier;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// Reads the power reference type chosen for the current radio device, because
        /// PowerReferenceType holds one entry per device. For the two left-split types this table
        /// shows the outer-left reference result. For every other type it shows the normal
        /// reference result.
        /// </summary>
        private string GetRefCarrierPower(int rowIndex)
        {
            var radioDevice = (int)Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value;
            var powerRefTypeParam = Data.SafeGet<IEnumParameterArray<PowerRefTypeStateFactory.PowerRefType>>("PowerReferenceType")[radioDevice];
            var powerRefTypeParamValue = powerRefTypeParam.Value;
            if (powerRefTypeParamValue == PowerRefTypeStateFactory.PowerRefType.MaxMainIsLeft
                || powerRefTypeParamValue == PowerRefTypeStateFactory.PowerRefType.MaxSbIsLeft)
            {
                return GetRefCarrierInfo(rowIndex, ReferenceCarrierType.OuterLeft, powerRefTypeParamValue);
            }
            else
            {
                return GetRefCarrierInfo(rowIndex, ReferenceCarrierType.Normal, powerRefTypeParamValue);
            }
        }

        /// <summary>
        /// Gives the outer-right reference for the two left-split types. For all other types every
        /// row shows the dash string, which matches the table being collapsed in that case.
        /// </summary>
        private string GetMoreRefCarrierPower(int rowIndex)
        {
            var radioDevice = (int)Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value;
            var powerRefTypeParam = Data.SafeGet<IEnumParameterArray<PowerRefTypeStateFactory.PowerRefType>>("PowerReferenceType")[radioDevice];
            var powerRefTypeParamValue = powerRefTypeParam.Value;
            if (powerRefTypeParamValue == PowerRefTypeStateFactory.PowerRefType.MaxMainIsLeft
                || powerRefTypeParamValue == PowerRefTypeStateFactory.PowerRefType.MaxSbIsLeft)
            {
                return GetRefCarrierInfo(rowIndex, ReferenceCarrierType.OuterRight, powerRefTypeParamValue);
            }
            else
            {
                return StringDashOut;
            }
        }

        /// <summary>
        /// Formats one row of a reference table from ReferenceResults[refCarrierType]. Row 0 is the
        /// power, row 1 is the PSD, and row 2 is the carrier label. Any row that is not filled
        /// keeps the dash string.
        /// </summary>
        private string GetRefCarrierInfo(int rowIndex, ReferenceCarrierType refCarrierType, PowerRefTypeStateFactory.PowerRefType powerRefType)
        {
            string strRefCarrier = StringDashOut;

            // Until results are ready, every row of both reference tables shows the dash string.
            if (!_acpResultsHolder.IsDataReady)
                return strRefCarrier;

            var refCarrierIndex = _acpResultsHolder.ReferenceResults[(int)refCarrierType].RefIndex;

            switch (rowIndex)
            {
                // Row 0 has three cases. Take four carrier results as an example. A RefIndex of 2
                // gives the power together with carrier 2's noise bandwidth. A RefIndex of 4,
                // which equals the length, gives the power together with the aggregated channel
                // bandwidth, or NaN when there are no active carriers. Any other value, such as
                // -1, gives the power alone, and the dash string when that power is NaN.
                case 0:
                    if (IsResultIndexWithinTheRange(refCarrierIndex))
                    {
                        strRefCarrier = GetRefCarrierPowerWithBw(_acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPowerInDBm,
                            _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[refCarrierIndex].ACPMeasNoiseBW);
                    }
                    else if (refCarrierIndex == _acpResultsHolder.CarrierResults.Length)
                    {
                        var neBw = _carrierInfoCollection.CurrentCarrierInfo.NumberOfActiveCarriers > 0 ? _carrierInfoCollection.CurrentCarrierInfo.AggregatedChanMeasBw : double.NaN;
                        strRefCarrier = GetRefCarrierPowerWithBw(_acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPowerInDBm, neBw);
                    }
                    else
                    {
                        var refPower = _acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPowerInDBm;
                        if (!double.IsNaN(refPower))
                        {
                            _ampUnitConverter.Value = _acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPowerInDBm;
                            strRefCarrier = _ampUnitConverter.FormattedValue;
                        }
                    }
                    break;
                // A PSD is shown only for the Normal measurement type, and other types leave the
                // dash string. The unit parameter only picks the "MHz" or "Hz" suffix that is
                // added after the converted RefPsd.
                case 1:
                    if ((MeasurementType)_measType.Value == MeasurementType.Normal)
                    {
                        var isPsdPerMHz = (PowerSpectralDensityUnit)_psdUnit.Value == PowerSpectralDensityUnit.dBmPerMHz;
                        var refPSD = _acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPsd;
                        if (double.IsNaN(refPSD))
                        {
                            return StringDashOut;
                        }
                        _ampUnitConverter.Value = _acpResultsHolder.ReferenceResults[(int)refCarrierType].RefPsd;
                        strRefCarrier = string.Format("{0}/{1}",
                            _ampUnitConverter.FormattedValue,
                            isPsdPerMHz ? "MHz" : "Hz");
                    }
                    break;
                // Only an OuterLeft reference is labelled as the left side. Both Normal and
                // OuterRight are passed as not-left.
                case 2:
                    var isLeft = refCarrierType == ReferenceCarrierType.OuterLeft;
                    strRefCarrier = GetRefCarrierIndex(refCarrierIndex, powerRefType, isLeft);
                    break;
            }

            return strRefCarrier;
        }

        /// <summary>
        /// Turns a zero-based reference index into a display label. An index of -1 shows the dash
        /// string, and any other index is shown one-based, so 2 becomes "#3". The power reference
        /// type then picks the form: "#3: " followed by Left/Right or SBLeft/SBRight for the split
        /// types, "#3: " followed by Max for MaxMain, "#3" for MainCarrier, the dash string for
        /// UserSpecified, and the aggregated bandwidth text for SubBlockAvr. Any other type returns
        /// an empty string.
        /// </summary>
        private string GetRefCarrierIndex(int refCarrierIndex, PowerRefTypeStateFactory.PowerRefType powerRefType, bool isLeft)
        {
            string refCarrierString = string.Empty;
            string strRefCarrierIndex = string.Empty;

            if (refCarrierIndex == -1)
            {
                strRefCarrierIndex = StringDashOut;
            }
            else
            {
                refCarrierIndex = refCarrierIndex + 1;
                strRefCarrierIndex = refCarrierIndex.ToString();
            }
            switch (powerRefType)
            {
                case PowerRefTypeStateFactory.PowerRefType.MaxMainIsLeft:
                    refCarrierString = string.Format("#{0}: ", strRefCarrierIndex);
                    refCarrierString += isLeft ? SoftpanelResources.Left : SoftpanelResources.Right;
                    break;
                case PowerRefTypeStateFactory.PowerRefType.MaxMain:
                    refCarrierString = string.Format("#{0}: {1}", strRefCarrierIndex, SoftpanelResources.Max);
                    break;
                case PowerRefTypeStateFactory.PowerRefType.MainCarrier:
                    refCarrierString = string.Format("#{0}", strRefCarrierIndex);
                    break;
                case PowerRefTypeStateFactory.PowerRefType.UserSpecified:
                    refCarrierString = StringDashOut;
                    break;
                case PowerRefTypeStateFactory.PowerRefType.SubBlockAvr:
                    refCarrierString = SoftpanelResources.AggrChanBw;
                    break;
                case PowerRefTypeStateFactory.PowerRefType.MaxSbIsLeft:
                    refCarrierString = string.Format("#{0}: ", strRefCarrierIndex);
                    refCarrierString += isLeft ? SoftpanelResources.SBLeft : SoftpanelResources.SBRight;
                    break;
            }
            return refCarrierString;
        }

        /// <summary>
        /// The table is visible only when the current device's reference type is one of the two
        /// left-split types, which are the only types for which GetMoreRefCarrierPower returns
        /// values.
        /// </summary>
        private VisibilityType MoreRefCarrierPowerResultsVisiblity(IEnumParameterArray refType, IEnumParameter device)
        {
            var refTypeValue = (PowerRefTypeStateFactory.PowerRefType)refType[(int)device.Value].Value;

            return refTypeValue == PowerRefTypeStateFactory.PowerRefType.MaxMainIsLeft
                || refTypeValue == PowerRefTypeStateFactory.PowerRefType.MaxSbIsLeft
                ? VisibilityType.Visible
                : VisibilityType.Collapsed;
        }
        #endregion

        /// <summary>
        /// The row count follows the length of the result holder's carrier results, and
        /// UpdateResultSource fetches a fresh holder from the measurement. Several columns index
        /// McAcpCarrierInfoList with the same row index, so that list must hold at least as many
        /// entries as there are results.
        /// </summary>
        protected override void ConfigureCarriersTable()
        {
            var numComponentCarriers = Data.SafeGet<IIntParameter>("NumComponentCarriers");
            var carrFreqType = Data.SafeGet<IEnumParameter>("CarrierFreqType");

            AddValue(new LocalDataTable("CarrierResults")
            {
                RowCountFunction = () => _acpResultsHolder.CarrierResults.Length,
                UpdateResultSource = () => _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults,
            });
            // Shows carrier numbers one-based, so row 0 is displayed as 1.
            CarrierResults.AddColumn(new TableResultColumn("CarrierIndex")
            {
                GetFunction = (i) => (i + 1),
            });
            CarrierResults.AddColumn(new TableResultColumn("CarrierPower")
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPwr,
                GetFunction = (i) => GetCarrierPower(i),
            });
            CarrierResults.AddColumn(new TableResultColumn("CarrierPSD")
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPSD,
                GetFunction = (i) => GetCarrierPsd(i),
            });
            CarrierResults.AddColumn(new TableResultColumn("NbwResult")
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = (i) => NumericStringFormatter.ToFrequencyFourDigitsString(_carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].ACPMeasNoiseBW, false),
            });
            CarrierResults.AddColumn(new TableResultColumn("FilterResult")
            {
                LabelFunction = SoftpanelResources.Methods.Filter,
                GetFunction = (i) => _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].RRCFilterStateText,
            });
            CarrierResults.AddColumn(new TableResultColumn("OffsetFrequency")
            {
                LabelFunction = () => LteAdvUtils.GetOffsetFreqOrFrequencyLabel(carrFreqType),
                GetFunction = (i) => LteAdvUtils.GetOffsetOrAbsoluteFrequency(carrFreqType,
                 _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].CarrierFreqOffset,
                 _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].CarrierFrequency),
            });
            // The sub-block column is kept in the inherited _subblockColumn field as well as being
            // added to the table.
            _subblockColumn = new TableResultColumn("SubBlock")
            {
                LabelFunction = SoftpanelResources.Methods.SubBlock,
                GetFunction = (i) => _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].SubBlockIndex.ToString(),
            };
            CarrierResults.AddColumn(_subblockColumn);
            CarrierResults.AddColumn(new TableResultColumn("MeasureCarrier")
            {
                LabelFunction = SoftpanelResources.Methods.Measure,
                GetFunction = (i) => _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[i].MeasureOn ? SoftpanelResources.On : SoftpanelResources.Off,
            });
        }

        /// <summary>
        /// Shows the dash string unless results are ready, the row lies inside the carrier results,
        /// and the carrier is set to be measured. A NaN power also gives the dash string.
        /// </summary>
        protected override string GetCarrierPower(int rowIndex)
        {
            if (_acpResultsHolder.IsDataReady && IsResultIndexWithinTheRange(rowIndex) && IsCarrierMeasureOn(rowIndex))
            {
                var power = _acpResultsHolder.CarrierResults[rowIndex].ResultPower;
                if (double.IsNaN(power)) { return StringDashOut; }
                _ampUnitConverter.Value = power;
                return _ampUnitConverter.FormattedValue;
            }
            return StringDashOut;
        }

        /// <summary>
        /// A PSD is shown only for the Normal measurement type and under the same readiness, range
        /// and measure-on checks as the power column. If either stored PSD is NaN the cell shows
        /// the dash string. Otherwise the PSD unit picks which value to convert and the matching
        /// suffix, so dBmPerMHz produces converter text followed by "/MHz".
        /// </summary>
        protected override string GetCarrierPsd(int rowIndex)
        {
            if ((MeasurementType)_measType.Value == MeasurementType.Normal
                && _acpResultsHolder.IsDataReady && IsResultIndexWithinTheRange(rowIndex) && IsCarrierMeasureOn(rowIndex))
            {
                var psdInDbmPerHz = _acpResultsHolder.CarrierResults[rowIndex].PsdInDbmPerHz;
                var psdInDbmPerMHz = _acpResultsHolder.CarrierResults[rowIndex].PsdInDbmPerMHz;
                if (double.IsNaN(psdInDbmPerHz) || double.IsNaN(psdInDbmPerMHz)) { return StringDashOut; }
                var isPsdPerMHz = (PowerSpectralDensityUnit)_psdUnit.Value == PowerSpectralDensityUnit.dBmPerMHz;
                _ampUnitConverter.Value = isPsdPerMHz ? psdInDbmPerMHz : psdInDbmPerHz;
                return string.Format("{0}/{1}",
                    _ampUnitConverter.FormattedValue,
                    isPsdPerMHz ? "MHz" : "Hz");
            }
            return StringDashOut;
        }

        #region Helpers

        /// <summary>
        /// This has no bounds check of its own. Callers test IsResultIndexWithinTheRange first with
        /// a short-circuit &amp;&amp;, so row indices outside the results never reach it.
        /// </summary>
        private bool IsCarrierMeasureOn(int index)
        {
            return _carrierInfoCollection.CurrentCarrierInfo.McAcpCarrierInfoList[index].MeasureOn;
        }

        /// <summary>
        /// Also separates the reference-index cases in GetRefCarrierInfo: -1 and any value equal to
        /// or beyond the length fall outside this range.
        /// </summary>
        private bool IsResultIndexWithinTheRange(int index)
        {
            return 0 <= index && index < _acpResultsHolder.CarrierResults.Length;
        }

        /// <summary>
        /// Produces "power/bandwidth", with the power formatted by the shared converter and the
        /// bandwidth as a four-digit frequency string. A NaN bandwidth is still passed to the
        /// frequency formatter.
        /// </summary>
        private string GetRefCarrierPowerWithBw(double power, double bandwidth)
        {
            _ampUnitConverter.Value = power;
            var strBandwidth = NumericStringFormatter.ToFrequencyFourDigitsString(bandwidth, false);
            return string.Format("{0}/{1}", _ampUnitConverter.FormattedValue, strBandwidth);
        }
        #endregion
    }
}
