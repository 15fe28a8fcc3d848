/*
 * Measurement bar view data that builds the average-type annotation as a computed value. When the
 * input port changes, it shows the phase annotation for single RF and differential RF inputs and
 * hides it for BBIA. The "Phase Noise Opt" value is then made to follow the phase annotation's
 * visibility.
 */
namespace Xsa.Presentation.Rtsa
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SweptSA;

    class RtsaMeasBarViewData : MeasBarViewData
    {
        #region Constructor

        public RtsaMeasBarViewData(IMeasurementEx meas,
                                   ValuesInfo info,
                                   ServiceContext serviceContext) : base(meas,
                                                                         info,
                                                                         serviceContext) { }
        #endregion

        #region Methods

        protected override void AddAverageTypeAnnotation()
        {
            // Average type annotation
            var anno = new ComputedValue<string>(Data,AverageTypeAnnotationKey, true, _averageType)
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_AvgType,
                GetFunction = GetAverageType
            };
            AddValue(anno);
        }

        protected override void OnInputPortChanged()
        {
            base.OnInputPortChanged();
            // Any input port other than these three cases leaves the phase annotation's visibility
            // as it was.
            switch (_inputPort.Value)
            {
                case SignalInput.SINGLE_RF:
                    // Each case checks PhaseAnnotation for null before changing its visibility.
                    if (PhaseAnnotation != null)
                        PhaseAnnotation.IsVisible = true;
                        break;
                case SignalInput.DIFF_RF:
                    if (PhaseAnnotation != null)
                        PhaseAnnotation.IsVisible = true;
                    break;
                case SignalInput.BBIA:
                    if (PhaseAnnotation != null)
                        PhaseAnnotation.IsVisible = false;
                    break;
            }

            // Phase Noise Opt should disappear when phase annotation is off
            var vm = Values["Phase Noise Opt"] as EnumParamValue;
            // The as-cast gives null when the entry is not an EnumParamValue, and then nothing is
            // changed.
            if (vm != null)
            {
                vm.IsVisible = PhaseAnnotation.IsVisible;
            }
        }

        #endregion
    }
}
