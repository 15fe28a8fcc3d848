using Agilent.SA.Application.ResourceCatalog;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
	[View(typeof(NfigFormatPanelView))]
	class NfigFormatPanelViewModel : SettingsPanelViewModelEx
	{
		#region Constructors

		public NfigFormatPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (this.GetType() == typeof(NfigFormatPanelViewModel))
			{
				Initialize();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initialize this object and all child objects.
		/// </summary>
		protected void Initialize()
		{
			base.Initialize();

			// The panel title is read from the Format resource method each time it is requested.
			this.Name.GetFunction = SoftpanelResources.Methods.Format;

			// This data is updated via the PropertiesDictionary - it binds directly to the data
			// so no separate set of "commandable" parameters.
			ValueUtils.AddValuesByName(this, this.ViewData, null, null);
		}

		#endregion
	}
}
