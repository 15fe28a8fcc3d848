/*
 * Defines the pulse measurement's configuration dialog and the Settings soft panel tab that opens
 * it. The panel view model adds every value from the view data except the detection threshold
 * reference and threshold, then adds those two back with soft-panel labels, and finally adds an
 * action value. That action builds the dialog the first time it runs, attaches it as a child of
 * the panel, and hands the same instance to the navigation service on every later open. The dialog
 * is a fixed sequence of tab pages, two of which depend on a license check.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pulse {
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Instrument.Shared;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    internal sealed class PulseSettingsDialogViewModel : DialogViewModelEx {
        public override DialogKind Kind
        {
            get
            {
                // Chooses the 4U modal variant when the display utility reports a 4U display,
                // otherwise the ordinary modal kind.
                return DisplayUtil.Is4U(ServiceContext) ? DialogKind.Modal4U : DialogKind.Modal;
            }
        }

        /// <summary>
        /// Adds the tab pages in display order; every page shares the same view data and gets a
        /// child locator named after its caption.
        /// </summary>
        public PulseSettingsDialogViewModel(
            IViewDataEx viewData, 
            ValuesInfo valuesInfo, 
            IViewModel parent, 
            Locator locator, 
            ServiceContext serviceContext
            ) :
            base(viewData, parent, locator, serviceContext) {
                Initialize();

                this.AddChild(new StdDialogPageViewModel<PulseDetectionTabView>(
                    viewData,
                    this,
                    this.ViewLocator.CreateChild("Pulse Detection"),
                    serviceContext)
                );

                this.AddChild(new StdDialogPageViewModel<PulseAnalysisTabView>(
                    viewData,
                    this,
                    this.ViewLocator.CreateChild("Pulse Analysis"),
                    serviceContext)
                );

                this.AddChild(new StdDialogPageViewModel<PulseRippleDroopAnalysisRegionTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Analysis Regions (Ripple/Droop)"),
                    serviceContext)
                );

                this.AddChild(new StdDialogPageViewModel<PulseFreqPhaseAnalysisRegionTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Analysis Regions (Freq/Phase)"),
                    serviceContext)
                );

                this.AddChild(new StdDialogPageViewModel<PulseTimeTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Time"),
                    serviceContext)
                );

                this.AddChild(new StdDialogPageViewModel<PulseModulationTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Modulation"),
                    serviceContext)
                );

                // Nonlinear FM uses its own view model rather than the generic page wrapper used
                // by most other tabs.
                this.AddChild(new PulseNonlinearFMTabViewModel(viewData,
                    this,
                    this.ViewLocator.CreateChild("Nonlinear FM"),
                    serviceContext)
                );

                // Without the license, both Target Emitter and Scoring are skipped, so Modulation,
                // Nonlinear FM, Correlation and Advanced follow each other directly.
                if (Agilent.SA.Measurements.Pulse.PulseMeasurement.Is2FpLicenseAvailable()) {
                    this.AddChild(new StdDialogPageViewModel<PulseTargetEmitterTabView>(viewData,
                        this,
                        this.ViewLocator.CreateChild("Target Emitter"),
                        serviceContext)
                    );
                }

                this.AddChild(new StdDialogPageViewModel<PulseCorrelationTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Correlation"),
                    serviceContext)
                );

                if (Agilent.SA.Measurements.Pulse.PulseMeasurement.Is2FpLicenseAvailable())
                {
                    // Scoring, like Nonlinear FM, has a dedicated view model instead of the
                    // generic page wrapper.
                    this.AddChild(new PulseScoringTabViewModel(viewData,
                        this,
                        this.ViewLocator.CreateChild("Scoring"),
                        serviceContext)
                    );
                }

                this.AddChild(new StdDialogPageViewModel<PulseAdvancedTabView>(viewData,
                    this,
                    this.ViewLocator.CreateChild("Advanced"),
                    serviceContext)
                );

                // Sets the dialog's title to the Configuration resource, the same label used by
                // the soft-panel action that opens it.
                this.Name.GetFunction = SoftpanelResources.Configuration;
        }
    }

    [View(typeof(PulseSettingsPanelView))]
    internal sealed class PulseSettingsPanelViewModel : SettingsPanelViewModelEx {
        /// <summary>
        /// Null until the Configuration action first runs; afterwards holds the one dialog instance
        /// that every later open reuses.
        /// </summary>
        IViewModel _settingsDialog;

        public PulseSettingsPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent, 
            Locator locator, 
            ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext) {
                Initialize();

                //This parameter by design doesn't display on the soft panel
                this.AddAllValuesExcept(viewData, new[] { "DemodPulseDetectionThreshRef" ,
                                                          "DemodPulseDetectionThreshold"  }); //This parameter now only appears on soft panel, not the dialog.

                // Excluded from the bulk add above so it can be added here with a custom label,
                // which also places it after all the other values.
                EnumParamValue detectionReference = new EnumParamValue(
                                                        this.Data, "DemodPulseDetectionThreshRef", null, null);
                detectionReference.LabelFunc = SoftpanelResources.DetectionThresholdReference; //It needs to say Detection Thresh Ref
                this.AddValue(detectionReference);


                //This parameter by design only displays on soft panel.  
                //It displays threshold value when Detection Thresh Ref is Absolute
                //It displays threshold value relative to ref level when Detection Thresh Ref is Ref Level Relative
                this.AddValue(PulseMeasSetupViewData.CreateDetectionThresholdValue(
                                                        this.Data, SoftpanelResources.DetectionThreshold));
                //Add a dialog item to the soft panel
                this.AddDialog();
        }


        /// <summary>
        /// Adds the ActionValue for the dialog opening. Does not add a child node.
        /// This is called to add the configuration dialog to the general settings group.
        /// </summary>
        private void AddDialog()
        {
            // Only an action entry keyed "Dialog" is added here; the dialog view model itself is
            // not created until the action runs.
            var configureDialog = new ActionValue("Dialog", null);
            configureDialog.LabelFunc = SoftpanelResources.Configuration;

            // Action that opens the dialog. Created upon first use.
            configureDialog.Action = () =>
            {
                // On the first run the dialog is built with no values info, this panel as parent
                // and a "Dialog" child locator, then registered as a child. Later runs skip this,
                // so the same dialog, with whatever state it holds, is reopened.
                if (_settingsDialog == null)
                {
                    _settingsDialog = new PulseSettingsDialogViewModel(ViewData, null, this,
                        this.ViewLocator.CreateChild("Dialog"), this.ServiceContext);
                    this.AddChild(_settingsDialog);
                }
                this.NavigationService.OpenDialog(_settingsDialog);
            };
            // Added last, so the Configuration entry appears after the detection threshold
            // reference and threshold on the soft panel.
            this.AddValue(configureDialog);
        }

	}
}
