using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// Display View Model for the MonitorSpectrum measurement
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(MonitorSpectrumTraceResultView))]
    public class MsrMonTraceResultViewModel : MonitorSpectrumTraceResultViewModel
    {
        #region Private Data Members

        /// <summary>
        /// Log annotation for carrier
        /// </summary>
        private const string CarrierString = "Carrier";

        /// <summary>
        /// Log annotation for sub-block
        /// </summary>
        private const string SubblockString = "Sub-block ";

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the carrier info for annotations
        /// </summary>
        public CarrierAnnotationsInfo CarrierAnnotationsInfo { get; private set; }

        /// <summary>
        /// Gets the sub-block info for annotations
        /// </summary>
        public SubBlockAnnotationsInfo SubBlockAnnotationsInfo { get; private set; }
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="MsrMonTraceResultViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The measurement data</param>
        /// <param name="info">The values to display info</param>
        /// <param name="parent">The parent</param>
        /// <param name="viewLocator">The view locator</param>
        /// <param name="serviceContext">The service context</param>
        public MsrMonTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, info, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(MsrMonTraceResultViewModel))
            {
                Initialize(info);
            }
        }
        #endregion  // Construction

        #region Overrides

        /// <summary>
        /// Initializes the traces, the carrier and sub-block annotations
        /// and the span and center frequency values.
        /// </summary>
        protected override void InitializeTraces()
        {
            base.InitializeTraces();
            // Annotation buffers are fixed at 100 carriers and 2 sub-blocks; the update loops
            // index into them, so NumOfCarriers above 100 would overrun.
            this.CarrierAnnotationsInfo = new CarrierAnnotationsInfo(100);
            this.SubBlockAnnotationsInfo = new SubBlockAnnotationsInfo(2);
            // The annotation info objects must exist before these attributes are registered,
            // because their change actions write Visible on them.
            this.InitializeCarrierAttribute();
            this.InitializeSubBlockAttribute();

            var adjustSpan = this.Data.SafeGet<ImmediateAction>("AdjustSpan");
            ActionValue adjustSpanAction = new ActionValue("AdjustSpan")
            {
                ImmediateAction = adjustSpan,
                LabelFunc = SoftpanelResources.Methods.AdjustSpantoCarrierConfig
            };
            this.AddValue(adjustSpanAction);

            this.AddValue(new BooleanParamValue(this.Data, "CenterFrequencyAuto", BoolLabelType.CheckBox));
        }

        /// <summary>
        /// Non-ui refresh of the object
        /// This is a brute force reload of all the data and should
        /// only be invoked when a full update of the cached repeated
        /// parameters needs to occur (for example, after a measure)
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            // Annotations are rebuilt only on a full refresh, after the base has reloaded the
            // cached data.
            this.UpdateCarrierAnnotationsInfo();
        }
        #endregion

        #region Dynamic

        /// <summary>
        /// Updates the carrier info for annotation
        /// </summary>
        private void UpdateCarrierAnnotationsInfo()
        {
            var carrierRefFreq = this.Data.SafeGet<IFrequencyParameter>("CarrierRefFreq");
            var carrierFreqOffset = this.Data.SafeGet<IFrequencyParameterArray>("CarrierFreqOffset");
            var carrierRadioFormat = this.Data.SafeGet<EnumParameterArray>("CarrierRadioFormat");
            var carrierAttribute = this.Data.SafeGet<IBooleanParameter>("MsrMonitorSpecCarrierAttribute");

            // Count comes from NumOfCarriers, and each index is read from the offset, radio format
            // and carrier info arrays, so all must hold at least that many entries.
            this.CarrierAnnotationsInfo.Count = this.Data.SafeGetValue<int>("NumOfCarriers");
            this.CarrierAnnotationsInfo.Visible = carrierAttribute.Value;

            for (int index = 0; index < this.CarrierAnnotationsInfo.Count; index++)
            {
                // Every carrier shares the one reference frequency; only the offset differs per
                // carrier.
                this.CarrierAnnotationsInfo.CarrierRefFreq[index] = carrierRefFreq.Value;
                this.CarrierAnnotationsInfo.CarrierOffset[index] = carrierFreqOffset[index].Value;
                this.CarrierAnnotationsInfo.CarrierBW[index] = MsrEntireCarrierInfo.MsrCarrierInfoList[index].ChannelSpacing;
                // Carrier labels are 1-based: index 0 becomes "Carrier1", with no space since
                // CarrierString has none.
                this.CarrierAnnotationsInfo.CarrierNumberAnnot[index] = CarrierString + (index + 1);
                this.CarrierAnnotationsInfo.CarrierNameAnnot[index] = carrierRadioFormat[index].ToString();
                // The parameter set name is wrapped in double quotes, e.g. a name ABC becomes
                // "ABC".
                this.CarrierAnnotationsInfo.ParamSetAnnot[index] = Quote(MsrEntireCarrierInfo.MsrCarrierInfoList[index].ParamSetName);
            }

            var subblockAttribute = this.Data.SafeGet<IBooleanParameter>("MsrMonitorSpecSubBlockAttribute");
            this.SubBlockAnnotationsInfo.Visible = subblockAttribute.Value;

            // Always two sub-blocks, matching the buffer size of 2; the carrier info methods are
            // called with 1-based numbers.
            for (int index = 0; index < 2; index++)
            {
                this.SubBlockAnnotationsInfo.SubBlockCenter[index] = MsrEntireCarrierInfo.SubBlockCenterFreq(index + 1);
                this.SubBlockAnnotationsInfo.SubBlockWidth[index] = MsrEntireCarrierInfo.SubBlockBw(index + 1);
                // SubblockString carries the trailing space, giving "Sub-block 1" and "Sub-block
                // 2".
                this.SubBlockAnnotationsInfo.SubBlockNameAnnot[index] = SubblockString + (index + 1);
            }
        }

        /// <summary>
        /// For use in making strings with quotes but storing in an array
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>Value in quotes</returns>
        private string Quote(string value = "")
        {
            // A missing argument yields an empty quoted pair.
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Initializes carrier attribute
        /// </summary>
        private void InitializeCarrierAttribute()
        {
            var carrierAttribute = this.Data.SafeGet<IBooleanParameter>("MsrMonitorSpecCarrierAttribute");
            // The change action keeps annotation visibility in step with the parameter between
            // refreshes, not only at Refresh.
            this.AddValue(new DependencyValue(this.Data, "MsrMonitorSpecCarrierAttribute", true, carrierAttribute)
            {
                ChangedAction = () => this.CarrierAnnotationsInfo.Visible = carrierAttribute.Value
            });
        }

        /// <summary>
        /// Initializes subblock attribute
        /// </summary>
        private void InitializeSubBlockAttribute()
        {
            var subBlockAttribute = this.Data.SafeGet<IBooleanParameter>("MsrMonitorSpecSubBlockAttribute");
            this.AddValue(new DependencyValue(this.Data, "MsrMonitorSpecSubBlockAttribute", true, subBlockAttribute)
            {
                ChangedAction = () => this.SubBlockAnnotationsInfo.Visible = subBlockAttribute.Value
            });
        }
        #endregion
    }
}
