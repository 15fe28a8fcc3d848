/*
 * Dialog page for advanced sync setup: it adds the view data's values by name with no filters
 * passed, adds a local demodulation label, and takes its title from the advanced sync setup
 * resource.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.PowerStep;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(AdvancedDialogView))]
	internal class AdvancedDialogViewModel : DialogPageViewModelEx
	{
		#region Constructors
		public AdvancedDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
		:base(viewData, parent, viewLocator, serviceContext)
		{
			Initialize();

			// Runs after Initialize, so the base page is set up before values are attached.
			ValueUtils.AddValuesByName(this, viewData, null, null);

			var demLabel = new LocalLabel("DemodLabel") { LabelFunc = SoftpanelResources.Methods.Demod };
			AddValue(demLabel);

			Name.GetFunction = () => SoftpanelResources.AdvancedSyncSetup;
		}
		#endregion
	}
}
