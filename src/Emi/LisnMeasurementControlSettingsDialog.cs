/*
 * Settings page for LISN control during the final measurement. Unlike the other pages, it is built
 * from an IMeasurementEx instead of view data. It first shows the LISN state value through a
 * shared static helper on EmiAdvancedPanelViewModel. It then adds one on/off switch per
 * final-measurement setting in a fixed order: phase N, L1, L2, L3, the high-pass filter mode,
 * PEGRO and PEFLO. Each switch binds to a NameStrings parameter in Data and takes its label from
 * SoftpanelResources.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using static Keysight.XFramework.Presentation.InterPlugin.WpfInterPluginExtensions;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiLisnControlMeasureSettingsView))]
    public class LisnMeasurementControlSettingsDialog : DialogPageViewModelEx
    {
        public LisnMeasurementControlSettingsDialog(IMeasurementEx meas, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext) :
            base(meas, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a subclass calls Initialize itself.
            if (GetType() == typeof(LisnMeasurementControlSettingsDialog))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.LisnControlSettingsMeasure;

            // The LISN state value is added first, so it appears ahead of the per-phase switches.
            EmiAdvancedPanelViewModel.AddLisnStateValue(Data, this);

            // The same variable is reused for each switch, and every instance is passed to
            // AddValue before the variable is reassigned, so the page ends up with seven separate
            // values.
            var parameter = new BooleanParamValue(Data, NameStrings.FinalPhaseN, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PhaseN
            };
            AddValue(parameter);

            parameter = new BooleanParamValue(Data, NameStrings.FinalPhaseL1, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PhaseL1
            };
            AddValue(parameter);

            parameter = new BooleanParamValue(Data, NameStrings.FinalPhaseL2, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PhaseL2
            };
            AddValue(parameter);

            parameter = new BooleanParamValue(Data, NameStrings.FinalPhaseL3, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PhaseL3
            };
            AddValue(parameter);

            // The filter mode and the two PE settings use the same on/off form as the phase
            // switches.
            parameter = new BooleanParamValue(Data, NameStrings.FinalHighPassFilterMode, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.Highpass
            };
            AddValue(parameter);

            parameter = new BooleanParamValue(Data, NameStrings.FinalPEGRO, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PEGRO
            };
            AddValue(parameter);

            parameter = new BooleanParamValue(Data, NameStrings.FinalPEFLO, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.PEFLO
            };
            AddValue(parameter);
        }
    }
}
