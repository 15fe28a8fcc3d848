/*
 * Builds the internal source settings panel. After loading its named values from the view data, it
 * creates amplitude and frequency setup dialogs, and registers each as a child paired with an
 * action value that opens it through the navigation service. A third dialog is chosen from the
 * platform database: when any of source AM, FM or PM is available it is the modulation setup
 * dialog, which itself nests the arb setup; otherwise the arb setup dialog is offered directly.
 * The resulting order of actions is amplitude, frequency, then modulation or arb.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    /// <summary>
    /// InternalSourceViewModel
    /// 
    /// </summary>
    [ViewAttribute(typeof(InternalSourceView))]
    internal class InternalSourceViewModel : SettingsPanelViewModelEx
    {
        public InternalSourceViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a subclass with its own hiding Initialize is
            // left to run that instead.
            if (GetType() == typeof(InternalSourceViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            // intentionally not adding Name
            ValueUtils.AddValuesByName(this, ViewData);                                     // These are the dataItems
            
            
            var sourceAmplitudeSetup = new InternalSourceAmplitudeSetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("SourceAmplitudeSetup"), ServiceContext);
			AddChild(sourceAmplitudeSetup, true);

			ActionValue sourceAmplitudeSetupAction = new ActionValue("SourceAmplitudeSetupAction");
			sourceAmplitudeSetupAction.LabelFunc = SoftpanelResources.Methods.SourceAmplitudeSetup;
			sourceAmplitudeSetupAction.Action = () =>
			{
				NavigationService.OpenDialog(sourceAmplitudeSetup);
			};

			// All versions
			AddValue(sourceAmplitudeSetupAction);


            var sourceFreqSetup = new InternalSourceFrequencySetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("SourceFrequencySetup"), ServiceContext);
			AddChild(sourceFreqSetup, true);

			ActionValue sourceFrequencySetupAction = new ActionValue("SourceFrequencySetupAction");
			sourceFrequencySetupAction.LabelFunc = SoftpanelResources.Methods.SourceFrequencySetup;
			sourceFrequencySetupAction.Action = () =>
			{
				NavigationService.OpenDialog(sourceFreqSetup);
			};

			// All versions
			AddValue(sourceFrequencySetupAction);

            // Unlike the SafeGet reads in the arb dialog, these three entries are indexed and
            // unboxed directly, so each must be present in the table as a bool.
            var platformDB = ViewData.Data.SafeGet<Hashtable>("PlatformDatabase");
            // Disabled Internal source Modulation if Source AM, FM and PM are unavailable
            bool sourceModulationAMAvailable = (bool)platformDB["SourceModulationAMAvailable"];
            bool sourceModulationFMAvailable = (bool)platformDB["SourceModulationFMAvailable"];
            bool sourceModulationPMAvailable = (bool)platformDB["SourceModulationPMAvailable"];

            // Example: AM false, FM true and PM false give true, so the modulation dialog is
            // offered; only all three false selects the arb branch.
            bool enableSourceModulationSetup = sourceModulationAMAvailable || sourceModulationFMAvailable || sourceModulationPMAvailable ;

            if (enableSourceModulationSetup)
            {
                var sourceModSetup = new InternalSourceModulationSetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("SourceModulationSetup"), ServiceContext);
                AddChild(sourceModSetup, true);

                ActionValue sourceModulationSetupAction = new ActionValue("SourceModulationSetupAction");
                sourceModulationSetupAction.LabelFunc = SoftpanelResources.Methods.SourceModulationSetup;
                sourceModulationSetupAction.Action = () =>
                {
                    NavigationService.OpenDialog(sourceModSetup);
                };

                AddValue(sourceModulationSetupAction);
            }
            else
            {
                // The arb setup is reached directly here because the modulation dialog, which
                // would otherwise contain it, is not built when no modulation type is available.
                var sourceArbSetup = new InternalSourceArbSetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("SourceArbSetup"), ServiceContext);
                AddChild(sourceArbSetup, true);

                ActionValue sourceArbSetupAction = new ActionValue("SourceArbSetupAction");
                sourceArbSetupAction.LabelFunc = SoftpanelResources.Methods.SourceArbSetup;
                sourceArbSetupAction.Action = () =>
                {
                    NavigationService.OpenDialog(sourceArbSetup);
                };

                AddValue(sourceArbSetupAction);
            }

        }
    }

}
