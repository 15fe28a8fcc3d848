/*
 * Builds the external-mixer input section of the Input/Output panel, on top of the preset action
 * the base class adds. It adds the signal ID items (as the ValuesInfo visibility entries allow), a
 * cable IF loss number in dB, the mixer IF path, the user IF frequency, a computed setup summary
 * and the InputOutputGlobal on/off switch. The summary getter takes the selected mixer's
 * supplemental text from ExtMixUtil, wraps it into short lines with FormatForPanelView and puts a
 * localized heading in front. The static helpers let other views add the same signal ID items and
 * write the visibility entries those items read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class InputExtViewData : InputOutputPresetViewData
    {
        public InputExtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            AddSignalIdViewValues(this, info);
            AddNumericValue("ExtMixCableIFLoss", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.CableIFLoss);
            AddValue(InputOutputUtil.GetMixerIFPath(Data));
            AddValue(InputOutputUtil.GetUserIFFreq(Data));
            AddValue(new ComputedValue<string>(meas.DataDictionary, "ExtMixSetupSummary", false, new object[] { "Harmonic",
                        "LoDoubler",
                        "ExtMixFreqLimits",
                        "ExtMixBand",
                        "ExtMixBias",
                        "ExtMixBiasState",
                        "ExtMixCableIFLoss",
                        "Sweep Type",
                        "ExtMixIFType"}) 
            { 
                GetFunction = () =>
                {
                    // The getter rebuilds the whole text on each call: heading and colon, a blank
                    // line, then the wrapped lines.
                    var summary = new StringBuilder();
                    summary.Append(SoftpanelResources.ExtMixerSetupSummary);
                    summary.AppendLine(":");
                    summary.AppendLine();

                    string mixerSupplementalText = ExtMixUtil.GetSelectedMixerSupplementalText(Data, false);
                    var panelSummaryLines = FormatForPanelView(mixerSupplementalText);

                    // FormatForPanelView always returns at least one line, so the last index is
                    // valid. Every line but the last gets a line break, and the last is appended
                    // bare, so the text has no trailing newline.
                    for (int i = 0; i < panelSummaryLines.Length - 1; i++)
                    {
                        summary.AppendLine(panelSummaryLines[i]);
                    }

                    summary.Append(panelSummaryLines[panelSummaryLines.Length - 1]);

                    return summary.ToString();
                }
            });

            const string inputOutputGlobal = "InputOutputGlobal";
            var inputOutputGlobalValue = new BooleanParamValue(Data, "InputOutputGlobal", BoolLabelType.OffOn);
            inputOutputGlobalValue.LabelFunc = SoftpanelResources.Methods.InputOutputGlobal;
            AddValue(inputOutputGlobal, inputOutputGlobalValue);
        }

        /// Add the two signal ID items to the given view data instance.
        public static void AddSignalIdViewValues(ViewData viewData, ValuesInfo info)
        {
            // Signal ID shows unless the info hides it, while the mode shows only when the info
            // enables it. With no VisibleState at all, only the on/off item is added.
            if (SigIdSupported(info))
            {
                viewData.AddOnOffValue("SigID", SoftpanelResources.Methods.SignalID);
            }
            if (SigIdModeSupported(info))
            {
                viewData.AddEnumValue("SigIDMode", typeof(SigIDMode), SoftpanelResources.Methods.SignalIDMode);
            }
        }

        private static bool SigIdSupported(ValuesInfo info)
        {
            return info.VisibleState == null || !info.VisibleState.ContainsKey("SigID") || info.VisibleState["SigID"];
        }

        private static bool SigIdModeSupported(ValuesInfo info)
        {
            return info.VisibleState != null && info.VisibleState.ContainsKey("SigIDMode") && info.VisibleState["SigIDMode"];
        }

        /// Set up header information about the visibility of the sigid
        /// and sigidmode parameters that are presented together in some
        /// views.  If an individual parameter should not be visible, its
        /// entry can be left out of the info parameter.
        public static void AddSigIdVisibleState(ValuesInfo info, bool sigIdVisible = true, bool sigIdModeVisible = false)
        {
            // Both keys are always written, so after this call SigIdModeSupported is true only
            // when sigIdModeVisible was passed as true.
            info.VisibleState.Add("SigID", sigIdVisible);
            info.VisibleState.Add("SigIDMode", sigIdModeVisible);
        }

        /// Set up header information about the visibility of the
        /// EMIPreselectorState parameter. 
        public static void AddRFPreselVisibleState(ValuesInfo info, bool rfPreselVisible = false)
        {
            info.VisibleState.Add("EMIPreselectorState", rfPreselVisible);
        }

        /// Adds word wrap at 18 chars/line, 
        /// and start a new line at each of the following 
        /// semantic labels ('-', 'Extended', 'Harmonic'),
        /// append '(Preset)' if 'Custom' not present
        private static string[] FormatForPanelView(string summary)
        {
            var formattedParts = new List<string>();
            string newSubString = "";

            // Split() with no arguments splits on whitespace. The current line is closed before a
            // word if the line plus the word would pass 18 characters, or if the line already
            // holds '-', 'Extended' or 'Harmonic'. The length counts the trailing space: 'External
            // Mixer ' (15) plus 'Band' (4) is 19, so 'Band' starts a new line. A labelled word
            // ends its own line: 'Harmonic 3' becomes 'Harmonic' and '3'.
            foreach (string part in summary.Split())
            {
                if ((newSubString.Length + part.Length) > 18 || (newSubString.Contains("-"))
                    || (newSubString.Contains("Extended")) || (newSubString.Contains("Harmonic")))
                {
                    formattedParts.Add(newSubString.Trim());
                    newSubString = "";
                }
                newSubString += part + " ";
            }
            // The last line is added untrimmed, keeping its trailing space. Because it is always
            // added, the result has at least one element even for an empty summary.
            formattedParts.Add(newSubString);

            // Only the first line is checked for 'Custom'; when it is absent, '(Preset)' becomes a
            // separate final line.
            if (!formattedParts[0].Contains("Custom"))
            {
                formattedParts.Add("(Preset)");
            }

            return formattedParts.ToArray();
        }
    }
}
