/*
 * When a trigger source parameter exists, adds an editable trigger delay value, its on/off state,
 * and a delay annotation. GetTriggerDelay maps the current trigger source to its delay parameter
 * through _triggerDelayKeyDictionary, so which parameter is shown follows the source. The
 * annotation's text comes from that delay parameter, and its visibility depends on the delay state
 * returned by GetTriggerDelayState.
 */
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Linq;

    /// <summary>
    /// Class to convert the Meas Bar related fields from the Connector to meas bar view.
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Gets or sets Trigger delay annoations.
        /// </summary>
        protected internal ResultValueEx TrigDelayAnnotation { get; set; }

        /// <summary>
        /// Update the trigger data fields.
        /// </summary>
        protected void AddTrigger()
        {
            // Without a trigger source parameter, none of the trigger delay values are added.
            if (this._triggerSource != null)
            {
                // Manage displaying the actual value so it can be used as a live code that editable.
                NumericParamValue numericParamValue = new NumericParamValue(base.Data, "Trigger Delay");
                // The editable value shares its label with the annotation and accepts time unit
                // terminations.
                numericParamValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_TrigDelay;
                numericParamValue.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                // Both modifiers re-run when the trigger source changes, passing the accessor that
                // finds the current source's delay or state parameter.
                numericParamValue.Modifier = new ValueModifier<ParamValue>((pv) => SetTriggerModifier(pv, this.GetTriggerDelay), _triggerSource);
                this.AddValue(numericParamValue);

                // adding the on/off state
                BooleanParamValue boolPA = new BooleanParamValue(base.Data, "Trigger Delay State", null, BoolLabelType.NoLabel);
                // The state value starts with no label and shows its current value as On/Off text.
                boolPA.InitLabelType = BoolLabelType.CurrValueUsingOnOff;
                boolPA.Modifier = new ValueModifier<ParamValue>((pv) => SetTriggerModifier(pv, this.GetTriggerDelayState), _triggerSource);
                this.AddValue(boolPA);

                // The visibility key list includes the source and every per-source delay state, so
                // toggling any of them re-evaluates visibility. The 'as' casts leave null entries
                // for states that are not boolean parameters.
                object[] keys = new object[16] {
                    this._triggerSource,
                    base.Data["Line Trigger Delay State"] as IBooleanParameter,
                    base.Data["External1 Trigger Delay State"] as IBooleanParameter,
                    base.Data["External2 Trigger Delay State"] as IBooleanParameter,
                    base.Data["Video Trigger Delay State"] as IBooleanParameter,
                    base.Data["RFBurst Trigger Delay State"] as IBooleanParameter,
                    base.Data["Periodic Timer Trigger Delay State"] as IBooleanParameter,
                    base.Data["Video Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ Mag Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ I Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ Q Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ I Input Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ Q Input Trigger Delay State"] as IBooleanParameter,
                    base.Data["BBIQ Aux Mag Trigger Delay State"] as IBooleanParameter,
                    base.Data["FmtTriggerDelayState"] as IBooleanParameter,
                    base.Data["Pxi Backplane Trigger Delay State"] as IBooleanParameter
                };
                var result = new ResultValueEx(TrigDelayAnnotationKey);
                result.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_TrigDelay;
                // The text is empty when the current source has no delay parameter.
                result.GetFunction = () =>
                {
                    ITimeParameter trigveParm = this.GetTriggerDelay();
                    if (trigveParm != null)
                    {
                        return trigveParm.FormattedValue;
                    }
                    else
                    {
                        return string.Empty;
                    }
                };

                // The annotation is visible only when the current source's delay state exists and
                // is on.
                result.Modifier = new ValueModifier<ResultValueEx>(
                    (ResultValueEx rv) =>
                    {
                        IBooleanParameter triggerOn = this.GetTriggerDelayState();
                        rv.IsVisible = ((triggerOn != null) && triggerOn.Value);
                    }, keys);

                this.TrigDelayAnnotation = result;
                this.AddValue(TrigDelayAnnotation);
            }
        }

        private ITimeParameter GetTriggerDelay()
        {
            // Casting the source value requires _triggerSource to be non-null, which AddTrigger
            // checks before setting up the callers.
            TriggerSource ts = (TriggerSource)this._triggerSource.Value;
            // A source with no entry in the key dictionary has no delay parameter, so null is
            // returned.
            if (!_triggerDelayKeyDictionary.ContainsKey(ts))
            {
                return null;
            }

            string key = _triggerDelayKeyDictionary[ts];
            // The 'as' cast returns null when the stored entry is not a time parameter.
            ITimeParameter itp = base.Data[key] as ITimeParameter;
            return itp;
        }
    }
}
