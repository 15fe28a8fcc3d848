/*
 * Shows the RF power result window (result number 1) with three labels: the power readout, a
 * relative-reference label, and a measuring or completed status. Initialize looks up the
 * parameters once and caches them in fields, and each label's LabelFunc builds its text from them
 * on demand. The ValueModifiers call RefreshMetadata when the parameters they watch change.
 * GetResult and GetReference share one StringBuilder.
 */
using System.Text;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.RfPower
{
    [View(typeof(RfPowerResultView))]
    public class RfPowerResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Both text builders clear this builder first and return a new string from it, so their
        /// calls must not overlap.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        private IAmplitudeParameter _rfPower;
        private IEnumParameter<MmrPowerDisplayUnit> _displayUnit;
        private IEnumParameter<DisplayMode> _displayMode;
        private IEnumParameter<EnumLogLin> _ratioMode;
        private IRelativeAmplitudeParameter _rfPowerRatioLog;
        private IDoubleParameter _rfPowerRatioLin;
        private IBooleanParameter _rfPowerMeasuring;

        public RfPowerResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent,locator, serviceContext)
        {
            if (this.GetType() == typeof(RfPowerResultViewModel))
                Initialize();
        }

        private void Initialize()
        {
            base.Initialize();
            this.ResultName = SoftpanelResources.Result;
            this.ResultNumber = 1;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Result);
            Name.GetFunction = SoftpanelResources.Methods.Result;

            _rfPower = this.Data.SafeGet<IAmplitudeParameter>("RfPower");
            _displayUnit = this.Data.SafeGet<IEnumParameter<MmrPowerDisplayUnit>>("DisplayUnit");
            _displayMode = this.Data.SafeGet<IEnumParameter<DisplayMode>>("DisplayMode");
            _ratioMode = this.Data.SafeGet<IEnumParameter<EnumLogLin>>("RatioMode");
            _rfPowerRatioLog = this.Data.SafeGet<IRelativeAmplitudeParameter>("RfPowerRatioLog");
            _rfPowerRatioLin = this.Data.SafeGet<IDoubleParameter>("RfPowerRatioLin");
            _rfPowerMeasuring = this.Data.SafeGet<IBooleanParameter>("RfPowerMeasuring");

            AddResult();
        }

        private void AddResult()
        {
            var rfPowerResult = new LocalLabelEx("RfPowerResult") {
                LabelFunc = GetResult,
                Modifier = new ValueModifier<LocalLabelEx>(pv => pv.RefreshMetadata(), _rfPower, _displayUnit, _displayMode, _ratioMode) };
            base.AddValue(rfPowerResult);

            var measBw = new LocalLabelEx("Reference") {
                LabelFunc = GetReference,
                Modifier = new ValueModifier<LocalLabelEx>(
                    this.Data, lb => 
                    {
                        lb.RefreshMetadata();
                        // Visibility is recomputed on every watched change, so the reference label
                        // is hidden whenever the display mode is anything other than Relative.
                        lb.IsVisible = _displayMode.Value == DisplayMode.Relative;
                    }, 
                    "DisplayMode", "RatioReference", "Y Axis Unit")};
            base.AddValue(measBw);

            var measuring = new LocalLabelEx("Measuring") {
                LabelFunc = GetMeasuring,
                Modifier = new ValueModifier<LocalLabelEx>(this.Data, lb =>
                    {
                        lb.RefreshMetadata();
                    }, "RfPowerMeasuring") };
            base.AddValue(measuring);
        }

        /// <summary>
        /// Reports "Measuring" while the measuring flag is set and "Completed" otherwise.
        /// </summary>
        private string GetMeasuring()
        {
            if (_rfPowerMeasuring.Value)
            {
                return SoftpanelResources.Measuring;
            }

            return SoftpanelResources.Completed;
        }

        private string GetResult()
        {
            _sb.Clear();
            _sb.Append(SoftpanelResources.RFPower).Append(": ");
            // In Absolute mode the power is shown directly and the ratio mode is ignored. In any
            // other mode the ratio mode decides the output: for example, with the display mode at
            // Relative and the ratio mode at Lin, the linear ratio is shown.
            if (_displayMode.Value == DisplayMode.Absolute)
            {
                _sb.Append(_rfPower.FormattedValue.ToString());
            }
            else if (_ratioMode.Value == EnumLogLin.Log)
            {
                _sb.Append(_rfPowerRatioLog.FormattedValue.ToString());
            }
            else
            {
                _sb.Append(_rfPowerRatioLin.FormattedValue.ToString());
            }
            return _sb.ToString();
        }

        private string GetReference()
        {
            // The reference parameter is fetched on every call instead of being cached like the
            // others.
            var refValue = this.Data.SafeGet<IAmplitudeParameter>("RatioReference");
            _sb.Clear();
            // The result has the form Rel( Ref value): the Rel resource, "( ", the Ref resource, a
            // space, the formatted reference, then ")".
            _sb.Append(SoftpanelResources.Rel);
            _sb.Append("( ");
            _sb.Append(SoftpanelResources.Ref);
            _sb.Append(" ");
            _sb.Append(refValue.FormattedValue);
            _sb.Append(")");
            return _sb.ToString();
        }
    }
}
