/*
 * Builds the burst information result window for the WLAN EVM measurement. The window holds four
 * burst info tables, one per radio standard family (11ac/11af, 11ah, 11n, 11ax), and exposes four
 * flags, at most one of them true, naming the family of the current standard. Initialize reads the
 * radio standard parameter, creates the four tables as child view models and publishes each as a
 * named value, then registers a dependency on that parameter. Each time the dependency reports a
 * change, RadioStdChangeAction recomputes the flags and raises a change notification for every
 * flag.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof(BurstInfoView))]
    class BurstInfoViewModel : ResultViewModelEx
    {
        #region Members
        /// <summary>
        /// Radio standard parameter read by GetData. It is both the value RadioStdChangeAction
        /// tests and the source that the dependency registered in Initialize watches.
        /// </summary>
        private IEnumParameter _radioStd;
        #endregion Members
        #region Properties

        /// <summary>
        /// Set only by RadioStdChangeAction, and true when the standard is 11ac or 11af. All four
        /// flags stay false until the first change callback, and they are also all false when the
        /// standard matches none of the families.
        /// </summary>
        public Boolean IsAcAf { get; private set; }
        public Boolean Is11N { get; private set; }
        public Boolean IsAh { get; private set; }
        public Boolean IsAx { get; private set; }
        /// <summary>
        /// Each result property looks up the value that Initialize added under the same key string,
        /// so a key renamed in one place must be renamed in the other.
        /// </summary>
        public ViewModelValue AcAfBurstInfoResult { get { return (ViewModelValue)this.Values["AcAfBurstInfoResult"]; } }
        public ViewModelValue AhBurstInfoResult { get { return (ViewModelValue)this.Values["AhBurstInfoResult"]; } }
        public ViewModelValue NBurstInfoResult { get { return (ViewModelValue)this.Values["NBurstInfoResult"]; } }
        public ViewModelValue AxBurstInfoResult { get { return (ViewModelValue)this.Values["AxBurstInfoResult"]; } }
        #endregion Properties

        #region Constructors
        public BurstInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
       : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class can finish its own
            // construction and then call Initialize itself.
            if (this.GetType() == typeof(BurstInfoViewModel))
                this.Initialize();
        }

        #endregion Constructors

        #region Methods
        protected void Initialize()
        {
            base.Initialize();

            string title = SoftpanelResources.BurstInfo1;
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(title);
            this.Name.GetFunction = () => { return title; };

            // Must run before the DependencyValue at the end of this method, which is built from
            // _radioStd.
            GetData();

            // Each table gets its own child locator and result type and has its result menu
            // hidden. It is published under the key that the matching result property reads.
            BurstInfoTableViewModel AcAfModel = new BurstInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("BurstInfoAcAf", LocatorTokenFlags.None), this.ServiceContext,BurstInfoTableViewModel.ResultType.Wlan11ac11af);
            AcAfModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AcAfVvm = new ViewModelValue("AcAfBurstInfoResult");
            AcAfVvm.Value = AcAfModel;
            this.AddValue(AcAfVvm);


            BurstInfoTableViewModel AhModel = new BurstInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("BurstInfoAh", LocatorTokenFlags.None), this.ServiceContext, BurstInfoTableViewModel.ResultType.Wlan11ah);
            AhModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AhVvm = new ViewModelValue("AhBurstInfoResult");
            AhVvm.Value = AhModel;
            this.AddValue(AhVvm);

            BurstInfoTableViewModel NModel = new BurstInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("BurstInfoN", LocatorTokenFlags.None), this.ServiceContext, BurstInfoTableViewModel.ResultType.Wlan11n);
            NModel.ShowResultMenu.IsVisible = false;
            ViewModelValue NVvm = new ViewModelValue("NBurstInfoResult");
            NVvm.Value = NModel;
            this.AddValue(NVvm);

            BurstInfoTableViewModel AxModel = new BurstInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("BurstInfoAx", LocatorTokenFlags.None), this.ServiceContext, BurstInfoTableViewModel.ResultType.Wlan11ax);
            AxModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AxVvm = new ViewModelValue("AxBurstInfoResult");
            AxVvm.Value = AxModel;
            this.AddValue(AxVvm);

            this.AddChild((IViewModel)AcAfModel, true, false);
            this.AddChild((IViewModel)AhModel, true, false);
            this.AddChild((IViewModel)NModel, true, false);
            this.AddChild((IViewModel)AxModel, true, false);
            // RadioStdChangeAction runs whenever the watched radio standard parameter reports a
            // change.
            this.AddValue(new DependencyValue(Data, "RadioDependency", _radioStd) { ChangedAction = RadioStdChangeAction });
        }

        private void GetData()
        {
            this._radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");

        }

        /// <summary>
        /// All flags are cleared first, so a standard that matches no family leaves every flag
        /// false. The checks run in the order 11ac/11af, 11ah, 11n, 11ax, and the first match wins;
        /// for example, an 11ah standard sets only IsAh. All four notifications are raised because
        /// a flag may have gone from true to false as well as from false to true.
        /// </summary>
        private void RadioStdChangeAction()
        {
            Is11N = false;
            IsAcAf = false;
            IsAh = false;
            IsAx = false;

            if (Utilities.Is11ac(_radioStd) || Utilities.Is11af(_radioStd))
            {
                IsAcAf = true;
            }
            else if (Utilities.Is11ah(_radioStd))
            {
                IsAh = true;
            }
            else if (Utilities.Is11n(_radioStd))
            {
                Is11N = true;
            }
            else if (Utilities.Is11ax(_radioStd))
            {
                IsAx = true;
            }
           
            this.NotifyOfPropertyChange(() => Is11N);
            this.NotifyOfPropertyChange(() => IsAcAf);
            this.NotifyOfPropertyChange(() => IsAh);
            this.NotifyOfPropertyChange(() => IsAx);
        }
        #endregion Methods
    }
}
