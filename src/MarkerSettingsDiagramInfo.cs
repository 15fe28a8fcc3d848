/*
 * Keeps the diagram state of one marker (label, image, selection, delta flags and reference) in
 * step with that marker's view values. ConnectEvents subscribes to the reference-number and mode
 * view values and runs each handler once, so the state is correct before any change arrives. Mode
 * values of several enum types are first reduced by ToMarkerMode to one MarkerMode, and Label,
 * Image, IsDelta and IsNonDelta are all derived from that result. Selection and reference changes
 * are reported through the Selected and ReferenceUpdateRequested events, which let an owner react.
 * MarkerModeViewValue must be assigned before ConnectEvents runs or IsSelected changes, because
 * both read it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements.ComplexSpectrum;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

using MarkerMode = Agilent.SA.Types.MarkerMode;
using MarkerModeGpsa = Agilent.SA.GPSA.MarkerMode;
using MarkerModeVSA = Agilent.SA.Measurements.VSA.MarkerMode;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using eMarkerMode = Agilent.SA.Measurements.ComplexSpectrum.eMarkerMode;
using eMarkerModeWaveform = Agilent.SA.Measurements.Waveform.eMarkerMode;

namespace Xsa.Presentation {
    /// <summary>
    ///     Diagram画面のマーカの情報を表すクラス
    /// </summary>
    public class MarkerSettingsDiagramInfo : INotifyPropertyChanged {
        private string _label = string.Empty;
        private int _number = 1;
        private MarkerSettingsDiagramImage _image;
        private bool _isSelected;
        private MarkerSettingsDiagramInfo _reference;
        private bool _isDelta;
        /// <summary>
        /// Starts true so it is the inverse of _isDelta (false) before the first mode update sets
        /// both.
        /// </summary>
        private bool _isNonDelta = true;
        /// <summary>
        /// Starting at -1 means the first sync in ConnectEvents differs from it for any other
        /// number, so ReferenceUpdateRequested fires at least once; for example, a view value of 2
        /// gives 2 != -1, and the request is raised.
        /// </summary>
        private int _referenceNumber = -1; // 不正な値で初期化

        /// <summary>
        ///     ラベル
        /// </summary>
        public string Label {
            get => _label;
            set {
                if (_label != value) {
                    _label = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     番号
        /// </summary>
        public int Number {
            get => _number;
            set {
                if (_number != value) {
                    _number = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     イメージ
        /// </summary>
        public MarkerSettingsDiagramImage Image {
            get => _image;
            set {
                if (_image != value) {
                    _image = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     選択されているかどうか
        /// </summary>
        public bool IsSelected {
            get => _isSelected;
            set {
                if (_isSelected != value) {
                    _isSelected = value;
                    OnPropertyChanged();
                    // Selected is raised only when the marker becomes selected, so deselection is
                    // silent. The image is then recomputed because every mode with an image has
                    // separate selected and unselected variants.
                    if (_isSelected) OnSelected();
                    Image = GetImage(ToMarkerMode(MarkerModeViewValue.Value), _isSelected);
                }
            }
        }

        /// <summary>
        ///     リファレンス
        /// </summary>
        public MarkerSettingsDiagramInfo Reference {
            get => _reference;
            set {
                // Compared by identity, so an equal-looking but different instance still counts as
                // a change.
                if (!ReferenceEquals(_reference, value)) {
                    _reference = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     Δか否か
        /// </summary>
        public bool IsDelta {
            get => _isDelta;
            set {
                if (_isDelta != value) {
                    _isDelta = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     非Δかどうか
        /// </summary>
        public bool IsNonDelta {
            get => _isNonDelta;
            set {
                if (_isNonDelta != value) {
                    _isNonDelta = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     リファレンスの番号
        /// </summary>
        internal int ReferenceNumber {
            get => _referenceNumber;
            set {
                if (_referenceNumber != value) {
                    _referenceNumber = value;
                    // No PropertyChanged is raised here; instead the owner is asked to resolve the
                    // Reference object for the new number.
                    OnReferenceUpdateRequested();
                }
            }
        }

        #region PropertyChanged

        /// <summary>
        ///     変更された
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion

        #region Selected

        /// <summary>
        ///     選ばれた
        /// </summary>
        internal event EventHandler Selected;

        protected void OnSelected() => Selected?.Invoke(this, EventArgs.Empty);

        #endregion

        #region ReferenceUpdateRequested

        /// <summary>
        ///     リファレンスの更新要求された
        /// </summary>
        internal event EventHandler ReferenceUpdateRequested;

        protected void OnReferenceUpdateRequested() => ReferenceUpdateRequested?.Invoke(this, EventArgs.Empty);

        #endregion

        /// <summary>
        ///     マーカモード
        /// </summary>
        internal IViewValue MarkerModeViewValue { get; set; }

        /// <summary>
        ///     マーカ・トレース番号
        /// </summary>
        internal IViewValue MarkerTraceViewValue { get; set; }

        /// <summary>
        ///     リファレンス番号
        /// </summary>
        internal IViewValue ReferenceNumberViewValue { get; set; }

        /// <summary>
        ///     イベントに接続します
        /// </summary>
        public void ConnectEvents() {
            ReferenceNumberViewValue.Changed += OnReferenceNumberChanged;
            // The handler is called once by hand with null arguments so the current value is
            // applied without waiting for a Changed event; the reference number is synced before
            // the mode.
            OnReferenceNumberChanged(ReferenceNumberViewValue, null);

            MarkerModeViewValue.Changed += OnModeChanged;
            OnModeChanged(MarkerModeViewValue, null);
        }

        /// <summary>
        ///     イベントの接続を解除します
        /// </summary>
        public void DisconnectEvents() {
            // Removes the same handlers ConnectEvents added; calling it without a prior
            // ConnectEvents still reads both view values.
            ReferenceNumberViewValue.Changed -= OnReferenceNumberChanged;
            MarkerModeViewValue.Changed -= OnModeChanged;
        }

        /// <summary>
        /// The view value is unboxed as int, so a value boxed as any other type throws
        /// InvalidCastException.
        /// </summary>
        private void OnReferenceNumberChanged(object sender, PropertyChangedEventArgs e) =>
            ReferenceNumber = (int) ReferenceNumberViewValue.Value;

        private void OnModeChanged(object sender, PropertyChangedEventArgs e) {
            // Every dependent property is derived from the one converted mode, so label, image and
            // delta flags never disagree with each other.
            var mode = ToMarkerMode(MarkerModeViewValue.Value);
            UpdateLabel(mode);
            Image = GetImage(mode, IsSelected);
            IsDelta = mode == MarkerMode.Delta;
            // Set after IsDelta so the two flags are always opposites once a mode update finishes.
            IsNonDelta = !IsDelta;
        }

        /// <summary>
        ///     ラベルを更新します
        /// </summary>
        public void UpdateLabel() => UpdateLabel(ToMarkerMode(MarkerModeViewValue.Value));

        /// <summary>
        /// Normal uses a fixed resource string; every other mode, Off included, uses the GUI name
        /// of the raw enum value, with the view value's string form passed as the fallback.
        /// </summary>
        private void UpdateLabel(MarkerMode mode) =>
            Label = mode == MarkerMode.Normal
                ? SoftpanelResources.Norm
                : EnumUtils.GetGuiName((Enum) MarkerModeViewValue.Value, MarkerModeViewValue.ValueAsString);

        /// <summary>
        /// Normal and Delta share the same images, and Fixed has its own; Off and any other mode
        /// give None whatever the selection. For example, Delta with isSelected true gives
        /// NormalSelected.
        /// </summary>
        private static MarkerSettingsDiagramImage GetImage(MarkerMode mode, bool isSelected) {
            switch (mode) {
                case MarkerMode.Normal:
                case MarkerMode.Delta:
                    return isSelected
                        ? MarkerSettingsDiagramImage.NormalSelected
                        : MarkerSettingsDiagramImage.NormalUnselected;
                case MarkerMode.Fixed:
                    return isSelected
                        ? MarkerSettingsDiagramImage.FixedSelected
                        : MarkerSettingsDiagramImage.FixedUnselected;
                default:
                    return MarkerSettingsDiagramImage.None;
            }
        }

        /// <summary>
        ///     任意のマーカーモードを標準のマーカーモードへ変換する
        /// </summary>
        /// <param name="value">任意のマーカーモード</param>
        /// <returns>標準のマーカーモード</returns>
        private static MarkerMode ToMarkerMode(object value) {
            // A missing value is treated as Off, so no label text or image is derived from a null.
            if (value == null)
                return MarkerMode.Off;

            // Types are compared exactly, so each enum family is matched only by its own type and
            // anything else falls through to Off.
            var type = value.GetType();

            if (type == typeof(MarkerMode))
                return (MarkerMode) value;

            // This family is the only one that maps to Fixed; the three after it produce only
            // Normal, Delta or Off.
            if (type == typeof(MarkerModeGpsa))
                switch ((MarkerModeGpsa) value) {
                    case MarkerModeGpsa.Delta:
                        return MarkerMode.Delta;
                    case MarkerModeGpsa.Fixed:
                        return MarkerMode.Fixed;
                    case MarkerModeGpsa.Normal:
                        return MarkerMode.Normal;
                    case MarkerModeGpsa.Off:
                    default:
                        return MarkerMode.Off;
                }

            if (type == typeof(MarkerType))
                switch ((MarkerType) value) {
                    case MarkerType.Normal:
                        return MarkerMode.Normal;
                    case MarkerType.Delta:
                        return MarkerMode.Delta;
                    default:
                        return MarkerMode.Off;
                }

            if (type == typeof(eMarkerMode))
                switch ((eMarkerMode) value) {
                    case eMarkerMode.Normal:
                        return MarkerMode.Normal;
                    case eMarkerMode.Delta:
                        return MarkerMode.Delta;
                    default:
                        return MarkerMode.Off;
                }

            if (type == typeof(eMarkerModeWaveform))
                switch ((eMarkerModeWaveform) value) {
                    case eMarkerModeWaveform.Normal:
                        return MarkerMode.Normal;
                    case eMarkerModeWaveform.Delta:
                        return MarkerMode.Delta;
                    default:
                        return MarkerMode.Off;
                }

            // This family is not mapped case by case; the value is unboxed straight to MarkerMode,
            // so its underlying number is kept as it is.
            if (type == typeof(MarkerModeVSA))
                return (MarkerMode) value;

            return MarkerMode.Off;
        }
    }
}
