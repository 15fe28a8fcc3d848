/*
 * Sets up occupied-bandwidth view models for five standards, each a subclass of ObwViewModel. Each
 * constructor calls Initialize only when the object is exactly that class. Initialize builds the
 * view data with UsingExtGainBtsMs set, adds the standard's measurement-standard values to
 * MeasSetup, runs base.Initialize and then recalls the saved user view state. Each class also
 * replaces the Meas Setup hardkey panel with its own. The MSR variant additionally starts from
 * ConfigValuesInfo, adds a carrier trace graph to MeasSetup, and supplies its own save and recall
 * view models.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Obw
{
    public class OnexEvObwViewModel : ObwViewModel
    {
        public OnexEvObwViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // The exact-type check leaves initialization to any further subclass, so Initialize
            // runs once.
            if (this.GetType() == typeof(OnexEvObwViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            // The same UsingExtGainBtsMs flag is set in all five view models.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new CommonObwViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();
            // Standard-specific values must be added to MeasSetup after ViewData exists and before
            // base.Initialize builds on it.
            OnexEvMeasStandardViewData.AddMeasStandardViewData(this.ViewData.MeasSetup);


            base.Initialize();
            // RecallUserViewState runs only after base.Initialize has finished.
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new OnexEvObwMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext),
                true, false);
        }
    }//end of OnexEvObwViewModel


    public class CmmbObwViewModel : ObwViewModel
    {
        public CmmbObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(CmmbObwViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new CommonObwViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();
            // Same order as the other standards: view data, standard values, base initialization,
            // then recall.
            CmmbMeasStandardViewData.AddMeasStandardViewData(this.ViewData.MeasSetup);

            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new CmmbObwMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext),
                true, false);
        }

    }//end of CmmbObwViewModel


    public class IsdbtObwViewModel : ObwViewModel
    {
        public IsdbtObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(IsdbtObwViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new CommonObwViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();
            // Same sequence with the ISDB-T measurement-standard values.
            IsdbtMeasStandardViewData.AddMeasStandardViewData(this.ViewData.MeasSetup);

            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new IsdbtObwMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext),
                true, false);
        }

    }//end of IsdbtObwViewModel

    public class WimaxOfdmaObwViewModel : ObwViewModel
    {
        public WimaxOfdmaObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WimaxOfdmaObwViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new CommonObwViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();

            // Same sequence with the WiMAX OFDMA measurement-standard values.
            WimaxOfdmaMeasStandardViewData.AddMeasStandardViewData(this.ViewData.MeasSetup);

            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new WimaxOfdmaObwMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext),
                true, false);
        }
    }//end of WimaxOfdmaObwViewModel

    public class MsrObwViewModel : ObwViewModel
    {
        public MsrObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(MsrObwViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            // MSR starts from ConfigValuesInfo() rather than an empty ValuesInfo, and this same
            // info is passed to the trace graph below.
            var info = ConfigValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);

            // MSR uses MsrObwViewData instead of CommonObwViewData.
            this.ViewData = new MsrObwViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();
            MsrMeasStandardViewData.AddMeasStandardViewData(this.ViewData.MeasSetup, false);

            // The graph reads this.ViewData, so it is created only after ViewData is assigned. It
            // is registered in MeasSetup's ViewModels before base.Initialize runs.
            this.ViewData.MeasSetup.ValuesInfo.ViewModels.Add("Graph", CreateTraceDataForCarrierSetup(info));

            base.Initialize();
            this.RecallUserViewState();
        }

        protected IViewModel CreateTraceDataForCarrierSetup(ValuesInfo info)
        {
            // The carrier-setup graph shows result 1 with its menu drop-down hidden.
            var traceDataViewModel = new ObwTraceViewModel(this.ViewData, info,
                this, this.ViewLocator.CreateChild("Graph"),
                this.ServiceContext) { ResultNumber = 1, IsMenuDropDownVisible = false };
            return traceDataViewModel;
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(
                new MsrObwMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext),
                true, false);
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // childName is not used; the MSR save and recall view models are built from this view
            // model's ViewData, and recall is given false.
            return new MsrSaveViewModel(this.ViewData, this);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new MsrRecallViewModel(this.ViewData, this, false);
        }
    }//end of MsrObwViewModel

}//end of Xsa.Presentation.Obw
