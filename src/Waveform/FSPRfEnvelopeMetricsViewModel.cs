/*
 * Subclass of the RF envelope metrics view model that hands the base four FSP name strings, so the
 * mean, peak-to-mean, max and min rows read those data keys instead of the base's defaults.
 * Construction initializes only for this exact type, and Initialize just forwards to the base.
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
    [View(typeof (RfEnvelopeMetricsView))]
    public class FSPRfEnvelopeMetricsViewModel : RfEnvelopeMetricsViewModel
    {
        #region implements
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="viewData">マーカーの座標情報を取得するViewDataです。</param>
        /// <param name="parent">親画面です。</param>
        /// <param name="locator">ロケーターです。</param>
        /// <param name="serviceContext">サービスコンテキストです。</param>
        public FSPRfEnvelopeMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext, new string[]{
                FSPNameStrings.MeanPwr,
                FSPNameStrings.PeakToMean,
                FSPNameStrings.MaxCurPwr,
                FSPNameStrings.MinCurPwr
            })
        {
        	// The base constructor skips its own Initialize here because the runtime type is not
        	// the base type, so this is the one place the view model gets initialized.
        	if (this.GetType() == typeof(FSPRfEnvelopeMetricsViewModel))
        		this.Initialize();
        }

        /// <summary>
        /// ViewModelを初期化します。
        /// </summary>
        private void Initialize()
        {
            // Reaches the base class's Initialize, which this private method hides.
            base.Initialize();
        }
        #endregion implements
    }
}
