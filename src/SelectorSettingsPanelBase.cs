using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	/// <summary>
	/// Defines a base class for a panel that also  has a corresponding selector
	/// </summary>
	public abstract class SelectorSettingsPanelBase : SettingsPanelViewModelEx, ISelectorSettingsPanel
	{
		/// <summary>Initializes a new instance of the SelectorSettingsPanelBase class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public SelectorSettingsPanelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
		}

		/// <summary>
		/// Selector visibility.
		/// </summary>
		public virtual bool SelectorVisible
		{ 
			// Visible by default; subclasses override this to hide the selector.
			get { return true; } 
		}
	}

}
