/*
 * Capture-time tab view model for code domain power. It gathers the measurement interval, offset
 * and capture interval values. It creates four diagram view models (IQ symbol polar vector, BTS
 * and MS code domain power bar graphs, and symbol power) and exposes them to the view through
 * named values. A dependency on the Radio Device parameter swaps CdpView between the BTS and MS
 * graphs. A dependency on the chip power composite parameter refreshes IsNotAvailableMsgVisible.
 * Each property reads its entry from Values by key, so it depends on Initialize having added that
 * key.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(CdpTimeTabView))]
    internal class CdpTimeTabViewModel : DialogPageViewModelEx
    {
        public CdpTimeTabViewModel(IViewDataEx viewData,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
             // Initialize runs only for this exact type, while Name.GetFunction below is set in
             // every case.
             if (GetType() == typeof(CdpTimeTabViewModel))
             {
                 Initialize(viewData.ValuesInfo);
             }
            
            Name.GetFunction = SoftpanelResources.Methods.CaptureTimeDiagram;
        }
        public NumericParamValue MeasInterval
        {
            // Values must hold a NumericParamValue under this key, or the cast throws.
            get { return (NumericParamValue)Values[NameStrings.MeasInterval]; }
        }

        public NumericParamValue MeasOffset
        {
            get { return (NumericParamValue)Values[NameStrings.MeasOffset]; }
        }

        public EnumParamValue CaptureInterval
        {
            get { return (EnumParamValue)Values[NameStrings.CaptureIntervalScpi]; }
        }

        public bool IsNotAvailableMsgVisible
        {
            // True when IsNormalMode holds false. The stored object is unboxed to bool, so a null
            // or non-bool value throws.
            get { return !(bool)((ParamValue)IsNormalMode).Value; }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize();

            // MeasOffset/MeasInterval directly defined as properties
            ValueUtils.AddValuesByName(this, ViewData);

            // Each diagram gets its own child locator and an empty ValuesInfo, and its result menu
            // is hidden inside this tab.
            CdpIqSymbolPolarVectorViewModel polarViewModel = new CdpIqSymbolPolarVectorViewModel(ViewData,
                new ValuesInfo(), this, ViewLocator.CreateChild("PolarDiagram"), ServiceContext)
                {
                    ShowResultMenu = { IsVisible = false }
                };
            AddValue(new ViewModelValue("PolarView") { Value = polarViewModel });
            // The same graph info, built once for CodeDomainPowerGraph, is shared by the BTS and
            // MS graphs.
            var graphViewInfo = CdpBarGraphViewModelBase.GraphViewInfo.CreateBarGraphViewInfo("CodeDomainPowerGraph", DisplayNameStrings.CodeDomainPower4, true, ViewData);
            var cdpBtsViewModel = new CdpBarGraphBtsViewModel(
                graphViewInfo, ViewData, new ValuesInfo(), this,
                ViewLocator.CreateChild("GraphResultBTSDiagram"), ServiceContext)
                {
                    ShowResultMenu = { IsVisible = false }
                };
            AddValue(new ViewModelValue("CdpView") { Value = cdpBtsViewModel });
            // The MS graph gets no value of its own. It is shown only when the radio device
            // dependency puts it into CdpView.
            var cdpMsViewModel = new CdpBarGraphMsViewModel(
                graphViewInfo, ViewData, new ValuesInfo(), this,
                ViewLocator.CreateChild("GraphResultMSDiagram"), ServiceContext)
                {
                    ShowResultMenu = { IsVisible = false }
                };

            var symbolPowerViewModel = new CdpSymbolPowerViewModel(
                ViewData, this, ViewLocator.CreateChild("SymbolPowerDiagram"), ServiceContext,
                DisplayNameStrings.SymbolPower2) { ShowResultMenu = { IsVisible = false } };
            AddValue(new ViewModelValue("SymbolPowerView") { Value = symbolPowerViewModel });

            // CdpView was added above, so this action can write to it. Whenever Radio Device
            // changes, CdpView points at the BTS graph when the device is Bts and at the MS graph
            // otherwise.
            AddValue(new DependencyValue(Data, "RadioDeviceDependency", "Radio Device")
            {
                ChangedAction = () =>
                {
                    var isRDBts = Data.SafeGetValue<IEnumParameter<RadioDevice>>("Radio Device").Value == RadioDevice.Bts;
                    CdpView.Value = isRDBts ? cdpBtsViewModel : (IViewModel)cdpMsViewModel;
                }
            });

            // All four diagrams become children, including the MS graph that no value holds.
            AddChild(polarViewModel, true);
            AddChild(cdpBtsViewModel, true);
            AddChild(cdpMsViewModel, true);
            AddChild(symbolPowerViewModel, true);

            AddValue(new LocalStringValueEx("IQSymbolPolarVector") { Value = SoftpanelResources.IQSymbolPolarVector });
            AddValue(new LocalStringValueEx("CodeDomainPower") { Value = SoftpanelResources.CodeDomainPower });
            AddValue(new LocalStringValueEx("SymbolPower") { Value = SoftpanelResources.SymbolPower });
            AddValue(new LocalStringValueEx("AcquisitionPoint") { Value = SoftpanelResources.AcquisitionPoint });
             AddValue(new LocalStringValueEx("NotAvailable") { Value = SoftpanelResources.NotAvailableInLongMode });
            // IsNormalMode wraps the chip power composite boolean under its own key. The
            // dependency below is keyed by that parameter's display name and raises a change
            // notice for IsNotAvailableMsgVisible each time the parameter changes.
            this.AddValue(new BooleanParamValue(
              Data.SafeGet<IBooleanParameter>(DisplayNameStrings.ChipPowerComposite), "IsNormalMode"));
            this.AddValue(new DependencyValue(Data, DisplayNameStrings.ChipPowerComposite)
            {
                ChangedAction = () => this.NotifyOfPropertyChange(() => this.IsNotAvailableMsgVisible)
            });
        }

        public ViewModelValue PolarView
        {
            get { return (ViewModelValue) Values["PolarView"]; }
        }

        public ViewModelValue CdpView
        {
            get { return (ViewModelValue)Values["CdpView"]; }
        }

        public ViewModelValue SymbolPowerView
        {
            get { return (ViewModelValue)Values["SymbolPowerView"]; }
        }

        public DependencyValue RadioDeviceDependency
        {
            get { return (DependencyValue)Values["RadioDeviceDependency"]; }
        } 
        
         public LocalStringValueEx IQSymbolPolarVector
        {
            get { return (LocalStringValueEx) Values["IQSymbolPolarVector"]; }
        }

        public LocalStringValueEx CodeDomainPower
        {
            get { return (LocalStringValueEx) Values["CodeDomainPower"]; }
        }

        public LocalStringValueEx SymbolPower
        {
            get { return (LocalStringValueEx)Values["SymbolPower"]; }
        }

        public LocalStringValueEx AcquisitionPoint
        {
            get { return (LocalStringValueEx) Values["AcquisitionPoint"]; }
        }
        
        public LocalStringValueEx NotAvailable
        {
            get { return (LocalStringValueEx) Values["NotAvailable"]; }
        }

        public BooleanParamValue IsNormalMode
        {
            get { return (BooleanParamValue) Values["IsNormalMode"];}
        }

        public DependencyValue ChipPowerComposite
        {
            // Keyed by the display name string, matching the DependencyValue added in Initialize.
            get { return (DependencyValue)Values[DisplayNameStrings.ChipPowerComposite]; }
        }
        
    }
}
