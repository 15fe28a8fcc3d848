using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.Rtsa;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Xsa.Presentation.Graph;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// Concrete class that handles the density plot graph view.
    /// </summary>
    /// <seealso cref="Xsa.Presentation.SweptSA.SweptResultViewModel" />
    [View(typeof(Xsa.Presentation.SweptSA.SweptResultView))]
    public class DensityResultViewModel : SweptResultViewModel
    {

        #region  Private Fields

        private DensityRenderCallback _renderCallback;
        private HistogramRendererStateBridge _stateBridge;
        private HistogramRenderer _renderer;
        private SweptSA.ColorAdjustDialogViewModel _dialogAdjustVM;
        private string _steppedString;
        private bool _wasInitialized = false;
        private bool _wasDisposed = false;
        private bool _active = false;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the color adjust dialog view model.
        /// </summary>
        /// <value>
        /// The color adjust dialog view model.
        /// </value>
        public Xsa.Presentation.SweptSA.ColorAdjustDialogViewModel ColorAdjustDialogVM { get { return _dialogAdjustVM; } }

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DensityResultViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The iviewdataex to pass to the SweptSAResultViewModel constructor.</param>
        /// <param name="info">The valuesinfo to pass to the SweptSAResultViewModel constructor.</param>
        /// <param name="parent">The iviewmodel to pass to the SweptSAResultViewModel constructor.</param>
        /// <param name="locator">The locator to pass to the SweptSAResultViewModel constructor.</param>
        /// <param name="serviceContext">The servicecontext to pass to the SweptSAResultViewModel constructor.</param>
        public DensityResultViewModel(IViewDataEx viewData
                                     ,ValuesInfo info
                                     ,IViewModel parent
                                     ,Locator locator
                                     ,ServiceContext serviceContext)
                                     : base(viewData
                                           ,info
                                           ,parent
                                           ,locator
                                           ,serviceContext
                                           ,true
                                           ,SoftpanelResources.DensityView)
        {
            // Built once so the annotation getter only concatenates. The trailing space separates
            // the prefix from the value: "(" + Stepped + ") " + value text.
            _steppedString = "(" + SoftpanelResources.Stepped + ") ";
            // Only the exact type initializes here. A derived class calls Initialize itself after
            // its own constructor work, so Initialize runs once.
            if (GetType() == typeof(DensityResultViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Initializes the specified valuesinfo.
        /// </summary>
        /// <param name="info">The valuesinfo to pass from the constructor.</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Replaces the view data the base set up. The color adjust dialog below is built on
            // this density instance.
            ViewData = new DensityDisplayViewData(Measurement, ValuesInfo, ServiceContext);

            ResultName = "Density";
            ResultNumber = 7;

            _spanAnnotParameter.FormatString = "{0:A5}Hz";  // changed because width preset buttons were not selecting correct radio buttons
            // A hard cast, so it throws if "Rbw" is not a NumericParamValue. RBW stays read-only
            // in the density view.
            NumericParamValue pv_rbw = (NumericParamValue)Values["Rbw"];
            pv_rbw.IsReadOnly = true; // RBW should not be editable for density
            // add histogram renderer
            _renderer = new HistogramRenderer();
            // The bridge's data events follow activation: ConnectEvents in Activated,
            // DisconnectEvents in Deactivated.
            _stateBridge = new HistogramRendererStateBridge(Data, _renderer);

            _renderCallback = new DensityRenderCallback(_renderer);

            // Subscribed once here and removed only in Dispose, so palette updates survive
            // deactivation.
            _stateBridge.PaletteChanged += PaletteChanged;
            _wasInitialized = true;

            UseRightColorBar = true;

            _dialogAdjustVM = new SweptSA.ColorAdjustDialogViewModel(ViewData, this, ViewLocator.CreateChild("ColorAdjustDialog"), ServiceContext);
            // Points the adjust page at the spectrogram hue parameter keys rather than
            // density-specific ones.
            _dialogAdjustVM.ColorAdjustPageViewModel.SetParameters("SpectrogramHue",
                                                                   "SpectrogramRefHuePosition",
                                                                   "SpectrogramBottomHuePosition",
                                                                   "SpectrogramAutoAdjustHuePosition",
                                                                   "SpectrogramColorBarUpdate"
                                                                   );
            _dialogAdjustVM.ColorAdjustPageViewModel.ResultView = this;

            AddChild(_dialogAdjustVM, true, false);

            // Removing first lets this action replace an entry the base may already hold under the
            // same key.
            if (Values.ContainsKey("ColorAdjustAction"))
            {
                Values.Remove("ColorAdjustAction");
            }
            Values.Add(new ActionValue("ColorAdjustAction", null)
            {
                LabelFunc = SoftpanelResources.Methods.ColorAdjust,
                Action = () =>
                {
                    NavigationService.OpenDialog(_dialogAdjustVM);
                    return;
                }
            });
        }

        /// <summary>
        /// Builds the acquisition time annotation. When SweptDensityActive is true, the text gets
        /// the stepped prefix.
        /// </summary>
        protected override void AddSweepAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string sweepTypeKey, string annotationKey, ValuesInfo info)
        {
            //Density is a stepped measurement, so set the sweep annoation strings accordingly
            var stepped = (BooleanParamValue)ViewData["SweptDensityActive"];
            // Both the swept parameter and the stepped flag are passed as sources of the computed
            // text.
            var sweepAnnoVV = new ComputedValue<string>(Data, annotationKey, true, paramValue.Parameter, stepped)
            {
                GetFunction = () => ((bool)stepped.Value) ? _steppedString + paramValue.ValueAsString : paramValue.ValueAsString
            };

            IBooleanParameter bafParameter = null;
            // If the key map has no entry for bafUIKey, no toggle is added and the label keeps its
            // default.
            if (ValuesInfo.KeyMap.ContainsKey(bafUIKey))
            {
                bafParameter = Data[ValuesInfo.KeyMap[bafUIKey]] as IBooleanParameter;
            }
            if (bafParameter != null)
            {
                AddValue(bafUIKey, new BooleanParamValue(bafParameter));
                // The label gets a "#" prefix while the BAF parameter is false.
                sweepAnnoVV.LabelFunc = () => ((bool)bafParameter.Value) ? SoftpanelResources.AcqTime
                                                                        : "#" + SoftpanelResources.AcqTime;

                // The label depends on bafParameter, so its metadata is refreshed whenever that
                // parameter changes.
                sweepAnnoVV.Modifier = new ValueModifier<ComputedValue<string>>(value => value.RefreshMetadata(), bafParameter);
            }

            AddValue(annotationKey, sweepAnnoVV);
        }

        #endregion

        #region GraphRenderer Methods
        protected override void Dispose(bool isDisposing)
        {
            if(isDisposing)
            {
                // Bridge events are unhooked before the renderer is disposed.
                if (_stateBridge != null)
                {
                    _stateBridge.DisconnectEvents();
                    _stateBridge.PaletteChanged -= PaletteChanged;
                    _stateBridge = null;
                }
                if(_renderer != null)
                {
                    _renderer.Dispose();
                    _renderer = null;
                }

            }

            // Set on both paths, so a late Deactivated call after disposal returns early.
            _wasDisposed = true;
            base.Dispose(isDisposing);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // A repeated activation would add the render callback and event hookups a second time.
            // The flag keeps them single.
            if (_active)
            {
                Trace.WriteLine("Redundant Activations!", GetType().Name);
                return;
            }
            Agilent.SA.GPSA.RtsaResults panResults = Data.SafeGet<Agilent.SA.GPSA.RtsaResults>("RtsaResults");
            _renderer.ResultData = panResults;
            _attachedView.TraceControl.CatchArgumentException = true;

            // Removed again in Deactivated. The _active guard keeps exactly one entry in the list.
            _attachedView.TraceControl.BeforeDataRenderCallbacks.Add(_renderCallback);

            _attachedView.TraceControl.GraphColorManager = new DensityResultViewColorManager();
            // Paired with DisconnectEvents in Deactivated.
            _stateBridge.ConnectEvents();
            _stateBridge.InitializePalette();
            _active = true;

            // The color bar's own adjust button is hidden. Color adjustment goes through
            // ColorAdjustAction instead.
            _attachedView.RightColorBar.AdjustAction.Visibility = Visibility.Collapsed;
            var isSpectroState = Data.SafeGetIfExists<IBooleanParameter>("SpectrogramResultState");
            // spectro-density window
            if (isSpectroState != null && isSpectroState.Value && !UseLeftColorBar)
            {
                UseLeftColorBar = true;
            }
        }

        protected override void Deactivated(object view)
        {
            // Redundant deactivations from enum wraparounds in old VM code can happen during
            // view destruction, so just check that we were actually activated before this
            // call, and were properly initialized.
            if (!_active || !_wasInitialized || _wasDisposed)
            {
                return;
            }
            // Undoes the Activated steps before calling base, the reverse of Activated, which
            // calls base first.
            _stateBridge.DisconnectEvents();
            var density = (SweptResultView)view;
            density.TraceControl.BeforeDataRenderCallbacks.Remove(_renderCallback);
            _attachedView.TraceControl.CatchArgumentException = false;
            _active = false;

            base.Deactivated(view);
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Normal;
        }

        protected override Xsa.Presentation.Graph.ColorBarColumn GetColorBar()
        {
            // Matches UseRightColorBar set in Initialize. The palette goes to the right bar.
            return _attachedView.RightColorBar;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method for clients of HistogramRendererStateBridge to recieve ColorArrayEventHandler.
        /// Calls the UpdateColorBar function.
        /// </summary>
        /// <param name="userPalette">Custom color array to update right color bar with.</param>
        protected void PaletteChanged(System.Drawing.Color[] userPalette)
        {
            UpdateRightColorBarColors(userPalette);
        }

        /// <summary>
        /// Obtain the index of the most recent trace update.
        /// </summary>
        /// <param name="startIndex">has to be out to be overridden.</param>
        /// <param name="stopIndex">out is required since we are overriding the method.</param>
        protected override void GetTraceStartStopIndex(out int startIndex, out int stopIndex)
        {
            // Always 0 and 0, so no start or stop position is reported.
            startIndex = 0;
            stopIndex = 0;
        }

        /// <summary>
        /// If trace update if off, all traces should be dimmed and not updating.
        /// </summary>
        protected override void OnTraceUpdateChanged()
        {
            base.OnTraceUpdateChanged();
            // Runs after the base, so traces 1 to 5 end up dim and fixed whatever the base set.
            // Trace 0 keeps the base state. Traces needs at least 6 entries.
            for (int i = 1; i < 6; i++)
            {
                Traces[i].IsDim = true;
                Traces[i].IsXAxisFixed = true;
            }
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Modifies the visibility of the displayed traces.
        /// </summary>
        protected override void OnTraceVisibleChanged()
        {
            base.OnTraceVisibleChanged();

            // Traces 1 to 5 are always hidden after the base runs. Only trace 0 keeps the
            // visibility the base gave it.
            for (int i = 1; i < 6; i++)
            {
                Traces[i].IsVisible = false;
            }
            NotifyOfPropertyChange(() => Traces);
        }

        #endregion

    }
}
