/*
 * Builds the tree of digital demodulation presets that the base dialog works from: five
 * categories, each a collection of standard items, and some standards carry their own list of
 * variants. CreateItems is the override that returns the categories, and the other methods each
 * build one category or one standard. A standard item takes two label functions, an optional
 * variant list, an argument that is always null here, and last the array of every enum value it
 * covers. A variant item takes its label, ApplyRadioStandardAction and one enum value.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;

namespace Xsa.Presentation {

	/// <summary>
	/// ディジタル復調測定の標準規格プリセットダイアログ。
	/// </summary>
	public partial class VmaDDemodMeasStdPresetsDialogViewModel : VmaMeasStdPresetsDialogViewModel<VmaStandard> {

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="unsupportedStandards">非対応規格</param>
		public VmaDDemodMeasStdPresetsDialogViewModel(IEnumerable<VmaStandard> unsupportedStandards)
			: base(unsupportedStandards) { }


		/// <summary>
		/// カテゴリアイテムの配列を生成する。
		/// </summary>
		/// <returns>カテゴリアイテムの配列</returns>
		protected override CategoryItem[] CreateItems() {
			// Each call builds new category objects, so two calls return two independent trees.
			return new CategoryItem[] {
				CreateCellularCategory(),
				CreateWirelessCategory(),
				CreateVideoCategory(),
				CreateRadioCategory(),
				CreateOthersCategory()
			};
		}

		/// <summary>
		/// セルラー通信のカテゴリを生成する
		/// </summary>
		/// <returns>セルラー通信のカテゴリアイテム</returns>
		private CategoryItem CreateCellularCategory() {
			// The cellular standards are plain items with no variant list, and each covers exactly
			// one enum value.
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[]{
				CreateNadcStandard(),
				CreateEdgeStandard(),
				CreatePdcStandard(),
				CreatePhsStandard()
			});
			// The label goes in as a method group, so the resource text is fetched each time the
			// delegate runs, not once here.
			return CreateCategoryItem(SoftpanelResources.Methods.Cellular, collectionView);
		}

		/// <summary>
		/// NADCの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>NADCの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateNadcStandard() {
			// All label and option arguments are null, so this item is described only by its
			// single enum value.
			return CreateStandardItem(null, null, null, new VmaStandard[] {
				VmaStandard.Nadc
			});
		}

		/// <summary>
		/// EDGEの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>EDGEの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateEdgeStandard() {
			return CreateStandardItem(null, null, null, new[] {
				VmaStandard.Edge
			});
		}

		/// <summary>
		/// PDCのアイテムを生成する。
		/// </summary>
		/// <returns>PDCのアイテム</returns>
		private StandardItem<VmaStandard> CreatePdcStandard() {
			return CreateStandardItem(null, null, null, new[] {
				VmaStandard.Pdc
			});
		}

		/// <summary>
		/// PHSのアイテムを生成する。
		/// </summary>
		/// <returns>PHSのアイテム</returns>
		private StandardItem<VmaStandard> CreatePhsStandard() {
			return CreateStandardItem(null, null, null, new[] {
				VmaStandard.Phs
			});
		}

		/// <summary>
		/// 無線通信のカテゴリを生成する
		/// </summary>
		/// <returns>無線通信のカテゴリアイテム</returns>
		private CategoryItem CreateWirelessCategory() {
			// Wireless networking holds only the Wi-SUN standard, and video only DVB; all their
			// choices sit in the variant lists.
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateWisunStandard()
			});
			return CreateCategoryItem(SoftpanelResources.Methods.WirelessNetworking, collectionView);
		}

		/// <summary>
		/// 映像のカテゴリを生成する
		/// </summary>
		/// <returns>映像のカテゴリアイテム</returns>
		private CategoryItem CreateVideoCategory() {
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateDvbStandard()
			});
			return CreateCategoryItem(SoftpanelResources.Methods.Video1, collectionView);
		}

		/// <summary>
		/// Wi-SUNの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>Wi-SUNの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateWisunStandard() {
			// Each variant label is a lambda, so EnumUtils.GetGuiName runs only when the text is
			// requested. ApplyRadioStandardAction is read now, as the list is built, so assigning
			// the property later does not reach these items.
			var options = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNFSK), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNFSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNFSKFEC), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNFSKFEC),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNOQPSK), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNOQPSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNOQPSKFEC), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNOQPSKFEC),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNOFDM), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNOFDM),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNOFDMFEC), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNOFDMFEC),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_Wi_SUNQAM), ApplyRadioStandardAction, VmaStandard.Vmad_Wi_SUNQAM),
			});
			// Both label functions return the same fixed text. The last array repeats the seven
			// variant values in the same order as the list above. A variant added to the list has
			// to be added there too if the item is to cover it.
			return CreateStandardItem(() => "Wi-SUN",
				() => "Wi-SUN",
				options,
				null,
				new[] { VmaStandard.Vmad_Wi_SUNFSK, VmaStandard.Vmad_Wi_SUNFSKFEC, VmaStandard.Vmad_Wi_SUNOQPSK, VmaStandard.Vmad_Wi_SUNOQPSKFEC,
					VmaStandard.Vmad_Wi_SUNOFDM, VmaStandard.Vmad_Wi_SUNOFDMFEC, VmaStandard.Vmad_Wi_SUNQAM });
		}

		/// <summary>
		/// DVBの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>DVBの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateDvbStandard() {
			// Eleven variants: the 32-point group lacks the NAPSKS2X form that the 16-point group
			// has.
			var options = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16APSK), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16APSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16NAPSK), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16NAPSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16APSKL), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16APSKL),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16NAPSKL), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16NAPSKL),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16APSKS2X), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16APSKS2X),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB16NAPSKS2X), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB16NAPSKS2X),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB32APSK), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB32APSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB32NAPSK), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB32NAPSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB32APSKL), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB32APSKL),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB32NAPSKL), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB32NAPSKL),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDDVB32APSKS2X), ApplyRadioStandardAction, VmaStandard.Vmad_DDDVB32APSKS2X),
			});
			// The covering array lists the same eleven values in the same order as the variant
			// list.
			return CreateStandardItem(() => "DVB",
				() => "DVB",
				options,
				null,
				new[] { VmaStandard.Vmad_DDDVB16APSK, VmaStandard.Vmad_DDDVB16NAPSK, VmaStandard.Vmad_DDDVB16APSKL, VmaStandard.Vmad_DDDVB16NAPSKL,
					VmaStandard.Vmad_DDDVB16APSKS2X, VmaStandard.Vmad_DDDVB16NAPSKS2X, VmaStandard.Vmad_DDDVB32APSK, VmaStandard.Vmad_DDDVB32NAPSK,
					VmaStandard.Vmad_DDDVB32APSKL, VmaStandard.Vmad_DDDVB32NAPSKL, VmaStandard.Vmad_DDDVB32APSKS2X });
		}

		/// <summary>
		/// APCO-25の標準規格アイテムを生成する。
		/// </summary>
		/// <returns>APCO-25の標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateApcoStandard() {
			// Five APCO-25 variants, built in the same way as the Wi-SUN and DVB lists.
			var options = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDAPCO25), ApplyRadioStandardAction, VmaStandard.Vmad_DDAPCO25),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDAPCO25EVM), ApplyRadioStandardAction, VmaStandard.Vmad_DDAPCO25EVM),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDAPCO25HCPM), ApplyRadioStandardAction, VmaStandard.Vmad_DDAPCO25HCPM),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDAPCO25HDQPSK), ApplyRadioStandardAction, VmaStandard.Vmad_DDAPCO25HDQPSK),
				CreateItem(() => EnumUtils.GetGuiName(VmaStandard.Vmad_DDAPCO25HDQPSKEVM), ApplyRadioStandardAction, VmaStandard.Vmad_DDAPCO25HDQPSKEVM),
			});
			// The covering array matches the five variants one to one.
			return CreateStandardItem(() => "APCO-25",
				() => "APCO-25",
				options,
				null,
				new[] { VmaStandard.Vmad_DDAPCO25, VmaStandard.Vmad_DDAPCO25EVM, VmaStandard.Vmad_DDAPCO25HCPM,
					VmaStandard.Vmad_DDAPCO25HDQPSK, VmaStandard.Vmad_DDAPCO25HDQPSKEVM });
		}

		/// <summary>
		/// 無線のカテゴリを生成する
		/// </summary>
		/// <returns>無線のカテゴリアイテム</returns>
		private CategoryItem CreateRadioCategory() {
			// APCO-25 is the only standard in this category with variants; TETRA, DMR and dPMR
			// each cover a single value.
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateApcoStandard(),
				CreateTetraStandard(),
				CreateDmrStandard(),
				CreateDpmrStandard()
			});
			return CreateCategoryItem(SoftpanelResources.Methods.Radio, collectionView);
		}

		/// <summary>
		/// TETRAの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>TETRAの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateTetraStandard() {
			// Unlike the cellular items, the second label is set to fixed text while the first
			// stays null; DMR and dPMR follow the same pattern.
			return CreateStandardItem(null,
				() => "TETRA",
				null,
				null,
				new[] { VmaStandard.Tetra });
		}

		/// <summary>
		/// DMRの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>DMRの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateDmrStandard() {
			return CreateStandardItem(null,
				() => "DMR",
				null,
				null,
				new[] { VmaStandard.Dmr });
		}

		/// <summary>
		/// dPMRの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>dPMRの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateDpmrStandard() {
			return CreateStandardItem(null,
				() => "dPMR",
				null,
				null,
				new[] { VmaStandard.Dpmr });
		}

		/// <summary>
		/// その他のカテゴリを生成する
		/// </summary>
		/// <returns>その他のカテゴリアイテム</returns>
		private CategoryItem CreateOthersCategory() {
			// Others holds five single-value items, with the None entry first in the array.
			var collectionView = CreateCollectionView(new VmaRadioStdPresetItem[] {
				CreateNoneStandard(),
				CreateDectStandard(),
				CreateVdl3Standard(),
				CreateMilStdCpmStandard(),
				CreateSoqpskTgStandard(),
			});
			return CreateCategoryItem(SoftpanelResources.Methods.Others, collectionView);

		}

		/// <summary>
		/// NONEの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>NONEの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateNoneStandard() {
			// VmaStandard.None is built like any other selectable standard, with no labels or
			// variants of its own.
			return CreateStandardItem(null, null, null, new[] { VmaStandard.None });
		}

		/// <summary>
		/// DECTの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>DECTの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateDectStandard() {
			return CreateStandardItem(null, null, null, new[] { VmaStandard.Dect });
		}

		/// <summary>
		/// VDL-3の標準規格アイテムを生成する。
		/// </summary>
		/// <returns>VDL-3の標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateVdl3Standard() {
			// The enum member is VdlMode3; the item has no variants.
			return CreateStandardItem(null, null, null, new[] { VmaStandard.VdlMode3 });
		}

		/// <summary>
		/// MIL-STD CPMの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>MIL-STD CPMの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateMilStdCpmStandard() {
			return CreateStandardItem(null, null, null, new[] { VmaStandard.MilStdCpm });
		}

		/// <summary>
		/// SOQPSK-TGの標準規格アイテムを生成する。
		/// </summary>
		/// <returns>SOQPSK-TGの標準規格アイテム</returns>
		private StandardItem<VmaStandard> CreateSoqpskTgStandard() {
			// Last item of the Others array, again a single value with no variants.
			return CreateStandardItem(null, null, null, new[] { VmaStandard.SoqpskTg });
		}

	}
}
