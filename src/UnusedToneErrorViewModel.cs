/*
 * Shows unused tone error results as one bar per resource unit (RU) plus a power-versus-subcarrier
 * trace. Construction fetches the result parameters once and creates the empty bar list. Each
 * UpdateResults call then refills that same list and refreshes trace 0. A bar's position and
 * width, its height and its limit are read at the same index i from the user info, error and mask
 * lists, so those lists have to line up RU by RU.
 */
using System.Collections.Generic;
using System.Drawing;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation.WlanEvm;
using Keysight.Ccl.Api.UI;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation {
    /// <summary>
    /// UnusedToneErrorViewModel
    /// </summary>
    internal class UnusedToneErrorViewModel : WlanEvmTraceResultViewModelBase {

        /// <summary>
        /// 各Powerを取得します。
        /// </summary>
        private SAListParameter<float> _powerVsSubCarrierV = null;

        /// <summary>
        /// 各ユーザUnused Tone Errorを取得します。
        /// </summary>
        private SAListParameter<float> _unusedToneErrorVsRuV = null;

        /// <summary>
        /// 各ユーザUnused Tone Errorパワー規格値を格納します。
        /// </summary>
        private SAListParameter<float> _unusedToneErrorLimitMaskV = null;

        /// <summary>
        /// 各ユーザ情報を取得
        /// </summary>
        private SAListParameter<float> _UserInfoV = null;

        /// <summary>
        /// アクティブRUインデックスを取得します。
        /// </summary>
        private IIntParameter _activeRuIndex = null;

        /// <summary>
        /// Total Sub-Carrier Numberを取得します。
        /// </summary>
        protected IIntParameter _totalSubCarrierNum = null;

        /// <summary>
        /// power density barのデータリスト
        /// </summary>
        public List<BarGraphInfo> BarResults {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphViewInfo">コンストラクタに渡すグラフの情報</param>
        /// <param name="viewData">ビューデータ</param>
        /// <param name="parent">親ビューモデル</param>
        /// <param name="locator">ロケータ</param>
        /// <param name="serviceContext">サービスコンテキスト</param>
        internal UnusedToneErrorViewModel(DemodErrorTraceViewModel.GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext) {

            if (GetType() == typeof(UnusedToneErrorViewModel)) {
                Initialize(ValuesInfo);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="info">Values-StateInfo</param>
        protected void Initialize(ValuesInfo info) {

            Initialize();

            // The parameter references are fetched once, after the base Initialize; each update
            // reads their current Value instead of fetching them again.
            InitializeData();

            // UpdateBarResults clears this list and fills it again, so it has to exist before the
            // first UpdateResults call.
            BarResults = new List<BarGraphInfo>();
        }

        /// <summary> 
        /// データを初期化する。
        /// </summary>
        private void InitializeData() {
            _activeRuIndex = Data.SafeGet<IIntParameter>("Ofdm11axActiveRuIndex");
            _powerVsSubCarrierV = Data.SafeGet<SAListParameter<float>>("Ofdm11axPowerVsSubCarrierV");
            _unusedToneErrorVsRuV = Data.SafeGet<SAListParameter<float>>("Ofdm11axUnusedToneErrorVsRuV");
            _unusedToneErrorLimitMaskV = Data.SafeGet<SAListParameter<float>>("UnusedToneErrorLimitMask");
            _UserInfoV = Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11acUserInfoV);
            _totalSubCarrierNum = Data.SafeGet<IIntParameter>(NameStrings.TotalSubCarrierNum);
        }

        /// <summary>
        /// 結果を更新します。
        /// </summary>
        protected override void UpdateResults() {
            UpdateBarResults(BarResults);
            UpdateTraces();
        }

        /// <summary>
        /// トレースを更新します。
        /// </summary>
        protected void UpdateTraces() {
            Traces[0].IsVisible = true;
            // Integer division truncates: 256 subcarriers give -128 and an odd 245 gives -122.
            // This value is passed to Update ahead of 1 and the point count.
            int step = -(_totalSubCarrierNum.Value / 2);
            Traces[0].Update(_powerVsSubCarrierV.Value, step, 1, _powerVsSubCarrierV.Value.Length);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// BarGraphの結果を更新します。
        /// </summary>
        /// <param name="bars">power density barのデータリスト</param>
        protected void UpdateBarResults(IList<BarGraphInfo> bars) {

            bars.Clear();

            // More than one error value and more than one user info value are needed, so an empty
            // or single-RU result shows no bars while the trace still updates.
            if (_unusedToneErrorVsRuV != null && _unusedToneErrorVsRuV.Value.Length > 1 && _UserInfoV.Value.Length > 1) {
                for (int i = 0; i < _unusedToneErrorVsRuV.Value.Length; i++) {
                    //User Infoから、表示するRUの開始subCarrierNumと終了subCarrierNumを取得する。
                    int RUstart = (int)_UserInfoV.Value[i * 20 + 8];
                    // Each RU owns a block of 20 floats in the user info list, so for i = 2 the
                    // start and end come from indices 48 and 49; the floats are truncated to int.
                    int RUend = (int)_UserInfoV.Value[i * 20 + 9];
                    // The bar sits midway between the start and end and its width counts both
                    // ends: start -10 and end 15 give position 2.5 and width 26. The active RU
                    // gets a margin of 1 and no limit check. Every other RU gets 10 and the mask
                    // value at i as its limit.
                    var info = new BarGraphInfo {
                        HorizontalPosition = (RUstart + RUend) / 2.0,
                        ReferenceBandwidth = (RUend - RUstart) + 1,
                        UnitString = "dB",
                        ReadoutValue = _unusedToneErrorVsRuV.Value[i],
                        ArrowMarginPercent = _activeRuIndex.Value == i ? 1 : 10,
                        LimitEnabled = _activeRuIndex.Value == i ? false : true,
                        LimitValue = _unusedToneErrorLimitMaskV.Value[i],
                        Visible = true,
                        PowerLevel = _unusedToneErrorVsRuV.Value[i],
                    };
                    // Alpha 0x80 makes the bar about half opaque. Red is used only when a limit
                    // applies and the level is strictly above it, so the active RU, and a level
                    // equal to its limit, keep the default color.
                    if (info.LimitEnabled && info.PowerLevel > info.LimitValue) {
                        info.BarColor = Color.FromArgb(0x80, Color.Red);
                    } else {
                        info.BarColor = PowerDensityBar.DEFAULT_BAR_COLOR;
                    }
                    bars.Add(info);
                }
            }
            // UpdateResults passes BarResults itself, so this reassigns the same list; the notice
            // makes the view read again the bars that were changed in place.
            BarResults = bars as List<BarGraphInfo>;
            NotifyOfPropertyChange(() => BarResults);
        }
    }
}
