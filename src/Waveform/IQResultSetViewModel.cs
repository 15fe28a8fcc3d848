/*
 * Result-set view model for the IQ waveform that adds nothing beyond initialization. The
 * constructor initializes only when the object is exactly this type. The one-argument Initialize
 * ignores its view data and forwards to the parameterless Initialize reached through the base
 * class.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// IQ波形のリザルトビューのリザルトViewModel
    /// </summary>
    public class IQResultSetViewModel : SingleResultMetricsViewModel
    {
        #region implements
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="viewData">測定値を取得するためのViewDataです。</param>
        /// <param name="parent">親画面です。</param>
        /// <param name="viewLocator">ロケーターです。</param>
        /// <param name="serviceContext">サービスコンテキストです。</param>
        public IQResultSetViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass fails this check and must call Initialize itself, after its own
            // constructor has set its state.
            if (this.GetType() == typeof(IQResultSetViewModel))
                this.Initialize(viewData);
        }

        /// <summary>
        /// ViewModelを初期化します。
        /// </summary>
        /// <param name="viewData"></param>
        protected void Initialize(IViewDataEx viewData)
        {
            // The viewData argument is not used; initialization relies on what the base
            // constructor already stored.
            this.Initialize();
        }
        #endregion implements
    }
}
