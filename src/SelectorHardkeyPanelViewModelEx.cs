using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	/// <summary>
	/// Hardkey panel that shows or hides its selector according to the settings panel that is being
	/// activated.
	/// </summary>
	public abstract class SelectorHardkeyPanelViewModelEx : HardkeyPanelViewModelEx
	{
		public LocalBoolValue SelectorVisible
		{
			get { return (LocalBoolValue)this.Values["SelectorVisible"]; }
		}

		/// <summary>Initializes a new instance of the class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public SelectorHardkeyPanelViewModelEx(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// The type can never equal an abstract type, so this check never passes and subclasses
			// must call Initialize.
			if (this.GetType() == typeof(SelectorHardkeyPanelViewModelEx))
			{
				this.Initialize();
			}
		}

		/// <summary>
		/// Initializes the common view data.
		/// </summary>
		protected void Initialize()
		{
			base.Initialize();
			this.AddValue(new LocalBoolValue("SelectorVisible"));
			// The selector is visible by default until an activation says otherwise.
			this.SelectorVisible.Value = true;
			this.AddSelectorViewValue();
		}

		/// <summary>
		/// Called during Initialize, once the SelectorVisible value exists.
		/// </summary>
		protected abstract void AddSelectorViewValue();

		public override void Activate(ViewModelActivationInfo info)
		{
			ISelectorSettingsPanel panel = info?.ChildViewModel as ISelectorSettingsPanel;
			// A missing info object, or a child that is not a selector panel, hides the selector.
			this.SelectorVisible.Value = (panel != null)?panel.SelectorVisible:false;
			base.Activate(info);
		}
	}
}
