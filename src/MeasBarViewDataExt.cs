/*
 * Adds the external gain annotation and merges in a separate external gain view. GetExtGain picks
 * the RF path or the baseband IQ path from the input port. The annotation's modifier re-evaluates
 * visibility whenever any gain, radio device or input parameter changes, and it hides the
 * annotation whenever the text is empty. A static helper carries the BTS/MS gain flag from an
 * existing view's ValuesInfo into a new one.
 */
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Class to convert the Meas Bar related fields from the Connector to meas bar view.
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Gets or sets Ext Gain annoatation.
        /// </summary>
        protected internal ResultValueEx ExtGainAnnotation { get; set; }

        /// <summary>
        /// Update the extGgain related data in the view data.
        /// </summary>
        protected void AddExtGain()
        {
            var extGainPA = new ResultValueEx(ExtGainAnnotationKey);
            extGainPA.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_ExtGain;
            extGainPA.GetFunction = GetExtGain;
            // ExtGainVisible runs whenever any of the listed parameters changes, so visibility
            // tracks the current text.
            extGainPA.Modifier = new ValueModifier<ResultValueEx>(ExtGainVisible, _extGain, _radioDevice, _extGainBts, _extGainMs, _inputPort, _bbiqExtIGain, _bbiqExtQGain);
            
            this.ExtGainAnnotation = extGainPA;
            this.AddValue(ExtGainAnnotation);

            // The BTS/MS flag decides which gains are read-only: when it is true, only the preamp
            // gain is read-only; when it is false, the BTS and MS gains are read-only.
            ValuesInfo info = new ValuesInfo();
            info.ReadOnlyState.Add("ExtGainPreampDb", this._useExtGainBtsMs);
            info.ReadOnlyState.Add("ExtGainBtsDb", !this._useExtGainBtsMs);
            info.ReadOnlyState.Add("ExtGainMsDb", !this._useExtGainBtsMs);
            this.Merge(new ExternalGainViewData(this.Measurement, info, this.ServiceContext));
        }

        private void ExtGainVisible(ResultValueEx rv)
        {
            // Any zero gain yields empty text, so a gain of 0 dB hides the annotation rather than
            // showing "0 dB".
            rv.IsVisible = this.GetExtGain() != string.Empty;
        }

        /// <summary>
        /// Get external gain.
        /// </summary>
        /// <returns>The external gain.</returns>
        protected virtual string GetExtGain()
        {
            string retVal = string.Empty;
            // Casting the input port value requires _inputPort to be non-null.
            SignalInput input = (SignalInput)this._inputPort.Value;

            if (input != SignalInput.BasebandInputIQ)
            {
                retVal = this.GetRfRefExtGain();
            }
            else
            {
                retVal = this.GetIQExtGain(this._bbiqExtIGain, this._bbiqExtQGain);
            }

            return retVal;
        }

        /// <summary>
        /// Get the RF external gain.
        /// </summary>
        /// <returns>The RF external gain.</returns>
        protected virtual string GetRfRefExtGain()
        {
            string retVal = string.Empty;

            // With BTS/MS gains in use, the radio device selects which gain is shown; a device
            // that is neither MS nor BTS leaves the text empty.
            if (this._useExtGainBtsMs && this._radioDevice != null)
            {
                if (this._radioDevice.Value == RadioDevice.MS)
                {
                    retVal = (this._extGainMs.Value == 0) ? string.Empty : this._extGainMs.FormattedValue;
                }
                else if (this._radioDevice.Value == RadioDevice.BTS)
                {
                    retVal = (this._extGainBts.Value == 0) ? string.Empty : this._extGainBts.FormattedValue;
                }
            }
            else if (this._extGain != null)
            {
                // The single external gain is used when BTS/MS gains are not in use or no radio
                // device parameter exists; a zero value gives empty text.
                retVal = (this._extGain.Value == 0) ? string.Empty : this._extGain.FormattedValue;
            }

            return retVal;
        }

        /// <summary>
        /// The the IQ exterrnal gain.
        /// </summary>
        /// <param name="iGain">The I gain parameter.</param>
        /// <param name="qGain">The Q gain parameter.</param>
        /// <returns>The formattedValue from the Gain parameters.</returns>
        protected virtual string GetIQExtGain(IRelativeAmplitudeParameter iGain, IRelativeAmplitudeParameter qGain)
        {
            double igainvalue = iGain == null ? 0 : iGain.Value;
            double qgainvalue = qGain == null ? 0 : qGain.Value;

            // When both gains are zero, the text is empty and the annotation is hidden.
            if (igainvalue == 0 && qgainvalue == 0)
            {
                return string.Empty;
            }

            StringBuilder retval = new StringBuilder();

            // Casting the IQ input value requires _bbiqInput to be non-null once either gain is
            // nonzero.
            switch ((BbiqSignalInput)this._bbiqInput.Value)
            {
                case BbiqSignalInput.Complex:
                default:
                    if (igainvalue == qgainvalue)
                    {
                        retval.Append((igainvalue == 0) ? "0 dB" : iGain.FormattedValue);
                    }
                    else
                    {
                        retval.Append((igainvalue == 0) ? "0 dB" : iGain.FormattedValue);
                        retval.Append(", ");
                        retval.Append((qgainvalue == 0) ? "0 dB" : qGain.FormattedValue);
                    }

                    break;
                case BbiqSignalInput.I:
                case BbiqSignalInput.Both:
                    // I, Both and Q show only their own channel's gain, even when the other
                    // channel's gain is nonzero.
                    retval.Append((igainvalue == 0) ? "0 dB" : iGain.FormattedValue);
                    break;
                case BbiqSignalInput.Q:
                    retval.Append((qgainvalue == 0) ? "0 dB" : qGain.FormattedValue);
                    break;
            }

            return retval.ToString();
        }

        /// <summary>
        /// Set the SetUsingExtGainBtsMs to ViewData.
        /// </summary>
        /// <param name="viewData">the viewData to set parameters to.</param>
        /// <param name="info">The ValuesInfo to use when copying from the Dictionary.</param>
        public static void SetUsingExtGainBtsMs(ViewData viewData, ValuesInfo info)
        {
            // The previous flag is used only when it exists and holds a bool; otherwise false is
            // carried over.
            bool origUsingExtGainBtsMs = false;
            if (viewData.ValuesInfo != null && viewData.ValuesInfo.MiscItems.ContainsKey(UsingExtGainBtsMs) && viewData.ValuesInfo.MiscItems[UsingExtGainBtsMs] is bool)
            {
                origUsingExtGainBtsMs = (bool)viewData.ValuesInfo.MiscItems[UsingExtGainBtsMs];
            }

            // An entry already in the target is kept, so callers can override the inherited flag.
            if (!info.MiscItems.ContainsKey(UsingExtGainBtsMs))
            {
                info.MiscItems.Add(UsingExtGainBtsMs, origUsingExtGainBtsMs);
            }
        }
    }
}
