using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation {
	/// <summary>
	/// EDGE EVM測定の上限値変更のダイアログクラス
	/// </summary>
	[View(typeof(EdgeEvmLimitsDialogView))]
	public class EdgeEvmLimitsDialogViewModel : DialogPageViewModelEx {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="viewData">ビューデータ</param>
		/// <param name="parent">親ビューモデル</param>
		/// <param name="viewLocator">ビューロケータ</param>
		/// <param name="serviceContext">サービスコンテキスト</param>
		public EdgeEvmLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext) {
			// Initialization runs only for this exact type; a subclass has to call Initialize
			// after its own setup.
			if (GetType() == typeof(EdgeEvmLimitsDialogViewModel)) {
				Initialize();
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		protected void Initialize() {
			// Call base initialization first
			base.Initialize();
			// Base initialization must come first, because values are added by name from ViewData
			// afterwards.
			ValueUtils.AddValuesByName(this, ViewData);

			// The title is a delegate, so it is read again each time it is shown, not fixed at
			// construction.
			Name.GetFunction = () => {
				return SoftpanelResources.EvmLimits;
			};

		}

	}
}
