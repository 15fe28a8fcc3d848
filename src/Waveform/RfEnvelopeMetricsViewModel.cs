/*
 * Metrics table for the RF envelope result: five rows showing mean power, peak-to-mean, a "Current
 * Data" row, max point and min point. Each row is keyed by a fixed WAV_ name. Its value is read at
 * display time from the data key in _names. A subclass can pass its own names so that the same
 * rows show different parameters.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.ListPowerStep;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// リザルトビューのメインとなるViewModelです。
    /// </summary>
    [View(typeof(RfEnvelopeMetricsView))]
    public class RfEnvelopeMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Indexes into _names, one per metric row.
        /// </summary>
        private const int MEAN_PWR = 0;
        private const int PEAK_TO_MEAN = 1;
        private const int MAX_PWR = 2;
        private const int MIN_PWR = 3;

        /// <summary>
        /// Default data keys, used when the constructor receives no names.
        /// </summary>
        private string[] _names = new string[] { "WAV_MeanPwr", "WAV_PeakToMean", "WAV_MaxCurPwr", "WAV_MinCUrPwr" };

        #region implements
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="viewData">マーカーの座標情報を取得するViewDataです。</param>
        /// <param name="parent">親画面です。</param>
        /// <param name="locator">ロケーターです。</param>
        /// <param name="serviceContext">サービスコンテキストです。</param>
        public RfEnvelopeMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string[] names = null)
            : base(viewData, parent, locator, serviceContext)
        {
            // A supplied array replaces the defaults entirely. It needs at least four entries,
            // because indexes 0 to 3 are read.
            if (names != null)
                _names = names;

            // Runs only for this exact type. A subclass initializes after its own constructor has
            // run.
            if (this.GetType() == typeof(RfEnvelopeMetricsViewModel))
                this.Initialize();
        }

        /// <summary>
        /// ViewModelを初期化します。
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            this.ResultName = "Metrics";
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.Metrics);
            this.Name.GetFunction = SoftpanelResources.Methods.Metrics;


            // The row key stays fixed while the getter reads through _names. Properties below
            // therefore find the row by the same key whatever names were supplied.
            var meanPwr = new ResultValueEx("WAV_MeanPwr");
            meanPwr.LabelFunc = () => @"Mean Pwr";
            meanPwr.GetFunction = () => Data.SafeGet<Keysight.SA.Data.IParameter>(_names[MEAN_PWR]).FormattedValue;
            this.AddValue(meanPwr);

            var peakToMean = new ResultValueEx("WAV_PeakToMean");
            peakToMean.LabelFunc = () => @"Pk-to-Mean";
            peakToMean.GetFunction = () => Data.SafeGet<Keysight.SA.Data.IParameter>(_names[PEAK_TO_MEAN]).FormattedValue;
            this.AddValue(peakToMean);

            // This row always reads WAV_Blank, not an entry of _names.
            var blank = new ResultValueEx("WAV_Blank");
            blank.LabelFunc = () => @"Current Data";
            blank.GetFunction = () => Data.SafeGet<Keysight.SA.Data.IParameter>("WAV_Blank").FormattedValue;
            this.AddValue(blank);

            var maxCurPwr = new ResultValueEx("WAV_MaxCurPwr");
            maxCurPwr.LabelFunc = () => @"Max Pt";
            maxCurPwr.GetFunction = () => Data.SafeGet<Keysight.SA.Data.IParameter>(_names[MAX_PWR]).FormattedValue;
            this.AddValue(maxCurPwr);

            var minCurPwr = new ResultValueEx("WAV_MinCUrPwr");
            minCurPwr.LabelFunc = () => @"Min Pt";
            minCurPwr.GetFunction = () => Data.SafeGet<Keysight.SA.Data.IParameter>(_names[MIN_PWR]).FormattedValue;
            this.AddValue(minCurPwr);
        }
        #endregion implements

        #region view values
        /// <summary>
        /// 平均パワー
        /// </summary>
        public ResultValueEx MeanPwr
        {
            // Each property looks up its row by its fixed key. The rows exist only after
            // Initialize has added them.
            get { return (ResultValueEx)this.Values["WAV_MeanPwr"]; }
        }

        /// <summary>
        /// ピーク/平均比
        /// </summary>
        public ResultValueEx PeakToMean
        {
            get { return (ResultValueEx)this.Values["WAV_PeakToMean"]; }
        }

        /// <summary>
        /// ブランク
        /// </summary>
        public ResultValueEx Blank
        {
            get { return (ResultValueEx)this.Values["WAV_Blank"]; }
        }

        /// <summary>
        /// 最大パワー
        /// </summary>
        public ResultValueEx MaxCurPwr
        {
            get { return (ResultValueEx)this.Values["WAV_MaxCurPwr"]; }
        }

        /// <summary>
        /// 最小パワー
        /// </summary>
        public ResultValueEx MinCurPwr
        {
            get { return (ResultValueEx)this.Values["WAV_MinCUrPwr"]; }
        }
        #endregion
    }
}
