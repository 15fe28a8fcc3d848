/*
 * Builds the audio measurement bar from four block view models, C through F, each made with the
 * same view data and a child locator named after its block. Blocks D, E and F look up values in
 * MeasBarViewData by key and add each lookup that is not null, in a fixed order. Block C adds
 * nothing beyond its base. Each class runs Initialize from its constructor only when it is the
 * exact type being built.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Audio
{
    internal class AudioMeasBarViewModel : MeasBarViewModelStandard
    {
        public AudioMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType()==typeof(AudioMeasBarViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Declared without override, so this hides the base method; it adds nothing and only
        /// forwards to it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Factory for block C. Its locator is a child named MeasBarBlockC, and the D, E and F
        /// factories follow the same pattern with their own block names.
        /// </summary>
        protected override IViewModel CreateBlockC()
        {
            return new AudioMeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockC"), ServiceContext);
        }

        protected override IViewModel CreateBlockD()
        {
            return new AudioMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockD"), ServiceContext);
        }

        protected override IViewModel CreateBlockE()
        {
            return new AudioMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new AudioMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }

    /// <summary>
    /// The View attribute ties this block to MeasBarBlockCView; the block keeps its base values
    /// unchanged.
    /// </summary>
    [View(typeof (MeasBarBlockCView))]
    internal class AudioMeasBarBlockCViewModel : MeasBarBlockViewModel
    {
        public AudioMeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType()==typeof(AudioMeasBarBlockCViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }
    }

    internal class AudioMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public AudioMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType()==typeof(AudioMeasBarBlockDViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The three input-range values are added only after the base initialization has run.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            AddRfInputAutoRange();
        }

        /// <summary>
        /// Adds up to three values in this order: the RF input auto-range annotation,
        /// AudioInputRanging and AudioAtten. A key whose lookup yields null is skipped, so only the
        /// values that are present are added.
        /// </summary>
        private void AddRfInputAutoRange()
        {
            IViewValue vv = MeasBarViewData.Values["MmrRfInputAutoRangeAnnotation"];
            if (vv!=null)
            {
                AddValue(vv);
            }
            vv= MeasBarViewData.Values["AudioInputRanging"];
            if (vv != null)
            {
                AddValue(vv);
            }
            vv = MeasBarViewData.Values["AudioAtten"];
            if (vv != null)
            {
                AddValue(vv);
            }
        }
    }

    [View(typeof(MeasBarBlockEView))]
    internal class AudioMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public AudioMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType()==typeof(AudioMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// This method is private here, unlike in the sibling blocks, so only this class's
        /// constructor can run it.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();

            AddFilters();
        }

        /// <summary>
        /// Adds up to six values in this order: the low-pass annotation and LPFilter, the high-pass
        /// annotation and HPFilter, then BPFilter and Deemphasis. Each null lookup is skipped on
        /// its own, so a missing annotation does not drop its filter value.
        /// </summary>
        private void AddFilters()
        {
            IViewValue vv = MeasBarViewData.Values["LowpassFilterAnnotation"];
            if (vv!=null)
            {
                AddValue(vv);
            }
            
            vv = MeasBarViewData.Values["LPFilter"];
            if (vv != null)
            {
                AddValue(vv);
            }

            vv = MeasBarViewData.Values["HighpassFilterAnnotation"];
            if (vv != null)
            {
                AddValue(vv);
            }

            vv = MeasBarViewData.Values["HPFilter"];
            if (vv != null)
            {
                AddValue(vv);
            }

            vv = MeasBarViewData.Values["BPFilter"];
            if (vv != null)
            {
                AddValue(vv);
            }

            vv = MeasBarViewData.Values["Deemphasis"];
            if (vv != null)
            {
                AddValue(vv);
            }
        }
    }

    [View(typeof(MeasBarBlockFView))]
    internal class AudioMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public AudioMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType()==typeof(AudioMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            AddDisplayMode();
        }

        /// <summary>
        /// Adds the DisplayMode value when the lookup yields one; otherwise the block keeps only
        /// its base values.
        /// </summary>
        private void AddDisplayMode()
        {
            IViewValue vv = MeasBarViewData.Values["DisplayMode"];
            if (vv!=null)
            {
                AddValue(vv);
            }
        }
    }
}
