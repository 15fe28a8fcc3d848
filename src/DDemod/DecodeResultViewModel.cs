using System;
using System.Windows.Controls;
using System.Windows;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// DecodeResultViewModel
    /// </summary>
    [View(typeof(DecodeResultView))]
    public class DecodeResultViewModel : DDemodMetricsResultViewModelBase
    {
        #region Constant
        private const string DecodeBitsDataText = "Decode Bits Data";

        private const string ColonText = ":";
        private const string SlashText = "/";
        private const string LeftParentheseText = "(";
        private const string RightParentheseText = ")";
        #endregion

        private SAListParameter<float> _traceDecodeBits;
        private IDoubleParameter _per;
        private IDoubleParameter _errPacketCount;
        private IDoubleParameter _totalPacketNum;
        private IEnumParameter _displayBitsFormat;

        /// <summary>
        /// Gets or sets the decode bits data.
        /// </summary>
        public BitDataContainer DecodeBits { get; set; }

        /// <summary>
        /// Gets or sets the first line BER information.
        /// </summary>
        public BerLineTextInfo BerLineInfo1 { get; set; }

        /// <summary>
        /// Gets or sets the second line BER information.
        /// </summary>
        public BerLineTextInfo BerLineInfo2 { get; set; }

        /// <summary>
        /// Gets or sets the third line BER information.
        /// </summary>
        public BerLineTextInfo BerLineInfo3 { get; set; }

        /// <summary>
        /// Gets or sets the fourth line BER information.
        /// </summary>
        public BerLineTextInfo BerLineInfo4 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodeResultViewModel" /> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent. </param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="traceData">The trace data.</param>
        /// <param name="traceFormat">The trace format.</param>
        /// <param name="isCascadingResultMenu">if set to <c>true</c> this instance is cascading result menu.</param>
        public DecodeResultViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            TraceDataType traceData,
            TraceFormatType traceFormat,
            bool isCascadingResultMenu = true) :
                base(viewData, parent, viewLocator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            ResultName = "Decode Results";
            // Initialize runs here only when this is the exact runtime type, so a derived class's
            // constructor body is not preceded by a full initialization.
            if (GetType() == typeof(DecodeResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Keys must match the measurement's parameter names exactly, including their spelling
            // as written.
            _traceDecodeBits = Data.SafeGet<SAListParameter<float>>("ResDecodeBitsV");
            _per = Data.SafeGet<IDoubleParameter>("ResPacketErrorRatio");
            _errPacketCount = Data.SafeGet<IDoubleParameter>("ResErrorPacketNum");
            _totalPacketNum = Data.SafeGet<IDoubleParameter>("ResTotalPactketNum");
            _displayBitsFormat = Data.SafeGet<IEnumParameter>("DisplayBitsFormat");

            BerLineInfo1 = new BerLineTextInfo();
            BerLineInfo2 = new BerLineTextInfo();
            BerLineInfo3 = new BerLineTextInfo();
            BerLineInfo4 = new BerLineTextInfo();
            // Starts at 5 blocks of 8 bits (40 bits per line) until the view width recomputes the
            // block count.
            DecodeBits = new BitDataContainer(DecodeBitsDataText)
            {
                NumOfBlocksPerLine = 5,
                NumOfBitsPerBlock = 8
            };

            // Window Title
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.DecodeResults);
            Name.GetFunction = SoftpanelResources.Methods.DecodeResults;
        }

        protected override void Activated(object view)
        {
            // Blocks per line come from the width: 560 px gives floor(500 / 100) = 5. Any width
            // below 160 px gives 0 or less. The count is set before base.Activated so the base
            // activation already sees it.
            DecodeBits.NumOfBlocksPerLine = (int)System.Math.Floor((View.ActualWidth - 60) / 100);

            base.Activated(view);
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();

            // The BER lines are updated first, then the bit table.
            UpdateBerResult();
            // The enum value is cast to BitsFormatType to choose between the decimal and hex bit
            // strings.
            UpdateDecodeBits(_traceDecodeBits.Value, (BitsFormatType)_displayBitsFormat.Value);
        }

        /// <summary>
        /// Updates the result of the Bit error rate.
        /// </summary>
        private void UpdateBerResult()
        {
            // First line.
            BerLineInfo1.LabelText = string.Empty;
            BerLineInfo1.SeperatorText1 = string.Empty;
            BerLineInfo1.RatioText = string.Empty;
            BerLineInfo1.SeperatorText2 = string.Empty;
            // This heading line puts its labels in the same slots as the counts on the PER line
            // below, so they line up.
            BerLineInfo1.ErrorNumText = "Error Packets";
            BerLineInfo1.SeperatorText3 = SlashText;
            BerLineInfo1.TotalNumText = "Total Packets";
            BerLineInfo1.SeperatorText4 = string.Empty;

            // Second line.
            BerLineInfo2.LabelText = "PER";
            BerLineInfo2.SeperatorText1 = ColonText;
            // PER, error count and total count each show "---" independently when their own value
            // is unavailable.
            BerLineInfo2.RatioText = GetRatioPercentText();
            BerLineInfo2.SeperatorText2 = LeftParentheseText;
            BerLineInfo2.ErrorNumText = GetErrPacketNumText();
            BerLineInfo2.SeperatorText3 = SlashText;
            BerLineInfo2.TotalNumText = GetTotalPacketNumText();
            BerLineInfo2.SeperatorText4 = RightParentheseText;

            // Third line.
            BerLineInfo3.LabelText = string.Empty;
            BerLineInfo3.SeperatorText1 = string.Empty;
            BerLineInfo3.RatioText = string.Empty;
            BerLineInfo3.SeperatorText2 = string.Empty;
            // This heading line pairs with the BER line below, in the same way the packet headings
            // pair with the PER line.
            BerLineInfo3.ErrorNumText = "Error Bits";
            BerLineInfo3.SeperatorText3 = SlashText;
            BerLineInfo3.TotalNumText = "Total Bits";
            BerLineInfo3.SeperatorText4 = string.Empty;

            // 4th line
            BerLineInfo4.LabelText = "BER";
            BerLineInfo4.SeperatorText1 = ColonText;
            BerLineInfo4.RatioText = "1.0%";
            BerLineInfo4.SeperatorText2 = LeftParentheseText;
            BerLineInfo4.ErrorNumText = "100";
            BerLineInfo4.SeperatorText3 = SlashText;
            BerLineInfo4.TotalNumText = "10000";
            BerLineInfo4.SeperatorText4 = RightParentheseText;

            // The four objects are changed in place, so the change must be announced for the bound
            // BerResult controls to receive the new texts.
            NotifyOfPropertyChange(() => BerLineInfo1);
            NotifyOfPropertyChange(() => BerLineInfo2);
            NotifyOfPropertyChange(() => BerLineInfo3);
            NotifyOfPropertyChange(() => BerLineInfo4);
        }

        /// <summary>
        /// Gets the ratio percent text.
        /// </summary>
        /// <returns>Ratio percent text is gotten</returns>
        private string GetRatioPercentText()
        {
            // "---" for NaN or any value of -999 or below (value + 999 under double.Epsilon).
            // Otherwise 0.0123 gives "1.23  %", with two spaces, because " %" already starts with
            // one.
            return (double.IsNaN(_per.Value) || ((_per.Value + 999) < double.Epsilon))
                       ? "---"
                       : string.Format("{0} {1}", (_per.Value * 100.0).ToString("F2"), " %");
        }

        /// <summary>
        /// Gets the error packet number text.
        /// </summary>
        /// <returns>Error Packet Number is gotten</returns>
        private string GetErrPacketNumText()
        {
            // F0 rounds to whole packets: 12.6 shows as "13". NaN or -999 and below shows "---".
            return (double.IsNaN(_errPacketCount.Value) || ((_errPacketCount.Value + 999) < double.Epsilon))
                       ? "---"
                       : string.Format("{0:F0}", _errPacketCount.Value);
        }

        /// <summary>
        /// Gets the total packet number text.
        /// </summary>
        /// <returns>Total Packet Number is gotten</returns>
        private string GetTotalPacketNumText()
        {
            // The same rule as the error count: NaN or -999 and below shows "---", and other
            // values are rounded to whole packets.
            return (double.IsNaN(_totalPacketNum.Value) || ((_totalPacketNum.Value + 999) < double.Epsilon))
                       ? "---"
                       : string.Format("{0:F0}", _totalPacketNum.Value);
        }

        /// <summary>
        /// Updates the bits result.
        /// </summary>
        /// <param name="bitsData">The bits data.</param>
        /// <param name="formatType">Display Format Type</param>
        private void UpdateDecodeBits(SAListValue<float> bitsData, BitsFormatType formatType)
        {
            // Only Dec selects the decimal generator. Every other format value falls through to
            // hex.
            if (formatType == BitsFormatType.Dec)
            {
                DDemodDisplayUtils.GenerateBitsString(DecodeBits, bitsData, 0, 0, false);
            }
            else
            {
                DDemodDisplayUtils.GenerateBitsStringHex(DecodeBits, bitsData, 0, 0, false);
            }

            // DecodeBits is never reassigned, so the change must be announced for the bit table to
            // redraw.
            NotifyOfPropertyChange(() => DecodeBits);
        }

        [Binding]
        public void this_SizeChanged(object sender, System.EventArgs e)
        {
            // Uses the same width formula as Activated. Nothing is announced here, so the new
            // count shows only on the next Refresh.
            DecodeBits.NumOfBlocksPerLine = (int)System.Math.Floor((View.ActualWidth - 60) / 100);
        }
    }
}
