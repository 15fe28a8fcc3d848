/*
 * Shows symbol power, with chip power optionally overlaid, against an X axis measured in chips,
 * while the user-facing X scale settings are kept in symbols. Initialize binds the per-window
 * scale parameters, whose names carry the window suffix, and registers the displayed values and
 * context menu. On each UpdateResults, the slot marker lines are recomputed from the measurement
 * settings. Each symbol value is then repeated once per chip so both traces share one chip axis.
 * Finally, auto-scaling writes back to the shared scale parameters, which the axis getters read
 * through the symbol/chip conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.SA.Data;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    public partial class CdpSymbolPowerView
    {
        public CdpSymbolPowerView()
        {
            InitializeComponent();
        }
    }

    [View(typeof(CdpSymbolPowerView))]
    internal class CdpSymbolPowerViewModel : GeneralTraceResultViewModel, ICdpWindow
    {
        /// <summary>
        /// Result traces indexed by number; UpdateResults reads entry 9 as symbol power and entry
        /// 10 as chip power.
        /// </summary>
        private SAListParameterArray<double> _traceArray;
        /// <summary>
        /// Code level from which WcdmaCommonUtil derives chips per symbol, the factor used by every
        /// symbol/chip conversion here.
        /// </summary>
        private IIntParameter _sresCodeLevel;
        /// <summary>
        /// Reused buffer holding symbol power expanded to chip resolution; it is reallocated only
        /// when the chip trace length changes.
        /// </summary>
        private float[] _symbolPowerTraceInChip;
        private IBooleanParameter _yScaleAuto;
        private IDoubleParameter _xScaleDiv;
        private IDoubleParameter _xScaleRef;
        private IEnumParameter _xRefPositionData;
        private IBooleanParameter _xScaleAuto;

        public string WindowNameSuffix { get; set; }

        public Units YScaleUnits { get; set; }

        public ValueConverter YScaleConverter { get; set; }

        public double MeasOffsetFirstLine { get; set; }

        public double MeasOffsetSecondLine { get; set; }

        public double MeasIntervalFirstLine { get; set; }

        public double MeasIntervalSecondLine { get; set; }

        /// <summary>
        /// True when the chip power composite setting is off, which is also the case in which the
        /// chip power trace is hidden.
        /// </summary>
        public bool IsLongMode
        {
            get { return !Data.SafeGetValue<bool>(DisplayNameStrings.ChipPowerComposite); }
        }

        public CdpSymbolPowerViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string windowNameSuffix)
            : base(viewData, CreateValuesInfo(windowNameSuffix), parent, locator, serviceContext)
        {
            ResultName = "SymbolPower";
            // The marker adapter lists symbol power and chip power in the same order as display
            // traces 0 and 1, and uses GetMarkerTraceNumber to translate result trace numbers.
            CdpMarkerAdapter markerAdapter = new CdpMarkerAdapter(viewData)
            {
                MarkerTraceList = new List<MarkerTrace> { MarkerTrace.SymbolPower, MarkerTrace.ChipPower },
                TraceNumberConverter = GetMarkerTraceNumber
            };
            MarkerAdapter = markerAdapter;
            WindowNameSuffix = windowNameSuffix;
            YScaleConverter = new SingleUnitConverter("dB", "{0:f2}");
            YScaleUnits = UnitTerminations.DbUnits;

            // Only the exact type initializes here, so a derived type can run its own
            // initialization after its constructor.
            if (GetType() == typeof(CdpSymbolPowerViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        /// <summary>
        /// Maps result trace 9 (symbol power) to display trace 0 and result trace 10 (chip power)
        /// to display trace 1; any other number gives -1.
        /// </summary>
        private static int GetMarkerTraceNumber(int n)
        {
            if (n == 9)
            {
                return 0;
            }

            if (n == 10)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Points the base class's ScalePerDivision and YRefPosition keys at this window's
        /// parameters by appending the suffix, so several windows can keep separate Y scales.
        /// </summary>
        private static ValuesInfo CreateValuesInfo(string windowNameSuffix)
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ScalePerDivision", string.Concat(DisplayNameStrings.YScaleDiv, windowNameSuffix));
            valuesInfo.KeyMap.Add("YRefPosition", string.Concat(DisplayNameStrings.YScaleRefPos, windowNameSuffix));
            return valuesInfo;
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Trace 0 shows symbol power and trace 1 shows chip power, matching the marker trace
            // mapping.
            for (int i = 0; i < 2; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }

            _traceArray = Data.SafeGet<SAListParameterArray<double>>(NameStrings.TraceArray);
            _sresCodeLevel = Data.SafeGet<IIntParameter>(NameStrings.SresCodeLevel);

            // The reference level is shown in dBm, while the Y scale per division uses dB.
            _refLevelData = Data.SafeGet<IDoubleParameter>(DisplayNameStrings.YScaleRef + WindowNameSuffix);
            var referenceLevel = new NumericParamValue(_refLevelData)
            {
                Units = UnitTerminations.DbmOnlyUnits,
                Converter = new SingleUnitConverter("dBm", "{0:f2}"),
                LabelFunc = SoftpanelResources.Methods.RefValue
            };
            AddValue("ReferenceLevel", referenceLevel);

            _yScaleAuto = Data.SafeGet<IBooleanParameter>(DisplayNameStrings.YScaleAuto + WindowNameSuffix);

            _xScaleDiv = Data.SafeGet<IDoubleParameter>(DisplayNameStrings.XScaleDiv + WindowNameSuffix);
            _xScaleRef = Data.SafeGet<IDoubleParameter>(DisplayNameStrings.XScaleRef + WindowNameSuffix);
            _xRefPositionData = Data.SafeGet<IEnumParameter>(DisplayNameStrings.XScaleRefPos + WindowNameSuffix);
            _xScaleAuto = Data.SafeGet<IBooleanParameter>(DisplayNameStrings.XScaleAuto + WindowNameSuffix);

            // Both X settings are shown in symbols with zero decimals, because
            // UpdateXRangeOverride and AutoScaleX store them in whole symbols.
            NumericConverter valueConverter = new NumericConverter(new Units("symb"), 0);
            NumericParamValue xDivision = new NumericParamValue(_xScaleDiv, "XScalePerDiv")
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Units = Units.ParseWithoutSemantics("symb"),
                Converter = valueConverter
            };
            AddValue(xDivision);

            NumericParamValue xRefValue = new NumericParamValue(_xScaleRef, "XRefValue")
            {
                LabelFunc = SoftpanelResources.Methods.RefLevel,
                Units = Units.ParseWithoutSemantics("symb"),
                Converter = valueConverter
            };
            AddValue(xRefValue);

            // The axis edge labels are recomputed from the current X reference, position and
            // division each time they are read, so they track scale changes without being stored.
            ResultValueEx xLeftText = new ResultValueEx("XScaleLeftText")
            {
                LabelFunc = () => string.Empty,
                GetFunction = () => GetXMinMaxInSymbol().Item1,
            };
            AddValue(xLeftText);

            ResultValueEx xRightText = new ResultValueEx("XScaleRightText")
            {
                LabelFunc = () => string.Empty,
                GetFunction = () => GetXMinMaxInSymbol().Item2,
            };
            AddValue(xRightText);

            LocalStringValueEx symbol = new LocalStringValueEx("Symbol") { Value = SoftpanelResources.Symbol };
            AddValue(symbol);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SymbolPower);
            Name.GetFunction = SoftpanelResources.Methods.SymbolPower;

            InitializeContextMenu();
        }

        public NumericParamValue XScalePerDiv
        {
            get { return (NumericParamValue)Values["XScalePerDiv"]; }
        }

        public NumericParamValue XRefValue
        {
            get { return (NumericParamValue)Values["XRefValue"]; }
        }

        public ResultValueEx XScaleLeftText
        {
            get { return (ResultValueEx)Values["XScaleLeftText"]; }
        }

        public ResultValueEx XScaleRightText
        {
            get { return (ResultValueEx)Values["XScaleRightText"]; }
        }

        public LocalStringValueEx Symbol
        {
            get { return (LocalStringValueEx)Values["Symbol"]; }
        }

        protected void InitializeContextMenu()
        {
            IParameterArray markerModeParameter = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The modifier points the enum value at the selected marker's slot in the marker mode
            // array. The selected marker number minus one is used as the index, so marker 1 edits
            // index 0.
            EnumParamValue markerModeValue = new EnumParamValue(markerModeParameter, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(
                    paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(markerModeValue);
            
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerModeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.MarkerPeakTrack), markerModeValue, MarkerType.MarkerPeakTrack);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => ExecuteMarkerAction("PeakToPeakAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => ExecuteMarkerAction("ZeroDeltaAction"));

            // CreateItems must run after every Register call so that all the registered entries
            // appear in the menu.
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Translates the measurement's reference position enum into the general graph enum; any
        /// value other than Upper, Lower or Center throws.
        /// </summary>
        protected override Agilent.SA.Types.YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            Agilent.SA.Measurements.WcdmaEnums.YRefPosition refPosition = (Agilent.SA.Measurements.WcdmaEnums.YRefPosition)yRefPositionParameter.Value;
            switch (refPosition)
            {
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Upper:
                    return Agilent.SA.Types.YRefPosition.Upper;
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Lower:
                    return Agilent.SA.Types.YRefPosition.Lower;
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Center:
                    return Agilent.SA.Types.YRefPosition.Center;
                default:
                    throw new ArgumentOutOfRangeException("Not supported YRefPosition! Value:" + refPosition);
            }
        }

        /// <summary>
        /// Converts the symbol-based right edge into chips and rounds up, so a fractional edge
        /// still shows the whole chip. For example, 37.5 symbols at 256 chips per symbol gives
        /// 9600.
        /// </summary>
        protected override double GetXAxisMax()
        {
            int chipsPerSymbol = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(_sresCodeLevel.Value);
            double xMaxInSymbol = GetXMinMaxInSymbol().Item2;
            return Math.Ceiling(xMaxInSymbol * chipsPerSymbol);
        }

        /// <summary>
        /// The left edge is rounded down, so together with GetXAxisMax the chip range never falls
        /// short of the symbol range.
        /// </summary>
        protected override double GetXAxisMin()
        {
            int chipsPerSymbol = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(_sresCodeLevel.Value);
            double xMinInSymbol = GetXMinMaxInSymbol().Item1;
            return Math.Floor(xMinInSymbol * chipsPerSymbol);
        }

        /// <summary>
        /// Turns a chip range chosen on the graph back into symbol settings. The division is (stop
        /// − start) / NUM_OF_X_DIVS and the reference sits xRefPosition divisions from the start,
        /// both rounded to whole symbols. For example, chips 0 to 38400 at 256 chips per symbol
        /// gives 0 to 150 symbols.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            int chipsPerSymbol = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(_sresCodeLevel.Value);
            xStart = xStart / chipsPerSymbol;
            xStop = xStop / chipsPerSymbol;

            int xRefPosition = (int)_xRefPositionData.Value;
            _xScaleDiv.Value = Math.Round((xStop - xStart) / CdpViewModel.NUM_OF_X_DIVS);
            _xScaleRef.Value = Math.Round(xStart + xRefPosition * _xScaleDiv.Value);
        }

        protected override double GetYAxisMax()
        {
            // The reference line sits yRefPosition divisions below the top, so the top is the
            // reference plus that many divisions.
            return ReferenceLevel.Value + (int)_yRefPositionData.Value * ScalePerDivision.Value;
        }

        protected override double GetYAxisMin()
        {
            // The bottom is the remaining NUM_OF_Y_DIVS − yRefPosition divisions below the
            // reference.
            int yRefPosition = CdpViewModel.NUM_OF_Y_DIVS - (int)_yRefPositionData.Value;
            return ReferenceLevel.Value - yRefPosition * ScalePerDivision.Value;
        }

        /// <summary>
        /// The X reference position is a division count from the left edge. For example, with
        /// reference 20 symbols, position 2 and 10 symbols per division, the minimum is 0 and the
        /// maximum is 20 + (NUM_OF_X_DIVS − 2) × 10.
        /// </summary>
        private Tuple<double, double> GetXMinMaxInSymbol()
        {
            int xRefPosition = (int)_xRefPositionData.Value;
            double xMinInSymbol = _xScaleRef.Value - xRefPosition * _xScaleDiv.Value;
            double xMaxInSymbol = _xScaleRef.Value + (CdpViewModel.NUM_OF_X_DIVS - xRefPosition) * _xScaleDiv.Value;

            return new Tuple<double, double>(xMinInSymbol, xMaxInSymbol);
        }

        protected override void UpdateResults()
        {
            // Slot lines are refreshed before the data checks, so they still follow the settings
            // when no trace is drawn.
            UpdateSlotLines();
            var symbolPower = _traceArray[9].Value;
            var chipPower = _traceArray[10].Value;
            // Nothing is drawn until symbol power has data and chip power exists.
            if (symbolPower == null || symbolPower.Length == 0 || chipPower == null)
            {
                return;
            }

            int symbolLength = symbolPower.Length;
            int chipLength = chipPower.Length;
            int chipsPerSymbol = WcdmaCommonUtil.GetChipsPerSymbolByCodeLevel(_sresCodeLevel.Value);
            // The chip trace must be long enough to hold every expanded symbol. Otherwise the
            // expansion below would index past the buffer.
            if (chipLength < chipsPerSymbol || chipLength < symbolLength * chipsPerSymbol)
            {
                return;
            }

            if (_symbolPowerTraceInChip == null || _symbolPowerTraceInChip.Length != chipLength)
            {
                _symbolPowerTraceInChip = new float[chipLength];
            }

            // Each symbol value fills chipsPerSymbol consecutive chip slots. For example, with 4
            // chips per symbol, symbols [a, b] become [a, a, a, a, b, b, b, b].
            if (symbolLength != 0)
            {
                for (int i = 0; i < symbolLength; i++)
                {
                    int startIndex = chipsPerSymbol * i;
                    for (int j = 0; j < chipsPerSymbol; j++)
                    {
                        _symbolPowerTraceInChip[startIndex + j] = Convert.ToSingle(symbolPower[i]);
                    }
                }
            }

            Traces[0].Update(_symbolPowerTraceInChip, _symbolPowerTraceInChip.Length, int.MaxValue, 0, 1);
            Traces[1].Update(chipPower, 0, 1, chipPower.Length);

            bool isNormalMode = Data.SafeGetValue<bool>(DisplayNameStrings.ChipPowerComposite);
            Traces[0].IsVisible = true;
            // Symbol power is always shown, while chip power is shown only when the composite
            // setting is on.
            Traces[1].IsVisible = isNormalMode;

            // Auto-scaling runs after the traces are updated and writes the shared scale
            // parameters that the axis getters read.
            if (_xScaleAuto.Value)
            {
                AutoScaleX(chipLength, chipsPerSymbol);
            }

            if (_yScaleAuto.Value)
            {
                AutoScaleY(_symbolPowerTraceInChip, chipPower, isNormalMode);
            }

            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// When chip power is hidden, its min and max stay at double.MaxValue and double.MinValue,
        /// so Math.Min and Math.Max fall back to the symbol extremes. The span is split over
        /// NUM_OF_Y_DIVS, and the reference is placed yRefPosition divisions below the maximum,
        /// which makes GetYAxisMax return exactly yScaleMax.
        /// </summary>
        private void AutoScaleY(float[] symbolPower, SAListValue<double> chipPower, bool isNormalMode)
        {
            float symbolPowerMin = symbolPower.Min();
            float symbolPowerMax = symbolPower.Max();
            double chipPowerMin = double.MaxValue;
            double chipPowerMax = double.MinValue;
            if (isNormalMode)
            {
                foreach (double power in chipPower)
                {
                    if (power < chipPowerMin)
                    {
                        chipPowerMin = power;
                    }

                    if (power > chipPowerMax)
                    {
                        chipPowerMax = power;
                    }
                }
            }

            double yScaleMin = Math.Min(symbolPowerMin, chipPowerMin);
            double yScaleMax = Math.Max(symbolPowerMax, chipPowerMax);
            int yRefPosition = (int)_yRefPositionData.Value;
            _scalePerDivData.Value = (yScaleMax - yScaleMin) / CdpViewModel.NUM_OF_Y_DIVS;
            _refLevelData.Value = yScaleMax - yRefPosition * _scalePerDivData.Value;
            _yScaleAuto.Value = true;
        }

        /// <summary>
        /// The chip count is converted into whole symbols and spread over the divisions using
        /// integer division, which truncates. For example, 38400 chips at 256 chips per symbol
        /// gives 150 symbols, and 150 / NUM_OF_X_DIVS gives the symbols per division. The reference
        /// then sits xRefPosition divisions from zero, so the axis starts at symbol 0.
        /// </summary>
        private void AutoScaleX(int chipLength, int chipsPerSymbol)
        {
            int xRefPosition = (int)_xRefPositionData.Value;
            _xScaleDiv.Value = chipLength / chipsPerSymbol / CdpViewModel.NUM_OF_X_DIVS;
            _xScaleRef.Value = xRefPosition * _xScaleDiv.Value;
            _xScaleAuto.Value = true;
        }

        /// <summary>
        /// Places two pairs of vertical lines in chips. One pair marks the measurement offset and
        /// the slot after it; the other marks the interval that starts at the offset plus the
        /// proposed slot and lasts measInterval slots.
        /// </summary>
        private void UpdateSlotLines()
        {
            int measOffset = Data.SafeGetValue<int>(NameStrings.SresMeasOffset);
            IEnumParameter<RadioDevice> radioDeviceParameter = Data.SafeGetValue<IEnumParameter<RadioDevice>>("Radio Device");
            bool isFdd = radioDeviceParameter.Value == RadioDevice.Primary;
            // A primary radio device reads the proposed slot from SresTDpch; any other device
            // reads it from THsDpcch.
            string proposedSlotFieldName = isFdd ? NameStrings.SresTDpch : NameStrings.THsDpcch;
            int proposedSlot = Data.SafeGetValue<int>(proposedSlotFieldName);
            int measInterval = Data.SafeGetValue<int>(NameStrings.SresMeasInterval);

            // 2560 is slot length of chip
            const int chipsPerSlot = 2560;
            // A non-zero offset becomes its chip position minus one. For example, offset 2 gives 2
            // × 2560 − 1 = 5119.
            int measOffsetInSlot = measOffset == 0 ? 0 : measOffset * chipsPerSlot - 1;
            // Only the remainder after dividing by ten is used, in tenths of a slot. For example,
            // 5 gives 5 × 2560 / 10 − 1 = 1279, so with offset 2 the interval starts at 6398.
            int proposedSlotInChip = proposedSlot == 0 ? 0 : ((proposedSlot % 10) * chipsPerSlot / 10) - 1;
            int baseOffset = measOffsetInSlot + proposedSlotInChip;

            MeasOffsetFirstLine = measOffsetInSlot;
            MeasOffsetSecondLine = MeasOffsetFirstLine + chipsPerSlot;
            MeasIntervalFirstLine = baseOffset;
            MeasIntervalSecondLine = MeasIntervalFirstLine + measInterval * chipsPerSlot;

            NotifyOfPropertyChange(() => MeasOffsetFirstLine);
            NotifyOfPropertyChange(() => MeasOffsetSecondLine);
            NotifyOfPropertyChange(() => MeasIntervalFirstLine);
            NotifyOfPropertyChange(() => MeasIntervalSecondLine);
        }
    }
}
