/*
 * Extends the monitor spectrum trace view model with annotations for component carriers and
 * sub-blocks, drawn over the spectrum trace. The base constructor skips Initialize for this type,
 * so this constructor runs it. Initialize in turn calls the overridden InitializeTraces, which
 * creates the two annotation holders before registering the attribute dependencies whose callbacks
 * write into them. Each Refresh then copies the carrier count, frequencies, offsets, bandwidths
 * and visibility flags from data parameters and the shared LTE carrier info into those holders.
 */
using Xsa.Presentation.Graph;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    public class LteMonTraceResultViewModel : MonitorSpectrumTraceResultViewModel
    {
        public CarrierAnnotationsInfo CarrierAnnotationsInfo { get; private set; }
        public SubBlockAnnotationsInfo SubBlockAnnotationsInfo { get; private set; }

        public LteMonTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, info, parent, viewLocator, serviceContext)
        {
            // The base constructor's exact-type check fails for this class, so this check runs
            // Initialize once, after both constructors, when the object is exactly this type.
            if (this.GetType() == typeof(LteMonTraceResultViewModel))
            {
                Initialize(info);
            }
        }

        protected override void InitializeTraces()
        {
            base.InitializeTraces();
            // The holders must exist before the attribute dependencies below are registered,
            // because their change callbacks set Visible on these objects.
            this.CarrierAnnotationsInfo = new CarrierAnnotationsInfo(5);
            this.SubBlockAnnotationsInfo = new SubBlockAnnotationsInfo(2);
            this.InitializeCarrierAttribute();
            this.InitializeSubBlockAttribute();

            // This action adds AutoBW settings of MetaData from demodulated Carrier.
            ImmediateAction action = Data.SafeGet<ImmediateAction>(NameStrings.MonAdjustSpan);
            // Wraps the MonAdjustSpan immediate action as a labelled value so the panel can
            // trigger it.
            var paramValue = new ActionValue("AdjustSpan") { ImmediateAction = action };
            paramValue.LabelFunc = SoftpanelResources.Methods.AdjustSpantoCarrierConfig;
            AddValue(paramValue);

            // CenterFrequencyAuto button is hidden in LTE Mon in CTC
            AddValue(new BooleanParamValue(Data, NameStrings.CenterFrequencyAuto, BoolLabelType.Hidden));
        }

        protected override void Refresh()
        {
            base.Refresh();
            this.UpdateCarrierAnnotationsInfo();
        }

        private void UpdateCarrierAnnotationsInfo()
        {
            // The parameters are fetched on every refresh rather than cached.
            var carrierAttributeParam = Data.SafeGet<IBooleanParameter>("McMonitorSpecCarrierAttribute");
            var subBlockAttributeParam = Data.SafeGet<IBooleanParameter>("McMonitorSpecSubBlockAttribute");
            var carrierRefFreqParam = Data.SafeGet<IFrequencyParameter>("CarrierRefFreq");
            var componentCarrierFreqOffsetArrayParam = Data.SafeGet<IFrequencyParameterArray>("ComponentCarrierFreqOffsetArray");

            // Only indices below this count are filled by the loop. For example, a count of 3
            // fills entries 0 to 2, labelled CC0, CC1 and CC2.
            this.CarrierAnnotationsInfo.Count = Data.SafeGet<IIntParameter>("NumComponentCarriers").Value;
            this.CarrierAnnotationsInfo.Visible = carrierAttributeParam.Value;
            this.SubBlockAnnotationsInfo.Visible = subBlockAttributeParam.Value;
            for (int i = 0; i < this.CarrierAnnotationsInfo.Count; i++)
            {
                // Every carrier gets the same reference frequency and is placed by its own entry
                // in the offset array.
                this.CarrierAnnotationsInfo.CarrierRefFreq[i] = carrierRefFreqParam.Value;
                this.CarrierAnnotationsInfo.CarrierOffset[i] = componentCarrierFreqOffsetArrayParam[i].Value;
                this.CarrierAnnotationsInfo.CarrierBW[i] = Agilent.SA.Measurements.LteAdvCommon.LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].ChannelSpacing;
                this.CarrierAnnotationsInfo.CarrierNameAnnot[i] = "CC" + i;
            }

            // Both sub-blocks are filled on every refresh, whatever the carrier count. The shared
            // carrier info is numbered from one, so index 0 asks for sub-block 1 and is labelled
            // "Sub-block 1".
            for (int i = 0; i < 2; i++)
            {
                this.SubBlockAnnotationsInfo.SubBlockCenter[i] = Agilent.SA.Measurements.LteAdvCommon.LteAdvEntireCarrierInfo.SubBlockCenterFreq(i + 1);
                this.SubBlockAnnotationsInfo.SubBlockWidth[i] = Agilent.SA.Measurements.LteAdvCommon.LteAdvEntireCarrierInfo.SubBlockBw(i + 1);
                this.SubBlockAnnotationsInfo.SubBlockNameAnnot[i] = "Sub-block " + (i + 1).ToString();
            }
        }

        /// <summary>
        /// Initializes the  component carrier attribute.
        /// </summary>
        private void InitializeCarrierAttribute()
        {
            var carrierAttribute = Data.SafeGet<IBooleanParameter>("McMonitorSpecCarrierAttribute");
            // The visibility follows the parameter as soon as it changes, without waiting for the
            // next Refresh, which sets it again from the same value.
            AddValue(new DependencyValue(Data, "McMonitorSpecCarrierAttribute", true, carrierAttribute) { ChangedAction = () => this.CarrierAnnotationsInfo.Visible = carrierAttribute.Value });
        }

        /// <summary>
        /// Initializes the  sub-block attribute.
        /// </summary>
        private void InitializeSubBlockAttribute()
        {
            var subBlockAttribute = Data.SafeGet<IBooleanParameter>("McMonitorSpecSubBlockAttribute");
            AddValue(new DependencyValue(Data, "McMonitorSpecSubBlockAttribute", true, subBlockAttribute) { ChangedAction = () => this.SubBlockAnnotationsInfo.Visible = subBlockAttribute.Value });
        }
    }
}
