/*
 * Helpers for sweep panels. They build labeled FFT width choices from the hardware database and
 * restart or resume the current measurement through the application container. They also create
 * view values whose labels, text or read-only state follow the sweep type parameter. IsFftMode is
 * the shared test: the sweep-time modifiers, the sweep annotation and the points annotation all
 * use it to switch behaviour in FFT mode. The pause value reads and toggles the m_isPausing
 * boolean in the data dictionary.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xsa.Presentation.Utils
{
    internal static class SweepPanelUtils
    {
        /// <summary>
        /// Builds the FFT width choices with their labels from the hardware database.
        /// </summary>
        /// <param name="pdb"></param>
        /// <returns></returns>
        public static Dictionary<object, LabelProvider> ConstructFftWidthEntries(Hashtable pdb)
        {
            // The list is treated as ascending: the last entry is taken as the maximum, and
            // further down the entry before it as the second largest. An empty list throws here.
            var fftWidths = (List<double>)pdb["FftWidths"];
            var maxWidth = fftWidths[fftWidths.Count - 1];
            var entries = new Dictionary<object, LabelProvider>();

            // Only six exact widths get entries in this loop, each with a fixed label. Every other
            // width in the list is skipped here and can only appear through the upper-range
            // additions below.
            foreach (var width in fftWidths)
            {
                if (width == 4010d)
                {
                    entries.Add(width, new LabelProvider { Label = "<4.01 kHz" });
                }
                else if (width == 28810d)
                {
                    entries.Add(width, new LabelProvider { Label = "<28.81 kHz" });
                }
                else if (width == 167400d)
                {
                    entries.Add(width, new LabelProvider { Label = "<167.4 kHz" });
                }
                else if (width == 411900d)
                {
                    entries.Add(width, new LabelProvider { Label = "<411.9 kHz" });
                }
                else if (width == 7.99e6)
                {
                    entries.Add(width, new LabelProvider { Label = "≤7.99 MHz" });
                }
                else if (width == 1e7)
                {
                    entries.Add(width, new LabelProvider { Label = "≤10 MHz" });
                }
            }

            // The 25 MHz and 40 MHz entries are added by threshold, whether or not the list holds
            // those exact values. Example: a list ending 8.5e7, 1.6e8 gives entries for 2.5e7 and
            // 4e7, then 8.5e7 labeled ≤85 MHz, then 1.6e8 labeled ≤160 MHz.
            if (maxWidth >= 2.5e7)
            {
                entries.Add(2.5e7, new LabelProvider { Label = "≤25 MHz" });
                if (maxWidth >= 4e7)
                {
                    entries.Add(4e7, new LabelProvider { Label = "≤40 MHz" });
                    if (maxWidth > 4e7)
                    {
                        int widthMHz;
                        string label;
                        // Reached only when the maximum exceeds 40 MHz, and then the list needs at
                        // least two entries. The second largest gets its own entry only if it also
                        // exceeds 40 MHz.
                        var secondMaxWidth = fftWidths[fftWidths.Count - 2];
                        if (secondMaxWidth > 4e7)
                        {
                            // The int cast truncates, so 1.605e8 becomes 160 in the label.
                            widthMHz = (int)(secondMaxWidth / 1e6);
                            label = "≤" + widthMHz + " MHz";
                            entries.Add(secondMaxWidth, new LabelProvider { Label = label });
                        }

                        widthMHz = (int)(maxWidth / 1e6);
                        label = "≤" + widthMHz + " MHz";
                        entries.Add(maxWidth, new LabelProvider { Label = label });
                    }
                }
            }

            return entries;
        }

        public static void RestartMeasurement()
        {
            // Does nothing when no container is registered or the current application is not of
            // that application interface type.
            var container = InstrumentServiceProvider.GetService<IApplicationContainer>();
            if (container != null)
            {
                var application = container.CurrentApplication as Agilent.SA.Application.IApplication;
                if (application != null)
                {
                    application.CurrentMeasurement.AbortAndRestart(true);
                }
            }
        }

        public static void ResumeAndRestartMeasurement()
        {
            var container = InstrumentServiceProvider.GetService<IApplicationContainer>();
            if (container != null)
            {
                var application = container.CurrentApplication as Agilent.SA.Application.IApplication;
                if (application != null)
                {
                    // The measurement is resumed first and then aborted and restarted;
                    // RestartMeasurement has no resume call.
                    application.CurrentMeasurement.Resume();
                    application.CurrentMeasurement.AbortAndRestart(true);
                }
            }
        }

        /// <summary>
        /// Creates the Pause/Resume action value; its label follows the pausing state.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="info"></param>
        /// <param name="actionMethod">Action to run; toggles the pausing state when null.</param>
        /// <returns></returns>
        public static ActionValue AddPauseResume(IDataDictionary data, ValuesInfo info, Action actionMethod = null)
        {
            // Read once here and captured by the modifier below, so the label follows the
            // parameter object found at creation.
            var isPausing = data.SafeGet<IBooleanParameter>("m_isPausing");
            Action action;
            // Without a caller action, the button toggles m_isPausing through OnPause.
            if (actionMethod == null)
            {
                action = () => OnPause(data);
            }
            else
            {
                action = actionMethod;
            }

            // The value is returned without being added to any view model, so the caller must add
            // it.
            var pauseValue = new ActionValue("Pause")
            {
                Action = action,
                LabelFunc = SoftpanelResources.Methods.Pause,
                Modifier = new ValueModifier<ActionValue>(
                                                          av =>
                                                          {
                                                              // Runs with the modifier tied to isPausing: true
                                                              // shows the Resume label, false the Pause label.
                                                              if (isPausing.Value)
                                                              {
                                                                  av.LabelFunc = SoftpanelResources.Methods.Resume;
                                                                  return;
                                                              }

                                                              av.LabelFunc = SoftpanelResources.Methods.Pause;
                                                          },
                                                          isPausing)
            };

            return pauseValue;
        }

        private static void OnPause(IDataDictionary data)
        {
            // Looked up with an as-cast, so a missing entry or one of another type leaves the
            // state unchanged.
            var isPausing = data["m_isPausing"] as IBooleanParameter;
            if (isPausing != null)
            {
                isPausing.Value = !isPausing.Value;
            }
        }

        public static void AddSweepTimeReadOnlyModifiers(ValuesInfo info, IDataDictionary data)
        {
            var sweepType = data.SafeGet<IEnumParameter>("MeasSweepTypeUI");
            // Both sweep time and its auto setting become read-only in FFT mode, and each modifier
            // is tied to the sweep type parameter.
            info.MiscItems.Add(
                               "SweepTime",
                               new ValueModifier<ParamValue>(
                                                             paramValue =>
                                                             {
                                                                 paramValue.IsReadOnly = IsFftMode(sweepType);
                                                             },
                                                             sweepType));
            info.MiscItems.Add(
                               "SweepTimeAuto",
                               new ValueModifier<ParamValue>(
                                                             paramValue =>
                                                             {
                                                                 paramValue.IsReadOnly = IsFftMode(sweepType);
                                                             },
                                                             sweepType));
        }

        public static string AddSweepAnnotationViewValue(IDataDictionary data,
                                                         NumericParamValue paramValue,
                                                         string bafUIKey,
                                                         string sweepTypeKey,
                                                         string annotationKey,
                                                         ValuesInfo info,
                                                         ViewModelBase viewModel)
        {
            var sweepType = data.SafeGet<IEnumParameter>(sweepTypeKey);
            // The data key for the auto flag comes from the info key map, so bafUIKey must be
            // mapped there. The UI value itself is added under bafUIKey.
            var bafParameter = data.SafeGet<IBooleanParameter>(info.KeyMap[bafUIKey]);
            viewModel.AddValue(bafUIKey, new BooleanParamValue(bafParameter, null, BoolLabelType.OnOff) { InitLabelType = BoolLabelType.AutoMan });

            var sweepAnnot = SoftpanelResources.Sweep;
            // The label is the plain sweep text when the auto flag is on or the sweep is FFT;
            // otherwise it is prefixed with #. The text is the FFT label in FFT mode, else the
            // parameter's string. Example: auto off in a swept mode gives the #-prefixed label
            // with the sweep value as text.
            var annotationValue = new ComputedValue<string>(data, annotationKey, true, paramValue.Parameter, sweepType)
            {
                LabelFunc = () => bafParameter.Value || IsFftMode(sweepType) ? sweepAnnot : "#" + sweepAnnot,
                GetFunction = () => IsFftMode(sweepType) ? SoftpanelResources.FFT : paramValue.ValueAsString,
                Modifier = new ValueModifier<ComputedValue<string>>(
                                                                    value =>
                                                                    {
                                                                        ((IViewValueLifecycleNotifications)value).RefreshMetadata();
                                                                    },
                                                                    bafParameter)
            };
            // The modifier on the auto flag refreshes the value's metadata so the label is
            // recomputed after that flag changes. The plain sweep text is returned to the caller.
            viewModel.AddValue(annotationKey, annotationValue);

            return sweepAnnot;
        }

        public static void AddSweepPointViewValue(IDataDictionary data, string sweepPointKey, ViewModelBase viewModel)
        {
            var sweepPoint = data.SafeGet<IIntParameter>(sweepPointKey);
            viewModel.AddValue(new NumericParamValue(sweepPoint, "SweepPoints", true) { LabelFunc = SoftpanelResources.Methods.Points });

            var sweepType = data.SafeGet<IEnumParameter>("MeasSweepTypeUI");
            // In FFT mode the points annotation is empty; otherwise it is the formatted point
            // count in parentheses, such as " (1001 pts)".
            viewModel.AddValue(new ComputedValue<string>(data, "SweepPointsAnnotation", true, sweepPoint, sweepType)
            {
                GetFunction = () => IsFftMode(sweepType) ? string.Empty : string.Format(" ({0} pts)", sweepPoint.FormattedValue)
            });
        }

        public static bool IsFftMode(IEnumParameter sweepType)
        {
            // A null sweepType throws here.
            return sweepType.Value.Equals(AcquisitionTech.FFT);
        }
    }
}
