/*
 * Backs a dialog page that combines a polar vector trace, a code domain power bar graph and an EVM
 * trace with measurement interval settings and localized captions. The constructor runs Initialize
 * only for this exact class. Initialize builds the child view models, stores each under a named
 * key in Values and registers it as a child, and the typed properties read those entries back by
 * key. A dependency on the Radio Device parameter swaps which bar graph model the CdpView entry
 * holds.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoCaptureTimeDiagramView))]
    public class RhoCaptureTimeDiagramViewModel : DialogPageViewModelEx
    {
        #region public property

        /// <summary>
        /// Initialize below does not add this key, so it must already be in Values, for example
        /// through AddValuesByName, before this getter is read.
        /// </summary>
        public NumericParamValue MeasOffset
        {
            get
            {
                return (NumericParamValue)this.Values["Meas Offset"];
            }
        }

        /// <summary>
        /// As with MeasOffset, the key comes from outside Initialize, and the cast expects the
        /// stored entry to be an EnumParamValue.
        /// </summary>
        public EnumParamValue CaptureInterval
        {
            get
            {
                return (EnumParamValue)this.Values["Frame Capture Interval"];
            }
        }
               
        #endregion

        #region Constructors

        public RhoCaptureTimeDiagramViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed, so a derived class can
            // finish its own setup first but must then call Initialize itself.
            if (this.GetType() == typeof(RhoCaptureTimeDiagramViewModel))
            {
                this.Initialize(viewData.ValuesInfo);
            }
            Name.GetFunction = SoftpanelResources.Methods.CaptureTimeDiagram;
        }

        #endregion

        #region Methods      

        /// <summary>
        /// Must run before the properties below are read, because every key they use, apart from
        /// Meas Offset and Frame Capture Interval, is added here.
        /// </summary>
        protected void Initialize(ValuesInfo valuesInfo)
        {
            this.Initialize();
            this.AddValuesByName(ViewData);

            // The measurement interval starts at 1.
            this.AddValue(new LocalIntValue("MeasInterval") { Value = 1 });

            //Polar Trace View
            RhoPolarTraceViewModel traceViewModel = new RhoPolarTraceViewModel(ViewData, this, ViewLocator.CreateChild("PolarDiagram"), ServiceContext);
            // Each embedded view has its result menu hidden, here and on the CDP and EVM views
            // below.
            traceViewModel.ShowResultMenu.IsVisible = false;
            RhoPolarTraceViewModel polarViewModel = traceViewModel;
            this.AddValue(new ViewModelValue("PolarView") { Value = polarViewModel });

            //Cdp View
            var cdpViewInfo = RhoViewModel.CreateBarGraphViewInfo(ViewData);

            // The BTS and MS bar graphs are built from the same view info, and each gets an empty
            // ValuesInfo; CdpView holds only one of them at a time.
            CdpBarGraphBtsViewModel tempCdpBtsViewModel = new CdpBarGraphBtsViewModel(cdpViewInfo, ViewData, new ValuesInfo(), 
                this, ViewLocator.CreateChild(@"GraphResultBTSDiagram"), ServiceContext);
            tempCdpBtsViewModel.ShowResultMenu.IsVisible = false;
            CdpBarGraphBtsViewModel cdpBtsViewModel = tempCdpBtsViewModel;

            CdpBarGraphMsViewModel tempCdpMsViewModel = new CdpBarGraphMsViewModel(cdpViewInfo, ViewData, new ValuesInfo(), 
                this, ViewLocator.CreateChild(@"GraphResultMSDiagram"), ServiceContext);
            tempCdpMsViewModel.ShowResultMenu.IsVisible = false;
            CdpBarGraphMsViewModel cdpMsViewModel = tempCdpMsViewModel;


            // CdpView starts on the BTS graph until the Radio Device dependency below replaces it.
            this.AddValue(new ViewModelValue("CdpView") { Value = cdpBtsViewModel });

            //EVM View
            var evmViewInfo = RhoViewModel.CreateEvmResultViewInfo(ViewData);
            IqErrorTraceViewModel evmViewModel = new IqErrorTraceViewModel(evmViewInfo, ViewData, this,
                ViewLocator.CreateChild("Evm"), ServiceContext);
            evmViewModel.ShowResultMenu.IsVisible = false;
            this.AddValue(new ViewModelValue("EvmView") { Value = evmViewModel });

            // Watches the Radio Device parameter and reads it again on change. Mobile puts the MS
            // graph in CdpView, and any other device puts the BTS graph back. The lambda captures
            // both local graph models, so they stay reachable after Initialize returns.
            this.AddValue(new DependencyValue(Data, "RadioDeviceDependency", "Radio Device")
            {
                ChangedAction = () =>
                {
                    bool isMobile = Data.SafeGetValue<IEnumParameter<RadioDevice>>("Radio Device").Value == RadioDevice.Mobile;

                    // The cast to IViewModel gives the conditional expression a common type,
                    // because the two graph classes differ.
                    var cdpViewModel = isMobile ? cdpMsViewModel : (IViewModel)cdpBtsViewModel;
                    this.CdpView.Value = cdpViewModel;
                }
            });

            // All four models become children, including whichever CDP graph CdpView is not
            // currently showing.
            this.AddChild(polarViewModel);
            this.AddChild(cdpBtsViewModel);
            this.AddChild(cdpMsViewModel);
            this.AddChild(evmViewModel);

            // Captions are taken from the localized resources and exposed through the string
            // properties below.
            this.AddValue(new LocalStringValueEx("IqMeasuredPolarVector") { Value = SoftpanelResources.IqMeasuredPolarVector });
            this.AddValue(new LocalStringValueEx("CodeDomainPower") { Value = SoftpanelResources.CodeDomainPower });
            this.AddValue(new LocalStringValueEx("EVM") { Value = SoftpanelResources.EVM });   
            this.AddValue(new LocalStringValueEx("AcquisitionPoint") { Value = SoftpanelResources.AcquisitionPoint });     
            this.AddValue(new LocalStringValueEx("MeasIntervalMessage") { Value = SoftpanelResources.RhoCaptureDiagramMessage});
        }

        /// <summary>
        /// Each getter casts the entry stored under its key, so a key or value type changed in
        /// Initialize must be changed in its getter too.
        /// </summary>
        public LocalIntValue MeasInterval
        {
            get
            {
                return (LocalIntValue)this.Values["MeasInterval"];
            }
        }

        public ViewModelValue PolarView
        {
            get
            {
                return (ViewModelValue)this.Values["PolarView"];
            }
        }

        public ViewModelValue CdpView
        {
            get
            {
                return (ViewModelValue)this.Values["CdpView"];
            }
        }

        public ViewModelValue EvmView
        {
            get
            {
                return (ViewModelValue)this.Values["EvmView"];
            }
        }

        public DependencyValue RadioDeviceDependency
        {
            get
            {
                return (DependencyValue)this.Values["RadioDeviceDependency"];
            }
        }

        public LocalStringValueEx IqMeasuredPolarVector
        {
            get
            {
                return (LocalStringValueEx)this.Values["IqMeasuredPolarVector"];
            }
        }

        public LocalStringValueEx CodeDomainPower
        {
            get
            {
                return (LocalStringValueEx)this.Values["CodeDomainPower"];
            }
        }

        public LocalStringValueEx EVM
        {
            get
            {
                return (LocalStringValueEx)this.Values["EVM"];
            }
        }

        public LocalStringValueEx AcquisitionPoint
        {
            get
            {
                return (LocalStringValueEx)this.Values["AcquisitionPoint"];
            }
        }

        public LocalStringValueEx MeasIntervalMessage
        {
            get
            {
                return (LocalStringValueEx)this.Values["MeasIntervalMessage"];
            }
        }
        #endregion
    }
}
