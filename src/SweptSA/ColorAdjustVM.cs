/*
 * Provides a modal "Color Adjust" dialog whose one page exposes hue, reference hue, bottom hue and
 * an adjust action, and redraws a color bar graph when the palette changes. The dialog creates the
 * page as its child. The host sets ResultView and calls SetParameters with the parameter names.
 * When a view activates the page, it builds a ColorBarGraph from the view's color bar and asks the
 * result view model to initialize its left or right palette. Each palette-changed event from that
 * view model pushes the new colors into the graph and flips a boolean parameter, and the watcher
 * on that parameter then redraws the graph.
 */
using Agilent.SA.Application.ResourceCatalog;
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    public class ColorAdjustDialogViewModel : DialogViewModelEx
    {
        private ColorAdjustPageViewModel _colorAdjustPageViewModel;

        public ColorAdjustDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the exact type is this class, so a derived class can
            // finish its own construction before initializing.
            if (GetType() == typeof(ColorAdjustDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The page shares this dialog's view data and service context and gets a child locator
            // named "ColorAdjustForm".
            _colorAdjustPageViewModel = new ColorAdjustPageViewModel(
                ViewData, this, ViewLocator.CreateChild("ColorAdjustForm"), ServiceContext);
            AddChild(_colorAdjustPageViewModel);

            Name.Value = String.Format("Color Adjust");
        }

        public override DialogKind Kind
        {
            get { return DialogKind.Modal; }
        }

        public ColorAdjustPageViewModel ColorAdjustPageViewModel
        {
            get { return _colorAdjustPageViewModel; }
        }
    }

    [View(typeof(ColorAdjustPageView))]
    public class ColorAdjustPageViewModel : DialogPageViewModelEx
    {
        public NumericParamValue Hue { get; set; }
        public NumericParamValue ReferenceHue { get; set; }
        public NumericParamValue BottomHue { get; set; }
        public ActionValue AdjustAction { get; set; }
        private Xsa.Presentation.Graph.ColorBarColumn _colorBar;
        private Xsa.Presentation.Graph.ColorBarGraph _colorBarGraph;
        ColorAdjustPageView _attachedView;
        SweptResultViewModel _resultVM;
        IBooleanParameter _colorBarUpdate;
        public ColorAdjustPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ColorAdjustPageViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Fills Values from ViewData; SetParameters later looks values up by name in this
            // collection.
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // The page name is read from the resource each time it is evaluated rather than stored
            // once.
            base.Name.GetFunction = () => SoftpanelResources.ColorAdjust;
        }

        public SweptResultViewModel ResultView
        {
            set
            {
                // The handler is removed from the previous result view model so that replacing it
                // does not leave two sources redrawing this page.
                if (_resultVM != null)
                {
                    _resultVM.PaletteChangedEvent -= new SweptResultViewModel.ColorArrayEventHandler(UpdateColorBarColors);
                }
                this._resultVM = value;
                _resultVM.PaletteChangedEvent += new SweptResultViewModel.ColorArrayEventHandler(UpdateColorBarColors);
            }
        }

        /// <summary>
        /// Each argument is a key into Values. The explicit casts throw InvalidCastException if a
        /// found value has a different type.
        /// </summary>
        public void SetParameters(string hue, string refHue, string bottomHue, string adjustAction, string colorBar)
        {
            this.Hue = (NumericParamValue)Values[hue];
            this.ReferenceHue = (NumericParamValue)Values[refHue];
            this.BottomHue = (NumericParamValue)Values[bottomHue];
            this.AdjustAction = (ActionValue)Values[adjustAction];

            this.Hue.IgnoreClippingMessage = true;
            this.ReferenceHue.IgnoreClippingMessage = true;
            this.BottomHue.IgnoreClippingMessage = true;

            _colorBarUpdate = ViewData.Data.SafeGet<IBooleanParameter>(colorBar);
            // Watches the boolean under a value named "Update" plus the given name, for example
            // "UpdateBar" for "Bar". Any change runs OnColorBarChange, which redraws the graph.
            AddValue(new DependencyValue(ViewData.Data, "Update" + colorBar, _colorBarUpdate)
            {
                ChangedAction = OnColorBarChange
            });
        }

        void OnColorBarChange()
        {
            // No graph exists until a ColorAdjustPageView has been activated, so earlier changes
            // are ignored.
            if (_colorBarGraph != null)
            {
                _colorBarGraph.DrawColorBarGraph(null);
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // For any other view type the cast yields null, and activation leaves the color bar
            // untouched.
            _attachedView = view as ColorAdjustPageView;

            if (_attachedView != null)
            {
                _colorBar = _attachedView.ColorBar;

                this._colorBarGraph = new Xsa.Presentation.Graph.ColorBarGraph(_colorBar);

                // If both flags are set, only the left palette is initialized.
                if ((_resultVM != null) && (_resultVM.UseLeftColorBar))
                {
                    _resultVM.InitializeLeftPalette();
                }
                else if ((_resultVM != null) && (_resultVM.UseRightColorBar))
                {
                    _resultVM.InitializeRightPalette();
                }
            }
        }

        public void UpdateColorBarColors(BaseColor.Color[] userColors)
        {
            if (_colorBarGraph != null)
            {
                _colorBarGraph.UpdateColorBarColors(userColors);
            }

            //Update parameter we're waiting on so we can redraw the bars.
            _colorBarUpdate.Value = !_colorBarUpdate.Value;
        }

        protected override void Dispose(bool isDisposing)
        {
            // Unsubscribing stops the result view model's event from holding a reference to this
            // page after disposal.
            if (_resultVM != null)
            {
                _resultVM.PaletteChangedEvent -= new SweptResultViewModel.ColorArrayEventHandler(UpdateColorBarColors);
                _resultVM = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
