using Keysight.XFramework.Presentation;
using Keysight.XFramework.AutoGesture;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation.Hardkey;
using Keysight.XFramework.Common.WpfExtensions;

using Keysight.SA.Domain;

using Agilent.SA.PlatformDatabase;
using Agilent.SA.PlatformDatabase.Error;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Marker;
using Agilent.SA.PlatformDatabase.Types;
using Agilent.SA.Graph;
using BitUtils;
using Agilent.SA.Hardkeys.Markers;
using Keysight.XFramework.VectorTypes;
using Keysight.XFramework.InstrumentBrowser;
using Keysight.XFramework.Presentation.ListItemConverter;

using Keysight.SA.Measurements;
using Agilent.SA.Measurements;
using Agilent.SA.ModelInterfaces;
using Agilent.SA.PlatformDatabase.AdvancedAmplitude;
using Agilent.SA.ModelInterfaces.AdvancedAmplitude;
using Agilent.SA.MeasUIInterfaces.AmplPanel;
using LicenseInterfaces;
using Agilent.SAPhysics;
using Keysight.XFramework.Presentation.GestureLibrary;
using Agilent.SA.MeasUIInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;

namespace Xsa.Presentation
{
    [View(typeof(InBandEmissionsMeasBarBlockFView))]
    internal class InBandEmissionsMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InBandEmissionsMeasBarBlockFViewModel"/> class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent"></param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public InBandEmissionsMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(InBandEmissionsMeasBarBlockFViewModel))
            {
                this.Initialize();
            }
        }

        // Private interface
        private void Initialize()
        {
            // Each value is added only if the view data has it. The calls run in display order, so
            // reordering them changes the bar layout.
            base.Initialize();

            // Annotations in right order of layout 
            if (this.MeasBarViewData.Values["FreqChannelAnnotationKey"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["FreqChannelAnnotationKey"]);
            }

            if (this.MeasBarViewData.Values["FreqChannel"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["FreqChannel"]);
            }

            if (this.MeasBarViewData.Values["ChannelNum"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["ChannelNum"]);
            }

            // Averaging sits after the channel values and before the sweep number.
            AddAverage();

            if (this.MeasBarViewData.Values["SweepNumber"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["SweepNumber"]);
            }

            //either non-BLE or BLE server can start the BLE measurement
            if (BluetoothUtilities.IsLicensed(BluetoothType.BTEDR5)) // non-BLE server startup BLE measurement
            {
                // Radio standard and LE PHY values are shown only when the Bluetooth BTEDR5
                // license is present.
                if (this.MeasBarViewData.Values["RadioStandardAnnotation"] != null)
                {
                    base.AddValue(this.MeasBarViewData.Values["RadioStandardAnnotation"]);
                }
                if (this.MeasBarViewData.Values["LEPhy"] != null)
                {
                    base.AddValue(this.MeasBarViewData.Values["LEPhy"]);
                }
            }

            if (this.MeasBarViewData.Values["MeasMethodAnnotationKey"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["MeasMethodAnnotationKey"]);
            }

            if (this.MeasBarViewData.Values["MeasMethod"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["MeasMethod"]);
            }
        }
    }
}
