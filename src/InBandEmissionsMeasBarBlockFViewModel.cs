/*
 * Fills block F of the in-band emissions measurement bar with annotation values from the
 * measurement bar view data. The values are added in layout order: frequency/channel key and
 * value, channel number, averaging, sweep number, radio standard and LE PHY, then the measurement
 * method key and value. Radio standard and LE PHY are added only when the BTEDR5 Bluetooth license
 * is present. Any key the view data lacks is skipped, and the rest keep their relative order.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;


using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;

using Keysight.SA.Measurements;
using Agilent.SA.Measurements;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Vsa;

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
            // Initialize runs here only when the object is exactly this type, so a subclass
            // constructor can choose when to run it after its own setup.
            if (this.GetType() == typeof(InBandEmissionsMeasBarBlockFViewModel))
            {
                this.Initialize();
            }
        }

        // Private interface
        private void Initialize()
        {
            // Base setup runs before any annotation of this block is added.
            base.Initialize();

            // Annotations in right order of layout 
            if (this.MeasBarViewData.Values["FreqChannelAnnotationKey"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["FreqChannelAnnotationKey"]);
            }

            // Each lookup yields null when the view data has no such value. The check keeps a null
            // from being added as an annotation.
            if (this.MeasBarViewData.Values["FreqChannel"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["FreqChannel"]);
            }

            if (this.MeasBarViewData.Values["ChannelNum"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["ChannelNum"]);
            }

            // Placed between channel number and sweep number so the averaging annotation keeps
            // that slot in the bar.
            AddAverage();

            if (this.MeasBarViewData.Values["SweepNumber"] != null)
            {
                base.AddValue(this.MeasBarViewData.Values["SweepNumber"]);
            }

            //either non-BLE or BLE server can start the BLE measurement
            if (BluetoothUtilities.IsLicensed(BluetoothType.BTEDR5)) // non-BLE server startup BLE measurement
            {
                // Only reached with the BTEDR5 license. Without it, neither the radio standard nor
                // the LE PHY annotation appears, even if the view data holds them.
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
