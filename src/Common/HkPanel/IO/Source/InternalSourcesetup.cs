/*
 * Provides the internal source amplitude setup dialog and its page. The dialog builds the page in
 * Initialize, registers it as a child, gives itself a fixed name and exposes the page through a
 * property. The page only loads its named values from the view data and sets a resource-based
 * name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    public class InternalSourceAmplitudeSetupDialogViewModel : DialogViewModelEx
    {
        private InternalSourceAmplitudeSetupPageViewModel _internalSourceAmplitudeSetupPageViewModel;

        public InternalSourceAmplitudeSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, leaving a subclass that hides it to run
            // its own.
            if (GetType() == typeof(InternalSourceAmplitudeSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            _internalSourceAmplitudeSetupPageViewModel = new InternalSourceAmplitudeSetupPageViewModel(ViewData, this, ViewLocator.CreateChild("SourceModulationSetupForm"), ServiceContext);
            AddChild(_internalSourceAmplitudeSetupPageViewModel, false);
            Name.Value = "Amplitude Setup";
        }

        public override DialogKind Kind
        {
            get
            {
                // Shares its dialog kind with the frequency and modulation setup dialogs.
                return DialogKind.FrequencyAmplitudeSetup;
            }
        }

		public InternalSourceAmplitudeSetupPageViewModel InternalSourceAmplitudeSetupPageViewModel
		{
			get
			{
				// Assigned in Initialize, which the constructor runs only for this exact type.
				return _internalSourceAmplitudeSetupPageViewModel;
			}
		}
	}

    /// <summary>
    /// Amplitude setup for SourceAM, FM and PM
    /// </summary>
    [ViewAttribute(typeof(InternalSourceAmplitudeSetupView))]
    public class InternalSourceAmplitudeSetupPageViewModel : DialogPageViewModelEx
    {
		public InternalSourceAmplitudeSetupPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(InternalSourceAmplitudeSetupPageViewModel))
			{
				Initialize();
			}
		}

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // The name is a function rather than a stored value, so the resource text is read
            // whenever the name is asked for.
            Name.GetFunction = () =>
            {
                return SoftpanelResources.SourceAmplitudeSetup;
            };
        }
	}
}
