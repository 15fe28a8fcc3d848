/*
 * Assembles the Meas Setup hardkey panel for digital demodulation by adding one child panel per
 * settings area: settings, an optional measurement standard, meas time, demod, an optional decode
 * panel, limits and global. Constructor flags choose which optional children exist, and some flags
 * are forwarded to children. Each child gets a locator from ViewLocator.CreateChild under a fixed
 * name and its own part of the DDemodMeasSetupViewData. When a measurement standard panel exists,
 * SelectionChanging always steers selection to it.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    public class MeasSetupMainPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Stays null unless _isSupportMeasStd is true during Initialize, and SelectionChanging
        /// branches on it.
        /// </summary>
        private ModelViewModelBase _measStdVm = null;

        private bool _isSupportMeasStd;
        private bool _isSupportDecode;
        private bool _isSupportSyncPattern;
        private bool _isPresetToStdDialog;

        public MeasSetupMainPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSupportMeasStd = false, bool isSupportDecode = false, bool isSupportSyncPattern = false, bool isPresetToStdDialog = false)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The flags must be stored before Initialize runs, because Initialize reads all four.
            _isSupportMeasStd = isSupportMeasStd;
            _isSupportDecode = isSupportDecode;
            _isSupportSyncPattern = isSupportSyncPattern;
            _isPresetToStdDialog = isPresetToStdDialog;

            // Only an instance of exactly this type initializes here; a subclass runs the
            // constructor without Initialize and has to call it itself.
            if (this.GetType() == typeof(MeasSetupMainPanelViewModel))
            {
                this.Initialize();
            }

        }

        protected void Initialize()
        {
            // The base setup runs first, before any child panel is added.
            base.Initialize();

            // The cast throws InvalidCastException if the view data is a different type; every
            // child below reads one of its parts.
            var vmSpecificViewData = (DDemodMeasSetupViewData)ViewData;

            // Settings for this measurement.
            MeasSetupSettingsPanelViewModel measSetupSettingsPanelViewModel 
                = new MeasSetupSettingsPanelViewModel(vmSpecificViewData.SettingsViewData,
                                                                                      this,
                                                                                      ViewLocator.CreateChild("Settings"),
                                                                                      ServiceContext);
            AddChild(measSetupSettingsPanelViewModel, defaultLeaf: true);
                                                                                      
            if (_isSupportMeasStd)
            {
                MeasStdPanelViewModel measStdVm = new MeasStdPanelViewModel(vmSpecificViewData.MeasStandard,
                                                                            this,
                                                                            ViewLocator.CreateChild("Meas Standard"),
                                                                            ServiceContext,
                                                                            _isPresetToStdDialog);
                _measStdVm = measStdVm;
                AddChild(measStdVm);
            }

            // Meas Time parameters
            MeasTimePanelViewModel measTimeVm = new MeasTimePanelViewModel(vmSpecificViewData.MeasTime,
                                                                           this,
                                                                           ViewLocator.CreateChild("Meas Time"),
                                                                           ServiceContext,
                                                                           _isSupportSyncPattern);
            AddChild(measTimeVm);

            // The demod panel receives the whole view data rather than a part, because it reads
            // the Demod and Advanced parts itself.
            DemodPanelViewModel demodVm = new DemodPanelViewModel(vmSpecificViewData,
                                                          this,
                                                          ViewLocator.CreateChild("Demod"),
                                                          ServiceContext);
            // The sync-pattern flag is passed as the second AddChild argument, where other calls
            // give defaultLeaf by name.
            AddChild(demodVm, _isSupportSyncPattern);

            if (_isSupportDecode)
            {
                DecodePanelViewModel decodeVm = new DecodePanelViewModel(vmSpecificViewData.Decode,
                                                                         this,
                                                                         ViewLocator.CreateChild("Decode"),
                                                                         ServiceContext);
                AddChild(decodeVm);
            }

            // Limits parameters
            if (ViewData.Data.Name == "DDEMod")
            {
                LimitsPanelViewModel limitsVm = new LimitsPanelViewModel(vmSpecificViewData.Limits,
                                                                               this,
                                                                               ViewLocator.CreateChild("Limits"),
                                                                               ServiceContext);
                AddChild(limitsVm);
            }
            else
            {
                ResultLimitsPanelViewModel limitsVm = new ResultLimitsPanelViewModel(vmSpecificViewData.Limits,
                                                                               this,
                                                                               ViewLocator.CreateChild("Limits"),
                                                                               ServiceContext);
                AddChild(limitsVm);
            }

            // Global parameters
            GlobalPanelViewModel globalVm = new GlobalPanelViewModel(vmSpecificViewData.Global,
                                                                     this,
                                                                     ViewLocator.CreateChild("Global"),
                                                                     ServiceContext);
            AddChild(globalVm);

            // The panel name is supplied through a function, so the resource text is read when
            // requested rather than fixed here.
            this.Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        /// <summary>
        /// The previous selection is ignored when a measurement standard panel exists: its locator
        /// is returned each time. Otherwise the base class decides.
        /// </summary>
        protected override Locator SelectionChanging(Locator previousSelection)
        {
            if (_measStdVm != null)
            {
                return _measStdVm.ViewLocator;
            }
            else
            {
                return base.SelectionChanging(previousSelection);
            }
        }
    }
}
