/*
 * Supplies the OFDM preset tree to the base dialog: a Cellular category with one 5GTF standard
 * offering two variants, and an Others category holding only the None entry. CreateItems returns
 * the two categories, and the helpers build each one in the same pattern as the digital
 * demodulation presets.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;

namespace Xsa.Presentation {
	/// <summary>
	/// OFDM測定の標準規格プリセットダイアログ。
	/// </summary>
	public class VmaOfdmMeasStdPresetsDialogViewModel : VmaMeasStdPresetsDialogViewModel<CustomOfdmStandard> {

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="unsupportedStandards">非対応規格</param>
		public VmaOfdmMeasStdPresetsDialogViewModel(IEnumerable<CustomOfdmStandard> unsupportedStandards)
			: base(unsupportedStandards) { }


		/// <summary>
		/// カテゴリアイテムの配列を生成する。
		/// </summary>
		/// <returns>カテゴリアイテムの配列</returns>
		protected override CategoryItem[] CreateItems() {
			return new[] {
				CreateCellularCategory(),
				CreateOthersCategory()
			};
		}

		/// <summary>
		/// その他のカテゴリを生成する
		/// </summary>
		/// <returns>その他のカテゴリアイテム</returns>
		private CategoryItem CreateOthersCategory() {
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateNoneStandard()
			});
			return CreateCategoryItem(SoftpanelResources.Methods.Others, collectionView);
		}

		/// <summary>
		/// NONEの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>NONEの標準規格アイテム</returns>
		private StandardItem<CustomOfdmStandard> CreateNoneStandard() {
			// None is the only member of Others and carries no labels or variants.
			return CreateStandardItem(null, null, null, new[] { CustomOfdmStandard.None });
		}

		/// <summary>
		/// セルラー通信のカテゴリを生成する
		/// </summary>
		/// <returns>セルラー通信のカテゴリアイテム</returns>
		private CategoryItem CreateCellularCategory() {
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateV5GStandard()
			});
			return CreateCategoryItem(SoftpanelResources.Methods.Cellular, collectionView);
		}

		/// <summary>
		/// V5Gの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>V5Gの標準規格アイテム</returns>
		private StandardItem<CustomOfdmStandard> CreateV5GStandard() {

			// Each variant label comes from EnumUtils.GetGuiName when the text is requested.
			// ApplyRadioStandardAction is read here as the list is built, so it must already be
			// assigned.
			var options = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateItem(() => EnumUtils.GetGuiName(CustomOfdmStandard.FIVE_GTF_192MHZ), ApplyRadioStandardAction, CustomOfdmStandard.FIVE_GTF_192MHZ ),
				CreateItem(() => EnumUtils.GetGuiName(CustomOfdmStandard.FIVE_GTF_384MHz), ApplyRadioStandardAction, CustomOfdmStandard.FIVE_GTF_384MHz ),
			});
			// The first label is a resource method group and the second is the fixed text 5GTF.
			// The covering array repeats the two variant values in list order.
			return CreateStandardItem(SoftpanelResources.Methods.V5G,
				() => "5GTF",
				options,
				null,
				new[] { CustomOfdmStandard.FIVE_GTF_192MHZ, CustomOfdmStandard.FIVE_GTF_384MHz });
		}

	}
}
