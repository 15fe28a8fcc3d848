using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Windows.Media.Imaging;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal partial class IProbeShowAdapterViewModel : ProbeShowAdapterViewModel
    {
        public IProbeShowAdapterViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(IProbeShowAdapterViewModel))
            {
                Initialize();
            }

            // The title is set whether or not this exact type ran Initialize.
            Name.Value = SoftpanelResources.TitleProbeI;
        }

        /// <summary>
        /// Converts the I-port adapter bitmaps into WPF images once, at construction.
        /// </summary>
        protected void Initialize()
        {
            BitmapKeysight1153 = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Adapter_Keysight_Dynamic_I);
            BitmapApplied = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Adapter_Applied_I);
            BitmapFactory = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Adapter_Factory_I);
        }

    }
}
