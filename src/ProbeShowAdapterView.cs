using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows.Media.Imaging;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(ProbeShowAdapterView))]
    internal abstract class ProbeShowAdapterViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Set by the subclass constructors and read in Activated. It must therefore be assigned
        /// before the page is first activated.
        /// </summary>
        protected BbiqProbeCalType _probeType;

        public BitmapImage AdapterImage { get; set; }

        /// <summary>
        /// The base is abstract, so its own type check never matches. Each concrete subclass runs
        /// Initialize itself, so Initialize runs once and only for the most derived type.
        /// </summary>
        public ProbeShowAdapterViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(ProbeShowAdapterViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.ShowAdapter;

            // Starts empty; Activated fills it with the instruction text for the current probe.
            var AdapterInstr = new LocalStringValueEx("AdapterInstr")
            {
                Value = "",
            };
            this.AddValue(AdapterInstr);
        }

        public LocalStringValue AdapterInstr
        {
            get { return (LocalStringValue)this.Values["AdapterInstr"]; }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Cast with as; this depends on Initialize having added "AdapterInstr" as a
            // LocalStringValueEx.
            LocalStringValueEx EtAdapterInstr = this.Values["AdapterInstr"] as LocalStringValueEx;

            // Active probes choose between the special 1153 model and the 113x family. Every other
            // probe type gets the passive adapter text and image.
            if (BbiqCalUtils.IsActiveProbe(_probeType))
            {
                if (BbiqCalUtils.IsSpecialProbeModel(_probeType))
                {
                    EtAdapterInstr.Value = SoftpanelResources.BbiqProbeCalActiveAdapter1153;
                    AdapterImage = BbiqCalUtils.BitmapToBitmapImage((System.Drawing.Image)(ImageResources.Bbiq_Probe_Active_Adapter_1153));
                }
                else
                {
                    EtAdapterInstr.Value = SoftpanelResources.BbiqProbeCalActiveAdapter113x;
                    AdapterImage = BbiqCalUtils.BitmapToBitmapImage((System.Drawing.Image)(ImageResources.Bbiq_Probe_Active_Adapter_113x));
                }
            }
            else
            {
                EtAdapterInstr.Value = SoftpanelResources.BbiqProbeCalPassiveAdapter;
                AdapterImage = BbiqCalUtils.BitmapToBitmapImage((System.Drawing.Image)(ImageResources.Bbiq_Probe_Passive_Adapter));
            }
            // AdapterImage is a plain auto-property, so the view is told about the new image
            // explicitly.
            NotifyOfPropertyChange("AdapterImage");
        }
    }

    [View(typeof(ProbeShowAdapterView))]
    internal class IProbeShowAdapterViewModel : ProbeShowAdapterViewModel
    {
        public IProbeShowAdapterViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(IProbeShowAdapterViewModel))
            {
                Initialize();
            }
            // Assigned after Initialize; Initialize does not read the probe type, so this order
            // works.
            _probeType = BbiqProbeCalType.ModeI;
        }
    }

    [View(typeof(ProbeShowAdapterView))]
    internal class QProbeShowAdapterViewModel : ProbeShowAdapterViewModel
    {
        public QProbeShowAdapterViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(QProbeShowAdapterViewModel))
            {
                Initialize();
            }
            _probeType = BbiqProbeCalType.ModeQ;
        }
    }
}
