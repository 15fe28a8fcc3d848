using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// グラフ表示のViewModelです。
    /// </summary>
    [View(typeof(IQTraceResultView))]
    public class IQTraceResultViewModel : WaveformTraceResultViewModel
    {
        #region implements

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="viewData">グラフに表示するトレースデータを持つViewDataです。</param>
        /// <param name="parent">親ViewModelです。</param>
        /// <param name="locator">ローケーターのオブジェクトです。</param>
        /// <param name="serviceContext">サービスコンテキストです。</param>
        public IQTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Passing false selects the IQ adapter and its trace-number mapping. It must exist
            // before Initialize, since InitializeContextMenus reads MarkerAdapter.Keys.
            this.MarkerAdapter = ResultsCommon.CreateMarkerAdapter(viewData, false);

            // Subclasses skip this and call Initialize(ValuesInfo) themselves once their own
            // fields are set.
            if (this.GetType() == typeof(IQTraceResultViewModel))
                this.Initialize(this.ValuesInfo);
        }

        /// <summary>
        /// ViewModelを初期化します。
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            this.ResultName = "IQ Waveform";

            this.PrepareTraces(2);

            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.IQWaveformTitle);
            this.Name.GetFunction = SoftpanelResources.Methods.IQWaveformTitle;

            // IQ amplitudes are shown in volts. If the slot is missing or not numeric, the cast
            // yields null and the units stay as they were.
            var refLevel = this.Values["ReferenceLevel"] as NumericParamValue;
            if (refLevel != null)
                refLevel.Units = UnitTerminations.VoltUnits;

            var scalePerDiv = this.Values["ScalePerDivision"] as NumericParamValue;
            if (scalePerDiv != null)
                scalePerDiv.Units = UnitTerminations.VoltUnits;

            // Runs last, after the marker adapter and the values it depends on are in place.
            this.InitializeContextMenus();
        }

        /// <summary>
        /// 管理表示情報を初期化します。
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            // Static because it is called in the constructor initializer, before the instance
            // exists. Each key map entry links a view slot name to a measurement parameter name.
            // Several slots share one parameter, such as the X reference level feeding both a row
            // and a popup.
            var results = new ValuesInfo();
            results.KeyMap.Add(@"XScaleRef", @"WAV_XRefLevel_IQ");
            results.KeyMap.Add(@"XScalePerDiv", @"WAV_XScalePerDiv_IQ");
            results.KeyMap.Add(@"XScaleRefPos", @"WAV_XRefPosition_IQ");
            results.KeyMap.Add(@"XLeftRow2Value", @"WAV_InfoBw");
            results.LabelFuncs.Add(@"XLeftRow2Value", () => SoftpanelResources.Methods.DigitalIFBw);
            results.KeyMap.Add(@"XLeftPopup1", @"WAV_XRefLevel_IQ");
            results.KeyMap.Add(@"XLeftPopup2", @"WAV_InfoBw");
            results.KeyMap.Add(@"XCenterRow1Value", @"WAV_XScalePerDiv_IQ");
            results.KeyMap.Add(@"XCenterPopup1", @"WAV_XScalePerDiv_IQ");
            results.KeyMap.Add(@"XRightRow2_1Value", @"WAV_CaptureTime");
            results.LabelFuncs.Add(@"XRightRow2_1Value", () => SoftpanelResources.Methods.MeasTime);
            results.KeyMap.Add(@"XRightRow2_2Value", @"WAV_ActualAcqPoints");
            results.KeyMap.Add(@"XRightPopup1", @"WAV_XScalePerDiv_IQ");
            results.KeyMap.Add(@"XRightPopup2", @"WAV_CaptureTime");
            results.KeyMap.Add(@"ReferenceLevel", @"WAV_YRefLevel_IQ");
            results.KeyMap.Add(@"ScalePerDivision", @"WAV_YScalePerDiv_IQ");
            results.KeyMap.Add(@"YRefPosition", @"WAV_YRefPosition_IQ");
            results.KeyMap.Add(@"YAutoScaling", @"WAV_YAutoScale_IQ");
            results.KeyMap.Add(@"YAxisUnit", @"Y Axis Unit IQ");
            results.KeyMap.Add(@"InputZ", @"Impedance");
            // Choices offered for the Y reference position, in display order.
            var yRefPosData = new List<object>
            {
                YRefPosition.Top,
                YRefPosition.Middle,
                YRefPosition.Bottom,
            };
            results.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            results.EnumTypeLists.Add("YRefPosition", yRefPosData);

            // Only one Y axis unit is offered for IQ.
            var yAxisUnitData = new List<object>
            {
                AntennaAmplitudeUnit.VoltFromCompensationConnector,
            };
            results.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            results.EnumTypeLists.Add("YAxisUnit", yAxisUnitData);

            // Identity mapping of the three X reference position indexes, stored where the base
            // class looks it up.
            var refPositionMap = new Dictionary<int, int>
            {
                { 0 , 0},
                { 1 , 1},
                { 2 , 2},
            };
            results.MiscItems[XREFPOS_MAP_KEY] = refPositionMap;

            return results;
        }

        protected override void Refresh()
        {
            base.Refresh();
            this.UpdateTraces();
        }



        void UpdateTraces()
        {
            var iDataParam = this.Data.SafeGet<NativeSingleListParameter>("WAV_ITrace");
            var qDataParam = this.Data.SafeGet<NativeSingleListParameter>("WAV_QTrace");
            var sampleIntervalParam = this.Data.SafeGet<ITimeParameter>("WAV_SampleInterval");
            // The sample interval becomes the X spacing between successive points of both traces.
            var deltaX = sampleIntervalParam.Value;

            // どちらかのトレースが２点未満であれば未更新です。
            if (iDataParam.Value.Length < 2 || qDataParam.Value.Length < 2)
                return;

            this.Traces[0].Update(iDataParam.Value, 0, deltaX, iDataParam.Value.Length);
            this.Traces[0].IsVisible = true;

            this.Traces[1].Update(qDataParam.Value, 0, deltaX, qDataParam.Value.Length);
            this.Traces[1].IsVisible = true;

            // 間違って UnRegister しないよう変更検知を常に発生させる
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Example with ref 1 V, 0.1 V/div and 10 divisions: Bottom gives 1 + 0.1×10 = 2, Middle
        /// gives 1 + 0.1×5 = 1.5, and Top gives 1.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            var yAxisMax = 0.0;
            var refLvl = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            // A missing reference-position parameter is treated as Top.
            var yRefPositionIndex = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPositionIndex)
            {
                case YRefPosition.Bottom:
                    yAxisMax = refLvl + scalePerDiv * numYDivision;
                    break;
                case YRefPosition.Middle:
                    // Integer division: with 9 divisions the half is 4, not 4.5.
                    yAxisMax = refLvl + scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    yAxisMax = refLvl;
                    break;
                default:
                    // Any value outside the three positions throws.
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }

            return yAxisMax;
        }

        /// <summary>
        /// Mirror of GetYAxisMax. With ref 1 V, 0.1 V/div and 10 divisions: Bottom gives 1, Middle
        /// gives 1 − 0.5 = 0.5, and Top gives 1 − 1 = 0.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            var yAxisMin = 0.0;
            var refLvl = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            var yRefPositionIndex = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPositionIndex)
            {
                case YRefPosition.Bottom:
                    yAxisMin = refLvl;
                    break;
                case YRefPosition.Middle:
                    yAxisMin = refLvl - scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    yAxisMin = refLvl - scalePerDiv * numYDivision;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }

            return yAxisMin;
        }

        /// <summary>
        /// The IQ graph is drawn with the quick drawing method.
        /// </summary>
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Quick;
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// ContextMenuを初期化します。
        /// </summary>
        void InitializeContextMenus()
        {
            // モードパラメーターを取得します。
            var montageParameter = this.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            // The mode parameter is an array with one entry per marker. The selected marker number
            // picks the entry.
            var selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // Marker numbers are 1-based and array indexes are 0-based. With marker 3 selected,
            // ActiveIndex becomes 2. The modifier is tied to the selected-marker parameter, so the
            // index follows changes to it.
            var markerModeValue = new EnumParamValue(montageParameter, 0, typeof(eMarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter),
            };
            // Registered as a value so the mode menu items below can read and set it.
            this.AddValue(markerModeValue);

            // マーカプロパティーメニューを登録します。
            ContextMenuViewModel.RegisterMarkerPropertiesItem();

            // Y軸プロパティーメニューを登録します。
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // マーカーモードメニューを作成します。
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(eMarkerMode.NORM), markerModeValue, eMarkerMode.NORM);
            // Normal, delta and off are offered, each setting markerModeValue to its enum value.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(eMarkerMode.DELT), markerModeValue, eMarkerMode.DELT);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(eMarkerMode.OFF), markerModeValue, eMarkerMode.OFF);

            // マーカーピーク検索メニューを作成します。
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => this.ExecuteMarkerAction("PeakSearchAction"));
            // Peak search and next peak run the named marker actions on click.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => this.ExecuteMarkerAction("NextPeakAction"));

            // コンテキストメニューを確定します。
            ContextMenuViewModel.CreateItems();
        }
        #endregion
    }
}
