using Xsa.Presentation;
using Xsa.Presentation.Utils;

using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
	/// <summary>Displays the Edit Cal. Factor dialog view model.</summary>
	public class EditCalFactorsDialogViewModel : DialogViewModelEx
	{
		#region Public members

		/// <summary>
		/// Gets kind of dialog box.to which this belongs. This should only be inherited and
		/// used by HardDialogViewModels and SoftDialogViewModels.
		/// </summary>
		public override DialogKind Kind
		{
			get { return DialogKind.Hard; }
		}

		/// <summary>Initializes a new instance of the <see cref="EditCalFactorsDialogViewModel"/> class.
		/// </summary>
		/// <param name="viewData">The view data model.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator token.</param>
		/// <param name="serviceContext">The service context.</param>
		public EditCalFactorsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Runs Initialize only when this exact type is built; a derived dialog does its own
			// setup.
			if (this.GetType() == typeof(EditCalFactorsDialogViewModel))
			{
				this.Initialize(viewData);
			}
		}


		#endregion

		#region Implementation


		/// <summary>Initializes the instance.</summary>
		/// <param name="viewData">The view data model.</param>
		protected void Initialize(IViewDataEx viewData)
		{
			// Base setup runs before the page child is added so that the child has an initialized
			// parent.
			base.Initialize();
			this.Name.GetFunction = SoftpanelResources.Methods.EditCalFactors;
			// The page locator is named "EditLossDialogPage", not after cal factors; views
			// resolved by this locator name depend on that string.
			this.AddChild(new EditCalFactorsDialogPageViewModel(viewData, this, this.ViewLocator.CreateChild("EditLossDialogPage"), ServiceContext), true);			
		}

		#endregion
	}

	/// <summary>Displays the Edit Cal. Factor dialog page view model.</summary>
	[View(typeof(Xsa.Presentation.EditCalFactorsDialogView))]
	internal class EditCalFactorsDialogPageViewModel : DialogPageViewModelEx
	{
		#region Public members

		/// <summary>Gets the view model value for the upper result.</summary>
		public ViewModelValue UpperResult { get; private set; }

		/// <summary>Gets the view model value for the lower metric.</summary>
		public ViewModelValue LowerResult { get; private set; }

		/// <summary>Gets local values table.</summary>
		public LocalValue<LocalDataTable> CalFactorTable { get { return (LocalValue<LocalDataTable>)Values["CalFactorTable"]; } }

		/// <summary>Initializes a new instance of the <see cref="EditCalFactorsDialogPageViewModel"/> class.
		/// </summary>
		/// <param name="viewData">The view data model.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator token.</param>
		/// <param name="serviceContext">The service context.</param>
		public EditCalFactorsDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Skips Initialize for subclasses so their setup runs only once, after their own
			// construction.
			if (this.GetType() == typeof(EditCalFactorsDialogPageViewModel))
			{
				Initialize();
			}
		}

		#endregion

		#region Implementation

		/// <summary>Initializes the instance.</summary>
		protected void Initialize()
		{
			base.Initialize();

            // The result summary gets its own child locator, while the metric view below uses this
            // page's locator directly.
            UpperResult = new ViewModelValue("UpperResult");
            UpperResult.Value = MmrDisplayUtil.CreateResultView(ViewData, this, this.ViewLocator.CreateChild("ResultSummary"), ServiceContext, true);
            // Each result view is registered as a child so that it shares this page's lifetime and
            // activation.
            base.AddChild(UpperResult.Value, true);

			LowerResult = new ViewModelValue("LowerResult");
			LowerResult.Value = MmrDisplayUtil.CreateMetricView(ViewData, this, this.ViewLocator, ServiceContext, true);
            base.AddChild(LowerResult.Value, true);

			this.Name.GetFunction = SoftpanelResources.Methods.EditCalFactors;
			// Values are added by name last, after both result children exist; CalFactorTable is
			// expected among them under the key "CalFactorTable".
			ValueUtils.AddValuesByName(this, ViewData);

		}

		#endregion
	}
}
