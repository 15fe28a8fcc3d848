/*
 * Presents every marker as one MarkerSettingsDiagramInfo and keeps the selected marker in step
 * with the shared "SelectedMarker" view value in both directions. Initialization builds one info
 * per marker number from 1 to TotalMarkerNumber, registers its view values under numbered keys,
 * and subscribes to its Selected and ReferenceUpdateRequested events before it connects the info's
 * own events. A click on a marker flows from Info.IsSelected to OnMarkerSelected, then to
 * SelectedMarker and out to the view value; an outside change to the view value flows back through
 * OnSelectedMarkerChanged. Dispose removes the same subscriptions.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation {
    /// <summary>
    ///     [Markers]画面のViewModel
    /// </summary>
    [View(typeof(MarkerSettingsDiagramView))]
    public class MarkerSettingsDiagramViewModel : DialogPageViewModelEx {
        internal const string ViewName = "MarkerSettingsDiagram";

        private IViewValue _selectedMarkerViewValue;
        private MarkerSettingsDiagramInfo _selectedMarker;
        private MarkerSettingsDiagramInfo _draggedMarker;
        private IViewValue _markerModeViewValue;
        private IViewValue _markerTraceViewValue;

        /// <summary>
        ///     マーカの情報
        /// </summary>
        public MarkerSettingsDiagramInfo[] Markers { get; private set; }

        /// <summary>
        ///     選択されているマーカ
        /// </summary>
        public MarkerSettingsDiagramInfo SelectedMarker {
            get => _selectedMarker;
            set {
                // The old marker is deselected before the new one is selected. Setting IsSelected
                // to true raises Selected, which sets this property again with the same instance;
                // because _selectedMarker is already assigned, that nested set does nothing and
                // only the view value is updated.
                if (!ReferenceEquals(_selectedMarker, value)) {
                    if (_selectedMarker != null)
                        _selectedMarker.IsSelected = false;

                    _selectedMarker = value;

                    if (_selectedMarker != null) {
                        _selectedMarker.IsSelected = true;
                        // Editors bound to these two settings act on the selected marker's own
                        // view values. When the value is null, they keep pointing at the previous
                        // marker's values.
                        MarkerModeSetting = _selectedMarker.MarkerModeViewValue;
                        MarkerTraceSetting = _selectedMarker.MarkerTraceViewValue;
                    }

                    NotifyOfPropertyChange(() => SelectedMarker);
                    NotifyOfPropertyChange(() => SelectedMarkerText);
                }
            }
        }

        /// <summary>
        ///     ドラッグされているマーカー
        /// </summary>
        public MarkerSettingsDiagramInfo DraggedMarker {
            get => _draggedMarker;
            set {
                if (!ReferenceEquals(_draggedMarker, value)) {
                    _draggedMarker = value;
                    NotifyOfPropertyChange(() => DraggedMarker);
                }
            }
        }

        /// <summary>
        ///     選択されたマーカのマーカモードを格納する、ViewValue
        /// </summary>
        public IViewValue MarkerModeSetting {
            get => _markerModeViewValue;
            set {
                if (!ReferenceEquals(_markerModeViewValue, value)) {
                    _markerModeViewValue = value;
                    NotifyOfPropertyChange(() => MarkerModeSetting);
                }
            }
        }

        /// <summary>
        ///     選択されたマーカのマーカ・トレース番号を格納する、ViewValue
        /// </summary>
        public IViewValue MarkerTraceSetting {
            get => _markerTraceViewValue;
            set {
                if (!ReferenceEquals(_markerTraceViewValue, value)) {
                    _markerTraceViewValue = value;
                    NotifyOfPropertyChange(() => MarkerTraceSetting);
                }
            }
        }

        /// <summary>
        ///     TouchMarker、"マーカを指でたたいて周波数を移動してください"
        /// </summary>
        public string TouchMarkerHelpText => SoftpanelResources.TouchMarker;

        /// <summary>
        ///     DragMarker、"ドラッグしてさらに移動..."
        /// </summary>
        public string DragMarkerHelpText => SoftpanelResources.DragMarker;

        /// <summary>
        ///     Marker、"マーカ"
        /// </summary>
        public string MarkerLabelText => SoftpanelResources.Marker;

        /// <summary>
        ///     ReferenceMarker、"参照マーカ"
        /// </summary>
        public string ReferenceMarkerLabelText => SoftpanelResources.ReferenceMarker;

        /// <summary>
        ///     SelectedMarker、"選択されているマーカ"
        /// </summary>
        public string SelectedMarkerLabelText => SoftpanelResources.SelectedMarker;

        /// <summary>
        ///     選択されているマーカ。"マーカ＋マーカ番号"
        /// </summary>
        public string SelectedMarkerText => SoftpanelResources.Marker + " " + SelectedMarker?.Number;

        /// <summary>
        ///     MarkerSettingsDiagramViewModelのコンストラクタ
        /// </summary>
        public MarkerSettingsDiagramViewModel(IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext, MarkersHardkeyPanelViewModel markersViewModel) : base(null, parent, viewLocator,
            serviceContext) {
            Initialize();
            Initialize(markersViewModel);
        }

        #region Initialializer

        private void Initialize(MarkersHardkeyPanelViewModel markersViewModel) {
            var markerNumber = markersViewModel.TotalMarkerNumber;
            // Numbers start at 1 so that Number matches the marker numbers used in the view values
            // and in the lookups below.
            Markers = Enumerable.Range(1, markerNumber)
                .Select(number =>
                    new MarkerSettingsDiagramInfo {
                        Number = number,
                        MarkerModeViewValue = ExtractViewValue(markersViewModel, number, "MarkerModeEnum"),
                        MarkerTraceViewValue = ExtractMarkerTraceViewValue(markersViewModel, number),
                        ReferenceNumberViewValue = ExtractViewValue(markersViewModel, number, "ReferenceMarkerNumber")
                    }).ToArray();

            // Dispose builds new delegates over the same instance methods; delegates with the same
            // target and method compare equal, so removal there still works.
            var selected = new EventHandler(OnMarkerSelected);
            var referenceUpdate = new EventHandler(OnMarkerReferenceNumberChanged);
            foreach (var m in Markers) {
                m.Selected += selected;
                m.ReferenceUpdateRequested += referenceUpdate;
                // Markers is already assigned and both handlers are attached, so the initial sync
                // inside ConnectEvents can resolve each Reference at once.
                m.ConnectEvents();
            }

            _selectedMarkerViewValue = markersViewModel.Values["SelectedMarker"];
            _selectedMarkerViewValue.Changed += OnSelectedMarkerChanged;
            // Applies the current selection once so the diagram starts with the right marker
            // selected.
            OnSelectedMarkerChanged(_selectedMarkerViewValue, null);

            Name.GetFunction = SoftpanelResources.Methods.MarkerSettingsDiagramTitle;
        }

        #endregion

        #region Dispose

        /// <summary>
        ///     アクティベートの際に呼ばれるメソッド
        ///     Viewのファイル名は、MarkerSettingsDiagramView.xaml
        /// </summary>
        /// <param name="view">ビュー</param>
        protected override void Activated(object view) {
            base.Activated(view);
            // Resource strings and marker labels are re-read on every activation instead of being
            // cached once.
            NotifyOfPropertyChange(() => TouchMarkerHelpText);
            NotifyOfPropertyChange(() => DragMarkerHelpText);
            NotifyOfPropertyChange(() => MarkerLabelText);
            NotifyOfPropertyChange(() => ReferenceMarkerLabelText);
            NotifyOfPropertyChange(() => SelectedMarkerLabelText);
            NotifyOfPropertyChange(() => SelectedMarkerText);
            foreach (var marker in Markers)
                marker.UpdateLabel();

            // Only the selected marker's trace value is refreshed; with no selection this does
            // nothing.
            MarkerTraceSetting?.RefreshMetadata();
        }

        /// <summary>
        ///     イベントの接続を解除します
        /// </summary>
        /// <param name="isDisposing">trueのときは明示的にDisposeされた</param>
        protected override void Dispose(bool isDisposing) {
            // Unsubscribes only on explicit disposal; base disposal runs in both cases.
            if (isDisposing) {
                var selected = new EventHandler(OnMarkerSelected);
                var referenceUpdate = new EventHandler(OnMarkerReferenceNumberChanged);
                foreach (var m in Markers) {
                    m.Selected -= selected;
                    m.ReferenceUpdateRequested -= referenceUpdate;
                    m.DisconnectEvents();
                }

                _selectedMarkerViewValue.Changed -= OnSelectedMarkerChanged;
            }

            base.Dispose(isDisposing);
        }

        #endregion

        private IViewValue ExtractViewValue(MarkersHardkeyPanelViewModel markersViewModel, int markerNumber, string key) {
            // Only ParamValue instances are registered; any other result gives null. Keys combine
            // the name and the number, for example "MarkerModeEnum3".
            var value = markersViewModel.GetMarkerViewValue(markerNumber, key) as ParamValue;
            if (value == null)
                return null;

            AddValue($"{key}{markerNumber}", value);
            return value;
        }

        private IViewValue ExtractMarkerTraceViewValue(MarkersHardkeyPanelViewModel markersViewModel, int markerNumber) {
            var originalParamValue = markersViewModel.GetMarkerViewValue(
                markerNumber, "MarkerTraceIntNumber") as EnumParamValue;
            if (originalParamValue == null)
                return null;

            IViewValue value;
            // With a brush function, a clone carries the styling: its StyleFunc picks the brush
            // from the original's current trace number, and each change refreshes the clone's
            // metadata so the style is re-evaluated. Without one, the original value is registered
            // directly.
            if (markersViewModel.MarkerTraceBrushFunc != null) {
                var cloneParamValue = originalParamValue.Clone();
                cloneParamValue.StyleFunc = () => markersViewModel.MarkerTraceBrushFunc((int) originalParamValue.Value);
                cloneParamValue.OnChange = () => { cloneParamValue.RefreshMetadata(); };

                value = cloneParamValue;
            } else {
                value = originalParamValue;
            }

            AddValue($"MarkerTraceIntNumber{markerNumber}", value);
            return value;
        }

        private void OnMarkerReferenceNumberChanged(object sender, EventArgs e) {
            var info = (MarkerSettingsDiagramInfo) sender;
            // The reference is found by number; a number with no marker, such as the initial -1 or
            // one above the marker count, leaves Reference null.
            info.Reference =
                Markers.FirstOrDefault(marker => marker.Number == info.ReferenceNumber);
        }

        private void OnMarkerSelected(object sender, EventArgs e) {
            SelectedMarker = (MarkerSettingsDiagramInfo) sender;
            // The number is written back after the property is set; if this raises Changed, the
            // lookup finds the same marker and the setter does nothing.
            _selectedMarkerViewValue.Value = SelectedMarker.Number;
        }

        /// <summary>
        /// The value is unboxed as int; a number with no matching marker gives null, which
        /// deselects the current marker without selecting another.
        /// </summary>
        private void OnSelectedMarkerChanged(object sender, PropertyChangedEventArgs e) =>
            SelectedMarker =
                Markers.FirstOrDefault(marker => marker.Number == (int) _selectedMarkerViewValue.Value);
    }
}
