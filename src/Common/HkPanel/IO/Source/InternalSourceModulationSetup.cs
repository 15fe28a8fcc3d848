/*
 * Provides the internal source modulation setup dialog and its page. The dialog builds the page in
 * Initialize, adds it as a child and exposes it through a property. The page loads its named
 * values from the view data and sets a resource-based name. It also nests an arbitrary-waveform
 * setup dialog, reached through an action value that asks the navigation service to open it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    public class InternalSourceModulationSetupDialogViewModel : DialogViewModelEx
    {
        private InternalSourceModulationSetupPageViewModel _internalSourceModulationSetupPageViewModel;

        public InternalSourceModulationSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type, so a subclass's hiding Initialize does not
            // run alongside this one.
            if (GetType() == typeof(InternalSourceModulationSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            _internalSourceModulationSetupPageViewModel = new InternalSourceModulationSetupPageViewModel(ViewData, this, ViewLocator.CreateChild("SourceModulationSetupForm"), ServiceContext);
            AddChild(_internalSourceModulationSetupPageViewModel, false);
            Name.Value = "Modulation Setup";
        }

        public override DialogKind Kind
        {
            get
            {
                // Reports the same dialog kind as the frequency and amplitude setup dialogs.
                return DialogKind.FrequencyAmplitudeSetup;
            }
        }

		public InternalSourceModulationSetupPageViewModel InternalSourceModulationSetupPageViewModel
		{
			get
			{
				return _internalSourceModulationSetupPageViewModel;
			}
		}
	}

	[ViewAttribute(typeof(InternalSourceModulationSetupView))]
	public class InternalSourceModulationSetupPageViewModel : DialogPageViewModelEx
    {
		public InternalSourceModulationSetupPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(InternalSourceModulationSetupPageViewModel))
			{
				Initialize();
			}
		}

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = () =>
            {
                return SoftpanelResources.SourceModulationSetup;
            };

            // The arb setup dialog is built here once, so its optional pages are fixed from the
            // platform database at this point; the action below reopens this same instance.
            InternalSourceArbSetupDialogViewModel sourceArbSetup = new InternalSourceArbSetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("SourceArbSetup"), ServiceContext);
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
