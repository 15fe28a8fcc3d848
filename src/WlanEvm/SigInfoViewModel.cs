/*
 * Builds the signal information result window for the WLAN EVM measurement, with one signal info
 * table per radio standard family (11ac/11af, 11ah, 11n, 11ax), each its own table view model
 * class. Initialize reads the radio standard parameter, publishes each table under a named value
 * and adds it as a child, then registers a dependency on that parameter. On each change,
 * RadioStdChangeAction recomputes which of the four family flags is set and notifies all of them.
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
    [ViewAttribute(typeof(SigInfoView))]
    class SigInfoViewModel : ResultViewModelEx
    {
        #region Members
        /// <summary>
        /// Radio standard parameter read by GetData. It is both the value the flags are derived
        /// from and the source of the dependency registered in Initialize.
        /// </summary>
        private IEnumParameter _radioStd;
        #endregion Members
        #region Properties

        /// <summary>
        /// Only RadioStdChangeAction writes these flags, and at most one is true at a time. All of
        /// them are false before the first change callback and whenever the standard fits no
        /// family.
        /// </summary>
        public Boolean IsAcAf { get; private set; }
        public Boolean Is11N { get; private set; }
        public Boolean IsAh { get; private set; }
        public Boolean IsAx { get; private set; }
        /// <summary>
        /// Each getter reads the value stored by Initialize under the identical key string, so the
        /// two must stay in step.
        /// </summary>
        public ViewModelValue AcAfSigInfoResult { get { return (ViewModelValue)this.Values["AcAfSigInfoResult"]; } }
        public ViewModelValue AhSigInfoResult { get { return (ViewModelValue)this.Values["AhSigInfoResult"]; } }
        public ViewModelValue NSigInfoResult { get { return (ViewModelValue)this.Values["NSigInfoResult"]; } }
        public ViewModelValue AxSigInfoResult { get { return (ViewModelValue)this.Values["AxSigInfoResult"]; } }
        #endregion Properties

        #region Constructors
        public SigInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
       : base(viewData, parent, locator, serviceContext)
        {
            // Calling Initialize only for this exact type lets a derived class complete its own
            // construction before calling Initialize itself.
            if (this.GetType() == typeof(SigInfoViewModel))
                this.Initialize();
        }

        #endregion Constructors

        #region Methods
        protected void Initialize()
        {
            base.Initialize();

            string title = SoftpanelResources.SignalInfo;
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(title);
            this.Name.GetFunction = () => { return title; };

            // Has to come before the DependencyValue is built, since that value takes _radioStd as
            // its source.
            GetData();

            // Unlike the burst info tables, each family here has a dedicated table class rather
            // than a result type argument. Each table's result menu is hidden, and it is stored
            // under the key its result property reads.
            AcAfSigInfoTableViewModel AcAfModel = new AcAfSigInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SigInfoAcAf", LocatorTokenFlags.None), this.ServiceContext);
            AcAfModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AcAfVvm = new ViewModelValue("AcAfSigInfoResult");
            AcAfVvm.Value = AcAfModel;
            this.AddValue(AcAfVvm);


            AhSigInfoTableViewModel AhModel = new AhSigInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SigInfoAh", LocatorTokenFlags.None), this.ServiceContext);
            AhModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AhVvm = new ViewModelValue("AhSigInfoResult");
            AhVvm.Value = AhModel;
            this.AddValue(AhVvm);

            NSigInfoTableViewModel NModel = new NSigInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SigInfoN", LocatorTokenFlags.None), this.ServiceContext);
            NModel.ShowResultMenu.IsVisible = false;
            ViewModelValue NVvm = new ViewModelValue("NSigInfoResult");
            NVvm.Value = NModel;
            this.AddValue(NVvm);

            AxSigInfoTableViewModel AxModel = new AxSigInfoTableViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SigInfoAx", LocatorTokenFlags.None), this.ServiceContext);
            AxModel.ShowResultMenu.IsVisible = false;
            ViewModelValue AxVvm = new ViewModelValue("AxSigInfoResult");
            AxVvm.Value = AxModel;
            this.AddValue(AxVvm);

            this.AddChild((IViewModel)AcAfModel, true, false);
            this.AddChild((IViewModel)AhModel, true, false);
            this.AddChild((IViewModel)NModel, true, false);
            this.AddChild((IViewModel)AxModel, true, false);
            // Registers RadioStdChangeAction to run whenever the radio standard parameter reports
            // a change.
            this.AddValue(new DependencyValue(Data, "RadioDependency", _radioStd) { ChangedAction = RadioStdChangeAction });
        }

        private void GetData()
        {
            this._radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");

        }

        /// <summary>
        /// Resets every flag, then sets at most one through an ordered chain in which 11ac/11af is
        /// checked first and 11ax last. For example, an 11n standard leaves only Is11N true. Every
        /// flag is notified, since a previously true flag may now be false.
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
