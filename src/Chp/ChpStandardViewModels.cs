/*
 * Defines channel power view models for several standards. Each is a ChpViewModel subclass that
 * differs only in its setup data helper, its hardkey panel and, for three of them, its marker
 * settings. Every Initialize follows the same order: build a ValuesInfo with UsingExtGainBtsMs
 * set, create and initialize CommonChannelPowerViewData, let the standard's helper add values to
 * ViewData.MeasSetup, run the base Initialize, then recall the saved user view state. The
 * constructor guard runs Initialize only for the exact class, so any further subclass makes its
 * own call.
 */
namespace Xsa.Presentation.Chp
{
    #region Usings
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Collections.Generic;
    using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;

    #endregion Usings

    /// <summary>
    /// Its Initialize hides the base one and calls it explicitly partway through setup.
    /// </summary>
    public class DvChpViewModel : ChpViewModel
    {
        #region Constructors

        public DvChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact class is built, so it runs once per object.
            if (this.GetType() == typeof(DvChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            // The UsingExtGainBtsMs flag reaches the view data through MiscItems.
            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            // ViewData is assigned before base.Initialize, and the AddMeasSetupHardkeyPanel
            // override below reads ViewData.MeasSetup.
            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // The standard-specific values are added to MeasSetup before base.Initialize runs.
            DvMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            // Runs last, after every setup step above.
            this.RecallUserViewState();
        }
        /// <summary>
        /// Adds this standard's hardkey panel, bound to MeasSetup under a child locator named
        /// MeasSetup.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DvChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }
        #endregion Methods
    }

    /// <summary>
    /// Uses the same setup sequence as DvChpViewModel, with the Dcatv setup data and hardkey panel.
    /// </summary>
    public class DcatvChpViewModel : ChpViewModel
    {
        #region Constructors

        public DcatvChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(DcatvChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            // The same CommonChannelPowerViewData type as the other standards is used. Only the
            // helper on the next step differs.
            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            DcatvMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }
        /// <summary>
        /// Adds the Dcatv hardkey panel over the shared MeasSetup data.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DcatvChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        #endregion Methods
    }

    /// <summary>
    /// Uses the same setup sequence, with the Dtmb setup data and panel, and also restricts the
    /// marker settings.
    /// </summary>
    public class DtmbChpViewModel : ChpViewModel
    {
        #region Constructors

        public DtmbChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(DtmbChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // The Dtmb values go into MeasSetup before base.Initialize.
            DtmbMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new DtmbChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        /// <summary>
        /// Builds the marker settings from the measurement's data dictionary instead of the base
        /// factory.
        /// </summary>
        protected override MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var mgr = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);

            // Only these three marker types are offered.
            var modes = new List<object> {
                MarkerType.Normal,
                MarkerType.Delta,
                MarkerType.DeltaPair
            };

            // DeltaPair is passed as the default mode. The zero-delta action and marker X keys are
            // registered next, against the same dictionary.
            mgr.RegisterMarkerModeKey("MarkerTypeEnum", modes, MarkerType.DeltaPair, null);
            mgr.RegisterZeroDeltaKey("ZeroDeltaAction");
            mgr.RegisterMarkerXKey("MarkerXValue");

            return mgr;
        }

        #endregion Methods
    }

    /// <summary>
    /// Uses the same setup and marker settings as DtmbChpViewModel, with the Cmmb setup data and
    /// panel.
    /// </summary>
    public class CmmbChpViewModel : ChpViewModel
    {
        #region Constructors

        public CmmbChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(CmmbChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // The Cmmb values go into MeasSetup before base.Initialize.
            CmmbMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new CmmbChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        /// <summary>
        /// Offers the same three marker types with DeltaPair as the default, plus the same
        /// zero-delta and marker X keys as DtmbChpViewModel.
        /// </summary>
        protected override MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var mgr = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);

            var modes = new List<object> {
                MarkerType.Normal,
                MarkerType.Delta,
                MarkerType.DeltaPair
            };

            mgr.RegisterMarkerModeKey("MarkerTypeEnum", modes, MarkerType.DeltaPair, null);
            mgr.RegisterZeroDeltaKey("ZeroDeltaAction");
            mgr.RegisterMarkerXKey("MarkerXValue");

            return mgr;
        }

        #endregion Methods
    }

    /// <summary>
    /// Uses the same setup and marker settings as DtmbChpViewModel, with the Isdbt setup data and
    /// panel.
    /// </summary>
    public class IsdbtChpViewModel : ChpViewModel
    {
        #region Constructors

        public IsdbtChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(IsdbtChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // The Isdbt values go into MeasSetup before base.Initialize.
            IsdbtMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new IsdbtChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        /// <summary>
        /// Offers Normal, Delta and DeltaPair with DeltaPair as the default, and registers the
        /// zero-delta and marker X keys.
        /// </summary>
        protected override MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var mgr = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);

            var modes = new List<object> {
                MarkerType.Normal,
                MarkerType.Delta,
                MarkerType.DeltaPair
            };

            mgr.RegisterMarkerModeKey("MarkerTypeEnum", modes, MarkerType.DeltaPair, null);
            mgr.RegisterZeroDeltaKey("ZeroDeltaAction");
            mgr.RegisterMarkerXKey("MarkerXValue");

            return mgr;
        }

        #endregion Methods
    }

    /// <summary>
    /// Uses the same setup sequence as DvChpViewModel, with the WimaxOfdma setup data and hardkey
    /// panel, and no marker override.
    /// </summary>
    public class WimaxOfdmaChpViewModel : ChpViewModel
    {
        #region Constructors

        public WimaxOfdmaChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WimaxOfdmaChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            ValuesInfo viewInfo = new ValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            ViewData = new CommonChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // The WimaxOfdma values go into MeasSetup before base.Initialize.
            WimaxOfdmaMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup);

            base.Initialize();

            this.RecallUserViewState();
        }
        /// <summary>
        /// Adds the WimaxOfdma hardkey panel over the shared MeasSetup data.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new WimaxOfdmaChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        #endregion Methods
    }
}
