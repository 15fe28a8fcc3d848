/*
 * Fills block F of the Tx Analysis measurement bar with values looked up by key in the bar's view
 * data. The keys cover the frequency channel annotation and value, averaging, the channel number,
 * the radio standard annotation and value, the LE PHY, and the packet type annotation and value.
 * Values are appended in that fixed order after the base initialization, and any key whose lookup
 * returns null is skipped. The packet type values come from PacketTypeViewData, so they appear
 * only if it has been merged into the view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(TxAnalysisMeasBarBlockFView))]
    class TxAnalysisMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public TxAnalysisMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The type check makes Initialize run only when this exact class is constructed, not
            // when a derived class is.
            if(GetType() == typeof(TxAnalysisMeasBarBlockFViewModel))
                Initialize();
        }

        private void Initialize()
        {
            // Base setup runs first; the values below are appended after whatever it adds.
            base.Initialize();
            if (MeasBarViewData.Values["FreqChannelAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["FreqChannelAnnotationKey"]);
            }
            if (MeasBarViewData.Values["FreqChannel"] != null)
            {
                AddValue(MeasBarViewData.Values["FreqChannel"]);
            }
            // Averaging is added unconditionally, between the frequency channel and the channel
            // number.
            AddAverage();
            if (MeasBarViewData.Values["ChannelNum"] != null)
            {
                AddValue(MeasBarViewData.Values["ChannelNum"]);
            }
            if (MeasBarViewData.Values["RadioStandardAnnotation"] != null)
            {
                AddValue(MeasBarViewData.Values["RadioStandardAnnotation"]);
            }
            if (MeasBarViewData.Values["RadioStd"] != null)
            {
                AddValue(MeasBarViewData.Values["RadioStd"]);
            }
            if (MeasBarViewData.Values["LEPhy"] != null)
            {
                AddValue(MeasBarViewData.Values["LEPhy"]);
            }
            if (MeasBarViewData.Values["PacketTypeAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["PacketTypeAnnotationKey"]);
            }
            if (MeasBarViewData.Values["UIacketType"] != null)
            {
                AddValue(MeasBarViewData.Values["UIacketType"]);
                // The cascading tree is added together with "UIacketType" without a null check of
                // its own. Both are added by PacketTypeViewData, so whenever the first key is
                // present the second one is too.
                AddValue(MeasBarViewData.Values[PacketTypeViewData.PackeTypeCascadingInfoValue]);
            }
        }
    }
}
