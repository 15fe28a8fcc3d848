/*
 * Provides the internal source frequency setup dialog and its single page. The dialog creates the
 * page during Initialize, registers it as a child and exposes it through a property. The page
 * loads its named values from the view data and adds a child radio-setup dialog, plus an action
 * value that opens that dialog through the navigation service. Each constructor runs Initialize
 * only when the object is exactly its own type.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	public class InternalSourceFrequencySetupDialogViewModel : DialogViewModelEx
    {
        private InternalSourceFrequencySetupPageViewModel _internalSourceFrequencySetupPageViewModel;

        public InternalSourceFrequencySetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass hiding Initialize would otherwise get this one run as well; the check
            // leaves initialization to the most derived type.
            if (GetType() == typeof(InternalSourceFrequencySetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            _internalSourceFrequencySetupPageViewModel = new InternalSourceFrequencySetupPageViewModel(ViewData, this, ViewLocator.CreateChild("SourceModulationSetupForm"), ServiceContext);
            AddChild(_internalSourceFrequencySetupPageViewModel, false);
            Name.Value = "Frequency Setup";
        }

        public override DialogKind Kind
        {
            get
            {
                return DialogKind.FrequencyAmplitudeSetup;
            }
        }

		public InternalSourceFrequencySetupPageViewModel InternalSourceFrequencySetupPageViewModel
		{
			get
			{
				// Assigned in Initialize, so it stays null until that has run.
				return _internalSourceFrequencySetupPageViewModel;
			}
		}
	}

	[ViewAttribute(typeof(InternalSourceFrequencySetupView))]
	public class InternalSourceFrequencySetupPageViewModel : DialogPageViewModelEx
    {
		public InternalSourceFrequencySetupPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(InternalSourceFrequencySetupPageViewModel))
			{
				Initialize();
			}
		}

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            InternalSourceFrequencyRadioSetupViewModelWrapper sourceFrequencyRadioSetup = new InternalSourceFrequencyRadioSetupViewModelWrapper(ViewData, this, ViewLocator.CreateChild("SourceFrequencyRadioSetup"), ServiceContext);
            AddChild(sourceFrequencyRadioSetup, true);

            ActionValue sourceFrequencyRadioSetupAction = new ActionValue("SourceFrequencyRadioSetupAction");
            sourceFrequencyRadioSetupAction.LabelFunc = SoftpanelResources.Methods.SourceRadioSetup;
            // The lambda captures the local child, so each click reopens the same radio-setup
            // dialog instance registered above.
            sourceFrequencyRadioSetupAction.Action = () =>
            {
                NavigationService.OpenDialog(sourceFrequencyRadioSetup);
            };
            AddValue(sourceFrequencyRadioSetupAction);

            // Unlike the dialog's fixed Name.Value, this name is produced by a function, so it is
            // read from the resources whenever it is requested.
            Name.GetFunction = () =>
            {
                return SoftpanelResources.SourceFrequencySetup;
            };
        }
	}
}
