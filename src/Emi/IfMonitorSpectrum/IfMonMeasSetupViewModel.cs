/*
 * Assembles the view models for this measurement's setup panel and its measurement bar. The setup
 * view model casts its view data to the setup view-data type and pairs each child by name with a
 * child locator of the same name. The measurement-bar classes specialize shared EMI blocks by
 * fixing the trace number and detector letter, adding averaging items and swapping in
 * measurement-specific blocks E, F and G. Each constructor runs Initialize only when it is
 * building its exact type.
 */
using System;


using Keysight.SA.Hooks;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Xsa.Presentation;

using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{   
    public class IfMonMeasSetupViewModel : HardkeyPanelViewModelEx
    {
        public IfMonMeasSetupViewModel( IViewDataEx viewData,
                                   IViewModel parent,
                                   Locator viewLocator,
                                   ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps Initialize from running before a subclass's own
            // constructor has finished; a derived class must call Initialize itself.
            if (GetType() == typeof(IfMonMeasSetupViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// This hides rather than overrides the base Initialize, so a call through a base-typed
        /// reference will not reach it; the constructor's direct call is what runs it.
        /// </summary>
        public new void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;

            // This cast throws if the view data is not the setup view-data type, so the two
            // classes must be paired when the panel is created.
            IfMonMeasSetupViewData measSetupViewData = (IfMonMeasSetupViewData)ViewData;            

            AddChild(new IfMonMeasSetupSettingsPanelViewModel(measSetupViewData.GetChild("Settings"), this,
                ViewLocator.CreateChild("Settings", LocatorTokenFlags.None), ServiceContext));

            // The panel is kept in a local variable so its flag can be changed after it has been
            // added.
            EmiMeasStandardPanelViewModel measStandardPanelViewModel = 
                new EmiMeasStandardPanelViewModel(measSetupViewData.GetChild("Meas Standard"), this,
                ViewLocator.CreateChild("Meas Standard", LocatorTokenFlags.None), ServiceContext);
            AddChild(measStandardPanelViewModel);
            // Setting CisprVisible to false affects only this instance, so the shared standard
            // panel type keeps its default for other measurements.
            measStandardPanelViewModel.CisprVisible.Value = false;

            AddChild(new MetersTabViewModel(measSetupViewData.GetChild("Meters"), this,
                ViewLocator.CreateChild("Meters", LocatorTokenFlags.None), ServiceContext));

            AddChild((new SignalListTabViewModel(measSetupViewData.GetChild("SignalList"), this,
                ViewLocator.CreateChild("SignalList", LocatorTokenFlags.None), ServiceContext)));
            
            AddChild(new EmiLimitsPanelViewModel(measSetupViewData.GetChild("Limits"), this,
                ViewLocator.CreateChild("Limits", LocatorTokenFlags.None), ServiceContext));

            AddChild(new TuneListenPanelViewModel(measSetupViewData.GetChild("Tune & Listen"), this,
                ViewLocator.CreateChild("Tune & Listen", LocatorTokenFlags.None), ServiceContext));

            AddChild(new EmiAdvancedPanelViewModel(measSetupViewData.GetChild("Advanced"), this,
                ViewLocator.CreateChild("Advanced", LocatorTokenFlags.None), ServiceContext));

            AddChild(new GlobalPanelViewModel(measSetupViewData.GetChild("Global"), this,
                ViewLocator.CreateChild("Global", LocatorTokenFlags.None), ServiceContext));
        }
    }

    #region MeasBar Selection Related View Model Overrides
    /// <summary>
    /// The View attribute binds this view model to the shared EMI detector block view, so only the
    /// values it supplies change.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(EmiDetectorMeasBarBlockView))]
    internal class IfMonDetectorMeasBarBlockViewModel : EmiDetectorMeasBarBlockViewModel
    {
        public IfMonDetectorMeasBarBlockViewModel(IViewDataEx viewData,
                            IViewModel parent,
                            Locator viewLocator,
                            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(IfMonDetectorMeasBarBlockViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The trace number is fixed at 3, whatever the base class would otherwise compute.
        /// </summary>
        protected override int GetTraceNumber()
        {
            return 3;
        }

        /// <summary>
        /// Every cell gets the same letter, so row 0, column 2 and row 1, column 0 both yield "S".
        /// </summary>
        protected override string GetDetectorModeLetter(int row, int col)
        {
            return "S";
        }
    }

    internal class IfMonMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public IfMonMeasBarBlockFViewModel(IViewDataEx viewData,
                            IViewModel parent,
                            Locator viewLocator,
                            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(IfMonMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// This runs the base setup first, then appends the average hold item and then the average
        /// type item.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddAverageHold();
            AddAverageType();
        }

        /// <summary>
        /// Overriding ViewType renders this block with the MeasBarBlockFView view.
        /// </summary>
        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockFView); }
        }
    }

    internal class IfMonMeasBarViewModel : MeasBarViewModelStandard
    {
        public IfMonMeasBarViewModel(IViewDataEx viewData,
                                    IViewModel parent,
                                    Locator viewLocator,
                                    ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType() == typeof (IfMonMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Block G is added to the tree here after the base setup, whereas blocks E and F come
            // from the override methods below.
            BlockG = new IfMonDetectorMeasBarBlockViewModel(
                ViewData, this, ViewLocator.CreateChild("MeasBar Block G", LocatorTokenFlags.None), ServiceContext);
            AddChild(BlockG);
        }

        protected override IViewModel CreateBlockE()
        {
            return new EmiMeasBarBlockEViewModel(
                ViewData, this, ViewLocator.CreateChild("MeasBarBlockE", LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new IfMonMeasBarBlockFViewModel(
                ViewData, this, ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.None), ServiceContext);
        }
    }
    #endregion
}
