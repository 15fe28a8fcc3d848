/*
 * Wraps a standard-presets view model in a dialog page and keeps it in step with the RadioStandard
 * parameter in both directions. Initialize creates the child through the supplied delegate, so the
 * four list properties work only after it has run. A change of the parameter, and each activation
 * of the dialog, push the current value into the child with SetRadioStandard. A choice made in the
 * child comes back through ApplyRadioStandardAction and writes the parameter. OK applies the
 * child, posts the chosen names as an advisory message and closes; Cancel only closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation {
	/// <summary>
	/// Radio Standard Presetsダイアログ基底クラスのラッパ
	/// </summary>
	[View(typeof(VmaMeasStdPresetsDialogView))]
	public class VmaMeasStdPresetsDialogViewModelWrapper<T> : DialogPageViewModelEx
		where T : struct, IConvertible {
		/// <summary>
		/// Radio Standard Presetsダイアログの基底VM
		/// </summary>
		private VmaMeasStdPresetsDialogViewModel<T> _viewModel;

		/// <summary>
		/// 子クラスのVMを生成するデリゲート
		/// </summary>
		private Func<VmaMeasStdPresetsDialogViewModel<T>> _createChildVm;

		/// <summary>
		/// カテゴリーのアイテムを取得します。
		/// </summary>
		public ICollectionView CategoryItems { get { return _viewModel.CategoryItems; } }

		/// <summary>
		/// Standard1のアイテムを取得します。
		/// </summary>
		public ICollectionView StandardItems { get { return _viewModel.StandardItems; } }

		/// <summary>
		/// Standard2のアイテムを取得します。
		/// </summary>
		public ICollectionView CustomItems1 { get { return _viewModel.CustomItems1; } }

		/// <summary>
		/// Standard3のアイテムを取得します。
		/// </summary>
		public ICollectionView CustomItems2 { get { return _viewModel.CustomItems2; } }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="viewData">ビューデータ</param>
		/// <param name="parent">親ビューモデル</param>
		/// <param name="viewLocator">ビューロケータ</param>
		/// <param name="serviceContext">サービスコンテキスト</param>
		/// <param name="createChildVm">子クラスのVMを生成するデリゲート</param>
		public VmaMeasStdPresetsDialogViewModelWrapper(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, Func<VmaMeasStdPresetsDialogViewModel<T>> createChildVm)
			: base(viewData, parent, viewLocator, serviceContext) {
			// The delegate is required: Initialize calls it to create the child.
			AssertUtil.DebugAssert("createChildVm should not be null!", createChildVm != null);

			_createChildVm = createChildVm;

			if (GetType() == typeof(VmaMeasStdPresetsDialogViewModelWrapper<T>)) {
				Initialize();
			}
		}

		/// <summary>
		/// Makes the inner view model with the delegate, adds the Radio Standard value the lists
		/// follow and the OK and Cancel buttons.
		/// </summary>
		protected void Initialize() {
			base.Initialize();
			_viewModel = _createChildVm();
			// The callback is assigned before the child's Initialize so it is already in place
			// there; the child reads this property when it creates each variant item.
			_viewModel.ApplyRadioStandardAction = SetRadioStandardValue;
			_viewModel.Initialize();
			// These handlers only raise property change for the wrapper's list properties, so the
			// view binds again to the child's current lists.
			_viewModel.SelectedCategoryChanged += StandardItems_CollectionChanged;
			_viewModel.SelectedStandardChanged += CustomItems_CollectionChanged;

			// This resolves to the private AddEnumValue below, which registers the value with no
			// label and sends every change to RadioStandard_ValueChanged.
			AddEnumValue(Agilent.SA.Names.RadioStandard, RadioStandard_ValueChanged);

			AddValue(new ActionValue(VmaRadioStdPresetDialogKeys.Ok, null) { LabelFunc = SoftpanelResources.Methods.OK, Action = OnOkButtonPressed });
			AddValue(new ActionValue(VmaRadioStdPresetDialogKeys.Cancel, null) { LabelFunc = SoftpanelResources.Methods.Cancel, Action = Close });
		}

		/// <summary>
		/// Enumpパラメータの値を追加する。
		/// 基底クラスの実装を修正するのが難しいため、子クラスで実装。
		/// </summary>
		/// <param name="key">パラメータ名</param>
		/// <param name="changeCallback">値の変更時に呼ばれるコールバック</param>
		private void AddEnumValue(string key, Action<object> changeCallback) {
			var param = Data.SafeGet<IEnumParameter>(key);

			//ラベル説明は設定しない。
			base.AddEnumValue(key, (Func<string>)null);

			// Values[key] is the entry the base call has just registered, so both must use the
			// same key.
			var value = Values[key];
			value.Changed += (sender, e) => {
				changeCallback(((ParamValue)sender).Value);
			};
		}

		/// <summary>
		/// 表示された場合の処理
		/// </summary>
		/// <param name="view">ビュー</param>
		protected override void Activated(object view) {
			base.Activated(view);

			SetItems();
		}

		/// <summary>
		/// アイテムをセットする
		/// </summary>
		private void SetItems() {
			// The stored parameter value is unboxed to T, so it must hold a value of that enum
			// type.
			_viewModel.SetRadioStandard((T)Values[Agilent.SA.Names.RadioStandard].Value);
		}

		/// <summary>
		/// OKボタンが押下された場合の処理。
		/// </summary>
		private void OnOkButtonPressed() {
			// The child is applied before the names are read, and the message is posted before the
			// dialog closes.
			_viewModel.Apply();

			var message = string.Format(SoftpanelResources.RadioStandardPresetsMessage, GetSelectedPresetName());
			InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(message);

			Close();
		}

		/// <summary>
		/// 選択されているプリセット名を取得する。
		/// </summary>
		/// <returns>選択されているプリセット名</returns>
		private string GetSelectedPresetName() {
			var builder = new StringBuilder();
			// A current standard item is required here. The custom lists are optional and are
			// skipped when absent or unselected. Names are joined with single spaces: standard S
			// with custom choice A gives "S A".
			builder.Append(((VmaRadioStdPresetItem)_viewModel.StandardItems.CurrentItem).DisplayName);

			if (_viewModel.CustomItems1 != null && _viewModel.CustomItems1.CurrentItem != null) {
				builder.Append(" ");
				builder.Append(((VmaRadioStdPresetItem)_viewModel.CustomItems1.CurrentItem).DisplayName);
			}
			if (_viewModel.CustomItems2 != null && _viewModel.CustomItems2.CurrentItem != null) {
				builder.Append(" ");
				builder.Append(((VmaRadioStdPresetItem)_viewModel.CustomItems2.CurrentItem).DisplayName);
			}

			return builder.ToString();
		}

		/// <summary>
		/// 選択されているプリセット名を取得する。
		/// </summary>
		/// <returns>選択されているプリセット名</returns>
		public string GetSelectedPresetNameForAnnot() {
			// Syncing the child first means the annotation follows the current parameter value
			// even when the dialog has never been shown.
			SetItems();

			var builder = new StringBuilder();
			builder.Append(((VmaRadioStdPresetItem)_viewModel.StandardItems.CurrentItem).AnnotName);

			if (_viewModel.CustomItems1 != null && _viewModel.CustomItems1.CurrentItem != null) {
				// Only this separator checks for text before it. An empty standard name followed
				// by custom name A gives "A", while the second custom name always gets ", " in
				// front of it.
				if (builder.Length > 0) {
					builder.Append(", ");
				}
				builder.Append(((VmaRadioStdPresetItem)_viewModel.CustomItems1.CurrentItem).AnnotName);
			}
			if (_viewModel.CustomItems2 != null && _viewModel.CustomItems2.CurrentItem != null) {
				builder.Append(", ");
				builder.Append(((VmaRadioStdPresetItem)_viewModel.CustomItems2.CurrentItem).AnnotName);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Radio Standardの値を設定する。
		/// </summary>
		/// <param name="value">Radio Standardの値</param>
		private void SetRadioStandardValue(T value) {
			var data = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RadioStandard);
			data.Value = value;
		}

		/// <summary>
		/// 標準規格リストのコレクションが変更された場合の処理
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベント引数</param>
		private void StandardItems_CollectionChanged(object sender, EventArgs e) {
			NotifyOfPropertyChange(() => StandardItems);
		}

		/// <summary>
		/// カスタム規格リストのコレクションが変更された場合の処理
		/// </summary>
		/// <param name="sender">イベントの送信者</param>
		/// <param name="e">イベント引数</param>
		private void CustomItems_CollectionChanged(object sender, EventArgs e) {
			NotifyOfPropertyChange(() => CustomItems1);
			NotifyOfPropertyChange(() => CustomItems2);
		}

		/// <summary>
		/// Radio Standardが変更された場合の処理
		/// </summary>
		/// <param name="value">通知値</param>
		private void RadioStandard_ValueChanged(object value) {
			_viewModel.SetRadioStandard((T)value);
		}
	}

}
